/*
 * Drives the main menu scene: panel navigation, level unlocking, the drone shop, settings and
 * quitting. Lasting state lives in PlayerPrefs under keys such as "money", "LevelUnlock", "drone"
 * and one ownership key per paid drone. Static fields carry the graphics level, the control mode
 * and the level-panel flag across scene loads. Start builds the level grid and restores the
 * settings. Update handles Escape, applies the volume, and uses _droneCounter to move the shared
 * Drone object, set each drone's "unSelect" animator flag and refresh the buy and lock UI. Button
 * handlers swap panels through a coroutine that waits for animations before swapping objects.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Analytics;
using UnityEngine.SceneManagement;

public class MenuHandler : MonoBehaviour
{
    #region variable
    //Animation variable
    [Header("Menu Animation Array")]
    [Space(3)]
    public Animator[] Anim;
    //drone logo
    public GameObject Drone_LOGO;

    //for lerp
    public static bool isLevelPanelActive;
    //Change graphics variable
    public static int changeGraphicsLevel = 0;

    //Control variable
    [Space(3)]
    [Header("Control Handler")]
    [Space(5)]
    public static bool Control_bool = true;
    #endregion Variable

    #region DroneHandleSectionVariable
    //Drone
    [Separator("Level Handler")]
    [Header("Level Handle System")]
    [Space(3)]
    public Sprite[] levelBtnSprite;
    /// <summary>
    /// Indexed by level: entries 0 through the stored "LevelUnlock" value are made interactable in
    /// Start and again after a purchase.
    /// </summary>
    public Button[] level_btn;
    /// <summary>
    /// Lock overlays kept parallel to level_btn; an overlay is hidden once its level is unlocked.
    /// </summary>
    public GameObject[] lockLevel;
    /// <summary>
    /// Marker placed on the first locked level button, which is the level the 5000-coin purchase
    /// unlocks next.
    /// </summary>
    public GameObject NotLock;
    /// <summary>
    /// Dialog for buying the next level; not_enought is shown inside it when money is below 5000.
    /// </summary>
    public GameObject unlockLevelPanel;
    public GameObject not_enought;

    #region Drone Shop Handler
    [Separator("Drone Selection Handler")]
    [Header("Shop Handler")]
    [Space(3)]
    [Header("Drone Object Handler")]
    public GameObject Drone;
    /// <summary>
    /// Drone models, indexed like _droneCounter and selectedDronePos; each needs an Animator with
    /// an "unSelect" bool.
    /// </summary>
    public GameObject[] drones;
    /// <summary>
    /// _droneCounter is the drone shown in the shop, starting at the stored selection. _droneCount
    /// is not used.
    /// </summary>
    public int _droneCounter;
    public int _droneCount;

    public GameObject _buyBtn;

    /// <summary>
    /// purchase_text shows the price of the drone on display, or "none" when that drone is owned or
    /// free.
    /// </summary>
    public GameObject purchaseObj;
    public Text purchase_text;
    /// <summary>
    /// False only while the shop is open; only in that state does Update clamp _droneCounter and
    /// toggle the arrow buttons.
    /// </summary>
    public bool isNextDrone;

    public Text _currMoney_text;
    public int _currMoney;
    //not enough money
    public GameObject Not_enough_money;
    //player lock image
    public GameObject LockImage;

    //Selection Handler
    public int droneSelectionCounter_handler;
    /// <summary>
    /// One target position per _droneCounter value; Update eases Drone toward the current one.
    /// </summary>
    public Transform[] selectedDronePos;
    /// <summary>
    /// Index 0 is hidden when the counter reaches 3, and index 1 is hidden when it reaches 0.
    /// </summary>
    public GameObject[] droneSelectionBtn;
    #endregion Shop
    #endregion

    [Separator("Menu Panels")]
    #region Menu
    [Header("All Menu Panel Handler")]
    [Space(3)]
    public GameObject MenuPanel;
    public GameObject SettingPanel;
    public GameObject LevelSelectionPanel;
    public GameObject shopPanel;
    public GameObject IAPpanel;
    public GameObject MoreGamePanel;
    public GameObject QuitPanel;
    #endregion Menu

    [Separator("Setting Panel")]
    #region Setting
    [Header("Setting Handler")]
    [Space(3)]
    public Slider valume_handler_slider;
    /// <summary>
    /// Two graphics buttons; the one matching the current setting is made non-interactable: index 0
    /// for level 0, index 1 for level 2.
    /// </summary>
    public Button[] _graphics_selected_btn;
    public GameObject[] graphicsBtn;
    /// <summary>
    /// Index 0 is disabled when Control_bool is true, and index 1 when it is false.
    /// </summary>
    public Button[] control_buttons;
    #endregion Setting

    // Use this for initialization
    void Start()
    {
        // Resets the shared failure counter on GameHandler each time the menu starts.
        GameHandler.adsFail_counter = 0;
        // When the "ADS" key is present, the banner is skipped here, just as ad setup is skipped
        // in AdsScript.
        if (!PlayerPrefs.HasKey("ADS"))
        {
            admob.Admob.Instance().showBannerRelative(admob.AdSize.Banner, admob.AdPosition.TOP_CENTER, 0, "defaultBanner");
        }

        // Stays hidden until the transition into the shop turns it on.
        Drone.SetActive(false);
        // Starting from the stored selection makes Update move Drone to the chosen drone's slot.
        _droneCounter = PlayerPrefs.GetInt("drone");
        print("Drone Counter " + _droneCounter);
        // -1 asks Unity for the platform's default frame rate.
        Application.targetFrameRate = -1;
        _currMoney = PlayerPrefs.GetInt("money");

        _currMoney_text.text = _currMoney.ToString();

        //Resume time from here
        AudioListener.pause = false;


        //for level lock //Use For Evaluation
        if (PlayerPrefs.GetInt("LevelUnlock") < 29)
        {
            // "LevelUnlock" holds the highest unlocked index and the marker sits on the next
            // button; for example, a value of 4 places it on button 5. From 29 upward there is no
            // next button to mark, so the marker is hidden.
            NotLock.GetComponent<RectTransform>().position = level_btn[(PlayerPrefs.GetInt("LevelUnlock") + 1)].GetComponent<RectTransform>().position;
        }
        else
        {
            NotLock.SetActive(false);
        }
        //for level lock
        for (int i = 0; i <= PlayerPrefs.GetInt("LevelUnlock"); i++)
        {
            //Accesss all level
            //Disable level button interavtivity which is locked
            level_btn[i].interactable = true;
            //Button image change for unlock one
            level_btn[i].GetComponent<Image>().sprite = levelBtnSprite[0];
            // After the loop, every unlocked button has sprite 0 except the highest unlocked one,
            // which ends with sprite 1. For example, with a value of 4, buttons 0 to 3 get sprite
            // 0 and button 4 gets sprite 1.
            level_btn[PlayerPrefs.GetInt("LevelUnlock")].GetComponent<Image>().sprite = levelBtnSprite[1];
            lockLevel[i].SetActive(false);
        }

        isNextDrone = true;

        // When this static flag is true, the menu opens directly on level selection, with Anim[4]
        // active and the logo hidden.
        if (isLevelPanelActive)
        {
            Anim[4].SetBool("active", true);
            LevelSelectionPanel.SetActive(true);
            Drone_LOGO.SetActive(false);
        }
        else
        {
            LevelSelectionPanel.SetActive(false);
        }

        #region graphics handler
        //graphics manager for start position
        if (changeGraphicsLevel == 0)
        {
            // The static value survives scene reloads, so the buttons reflect a choice made on an
            // earlier visit. Values other than 0 and 2 leave the buttons as they are placed in the
            // scene.
            _graphics_selected_btn[0].interactable = true;
            _graphics_selected_btn[1].interactable = false;
            graphicsBtn[1].SetActive(false);
            graphicsBtn[0].SetActive(true);

        }
        else if (changeGraphicsLevel == 2)
        {
            _graphics_selected_btn[0].interactable = false;
            _graphics_selected_btn[1].interactable = true;
            graphicsBtn[1].SetActive(true);
            graphicsBtn[0].SetActive(false);
        }
        #endregion

        // Sends the start-of-session analytics event each time the menu starts.
        OnApplicationStart();

        //Control Changable Mecanism System
        changeControl(Control_bool);
    }

    // Update is called once per frame
    void Update()
    {
        // The checks below are separate ifs rather than else-ifs, so one press can satisfy
        // several, and their order decides what closes. Panel swaps hide objects 0.5 seconds later
        // inside a coroutine, so the checks after a swap still see the old panels in this frame.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            //last menu(last open panel)
            if (MenuPanel.activeInHierarchy && !SettingPanel.activeInHierarchy && !shopPanel.activeInHierarchy && !MoreGamePanel.activeInHierarchy && !IAPpanel.activeInHierarchy && !LevelSelectionPanel.activeInHierarchy)
            {
                //this means it closing the try quit bye bye :)
                _quit();
            }
            //LevelSelectionPanel closing to menu
            if (LevelSelectionPanel.activeInHierarchy && !unlockLevelPanel.activeInHierarchy && !IAPpanel.activeInHierarchy)
            {
                // This check comes before the unlock-dialog case, so closing that dialog below
                // does not also send the player back to the menu on the same press.
                _LevelSelection_to_Menu();
            }
            //LevelSelectionPanel unlock level closing to only LevelSelectionPanel
            if (LevelSelectionPanel.activeInHierarchy && unlockLevelPanel.activeInHierarchy && !IAPpanel.activeInHierarchy)
            {
                // Closes only the unlock dialog; level selection stays open.
                LaterunLockLevel();
            }
            //settipanel close to menu
            if (SettingPanel.activeInHierarchy && !IAPpanel.activeInHierarchy)
            {
                _setting_to_menu();
            }
            //shopPanel close to menu
            if (shopPanel.activeInHierarchy && !Not_enough_money.activeInHierarchy && !IAPpanel.activeInHierarchy)
            {
                _shop_to_menu();
            }
            //shoppanel notenough close to menu but not opening menu
            if (shopPanel.activeInHierarchy && Not_enough_money.activeInHierarchy && !IAPpanel.activeInHierarchy)
            {
                // Closes only the not-enough-money dialog; the shop stays open.
                Later_buy_drone();
            }
            //more game papner closeing
            if (MoreGamePanel.activeInHierarchy)
            {
                OnLeaveMoreGames();
            }
            //IAPpanel closing
            if (IAPpanel.activeInHierarchy)
            {
                // Checked last: every earlier case except the more-games one excludes an open IAP
                // panel. Closing IAP first would let the panel beneath it close on the same press.
                _extra_to_menu();
            }
        }

        //Music control for volume
        OnMusicValume_chaneg();

        #region visualize Drone

        //Drone Counter
        //Smooth transform with lerp better

        #region Drone_visulizer
        //Drone Counter Object Selected
        //For Drone Res follow drone folder and then folder drone 1

        //Drone transform
        if (_droneCounter == 0)
        {
            //change to movedment
            Drone.transform.position = Vector3.Lerp(Drone.transform.position, selectedDronePos[_droneCounter].transform.position, Time.deltaTime * 3f);

            //if drone == 0
            for (int i = 0; i < drones.Length; i++)
            {
                // The Lerp just above moves Drone by 3 × deltaTime of the remaining gap each
                // frame, about 5% at 60 fps, so it eases into the slot. This loop then clears
                // "unSelect" on every drone and sets it on the one shown.
                drones[i].GetComponent<Animator>().SetBool("unSelect", false);
                drones[_droneCounter].GetComponent<Animator>().SetBool("unSelect", true);
            }

            // drone_one and its siblings refresh the lock, buy and price UI every frame from the
            // drone currently shown.
            drone_one();
        }

        //drone two
        //Drone transform
        else if (_droneCounter == 1)
        {
            // Branches 1 to 3 repeat branch 0 with a different target index and UI method. A
            // counter outside 0 to 3 skips every branch for that frame.
            for (int i = 0; i < drones.Length; i++)
            {
                drones[i].GetComponent<Animator>().SetBool("unSelect", false);
                drones[_droneCounter].GetComponent<Animator>().SetBool("unSelect", true);
            }
            //change to movedment
            Drone.transform.position = Vector3.Lerp(Drone.transform.position, selectedDronePos[_droneCounter].transform.position, Time.deltaTime * 3f);

            drone_two();
        }

        //Drone transform
        else if (_droneCounter == 2)
        {
            for (int i = 0; i < drones.Length; i++)
            {
                drones[i].GetComponent<Animator>().SetBool("unSelect", false);
                drones[_droneCounter].GetComponent<Animator>().SetBool("unSelect", true);
            }
            //change to movedment
            Drone.transform.position = Vector3.Lerp(Drone.transform.position, selectedDronePos[_droneCounter].transform.position, Time.deltaTime * 3f);

            drone_three();
        }

        else if (_droneCounter == 3)
        {
            for (int i = 0; i < drones.Length; i++)
            {
                drones[i].GetComponent<Animator>().SetBool("unSelect", false);
                drones[_droneCounter].GetComponent<Animator>().SetBool("unSelect", true);
            }
            //change to movedment
            Drone.transform.position = Vector3.Lerp(Drone.transform.position, selectedDronePos[_droneCounter].transform.position, Time.deltaTime * 3f);

            drone_four();
        }

        #endregion

        // Runs only while the shop is open. Because the clamp comes after the branches above, a
        // counter pushed to 4 or -1 by an arrow is pulled back to 3 or 0 and shown on the next
        // frame.
        if (!isNextDrone)
        {
            //rule for buy the drone
            if (_droneCounter > 2)
            {
                _droneCounter = 3;
                // At the top end, the button at index 0 is hidden so it cannot raise the counter
                // further.
                droneSelectionBtn[0].SetActive(false);
            }
            else if (_droneCounter < 3)
            {
                droneSelectionBtn[0].SetActive(true);
            }

            //rule for buy the drone
            if (_droneCounter < 1)
            {
                _droneCounter = 0;
                // At the bottom end, the button at index 1 is hidden.
                droneSelectionBtn[1].SetActive(false);
            }
            else if (_droneCounter > 0)
            {
                droneSelectionBtn[1].SetActive(true);
            }
        }
        #endregion
    }

    //Level Control Handling
    public void OnLevel(int i)
    {
        // Stores the chosen level index and sets loadingScript's gameplay flag, then moves to the
        // "Loading" scene.
        PlayerPrefs.SetInt("level", i);
        loadingScript.isGameplay = true;
        _PlayGame();
    }

    #region Button Control Handling
    //unclock button
    public void lockButton()
    {
        // Only opens the dialog; IsLockLevel_Purchase carries out the purchase.
        unlockLevelPanel.SetActive(true);
    }

    //for buying the lock level
    public void IsLockLevel_Purchase()
    {
        // Unlocking costs 5000; for example, 7000 money becomes 2000, which is saved to
        // PlayerPrefs and to the label.
        if (PlayerPrefs.GetInt("money") >= 5000)
        {
            _currMoney = PlayerPrefs.GetInt("money") - 5000;
            _currMoney_text.text = _currMoney.ToString();
            PlayerPrefs.SetInt("money", _currMoney);

            //level change
            loadingScript.isGameplay = true;

            //Enable level button in nexts where its just unlocked
            level_btn[PlayerPrefs.GetInt("LevelUnlock")+1].interactable = true;
            //Diasble lock
            lockLevel[PlayerPrefs.GetInt("LevelUnlock")].SetActive(false);

            //index change
            PlayerPrefs.SetInt("LevelUnlock", PlayerPrefs.GetInt("LevelUnlock") + 1);

            //Not Lock Position change
            if (PlayerPrefs.GetInt("LevelUnlock") < 29)
            {
                // After the increment, the marker moves one button further: a value of 4 becomes 5
                // and the marker moves to button 6.
                NotLock.GetComponent<RectTransform>().position = level_btn[PlayerPrefs.GetInt("LevelUnlock") + 1].GetComponent<RectTransform>().position;
            }
            else
            {
                NotLock.SetActive(false);
            }

            //for level lock
            for (int i = 0; i <= PlayerPrefs.GetInt("LevelUnlock"); i++)
            {
                //Accesss all level
                //Disable level button interavtivity which is locked
                level_btn[i].interactable = true;
                //Button image change for unlock one
                lockLevel[i].SetActive(false);
                // Repeats the layout pass from Start, so the newly unlocked level gets sprite 1
                // and the previous highest level changes to sprite 0.
                level_btn[i].GetComponent<Image>().sprite = levelBtnSprite[0];
                level_btn[PlayerPrefs.GetInt("LevelUnlock")].GetComponent<Image>().sprite = levelBtnSprite[1];
            }
            // Closes the dialog after a successful purchase.
            LaterunLockLevel();
        }
        else
        {
            // Appears inside the unlock dialog, which stays open; LaterunLockLevel hides both.
            not_enought.SetActive(true);
        }
    }

    //for closing the later
    public void LaterunLockLevel()
    {
        unlockLevelPanel.SetActive(false);
        not_enought.SetActive(false);
    }

    //play level in gameplay scene
    public void _PlayGame()
    {
        // Which level to play is already stored by OnLevel before this scene load.
        SceneManager.LoadScene("Loading");
    }
    #endregion

    #region Panel_Closing_and_Open_Handler_Section

    #region Menu Handler
    //Simple transection
    IEnumerator waitForTransection(GameObject obj, GameObject currentObj, int index, bool isDroneActive, bool drone_logo)
    {
        //animator stuff
        //Animation control system
        //last one gameobj
        Anim[4].SetBool("active", true);
        // Anim[4] is switched on and Anim[index] switched off before the wait. Every caller in
        // this class passes index 2.
        Anim[index].SetBool("active", false);

        // The half-second wait comes before the current panel is hidden and the target panel
        // shown.
        yield return new WaitForSeconds(0.5f);
        currentObj.SetActive(false);
        Anim[index].SetBool("active", true);
        // waitForDroneOn starts next, so the drone and logo change about 0.7 seconds after the
        // button press.
        obj.SetActive(true);

        //second last one is obj
        StartCoroutine(waitForDroneOn(isDroneActive, drone_logo));
    }


    //helping the drone to off/On
    IEnumerator waitForDroneOn(bool active, bool drone_logo)
    {
        // Waits 0.2 seconds after the panel swap; the two bools set Drone and Drone_LOGO
        // visibility independently of each other.
        yield return new WaitForSeconds(0.2f);
        //do smooth thing
        if (active)
        {
            Drone.SetActive(true);
        }
        else
        {
            Drone.SetActive(false);
        }

        if (drone_logo)
        {
            Drone_LOGO.SetActive(true);
        }
        else
        {
            Drone_LOGO.SetActive(false);
        }
    }

    //------Menu to Level selection------
    //Move to Level Selection
    public void _Play()
    {
        // Moving from the menu to level selection hides both the drone and the logo; the reverse
        // transition shows the logo again.
        StartCoroutine(waitForTransection(LevelSelectionPanel, MenuPanel, 2, false, false));
    }
    //------Level Selection to Menu------
    //Level Selection to Menu
    public void _LevelSelection_to_Menu()
    {
        StartCoroutine(waitForTransection(MenuPanel, LevelSelectionPanel, 2, false, true));
    }
    //------Menu to shop------

    //Shopping Panel
    public void _shop()
    {
        // Clearing isNextDrone turns on the shop's clamping and arrow toggling in Update; this
        // transition shows the drone.
        isNextDrone = false;
        StartCoroutine(waitForTransection(shopPanel, MenuPanel, 2, true, false));
    }
    //------Shop to menu------
    //Shopping to menu
    public void _shop_to_menu()
    {
        print(PlayerPrefs.GetInt("drone") + "drone selected");

        // Leaving without choosing discards browsing: the counter goes back to the stored "drone"
        // selection.
        isNextDrone = true;

        _droneCounter = PlayerPrefs.GetInt("drone");

        StartCoroutine(waitForTransection(MenuPanel, shopPanel, 2, false, true));
    }

    //------Menu to IAp Panel------
    //Extra
    public void _extra()
    {
        // Opens the IAP panel over the current one without a transition and hides the drone model.
        Drone.SetActive(false);
        IAPpanel.SetActive(true);
    }
    //------IAp to Menu panel------
    //Extra to menu
    public void _extra_to_menu()
    {
        // The shop transition is the only one that turns Drone on, so Drone is restored only when
        // the shop is still beneath this panel.
        if (shopPanel.activeInHierarchy)
        {
            Drone.SetActive(true);
        }
        else
        {
            Drone.SetActive(false);
        }
        IAPpanel.SetActive(false);
    }
    //------Menu to Setting Panel------
    //Setting 
    public void _Setting()
    {
        SettingPanel.SetActive(true);
    }
    //------Setting to Menu Panel------
    //Setting to menu
    public void _setting_to_menu()
    {
        SettingPanel.SetActive(false);
    }
    #endregion
    #endregion

    #region Change Graphics quality
    //Graphics
    public void OnGraphicsChange(bool qly)
    {
        // Sets the static level to 2 or 0 and mirrors the button states Start restores; the method
        // changes nothing else.
        if (qly)
        {
            changeGraphicsLevel = 2;
            _graphics_selected_btn[0].interactable = false;
            _graphics_selected_btn[1].interactable = true;
            graphicsBtn[1].SetActive(true);
            graphicsBtn[0].SetActive(false);
        }
        else if (!qly)
        {
            changeGraphicsLevel = 0;
            _graphics_selected_btn[0].interactable = true;
            _graphics_selected_btn[1].interactable = false;
            graphicsBtn[1].SetActive(false);
            graphicsBtn[0].SetActive(true);
        }
    }

    #endregion

    #region Valume Change
    //Music Volume
    public void OnMusicValume_chaneg()
    {
        // Update calls this every frame, so moving the slider sets the global listener volume on
        // the next frame.
        AudioListener.volume = valume_handler_slider.value;
    }
    #endregion

    #region Quit Section
    //quit
    public void _quit()
    {
        // Only opens the quit confirmation; _yes quits and _No closes it.
        Drone.SetActive(false);
        QuitPanel.SetActive(true);
    }
    //------Quit Option Panel------
    //yes quit
    public void _yes()
    {
        // Sends the end-of-session event directly before Application.Quit. Unity also calls a
        // MonoBehaviour method with this name when the application quits.
        Drone.SetActive(false);

        //custom analytics for 
        OnApplicationQuit();

        //Quit game
        Application.Quit();
    }

    //Analytics system Quit
    public void OnApplicationQuit()
    {
        string eventName = "user_end_session";

        Dictionary<string, object> eventData = new Dictionary<string, object>();

        // One entry holding the highest unlocked level and the seconds since launch, for example "
        // Level 4: time 120.5 Sec".
        eventData.Add("level ", " Level " + PlayerPrefs.GetInt("LevelUnlock") + ": time " + Time.realtimeSinceStartup + " Sec");

        Analytics.CustomEvent(eventName, eventData);
    }

    //Analytics System Start
    public void OnApplicationStart()
    {
        string eventName = "user_start_session";

        Dictionary<string, object> eventData = new Dictionary<string, object>();

        // Uses the same key as the end event, with a shorter value such as "4 time 3.2".
        eventData.Add("level ", PlayerPrefs.GetInt("LevelUnlock") + " time " + Time.realtimeSinceStartup);

        Analytics.CustomEvent(eventName, eventData);
    }

    //Dont Quit    
    public void _No()
    {
        // Closes the quit dialog and keeps the drone hidden, as it is on the menu panel.
        Drone.SetActive(false);
        QuitPanel.SetActive(false);
    }
    #endregion

    #region drone transection checker
    //Left Click and Right
    public void LeftClick()
    {
        // No bounds check here; while the shop is open, Update clamps the counter to 0 to 3.
        _droneCounter--;
    }

    public void RightClick()
    {
        _droneCounter++;
    }

    public void OnSelectDrone()
    {

        // Saves droneSelectionCounter_handler, which holds the last owned drone displayed and may
        // differ from the drone on screen. For example, viewing owned drone 1 and then locked
        // drone 2 still stores 1.
        isNextDrone = true;

        StartCoroutine(waitForTransection(MenuPanel, shopPanel, 2, false, true));

        //do play stuff here
        PlayerPrefs.SetInt("drone", droneSelectionCounter_handler);

        _droneCounter = PlayerPrefs.GetInt("drone");
    }
    #endregion

    #region auto Drone transecting while Only take place
    /// <summary>
    /// Drone 0 needs no purchase, so it always shows the unlocked UI and becomes the selectable
    /// choice.
    /// </summary>
    void drone_one()
    {
        LockImage.SetActive(false);
        _buyBtn.SetActive(false);
        purchaseObj.SetActive(false);
        purchase_text.text = "none";
        droneSelectionCounter_handler = 0;
        // "SelectDrone" is rewritten every frame with the index of the owned drone being shown.
        PlayerPrefs.SetInt("SelectDrone", 0);
    }

    void drone_two()
    {
        // Ownership means the key that _buy sets is present. If owned, this drone becomes the
        // selectable one. If not, the lock, the buy button and the price of 10000 appear, and the
        // previous selectable index is kept.
        if (PlayerPrefs.HasKey("drone_two"))
        {
            PlayerPrefs.SetInt("SelectDrone", 1);
            LockImage.SetActive(false);
            _buyBtn.SetActive(false);
            purchaseObj.SetActive(false);
            purchase_text.text = "none";
            droneSelectionCounter_handler = 1;
        }
        else
        {
            LockImage.SetActive(true);
            _buyBtn.SetActive(true);
            purchaseObj.SetActive(true);
            purchase_text.text = "10000";
        }
    }

    void drone_three()
    {
        // Same pattern, with key "drone_three" and a price of 20000.
        if (PlayerPrefs.HasKey("drone_three"))
        {
            droneSelectionCounter_handler = 2;
            PlayerPrefs.SetInt("SelectDrone", 2);
            LockImage.SetActive(false);
            _buyBtn.SetActive(false);
            purchaseObj.SetActive(false);
            purchase_text.text = "none";


        }
        else
        {
            LockImage.SetActive(true);
            _buyBtn.SetActive(true);
            purchaseObj.SetActive(true);
            purchase_text.text = "20000";
        }
    }

    void drone_four()
    {
        // Same pattern, with key "drone_four" and a price of 40000; the displayed prices match the
        // amounts _buy deducts.
        if (PlayerPrefs.HasKey("drone_four"))
        {
            PlayerPrefs.SetInt("SelectDrone", 3);
            LockImage.SetActive(false);
            _buyBtn.SetActive(false);
            purchaseObj.SetActive(false);
            droneSelectionCounter_handler = 3;
            purchase_text.text = "none";
        }
        else
        {
            LockImage.SetActive(true);
            _buyBtn.SetActive(true);
            purchaseObj.SetActive(true);
            purchase_text.text = "40000";
        }
    }
    #endregion

    #region Buing the drone
    public void _buy()
    {
        print("buy");

        // The price depends on _droneCounter: 1 costs 10000, 2 costs 20000 and 3 costs 40000. For
        // example, 25000 money buying drone 2 leaves 5000. A counter of 0, or too little money,
        // falls through to the not-enough dialog.
        if (_droneCounter == 1 && PlayerPrefs.GetInt("money") >= 10000)
        {
            _currMoney = PlayerPrefs.GetInt("money");
            _currMoney -= 10000;
            print(_currMoney);
            _currMoney_text.text = _currMoney.ToString();
            // Once the ownership key is set, drone_two shows the owned UI on the next frame;
            // "drone" also becomes the stored selection.
            PlayerPrefs.SetInt("drone_two",1);
            PlayerPrefs.SetInt("money", _currMoney);
            PlayerPrefs.SetInt("drone", 1);
        }
        else if (_droneCounter == 2 && PlayerPrefs.GetInt("money") >= 20000)
        {
            _currMoney = PlayerPrefs.GetInt("money");
            _currMoney -= 20000;
            _currMoney_text.text = _currMoney.ToString();
            PlayerPrefs.SetInt("drone_three",1);
            PlayerPrefs.SetInt("money", _currMoney);
            PlayerPrefs.SetInt("drone", 2);
        }
        else if (_droneCounter == 3 && PlayerPrefs.GetInt("money") >= 40000)
        {
            _currMoney = PlayerPrefs.GetInt("money");
            _currMoney -= 40000;
            _currMoney_text.text = _currMoney.ToString();
            PlayerPrefs.SetInt("drone_four",1);
            PlayerPrefs.SetInt("money", _currMoney);
            PlayerPrefs.SetInt("drone", 3);
        }
        else
        {
            notEnoughMoney();
        }

    }
    #endregion

    #region Not Have Enough Money

    void notEnoughMoney()
    {
        // Shown over the shop; Later_buy_drone or Escape hides it.
        Not_enough_money.SetActive(true);
    }

    public void Later_buy_drone()
    {
        Not_enough_money.SetActive(false);
    }
    #endregion

    #region Rate
    public void RateUs()
    {
        // Opens the game's store listing through the Android market URI scheme.
        Application.OpenURL("market://details?id=com.example.spydrone");
    }
    #endregion


    #region More Games

    public void MoreGames()
    {
        MoreGamePanel.SetActive(true);
    }

    public void ONCheckMoreGames()
    {
        // Opens the developer's store page, then closes the panel.
        Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Studio");
        MoreGamePanel.SetActive(false);
    }

    public void OnLeaveMoreGames()
    {
        MoreGamePanel.SetActive(false);
    }
    #endregion

    #region drone Handling
    void checkDroneHandling()
    {
        // Hides every drone and clears "unSelect" on the stored one, snaps Drone to its slot
        // without easing, and then sets "unSelect" again 0.2 seconds later.
        for (int i = 0; i < drones.Length; i++)
        {
            drones[i].SetActive(false);
            drones[PlayerPrefs.GetInt("drone")].GetComponent<Animator>().SetBool("unSelect", false);
        }
        print("Selected Drone position " + PlayerPrefs.GetInt("drone"));
        print("Selected Drone Counter " + _droneCounter);

        Drone.transform.position = selectedDronePos[_droneCounter].transform.position;

        // Invoke looks up the method by its name string, so renaming afterSelectDrone breaks this
        // call without a compile error.
        Invoke("afterSelectDrone", 0.2f);
    }

    void afterSelectDrone()
    {
        drones[PlayerPrefs.GetInt("drone")].GetComponent<Animator>().SetBool("unSelect", true);
    }
    #endregion

    #region Control handling
    public void changeControl(bool control)
    {
        // The static field keeps the choice across scene loads; the button for the current mode is
        // made non-interactable.
        Control_bool = control;
        if (control)
        {
            control_buttons[0].interactable = false;
            control_buttons[1].interactable = true;
        }
        else if (!control)
        {
            control_buttons[0].interactable = true;
            control_buttons[1].interactable = false;
        }
    }
    #endregion
}
