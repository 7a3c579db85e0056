/*
 * Works the menu scene: restoring saved money, unlocks and choices, moving between panels, Escape
 * handling, paying for level unlocks and shop drones, and the settings controls. Money and unlock
 * counts are checked both in PlayerPrefs and in the labels, since a purchase has to change both.
 * Tests without OpenMenu use the menu the runner starts in.
 */
using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
    [Fact]
    public void MenuOpensWithProgressAndChoicesRestored()
    {
        // Prefs and statics go in before OpenMenu reloads the scene, so its start reads 700 money
        // and unlock 3.
        Run("pref money 700", "pref LevelUnlock 3");
        MenuHandler.changeGraphicsLevel = 2;
        MenuHandler.Control_bool = false;
        OpenMenu();
        MenuHandler menu = Find<MenuHandler>();
        Assert.Equal("700", menu._currMoney_text.text);
        // With LevelUnlock 3, buttons up to index 3 are open and index 4 is the first locked one;
        // index 3 gets levelBtnSprite[1] while lower ones get [0], and NotLock sits on index 4.
        Assert.True(menu.level_btn[3].interactable && !menu.lockLevel[3].activeSelf);
        Assert.True(!menu.level_btn[4].interactable && menu.lockLevel[4].activeSelf);
        Assert.Same(menu.levelBtnSprite[1], menu.level_btn[3].GetComponent<UnityEngine.UI.Image>().sprite);
        Assert.Same(menu.levelBtnSprite[0], menu.level_btn[2].GetComponent<UnityEngine.UI.Image>().sprite);
        Assert.Equal(menu.level_btn[4].transform.position.x, menu.NotLock.transform.position.x);
        // In the menu graphics level 2 lights graphicsBtn[1], the other index from the gameplay
        // scene, and control false leaves only control_buttons[0] pressable.
        Assert.True(menu.graphicsBtn[1].activeSelf && !menu.graphicsBtn[0].activeSelf);
        Assert.True(menu.control_buttons[0].interactable && !menu.control_buttons[1].interactable);
        Assert.Contains("AdMob: banner defaultBanner shown, Banner at TOP_CENTER", Printed);
        Assert.Contains("Analytics: user_start_session {level =3 time", Printed);
    }

    [Fact]
    public void PanelsOpenAndCloseAndYesQuits()
    {
        // The 0.6 s waits let panel changes finish before the next click or check.
        MenuHandler menu = Find<MenuHandler>();
        Run("click MenuHandler._Play", "wait 0.6");
        Assert.True(menu.LevelSelectionPanel.activeSelf && !menu.MenuPanel.activeSelf);
        Run("click MenuHandler._LevelSelection_to_Menu", "wait 0.6", "click MenuHandler._Setting");
        Assert.True(menu.MenuPanel.activeSelf && menu.SettingPanel.activeSelf);
        Run("click MenuHandler._setting_to_menu", "click MenuHandler._extra");
        Assert.True(!menu.SettingPanel.activeSelf && menu.IAPpanel.activeSelf);
        // This run opens both the developer page and the store page and leaves the more-games and
        // IAP panels closed.
        Run("click MenuHandler._extra_to_menu", "click MenuHandler.MoreGames", "click MenuHandler.ONCheckMoreGames", "click MenuHandler.RateUs");
        Assert.True(!menu.IAPpanel.activeSelf && !menu.MoreGamePanel.activeSelf);
        Assert.Contains("Application.OpenURL: https://play.google.com/store/apps/developer?id=Example+Studio", Printed);
        Assert.Contains("Application.OpenURL: market://details?id=com.example.spydrone", Printed);
        Run("click MenuHandler._quit", "click MenuHandler._No");
        Assert.False(menu.QuitPanel.activeSelf);
        // Yes ends the analytics session, reporting level 0 on fresh prefs, and sets
        // Application.quit.
        Run("click MenuHandler._yes");
        Assert.Contains("Analytics: user_end_session {level = Level 0: time", Printed);
        Assert.True(Application.quit);
    }

    [Fact]
    public void EscapeClosesOnlyTheTopPanelAndOpensQuitFromTheBareMenu()
    {
        MenuHandler menu = Find<MenuHandler>();
        // Each Escape closes only the top panel: the unlock popup goes before level selection.
        Run("click MenuHandler._Play", "wait 0.6", "click MenuHandler.lockButton", "key Escape", "wait 0.02");
        Assert.True(!menu.unlockLevelPanel.activeSelf && menu.LevelSelectionPanel.activeSelf);
        // Closing level selection takes about 0.8 s and does not open the quit dialog on the same
        // press.
        Run("key Escape", "wait 0.8");
        Assert.True(!menu.LevelSelectionPanel.activeSelf && !menu.QuitPanel.activeSelf);
        // With no money, _buy opens the not-enough popup, and Escape closes it while the shop
        // stays.
        Run("click MenuHandler._shop", "wait 0.6", "click MenuHandler._buy", "key Escape", "wait 0.02");
        Assert.True(!menu.Not_enough_money.activeSelf && menu.shopPanel.activeSelf);
        // The IAP panel opened over the shop closes on Escape, leaving the shop and its drone
        // model shown.
        Run("wait 0.1", "click MenuHandler._extra", "key Escape", "wait 0.02");
        Assert.True(!menu.IAPpanel.activeSelf && menu.shopPanel.activeSelf && menu.Drone.activeSelf);
        Run("key Escape", "wait 0.8", "click MenuHandler._Setting", "key Escape", "wait 0.02");
        Assert.True(!menu.shopPanel.activeSelf && !menu.SettingPanel.activeSelf && !menu.QuitPanel.activeSelf);
        // Only when no panel is open does Escape open the quit dialog.
        Run("key Escape", "wait 0.02");
        Assert.True(menu.QuitPanel.activeSelf);
    }

    [Fact]
    public void UnlockBelow5000ShowsThePopupAndDeductsNothing()
    {
        // 4999 is one short of the 5000 price, so the popup shows and neither money nor
        // LevelUnlock changes.
        Run("pref money 4999", "click MenuHandler.lockButton", "click MenuHandler.IsLockLevel_Purchase");
        MenuHandler menu = Find<MenuHandler>();
        Assert.True(menu.not_enought.activeSelf);
        Assert.Equal(4999, PlayerPrefs.GetInt("money"));
        Assert.Equal(0, PlayerPrefs.GetInt("LevelUnlock"));
        Run("click MenuHandler.LaterunLockLevel");
        Assert.False(menu.unlockLevelPanel.activeSelf || menu.not_enought.activeSelf);
    }

    [Fact]
    public void UnlockDeductsFromTheStoredBalanceThatARewardedVideoRaised()
    {
        Run("pref money 4000");
        OpenMenu();
        // The rewarded video raises the stored 4000 to 5000, exactly the price, so the purchase
        // leaves 0, updates the shown total and unlocks one level.
        Run("click UnityAdsRewardedButton.AdVidShow", "click MenuHandler.IsLockLevel_Purchase");
        Assert.Equal(0, PlayerPrefs.GetInt("money"));
        Assert.Equal("0", Find<MenuHandler>()._currMoney_text.text);
        Assert.Equal(1, PlayerPrefs.GetInt("LevelUnlock"));
        // With LevelUnlock at 28 a paid unlock hides NotLock and closes the unlock panel.
        Run("pref LevelUnlock 28", "pref money 5000", "click MenuHandler.lockButton", "click MenuHandler.IsLockLevel_Purchase");
        Assert.True(!Find<MenuHandler>().NotLock.activeSelf && !Find<MenuHandler>().unlockLevelPanel.activeSelf);
    }

    [Fact]
    public void ShopShowsPricesBuysAndSelectsADrone()
    {
        // Two right clicks reach drone index 2 priced 20000; 25000 covers it, leaving 5000 and
        // storing the drone_three key.
        Run("pref money 25000", "click MenuHandler._shop", "wait 0.6", "click MenuHandler.RightClick", "click MenuHandler.RightClick", "wait 0.02");
        MenuHandler menu = Find<MenuHandler>();
        Assert.Equal("20000", menu.purchase_text.text);
        Assert.True(menu.LockImage.activeSelf && menu._buyBtn.activeSelf);
        Run("click MenuHandler._buy", "wait 0.02");
        Assert.Equal(5000, PlayerPrefs.GetInt("money"));
        Assert.True(PlayerPrefs.HasKey("drone_three"));
        Assert.False(menu.LockImage.activeSelf);
        // Index 3 costs 40000, more than the 5000 left, so the buy only opens the popup.
        Run("click MenuHandler.RightClick", "wait 0.02", "click MenuHandler._buy");
        Assert.True(menu.Not_enough_money.activeSelf);
        Assert.Equal(5000, PlayerPrefs.GetInt("money"));
        // Going back to the bought drone and selecting it stores drone 2 and returns to the menu
        // after 0.8 s.
        Run("click MenuHandler.Later_buy_drone", "click MenuHandler.LeftClick", "wait 0.02", "click MenuHandler.OnSelectDrone", "wait 0.8");
        Assert.Equal(2, PlayerPrefs.GetInt("drone"));
        Assert.True(menu.MenuPanel.activeSelf && !menu.shopPanel.activeSelf && !menu.Not_enough_money.activeSelf);
    }

    [Fact]
    public void ShopArrowsStopAtTheFirstAndLastDrone()
    {
        Run("click MenuHandler._shop", "wait 0.6");
        MenuHandler menu = Find<MenuHandler>();
        Assert.False(menu.droneSelectionBtn[1].activeSelf);
        // Four right clicks stop at index 3 and hide droneSelectionBtn[0]; four left clicks stop
        // at 0 with droneSelectionBtn[1] hidden.
        Run("click MenuHandler.RightClick", "click MenuHandler.RightClick", "click MenuHandler.RightClick", "click MenuHandler.RightClick", "wait 0.05");
        Assert.Equal(3, menu._droneCounter);
        Assert.Equal("40000", menu.purchase_text.text);
        Assert.False(menu.droneSelectionBtn[0].activeSelf);
        Run("click MenuHandler.LeftClick", "click MenuHandler.LeftClick", "click MenuHandler.LeftClick", "click MenuHandler.LeftClick", "wait 0.02");
        Assert.Equal(0, menu._droneCounter);
        Assert.True(menu.droneSelectionBtn[0].activeSelf && !menu.droneSelectionBtn[1].activeSelf);
    }

    [Fact]
    public void SettingsDriveVolumeGraphicsAndControls()
    {
        // OnGraphicsChange true selects graphics level 2 and disables its selector button; control
        // false leaves only control_buttons[0] pressable.
        Run("slider 0.25", "wait 0.02", "click MenuHandler.OnGraphicsChange true", "click MenuHandler.changeControl false");
        MenuHandler menu = Find<MenuHandler>();
        Assert.Equal(0.25f, AudioListener.volume);
        Assert.Equal(2, MenuHandler.changeGraphicsLevel);
        Assert.True(menu.graphicsBtn[1].activeSelf && !menu._graphics_selected_btn[0].interactable);
        Assert.False(MenuHandler.Control_bool);
        Assert.True(menu.control_buttons[0].interactable && !menu.control_buttons[1].interactable);
    }
}
