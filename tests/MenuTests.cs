/*
 * Covers the main menu and level selection scenes. Name entry is saved under UserName, play starts
 * or continues through TaskNo, and the sound setting lives in GameSounds and is applied to
 * AudioListener.volume. Level buttons are gated by lockFrom. Each scene gets one 0.02-second step
 * so its start-up has read PlayerPrefs before any check.
 */
using UnityEngine;
using Xunit;

public class MenuTests : HostTest
{
    static MainMenuUI StartedMenu()
    {
        MainMenuUI menu = Scenes.MainMenu();
        Host.Step(0.02f);
        return menu;
    }

    [Fact]
    public void MainMenuFirstStartTakesTheNameAndPlaysANewGame()
    {
        MainMenuUI menu = StartedMenu();
        Assert.True(menu.EnterNameFullScreen.activeSelf);
        Assert.False(menu.ContinueBtn.activeSelf);

        menu.InputTextFullScreen.text = "Sana";
        menu.FullScreenNameController();
        // The greeting has two spaces between Hello and the name.
        Assert.Equal("Hello  Sana", menu.HelloNameText.text);
        Assert.Equal("Sana", PlayerPrefs.GetString("UserName"));

        PlayerPrefs.SetInt("TaskNo", 3);
        menu.PlayClick();
        Assert.True(menu.GameSounds.ButtonAudioSource.isPlaying);
        // A new game resets any saved TaskNo, here 3, to 0 before loading GamePlay.
        Assert.Equal(0, PlayerPrefs.GetInt("TaskNo"));
        Assert.Equal("GamePlay", Application.loadedLevelName);
    }

    [Fact]
    public void TheNamePromptComesOnlyWhenNoNameIsSaved()
    {
        MainMenuUI menu = StartedMenu();
        // Closing the prompt without a name stores the placeholder Player.
        menu.Cross();
        Assert.Equal("Player", PlayerPrefs.GetString("UserName"));

        // The placeholder still counts as unnamed: the field stays, the full-screen prompt does not.
        Host.Clear();
        menu = StartedMenu();
        Assert.False(menu.EnterNameFullScreen.activeSelf);
        Assert.True(menu.NameField.activeSelf);
        menu.InputText.text = "Omar";
        menu.NameController();
        Assert.Equal("Hello  Omar", menu.HelloNameText.text);
        Assert.False(menu.NameField.activeSelf);

        Host.Clear();
        menu = StartedMenu();
        Assert.True(menu.HelloNameText.enabled);
        Assert.Equal("Hello  Omar", menu.HelloNameText.text);
        // With a real name saved, start-up greets the player and hides the field.
        Assert.False(menu.NameField.activeSelf);
    }

    [Fact]
    public void SoundToggleStoresZeroForOnAndOneForOff()
    {
        MainMenuUI menu = StartedMenu();
        menu.SettingClick();
        Assert.True(menu.Setting.activeSelf);

        menu.soundToggle.isOn = false;
        menu.SoundToggleClick();
        // The stored value is inverted against the toggle: off saves 1 and mutes the listener.
        Assert.Equal(1, PlayerPrefs.GetInt("GameSounds"));
        Assert.Equal(0, AudioListener.volume);
        Assert.True(menu.SOff.activeSelf);
        Assert.False(menu.SOn.activeSelf);

        menu.soundToggle.isOn = true;
        menu.SoundToggleClick();
        Assert.Equal(0, PlayerPrefs.GetInt("GameSounds"));
        Assert.Equal(1, AudioListener.volume);
        Assert.True(menu.SOn.activeSelf);

        menu.BackClick();
        Assert.False(menu.Setting.activeSelf);
    }

    [Fact]
    public void SavedProgressOffersContinueAndKeepsTheSoundOff()
    {
        PlayerPrefs.SetInt("TaskNo", 2);
        PlayerPrefs.SetInt("GameSounds", 1);
        MainMenuUI menu = StartedMenu();
        Assert.True(menu.ContinueBtn.activeSelf);
        Assert.Equal(0, AudioListener.volume);
        // Start-up applies the saved GameSounds 1, so the volume is already 0.
        Assert.True(menu.SOff.activeSelf);

        menu.ContinueClick();
        Assert.Equal("GamePlay", Application.loadedLevelName);
        Assert.Equal(2, PlayerPrefs.GetInt("TaskNo"));
    }

    [Fact]
    public void LevelSelectionOpensOnlyUnlockedLevels()
    {
        PlayerPrefs.SetInt("lockFrom", 1);
        SelectionUI selection = Scenes.LevelSelection(3);
        Host.Step(0.02f);
        // Child 1 of a level button is shown only for locked levels; lockFrom 1 leaves level 1
        // open and level 2 locked.
        Assert.False(selection.Levels[1].transform.GetChild(1).gameObject.activeSelf);
        Assert.True(selection.Levels[2].transform.GetChild(1).gameObject.activeSelf);

        selection.LevelBPressed(2);
        // Pressing a locked level leaves LevelNo at 0 and shows no loading screen.
        Assert.Equal(0, PlayerPrefs.GetInt("LevelNo"));
        Assert.False(selection.loading.activeSelf);

        selection.LevelBPressed(1);
        Assert.Equal(1, PlayerPrefs.GetInt("LevelNo"));
        Assert.Equal("GamePlay", Application.loadedLevelName);

        selection.HomeClick();
        Assert.Equal("MainMenu", Application.loadedLevelName);
    }

    [Fact]
    public void LevelSelectionMutesTheListenerWhenSoundIsOff()
    {
        PlayerPrefs.SetInt("GameSounds", 1);
        SelectionUI selection = Scenes.LevelSelection(1);
        Host.Step(0.02f);
        // GameSounds 1 disables the listener on this scene.
        Assert.False(selection.aListener.enabled);
    }
}
