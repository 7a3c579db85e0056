/*
 * Plays levels through the shared helpers and text commands, then reads GameHandler fields, the
 * static drone flags, PlayerPrefs and the printed service output. Setting timer_count directly
 * jumps the countdown to the moment a test needs, and the waits after it are sized against that
 * value. The base constructor resets timeScale and the static counters, so each test starts at
 * full speed with no earlier ad failures.
 */
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class GameplayTests : GameTest
{
    [Fact]
    public void MissionStartPicksEnvironmentDroneScriptStartPointTextsAndMenuChoices()
    {
        // Drone, graphics and control choices are set before Play so the gameplay scene reads them
        // at start; level 13 then maps to environment index 4, drone index 2 with its Level5
        // script, and start point index 12, one below the level number.
        Run("pref drone 2");
        MenuHandler.changeGraphicsLevel = 2;
        MenuHandler.Control_bool = false;
        GameHandler game = Play(13);
        Assert.True(game.Levels[4].activeSelf && !game.Levels[3].activeSelf);
        Assert.True(game.Drones[2].activeSelf && !game.Drones[0].activeSelf);
        Assert.True(game.Drones[2].GetComponent<Level5>().enabled && !game.Drones[2].GetComponent<Level4>().enabled);
        Assert.Equal(game.DronesPos[12].position.x, game.Drones[2].transform.position.x);
        Assert.Equal("LEVEL 13", game.LevelSelected_Text.text);
        Assert.Equal("FIND THE ENTRANCE AND GET IN THE BUILDING", game.info_text.text);
        Assert.Equal("MISSION: ENTER THE BUILDING", game.TRDes_text.text);
        // In the gameplay scene graphics level 2 shows graphicsBtn[0], and Control_bool false
        // shows joysticks rather than buttons.
        Assert.True(game.graphicsBtn[0].activeSelf && !game.graphicsBtn[1].activeSelf);
        Assert.True(game.joysticks_controls[0].activeSelf && !game.buttons_controls[0].activeSelf);
    }

    [Fact]
    public void BriefingOpensAfterOneSecondAndItsCancelStartsTheLevel()
    {
        // Half a second in the briefing is still closed but by 1.1 s it is open, which is why Play
        // waits 1.1 before dismissing it.
        Run("click MenuHandler.OnLevel 1", "wait 0.5");
        GameHandler game = Find<GameHandler>();
        Assert.False(game.Information_panel.activeSelf);
        Run("wait 0.6");
        Assert.True(game.Information_panel.activeSelf);
        // The open briefing freezes time; its cancel restores timeScale 1 and shows the in-play
        // HUD.
        Assert.True(Time.timeScale < 0.001f);
        Run("click GameHandler.OnCancel_info");
        Assert.True(game.DroneControl_Canvas.activeSelf && game.Pause_btn.activeSelf && game.health_bar.activeSelf && game.timer_bar.activeSelf);
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void CountdownTurnsYellowThenRedAndFailsAtZero()
    {
        GameHandler game = Play(1);
        // From 90.5, 0.1 s later the display reads 01:30 in white; 0.5 s later about 89.9 is left,
        // truncated to 01:29 and now yellow; 30.2 − 0.5 = 29.7 turns it red.
        game.timer_count = 90.5f;
        Run("wait 0.1");
        Assert.Equal("01:30", game._timer_text.text);
        Assert.Equal(Color.white, game._timer_text.color);
        Run("wait 0.5");
        Assert.Equal("01:29", game._timer_text.text);
        Assert.Equal(Color.yellow, game._timer_text.color);
        game.timer_count = 30.2f;
        Run("wait 0.5");
        Assert.Equal(Color.red, game._timer_text.color);
        // 1.5 − 0.4 leaves 1.1 with no failure; 0.2 more leaves about 0.9, which already reads
        // 00:00, fails the level, stops the drone and swaps the title for the failure line.
        game.timer_count = 1.5f;
        Run("wait 0.4");
        Assert.False(game.Level_failed_show.activeSelf);
        Run("wait 0.2");
        Assert.Equal("00:00", game._timer_text.text);
        Assert.True(game.Level_failed_show.activeSelf && GameHandler.isDroneStop);
        Assert.Equal("STAY STEALTHFUL", game.LevelSelected_Text.text);
    }

    [Fact]
    public void DroneFliesOnInputAndNotWhilePausedOrAfterTheMission()
    {
        GameHandler game = Play(1);
        Transform drone = game.Drones[0].transform;
        // One second of full horizontal and half altitude input gives about 20 across and 5 up, so
        // horizontal moves 20 units per second and altitude 10 per unit of input.
        Run("axis Horizontal 1", "axis Altitude 0.5", "wait 1");
        Assert.Equal(20f, drone.position.x, 1);
        Assert.Equal(5f, drone.position.y, 1);
        // Input stays held through the pause and after Goal1 ends the mission, yet x stays at 20
        // both times.
        Run("click GameHandler._pause", "wait 1", "click GameHandler._Resume");
        Assert.Equal(20f, drone.position.x, 1);
        Run("enter Goal1", "wait 1", "axis Horizontal 0", "axis Altitude 0");
        Assert.Equal(20f, drone.position.x, 1);
    }

    [Fact]
    public void RewardDoublesSecondsLeftAndHealthAndNeverLowersTheUnlock()
    {
        Run("pref LevelUnlock 5", "pref money 100");
        GameHandler game = Play(2);
        // Three crashes cost 10 health each, leaving 70; Goal1 is not level 2's goal, and the
        // second Goal2 entry pays nothing more.
        Run("crash", "crash", "crash");
        game.timer_count = 95.7f;
        Run("enter Goal1");
        Assert.False(game.Level_com_show.activeSelf);
        Run("enter Goal2", "enter Goal2", "wait 7");
        // (int)(2 × 95.7) = 191, 2 × 70 = 140, and 191 + 140 + 500 = 831, added to the stored 100
        // for 931, while LevelUnlock stays 5 after finishing level 2.
        Assert.Equal("191", game.timerCal.text);
        Assert.Equal("140", game.healthCal.text);
        Assert.Equal("831", game.TotalCal.text);
        Assert.Equal(931, PlayerPrefs.GetInt("money"));
        Assert.Equal(5, PlayerPrefs.GetInt("LevelUnlock"));
        Assert.True(game.LevelCompletePanel.activeSelf);
    }

    [Fact]
    public void DisabledLevelScriptIgnoresItsGoal()
    {
        GameHandler game = Play(1);
        // With the level's script disabled, entering its goal does not complete the mission.
        game.Drones[0].GetComponent<Level1>().enabled = false;
        Run("enter Goal1", "wait 0.1");
        Assert.False(game.Level_com_show.activeSelf);
    }

    [Fact]
    public void HealthIsFullAtEachStartAndStopsAtZero()
    {
        Play(1);
        Assert.Equal(100, DroneGameHandler.health_counter);
        // Eleven crashes of 10 would reach −10, but health stops at 0; the static counter is
        // refilled to 100 when the level starts again.
        for (int i = 0; i < 11; i++)
        {
            Run("crash");
        }
        Assert.Equal(0, DroneGameHandler.health_counter);
        Run("click GameHandler._restart", "wait 0.05");
        Play(1);
        Assert.Equal(100, DroneGameHandler.health_counter);
    }

    [Fact]
    public void EverySecondFailureShowsAnInterstitialAndEscapeOnTheFailedPanelGoesHome()
    {
        GameHandler game = Play(1);
        // Half a second left fails the level; the first failure shows only the AdMob rectangle
        // banner, and the second, counted from the 0 the base constructor sets, plays exactly one
        // Unity video.
        game.timer_count = 0.5f;
        Run("wait 4");
        Assert.True(game.Levelfaildpanel.activeSelf);
        Assert.Contains("AdMob: banner defaultBanner shown, MediumRectangle at BOTTOM_LEFT", Printed);
        Assert.DoesNotContain("Unity Ads: showing", Printed);
        Run("click GameHandler._restart", "wait 0.05");
        game = Play(1);
        game.timer_count = 0.5f;
        Run("wait 4");
        Assert.Single(Regex.Matches(Printed, "Unity Ads: showing video"));
        // Escape on the failed panel returns to the menu with level selection closed.
        Run("key Escape", "wait 0.05");
        Assert.Equal("Menu", Engine.SceneName);
        Assert.False(Find<MenuHandler>().LevelSelectionPanel.activeSelf);
    }

    [Fact]
    public void PauseSettingsRestartHomeAndNext()
    {
        // Escape while the briefing is open does not pause; once it is cancelled Escape opens the
        // pause panel and pauses audio.
        Run("click MenuHandler.OnLevel 1", "wait 1.1", "key Escape", "wait 0.02");
        GameHandler game = Find<GameHandler>();
        Assert.False(game.PausePanel.activeSelf);
        Run("click GameHandler.OnCancel_info", "key Escape", "wait 0.02");
        Assert.True(game.PausePanel.activeSelf && AudioListener.pause);
        // The settings panel hides the drone; its slider sets the listener volume, graphics 2
        // shows graphicsBtn[0] and control false shows the second joystick set.
        Run("click GameHandler._setting", "slider 0.5", "click GameHandler.OnGraphicsChange 2", "click GameHandler.changeControl false", "wait 0.02");
        Assert.True(game.SettingPanel.activeSelf && !game.Drones[0].activeSelf);
        Assert.Equal(0.5f, AudioListener.volume);
        Assert.True(game.graphicsBtn[0].activeSelf && game.joysticks_controls[1].activeSelf);
        // Leaving settings and pressing Escape resumes: pause closed, drone shown with movement
        // enabled and time at full speed.
        Run("click GameHandler.OnSettingBack", "key Escape", "wait 0.02");
        Assert.True(!game.PausePanel.activeSelf && game.Drones[0].activeSelf && game.Drones[0].GetComponent<DroneMovement>().enabled);
        Assert.Equal(1, Time.timeScale);
        // Restart reloads Gameplay, Next goes to the menu with level selection open, and home goes
        // to the menu with it closed.
        Run("click GameHandler.RateUs", "click GameHandler._restart", "wait 0.05");
        Assert.Contains("Application.OpenURL: market://details?id=com.example.app", Printed);
        Assert.Equal("Gameplay", Engine.SceneName);
        Run("click GameHandler._Next", "wait 0.05");
        Assert.True(Find<MenuHandler>().LevelSelectionPanel.activeSelf);
        Run("click MenuHandler.OnLevel 1", "wait 0.05", "click GameHandler._home", "wait 0.05");
        Assert.Equal("Menu", Engine.SceneName);
        Assert.False(Find<MenuHandler>().LevelSelectionPanel.activeSelf);
    }
}
