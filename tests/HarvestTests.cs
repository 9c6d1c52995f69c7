/*
 * Drives the harvest level through the GamePlay scene that Scenes builds. It covers attaching and
 * lowering the cutter, filling the harvester with crops, piping the load into the trolley,
 * unloading at the store house, the coin count-up and the progress saved at level end. Physics
 * contacts are faked by sending trigger messages to the scripts. Each wait is a Host.Step sized to
 * the animation or interval under test.
 */
using UnityEngine;
using Xunit;
using static Scenes;

public class HarvestTests : HostTest
{
    readonly Scenes.GamePlay play;

    // Built after the base constructor has emptied the scene.
    public HarvestTests()
    {
        // TaskNo is saved before the scene exists so its start-up sees task 1; the 0.02-second
        // step then runs that start-up.
        PlayerPrefs.SetInt("TaskNo", 1);
        play = new Scenes.GamePlay(levels: 2, maxFarmStatus: 3);
        Host.Step(0.02f);
    }

    Collider[] HarvestAll()
    {
        // With maxFarmStatus 3 this makes four crops, one more than the maximum, which is what the
        // tests below need to see the harvester report full.
        Collider[] crops = new Collider[(int)play.Harvester.MaxFarmStatus + 1];
        for (int i = 0; i < crops.Length; i++)
            play.Harvest(crops[i] = play.Crop(i));
        return crops;
    }

    [Fact]
    public void HarvestingFillsTheHarvesterAndHandsOverToTheTrolley()
    {
        play.AttachAndLower();
        // Attaching switches the help panels: help 1 shows, help 0 hides.
        Assert.True(play.Tasks.helpController.Helps[1].activeSelf);
        Assert.False(play.Tasks.helpController.Helps[0].activeSelf);
        Assert.Equal(play.Harvester.Attacher.transform, play.Harvester.HCutter.transform.parent);

        Collider[] crops = HarvestAll();
        Assert.All(crops, crop => Assert.False(crop.gameObject.activeSelf));
        // Each taken crop is hidden and moved to local height -2.5.
        Assert.Equal(-2.5f, crops[0].transform.localPosition.y);
        Assert.Equal(1f, play.Harvester.statusBar.transform.localScale.x);
        Assert.StartsWith("The Combine Harvester is full", play.Objective.ObjectiveText.text);
        Assert.False(play.Tasks.tasks[1].isHarvesting);
        Assert.True(play.Tasks.tasks[1].isEmptyingHarvester);
        Assert.True(play.Tasks.ArrowHelp.TralliArrow.activeSelf);
        Assert.True(play.Tasks.mapHandler.Tralli.gameObject.activeSelf);
        Assert.False(play.Tasks.mapHandler.MyField.gameObject.activeSelf);
        // Filling the harvester starts the coin reward of 250.
        Assert.True(play.Coins.StartTimer);
        Assert.Equal(250, play.Coins.CoinsIncrement);

        play.Harvester.CutterDeAttachBtnClick();
        Host.Step(1f);
        Assert.False(play.Harvester.isCutterAttach);
        // After detaching, the cutter returns under Machines, turns kinematic and the Attach
        // prompt shows again.
        Assert.Equal(play.Harvester.Machines.transform, play.Harvester.HCutter.transform.parent);
        Assert.True(play.Harvester.HCutter.GetComponent<Rigidbody>().isKinematic);
        Assert.True(play.Harvester.Attach.activeSelf);
    }

    [Fact]
    public void CropsCountOnlyWhileTheCutterIsAttachedAndDown()
    {
        Collider crop = play.Crop(0);
        // This contact comes before any attach or lowering, so it must not count.
        play.Harvester.gameObject.SendMessage("OnTriggerEnter", crop);
        play.Harvester.CutterDeAttachBtnClick();
        play.Harvester.CutterupDownClick();
        play.Harvester.gameObject.SendMessage("OnTriggerEnter", crop);
        Assert.Equal(0, play.Harvester.CropsCultivated);
        // An uncounted crop keeps its DrillCrop tag.
        Assert.Equal("DrillCrop", crop.tag);

        // Lowering waits for the raise to end; once down, a crop counts once.
        Host.Step(1.1f);
        play.Harvester.CutterupDownClick();
        play.Harvester.gameObject.SendMessage("OnTriggerEnter", crop);
        // The same crop reported twice still adds only one.
        play.Harvester.gameObject.SendMessage("OnTriggerEnter", crop);
        Assert.Equal(1, play.Harvester.CropsCultivated);

        Host.Step(1.1f);
        // This click raises the cutter again, so crop 1 is ignored.
        play.Harvester.CutterupDownClick();
        play.Harvester.gameObject.SendMessage("OnTriggerEnter", play.Crop(1));
        Assert.Equal(1, play.Harvester.CropsCultivated);
    }

    [Fact]
    public void AFullHarvesterTakesNoMoreCropsAndRewardsOnce()
    {
        play.AttachAndLower();
        HarvestAll();
        Collider extra = play.Crop(9);
        play.Harvest(extra);
        // The count stays at MaxFarmStatus + 1 = 4, and the extra crop stays visible.
        Assert.Equal(play.Harvester.MaxFarmStatus + 1, play.Harvester.CropsCultivated);
        Assert.True(extra.gameObject.activeSelf);

        Host.Step(5f);
        play.Harvest(play.Crop(10));
        Host.Step(5f);
        // A crop offered after the first reward does not pay again: the total is 250, not 500.
        Assert.Equal(250, PlayerPrefs.GetInt("TotalCoins"));
    }

    [Fact]
    public void TheCutterMenuIsOfferedOnlyForVehicleZero()
    {
        // Vehicle 1 is selected, so contact with the cutter attacher opens nothing.
        play.Harvester.FarmerController.GetComponent<FarmerController>().SelectedVehicleNo = 1;
        play.Harvester.gameObject.SendMessage("OnTriggerStay", play.CutterAttacher);
        Assert.False(play.Harvester.cutterMenu.activeSelf);

        play.Harvester.FarmerController.GetComponent<FarmerController>().SelectedVehicleNo = 0;
        play.Harvester.gameObject.SendMessage("OnTriggerStay", play.CutterAttacher);
        Assert.True(play.Harvester.cutterMenu.activeSelf);
        Assert.True(play.Harvester.statusControll.activeSelf);

        play.Harvester.gameObject.SendMessage("OnTriggerExit", play.CutterAttacher);
        Assert.False(play.Harvester.cutterMenu.activeSelf);
        // Leaving hides the menu and also stops the HCutterMenu animator.
        Assert.False(play.Tasks.HCutterMenu.GetComponent<Animator>().enabled);
    }

    [Fact]
    public void CoinRewardCountsUpInShrinkingStepsAndSavesOnce()
    {
        PlayerPrefs.SetInt("TotalCoins", 100);
        Host.Step(0.02f);
        play.Coins.CoinsIncrement = 1234;
        play.Coins.StartTimer = true;
        var seen = new System.Collections.Generic.List<string>();
        while (play.Coins.StartTimer)
        {
            Host.Step(0.02f);
            // Records a label only when it changes, so each count-up value appears once.
            if (seen.Count == 0 || seen[^1] != play.Coins.LevelCoinsText.text) seen.Add(play.Coins.LevelCoinsText.text);
        }
        // 1234 splits as 1000 + 2×100 + 3×10 + 4×1: the label jumps by thousands, then hundreds,
        // tens and units, and falls back to 0 at the end.
        Assert.Equal(new[] { "0", "1000", "1100", "1200", "1210", "1220", "1230", "1231", "1232", "1233", "1234", "0" }, seen);
        Host.Step(2f);
        // The stored 100 plus the 1234 reward gives 1334, which is saved once.
        Assert.Equal(1334, PlayerPrefs.GetInt("TotalCoins"));
        Assert.Equal("1334", play.Coins.CoinsText.text);
    }

    [Fact]
    public void CoinTicksSoundOnlyWithSoundOn()
    {
        // GameSounds 1 means sound off, so the counter stays silent; 0 turns it on.
        PlayerPrefs.SetInt("GameSounds", 1);
        play.Coins.CoinsIncrement = 5;
        play.Coins.StartTimer = true;
        Host.Step(0.2f);
        Assert.False(play.Coins.coinsCounter.isPlaying);

        PlayerPrefs.SetInt("GameSounds", 0);
        Host.Step(0.2f);
        Assert.True(play.Coins.coinsCounter.isPlaying);
    }

    void PipeOut()
    {
        play.Harvester.PipeButtonClick();
        // The 1.1 seconds let the pipe animation finish before the trolley arrives.
        Host.Step(1.1f);
    }

    [Fact]
    public void PipeFillsTheTrolleyAndRevealsTheStoreHouse()
    {
        PipeOut();
        play.Pipe.gameObject.SendMessage("OnTriggerEnter", play.TralliBody);
        Host.Step(1.3f);
        // Loading begins 0.5 seconds after entry and adds 1 every 0.15 seconds: 0.5 + 5×0.15 =
        // 1.25 ≤ 1.3 gives 5.
        Assert.Equal(5, play.Pipe.CurrentWheat);
        Assert.False(play.Game.WheatStorePlace.activeSelf);
        Host.Step(0.15f);
        // The store place appears only after the further 0.15 seconds.
        Assert.True(play.Game.WheatStorePlace.activeSelf);
        Assert.StartsWith("THE COMBINE HARVESTER IS FULL", play.Objective.ObjectiveText.text);

        Host.Step(15f);
        // The trolley caps at 100, with both bars at full scale and the particles off.
        Assert.Equal(100, play.Pipe.CurrentWheat);
        Assert.Equal(1f, play.Pipe.TralliWheatStatus.transform.localScale.x);
        Assert.Equal(1f, play.Pipe.TralliWheat.transform.localScale.y);
        Assert.False(play.Pipe.Particlup.activeSelf);
    }

    [Fact]
    public void PipeToggleIgnoresClicksWhileItsAnimationPlays()
    {
        play.Harvester.PipeButtonClick();
        // A second click during the pipe animation is ignored, so the state toggles only once.
        play.Harvester.PipeButtonClick();
        Assert.True(play.Harvester.isPipeOut);
        Host.Step(1.1f);
        play.Harvester.PipeButtonClick();
        play.Harvester.PipeButtonClick();
        Assert.False(play.Harvester.isPipeOut);
    }

    [Fact]
    public void PipeDoesNotLoadWithThePipeInOrAFullTrolley()
    {
        play.Pipe.gameObject.SendMessage("OnTriggerEnter", play.TralliBody);
        Host.Step(2f);
        // With the pipe still in, the trolley gets no wheat.
        Assert.Equal(0, play.Pipe.CurrentWheat);

        PipeOut();
        play.Pipe.CurrentWheat = 100;
        play.Pipe.gameObject.SendMessage("OnTriggerEnter", play.TralliBody);
        Host.Step(2f);
        // A trolley already at 100 takes no more and shows no particles.
        Assert.Equal(100, play.Pipe.CurrentWheat);
        Assert.False(play.Pipe.Particlup.activeSelf);
    }

    [Fact]
    public void LeavingThePipePausesLoadingAndComingBackResumes()
    {
        PipeOut();
        play.Pipe.gameObject.SendMessage("OnTriggerEnter", play.TralliBody);
        Host.Step(0.3f);
        // Leaving after 0.3 seconds, inside the 0.5-second delay, yields nothing.
        play.Pipe.gameObject.SendMessage("OnTriggerExit", play.TralliBody);
        Host.Step(2f);
        Assert.Equal(0, play.Pipe.CurrentWheat);
        Assert.False(play.Pipe.Particlup.activeSelf);

        play.Pipe.gameObject.SendMessage("OnTriggerEnter", play.TralliBody);
        // 0.5 + 10×0.15 = 2.0 seconds loads 10 units before leaving.
        Host.Step(0.5f + 0.15f * 10);
        play.Pipe.gameObject.SendMessage("OnTriggerExit", play.TralliBody);
        Host.Step(3f);
        Assert.Equal(10, play.Pipe.CurrentWheat);
        Assert.False(play.Pipe.TralliWheatStatusBg.activeSelf);

        play.Pipe.gameObject.SendMessage("OnTriggerEnter", play.TralliBody);
        Host.Step(0.5f + 0.15f * 4);
        // Re-entry waits out the 0.5 seconds again, then adds 4 to the kept 10, giving 14.
        Assert.Equal(14, play.Pipe.CurrentWheat);
    }

    void ParkAtTheStore(float wheat)
    {
        play.Pipe.CurrentWheat = wheat;
        play.Game.WheatStorePlace.SetActive(true);
        // The step lets the newly active store run its start-up before the trolley enters.
        Host.Step(0.02f);
        play.Store.gameObject.SendMessage("OnTriggerEnter", play.TralliBody);
    }

    [Fact]
    public void StoreHouseTakesTheTrolleyUnloadsItAndCompletesTheLevel()
    {
        ParkAtTheStore(20);
        Rest(play.Store, play.TralliBody, 5.5f);
        Assert.True(play.Store.UnloadButton.activeSelf);
        // Parking snaps the trolley and tractor to the store's markers, makes the trolley
        // kinematic and switches to the store camera.
        Assert.Equal(play.Store.TralliPos.position, play.Game.Tralli.transform.position);
        Assert.Equal(play.Store.TTralliPos.position, play.Game.TractorTralli.transform.position);
        Assert.True(play.Game.Tralli.GetComponent<Rigidbody>().isKinematic);
        Assert.True(play.Store.storeCamera.activeSelf);
        Assert.Equal(20, play.Store.CurrentWheat);

        play.Store.UnloadWheat();
        Rest(play.Store, play.TralliBody, 2f + 0.1f * 10);
        // After a 2-second lead, ten 0.1-second ticks remove 10 of the 20; the check allows 0.5
        // either way.
        Assert.Equal(10, play.Store.CurrentWheat, 0.5);
        Host.Step(1f + 2f);
        Assert.Equal(0, play.Pipe.CurrentWheat);
        Assert.Equal("Congratulations . . . Level Upgraded ", play.Objective.ObjectiveText.text);
        Host.Step(5f);
        Assert.True(play.Game.GameComplete.activeSelf);
        Assert.Equal(1, PlayerPrefs.GetInt("lockFrom"));
        // Finishing level 0 of two unlocks level 1 and sets TaskNo to 1.
        Assert.Equal(1, PlayerPrefs.GetInt("TaskNo"));
    }

    [Fact]
    public void LeavingTheStoreHouseResetsTheParkingBar()
    {
        ParkAtTheStore(20);
        Host.Step(2f);
        Assert.True(play.Store.parking.activeSelf);
        // The tractor leaving, not the trolley, clears the parking bar back to 0.
        play.Store.gameObject.SendMessage("OnTriggerExit", play.TractorBody);
        Assert.False(play.Store.parking.activeSelf);
        Assert.Equal(0, play.Store.parkingScale);
        Host.Step(5f);
        Assert.False(play.Store.UnloadButton.activeSelf);
    }

    [Fact]
    public void GameCompleteOnlyRaisesLockFromAndTheTaskToTheNextLevel()
    {
        PlayerPrefs.SetInt("TaskNo", 0);
        play.Game.ShowGameComplete();
        // LevelNo defaults to 0, so lockFrom and TaskNo both become 1.
        Assert.Equal(1, PlayerPrefs.GetInt("lockFrom"));
        Assert.Equal(1, PlayerPrefs.GetInt("TaskNo"));

        // A replay of level 0 leaves both; the last level has no next task.
        play.Game.ShowGameComplete();
        Assert.Equal(1, PlayerPrefs.GetInt("lockFrom"));
        Assert.Equal(1, PlayerPrefs.GetInt("TaskNo"));
        PlayerPrefs.SetInt("LevelNo", 1);
        play.Game.ShowGameComplete();
        // On the last level lockFrom rises to 2, but TaskNo stays at 1.
        Assert.Equal(2, PlayerPrefs.GetInt("lockFrom"));
        Assert.Equal(1, PlayerPrefs.GetInt("TaskNo"));

        PlayerPrefs.SetInt("lockFrom", 4);
        play.Game.ShowGameComplete();
        // A lockFrom already above the next level is never lowered.
        Assert.Equal(4, PlayerPrefs.GetInt("lockFrom"));
    }
}
