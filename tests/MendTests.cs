using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class MendTests : GameTest
{
    [Fact]
    public void BriefingOpensAfterOneSecondAndItsCancelStartsTheLevel()
    {
        Run("click MenuHandler.OnLevel 1", "wait 0.5");
        GameHandler game = Find<GameHandler>();
        Assert.False(game.Information_panel.activeSelf);
        Run("wait 0.6");
        Assert.True(game.Information_panel.activeSelf);
        Assert.True(Time.timeScale < 0.001f);
        Run("click GameHandler.OnCancel_info");
        Assert.True(game.DroneControl_Canvas.activeSelf && game.Pause_btn.activeSelf && game.health_bar.activeSelf && game.timer_bar.activeSelf);
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void UnlockDeductsFromTheStoredBalanceThatARewardedVideoRaised()
    {
        Run("pref money 4000");
        SceneManager.LoadScene("Menu");
        Run("wait 0.02", "click UnityAdsRewardedButton.AdVidShow", "click MenuHandler.IsLockLevel_Purchase");
        Assert.Equal(0, PlayerPrefs.GetInt("money"));
        Assert.Equal("0", Find<MenuHandler>()._currMoney_text.text);
        Assert.Equal(1, PlayerPrefs.GetInt("LevelUnlock"));
        Run("pref LevelUnlock 28", "pref money 5000", "click MenuHandler.lockButton", "click MenuHandler.IsLockLevel_Purchase");
        Assert.True(!Find<MenuHandler>().NotLock.activeSelf && !Find<MenuHandler>().unlockLevelPanel.activeSelf);
    }
}
