using UnityEngine;
using Xunit;

public class MenuTests : HostTest
{
    [Fact]
    public void MainMenuFirstStartTakesTheNameAndPlaysANewGame()
    {
        MainMenuUI menu = Scenes.MainMenu();
        Host.Step(0.02f);
        Assert.True(menu.EnterNameFullScreen.activeSelf);
        Assert.False(menu.ContinueBtn.activeSelf);

        menu.InputTextFullScreen.text = "Sana";
        menu.FullScreenNameController();
        Assert.Equal("Hello  Sana", menu.HelloNameText.text);
        Assert.Equal("Sana", PlayerPrefs.GetString("UserName"));

        PlayerPrefs.SetInt("TaskNo", 3);
        menu.PlayClick();
        Assert.Equal(0, PlayerPrefs.GetInt("TaskNo"));
        Assert.Equal("GamePlay", Application.loadedLevelName);
    }
}
