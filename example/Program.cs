// The start: plays one level through, doing the host's part that Unity would do. It builds each
// scene's objects (Scenes.cs), steps the stand-in's clock, sends the trigger messages that the
// vehicles' colliders would cause and calls the button handlers as the buttons would.
using System;
using UnityEngine;

static void Say(string line) => Console.WriteLine(">> " + line);

// Main menu: first start, a name entered in the full-screen prompt, Play.
MainMenuUI menu = Scenes.MainMenu();
Host.Step(0.02f);
Say("Main menu: name prompt shown " + menu.EnterNameFullScreen.activeSelf + ", Continue shown " + menu.ContinueBtn.activeSelf);
menu.InputTextFullScreen.text = "Ayesha";
menu.FullScreenNameController();
Say(menu.HelloNameText.text);
menu.PlayClick();
Say("Loaded " + Application.loadedLevelName + ", TaskNo " + PlayerPrefs.GetInt("TaskNo"));

// GamePlay: harvest with the cutter, fill the trolley from the pipe, unload it at the store house,
// where the resting trolley is reported on every physics step.
Host.Clear();
Scenes.GamePlay play = new Scenes.GamePlay(levels: 3, maxFarmStatus: 5);
Host.Step(0.02f);
Say("Level " + PlayerPrefs.GetInt("LevelNo") + ", TaskNo " + play.Tasks.TaskNo + ", TotalCoins " + PlayerPrefs.GetInt("TotalCoins"));
play.Harvester.gameObject.SendMessage("OnTriggerStay", play.CutterAttacher);
Say("Cutter menu shown " + play.Harvester.cutterMenu.activeSelf);
play.AttachAndLower();
Say("Cutter attached " + play.Harvester.isCutterAttach + ", down " + play.Harvester.isCutterDown);
for (int i = 0; i <= play.Harvester.MaxFarmStatus; i++)
{
    Collider crop = play.Crop(i);
    play.Harvest(crop);
    Say("Crops cut " + play.Harvester.CropsCultivated + ", status bar " + play.Harvester.statusBar.transform.localScale.x + ", crop in hull " + !crop.gameObject.activeSelf);
}
Say(play.Objective.ObjectiveText.text);
Host.Step(3f);
Say("Coins counted " + play.Coins.CoinsText.text + ", TotalCoins " + PlayerPrefs.GetInt("TotalCoins"));
play.Harvester.PipeButtonClick();
Host.Step(1.1f);
Say("Pipe out " + play.Harvester.isPipeOut);
play.Pipe.gameObject.SendMessage("OnTriggerEnter", play.TralliBody);
Host.Step(16f);
Say("Trolley holds " + play.Pipe.CurrentWheat + ", store house shown " + play.Game.WheatStorePlace.activeSelf);
Say(play.Objective.ObjectiveText.text);
play.Pipe.gameObject.SendMessage("OnTriggerExit", play.TralliBody);
play.Store.gameObject.SendMessage("OnTriggerEnter", play.TralliBody);
Scenes.Rest(play.Store, play.TralliBody, 2.5f);
Say("Parking bar " + play.Store.stopImageObj.transform.localScale.x.ToString("0.00"));
Scenes.Rest(play.Store, play.TralliBody, 3f);
Say("Parked at " + play.Game.Tralli.transform.position + ", Unload shown " + play.Store.UnloadButton.activeSelf);
play.Store.UnloadWheat();
Scenes.Rest(play.Store, play.TralliBody, 7f);
Say("Unloading: trolley holds " + play.Store.CurrentWheat);
Scenes.Rest(play.Store, play.TralliBody, 7f);
Say("Unloaded: trolley holds " + play.Store.CurrentWheat + ", pipe's load " + play.Pipe.CurrentWheat);
Say(play.Objective.ObjectiveText.text);
Host.Step(5f);
Say("Level complete shown " + play.Game.GameComplete.activeSelf + ", lockFrom " + PlayerPrefs.GetInt("lockFrom") + ", TaskNo " + PlayerPrefs.GetInt("TaskNo"));

// Level selection: the next level is unlocked.
Host.Clear();
SelectionUI selection = Scenes.LevelSelection(3);
Host.Step(0.02f);
for (int i = 0; i < selection.Levels.Length; i++)
    Say("Level " + i + (selection.Levels[i].transform.GetChild(1).gameObject.activeSelf ? " locked" : " unlocked"));
selection.LevelBPressed(2);
Say("Pressed level 2: loading shown " + selection.loading.activeSelf + ", LevelNo " + PlayerPrefs.GetInt("LevelNo"));
selection.LevelBPressed(1);
Say("Pressed level 1: loaded " + Application.loadedLevelName + ", LevelNo " + PlayerPrefs.GetInt("LevelNo"));
