using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class MenuTests
{
    [Fact]
    public void StartUpFillsTheSliderReadsTheSwitchesAndReachesTheStartMenu()
    {
        Game.Start("1", "1");
        Engine.Run(1.5f);
        Assert.True(Game.Get<Slider>("Slider").value > 0.5f);
        Assert.Equal(1, ExternalAndroidController.Inter.GetHbSwitch);
        Engine.Run(1);
        Assert.Equal("Splash", SceneManager.GetActiveScene().name);
        Engine.Run(4.5f);
        Assert.Equal("AllScenes", SceneManager.GetActiveScene().name);
        Assert.True(Game.Shown("StartMenuScene"));
        Assert.Equal(ExternalAndroidController.GameType.HEIBAO, ExternalAndroidController.Inter.G_gameType);
    }
}
