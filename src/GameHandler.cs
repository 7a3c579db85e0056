/*
 * Runs one gameplay scene of a drone mission game, from level setup through the countdown to the
 * level complete or failed screens. Start reads the chosen drone and level from PlayerPrefs, and
 * LevelHandler uses them to activate the matching environment, enable that level's script on the
 * drone, place the drone and fill the mission texts. Update handles the Escape key, the settings
 * volume slider and a 180-second countdown that starts LevelFaild when it reaches zero.
 * LevelComplete and LevelFaild freeze the drone, may show ads, update saved progress and open
 * their result panels. Pausing sets Time.timeScale to a tiny positive value, and every way out of
 * the scene resets it to 1 before loading the "loading" scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GameHandler : MonoBehaviour
{

    /// <summary>
    /// Gates the interstitial in LevelComplete; Start resets it to false each time the scene loads.
    /// </summary>
    public static bool isAdsReady = false;
    /// <summary>
    /// Static, so it keeps counting failures across scene reloads; LevelFaild uses it to show an
    /// interstitial on every second failure only.
    /// </summary>
    public static int adsFail_counter = 0;

    /// <summary>
    /// Static reference to the live handler, assigned in the constructor, so the instance can be
    /// reached through the class without a scene lookup.
    /// </summary>
    public static GameHandler _gameHandler;

    [Space(3)]
    [Header("Control Handler")]
    [Space(5)]
    public static bool Control_bool=true;
    /// <summary>
    /// Stays false until the player dismisses the briefing panel in OnCancel_info; the Escape
    /// handling in Update checks it, so the key does nothing while the briefing is up.
    /// </summary>
    bool islevelStart = false;
    /// <summary>
    /// Static, so it would keep its value across scene loads; Awake clears it, and LevelComplete
    /// and LevelFaild set it to stop the Escape key from pausing after the level ends.
    /// </summary>
    public static bool isDroneStop = false;

    [Header("Drone Canvas Handler")]
    [Space(3)]
    public GameObject DroneControl_Canvas;


    [Header("Level Complete reward handler (Text)")]
    [Space(3)]
    public Text timerCal;
    public Text healthCal;
    public Text TotalCal;

    [Separator("Countdown Timer")]
    [Header("Count Down Timer Handler")]
    [Space(3)]
    public Text _timer_text;
    /// <summary>
    /// Seconds left on the countdown; Start sets it to 180, and LevelComplete doubles and truncates
    /// it to use as the time bonus.
    /// </summary>
    public float timer_count;
    /// <summary>
    /// While false, Update counts down; LevelComplete and LevelFaild set it true, which freezes
    /// both the countdown and the timer text.
    /// </summary>
    public bool istimer;

    [Separator("Level Information")]
    [Header("Level Information ")]
    [Space(3)]
    public Text LevelSelected_Text;
    public Text TRDes_text;


    [Separator("Level Handler")]
    [Header("Selected level handler")]
    [Space(3)]
    public int levelSelection;
    public GameObject[] Levels;

    [Separator("Drone Selection Handler")]
    [Header("Selected Drone")]
    [Space(3)]
    public GameObject[] Drones;
    public int Drone_int;

    [Separator("GUI Handler")]
    [Header("Panel and button handler")]
    [Space(3)]
    public GameObject PausePanel;
    public GameObject LevelCompletePanel;
    public GameObject Level_com_show;
    public GameObject LoadingPanel;
    public GameObject Levelfaildpanel;
    public GameObject Level_failed_show;
    public GameObject SettingPanel;
    public GameObject ControlPanel;

    public GameObject Pause_btn;
    public GameObject Setting_btn;
    public GameObject health_bar;
    public GameObject timer_bar;

    [Separator("Informatiopn handler")]
    [Header("First Information Panel Handler")]
    [Space(3)]
    public GameObject Information_panel;
    public Text info_text;

    [Separator("Setting handler")]
    [Header("Setting Handler")]
    [Space(5)]
    public Slider valume_handler_slider;
    public Button[] _graphics_selected_btn;
    public GameObject[] graphicsBtn;

    public Button[] control_buttons;
    public GameObject[] joysticks_controls;
    public GameObject[] buttons_controls;

    [Separator("Mission Objectives Text")]
    [Header("Mission Objectives Handler")]
    [Space(3)]
    public GameObject ObjectivesPanel;
    public Text ObjText;

    [Separator("Drone Positions")]
    [Header("Levels First Drone Prosition")]
    [Space(3)]
    public Transform[] DronesPos;


    /// <summary>
    /// Stores this instance in the static field as soon as Unity constructs the component, before
    /// Awake or Start run.
    /// </summary>
    public GameHandler()
    {
        _gameHandler = this;
    }

    /// <summary>
    /// Statics are not reset when a scene reloads, so the flag is cleared here, before Start or
    /// Update can read it.
    /// </summary>
    void Awake()
    {
        isDroneStop = false;
    }


    // Start is called before the first frame update
    void Start()
    {
        // Also removes the "defaultBanner" ad that LevelFaild may have shown before a restart, so
        // the banner does not carry over into the new attempt.
        isAdsReady = false;

        //banner false
        admob.Admob.Instance().removeBanner("defaultBanner");

        // 180 seconds shows as 03:00 on the first Update.
        timer_count = 180;
        AudioListener.pause = false;

        // GetInt returns 0 when the key is missing, so drone 0 is used by default; Drone_int must
        // be set before LevelHandler, which indexes Drones with it.
        Drone_int = PlayerPrefs.GetInt("drone");
        Drones[Drone_int].SetActive(true);

        // A missing key gives 0, which matches no branch in LevelHandler, so no level environment
        // is activated and the mission texts stay unset.
        levelSelection = PlayerPrefs.GetInt("level");
        LevelHandler();
        // Applies the graphics and control choices saved in MenuHandler's static fields, so the
        // settings panel buttons show the current selections.
        OnGraphicsChange(MenuHandler.changeGraphicsLevel);
        changeControl(MenuHandler.Control_bool);
        StartCoroutine(Information());
        

    }

    // Update is called once per frame
    void Update()
    {
        // Escape is the Android back button. It toggles pause only after the briefing has been
        // dismissed and until the level completes or fails. On the failed panel it goes home
        // instead.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (!PausePanel.activeInHierarchy && islevelStart && !Levelfaildpanel.activeInHierarchy && !isDroneStop)
            {
                print("Pause Button Press");
                _pause();
            }
            else if (PausePanel.activeInHierarchy && islevelStart && !Levelfaildpanel.activeInHierarchy)
            {
                _Resume();
            }

            // Checked separately from the pause branches, so Escape on the failed panel always
            // goes home; neither pause branch runs then, because both require the failed panel to
            // be hidden.
            if(Levelfaildpanel.activeInHierarchy && islevelStart)
            {
                _home();
            }

        }


        // Set every frame from the settings slider, so moving it changes the volume at once, even
        // while paused.
        AudioListener.volume = valume_handler_slider.value;

        // Time.deltaTime is scaled, so under the tiny time scale used for the pause and briefing
        // the countdown barely moves.
        if (istimer == false)
        {
            timer_count -= Time.deltaTime;
            // Example: 95.3 s gives min 1 and sec 35, shown as "01:35"; 89.9 s gives 01:29, which
            // turns the text yellow.
            int min = (int)(timer_count / 60);
            int sec = (int)(timer_count % 60);
            if (timer_count > 0)
            {
                _timer_text.text = min.ToString("00") + ":" + sec.ToString("00");
                // The color is never reset, so it stays yellow from 01:29 down to 00:30 and red
                // from 00:29 onward.
                if (min == 1 && sec < 30)
                {
                    _timer_text.color = Color.yellow;

                }
                if (min == 0 && sec < 30)
                {
                    _timer_text.color = Color.red;
                }
                // When less than one second is left, min and sec both truncate to 0. LevelFaild
                // sets istimer before its first yield, and StartCoroutine runs up to that point at
                // once, so this branch starts only one failure coroutine.
                if (min == 0 && sec < 1)
                {
                    _timer_text.text = "00:00";
                    StartCoroutine(LevelFaild());
                }
            }
        }
    }
    /// <summary>
    /// Maps levelSelection 1 to 31 onto an environment, a per-level script on the drone, a start
    /// pose and three texts. The spawn point is always DronesPos[levelSelection - 1], and
    /// environments are shared by groups of levels. For example, level 5 activates Levels[1],
    /// enables Level2 and uses DronesPos[4]. Every branch sets ObjText before copying it into
    /// TRDes_text, so that order must be kept. Any value outside 1 to 31 matches no branch and
    /// changes nothing.
    /// </summary>
    void LevelHandler()
    {

        if (levelSelection == 1)
        {
            Levels[0].SetActive(true);
            Drones[Drone_int].GetComponent<Level1>().enabled = true;
            Drones[Drone_int].transform.position = DronesPos[0].transform.position;
            Drones[Drone_int].transform.rotation = DronesPos[0].transform.rotation;
            info_text.text = "PILOT YOUR DRONE AND ENTER THE BUILDING";
            ObjText.text = "MISSION: ENTER THE BUILDING";
            LevelSelected_Text.text = "LEVEL 01";
            TRDes_text.text = ObjText.text;

        }
        else if (levelSelection == 2)
        {
            Levels[0].SetActive(true);
            Drones[Drone_int].GetComponent<Level1>().enabled = true;
            Drones[Drone_int].transform.position = DronesPos[1].transform.position;
            Drones[Drone_int].transform.rotation = DronesPos[1].transform.rotation;
            info_text.text = "LISTEN THE CONVERSATION BETWEEN DRUG DEALERS";
            ObjText.text = "MISSION: LISTEN ENEMIES' TALKS";
            LevelSelected_Text.text = "LEVEL 02";
            TRDes_text.text = ObjText.text;
        }
        else if (levelSelection == 3)
        {
            Levels[0].SetActive(true);
            Drones[Drone_int].GetComponent<Level1>().enabled = true;
            Drones[Drone_int].transform.position = DronesPos[2].transform.position;
            Drones[Drone_int].transform.rotation = DronesPos[2].transform.rotation;
            info_text.text = "FIND THE EXIT AND GET OUT FROM BUILDING";
            ObjText.text = "MISSION: EXIT FROM BUILDING";
            LevelSelected_Text.text = "LEVEL 03";
            TRDes_text.text = ObjText.text;
        }
        else if (levelSelection == 4)
        {
            Levels[1].SetActive(true);
            Drones[Drone_int].GetComponent<Level2>().enabled = true;
            Drones[Drone_int].transform.position = DronesPos[3].transform.position;
            Drones[Drone_int].transform.rotation = DronesPos[3].transform.rotation;
            info_text.text = "FIND THE ENTRANCE AND GET IN THE BUILDING";
            ObjText.text = "MISSION: ENTER THE BUILDING";
            LevelSelected_Text.text = "LEVEL 04";
            TRDes_text.text = ObjText.text;
        }
        else if (levelSelection == 5)
        {
            Levels[1].SetActive(true);
            Drones[Drone_int].GetComponent<Level2>().enabled = true;
            Drones[Drone_int].transform.position = DronesPos[4].transform.position;
            Drones[Drone_int].transform.rotation = DronesPos[4].transform.rotation;
            info_text.text = "STEAL THE BRIEFCASE FROM BUILDING";
            ObjText.text = "MISSION: PICKUP BRIEFCASE";
            LevelSelected_Text.text = "LEVEL 05";
            TRDes_text.text = ObjText.text;
        }
        else if (levelSelection == 6)
        {
            Levels[1].SetActive(true);
            Drones[Drone_int].GetComponent<Level2>().enabled = true;
            Drones[Drone_int].transform.position = DronesPos[5].transform.position;
            Drones[Drone_int].transform.rotation = DronesPos[5].transform.rotation;
            info_text.text = "GET OUT FROM BUILDING WITH BRIEFCASE";
            ObjText.text = "MISSION: EXIT FROM BUILDING";
            LevelSelected_Text.text = "LEVEL 06";
            TRDes_text.text = ObjText.text;
        }
        else if (levelSelection == 7)
        {
            Levels[2].SetActive(true);
            Drones[Drone_int].GetComponent<Level3>().enabled = true;
            Drones[Drone_int].transform.position = DronesPos[6].transform.position;
            Drones[Drone_int].transform.rotation = DronesPos[6].transform.rotation;
            info_text.text = "ENTER THE BUILDING WITH BOMB";
            ObjText.text = "MISSION: ENTER WITH BOMB";
            LevelSelected_Text.text = "LEVEL 07";
            TRDes_text.text = ObjText.text;
        }
        else if (levelSelection == 8)
        {
            Levels[2].SetActive(true);
            Drones[Drone_int].GetComponent<Level3>().enabled = true;
            Drones[Drone_int].transform.position = DronesPos[7].transform.position;
            Drones[Drone_int].transform.rotation = DronesPos[7].transform.rotation;
            ObjText.text = "MISSION: PLANT THE BOMB";
            LevelSelected_Text.text = "LEVEL 08";
            info_text.text = "CAREFULLY PLANT THE BOMB";
             TRDes_text.text = ObjText.text;
        }
        else if (levelSelection == 9)
        {
            Levels[2].SetActive(true);
            Drones[Drone_int].GetComponent<Level3>().enabled = true;
            Drones[Drone_int].transform.position = DronesPos[8].transform.position;
            Drones[Drone_int].transform.rotation = DronesPos[8].transform.rotation;
            ObjText.text = "MISSION: EXIT FROM BUILDING";
            LevelSelected_Text.text = "LEVEL 09";
            info_text.text = "YOU DON'T HAVE MUCH TIME. GET OUT FROM BUILDING";
             TRDes_text.text = ObjText.text;
        }
        else if (levelSelection == 10)
        {
            Levels[3].SetActive(true);
            Drones[Drone_int].GetComponent<Level4>().enabled = true;
            Drones[Drone_int].transform.position = DronesPos[9].transform.position;
            Drones[Drone_int].transform.rotation = DronesPos[9].transform.rotation;
            Drones[Drone_int].GetComponent<Level4>().enabled = true;
            ObjText.text = "MISSION: FIND THE ENTRANCE";
            LevelSelected_Text.text = "LEVEL 10";
            info_text.text = "GET IN THE BUILDING";
            TRDes_text.text = ObjText.text;
        }
        else if (levelSelection == 11)
        {
            Levels[3].SetActive(true);
            Drones[Drone_int].GetComponent<Level4>().enabled = true;
            Drones[Drone_int].transform.position = DronesPos[10].transform.position;
            Drones[Drone_int].transform.rotation = DronesPos[10].transform.rotation;
            info_text.text = "FIND THE VIRUS BOX";
            LevelSelected_Text.text = "LEVEL 11";
            ObjText.text = "MISSION: PICKUP VIRUS BOX";
             TRDes_text.text = ObjText.text;
        }
        else if (levelSelection == 12)
        {
            Levels[3].SetActive(true);
            Drones[Drone_int].GetComponent<Level4>().enabled = true;
            Drones[Drone_int].transform.position = DronesPos[11].transform.position;
            Drones[Drone_int].transform.rotation = DronesPos[11].transform.rotation;
            LevelSelected_Text.text = "LEVEL 12";
            info_text.text = "GET OUT FROM BUILDING WITH VIRUS BOX";
            ObjText.text = "MISSION: EXIT WITH VIRUS BOX";
             TRDes_text.text = ObjText.text;
        }
        else if (levelSelection == 13)
        {
            Levels[4].SetActive(true);
            Drones[Drone_int].GetComponent<Level5>().enabled = true;
            Drones[Drone_int].transform.position = DronesPos[12].transform.position;
            Drones[Drone_int].transform.rotation = DronesPos[12].transform.rotation;
            info_text.text = "FIND THE ENTRANCE AND GET IN THE BUILDING";
            ObjText.text = "MISSION: ENTER THE BUILDING";
            LevelSelected_Text.text = "LEVEL 13";
             TRDes_text.text = ObjText.text;
        }
        else if (levelSelection == 14)
        {
            Levels[4].SetActive(true);
            Drones[Drone_int].GetComponent<Level5>().enabled = true;
            Drones[Drone_int].transform.position = DronesPos[13].transform.position;
            Drones[Drone_int].transform.rotation = DronesPos[13].transform.rotation;
            info_text.text = "KILL THE BOSS BY INJECTING THE POISON IN WATERCOOLER";
            LevelSelected_Text.text = "LEVEL 14";
            ObjText.text = "MISSION: INJECT POISON";
             TRDes_text.text = ObjText.text;
        }
        else if (levelSelection == 15)
        {
            Levels[4].SetActive(true);
            Drones[Drone_int].GetComponent<Level5>().enabled = true;
            Drones[Drone_int].transform.position = DronesPos[14].transform.position;
            Drones[Drone_int].transform.rotation = DronesPos[14].transform.rotation;
            info_text.text = "YOU DON'T HAVE MUCH TIME. GET OUT FROM BUILDING";
            LevelSelected_Text.text = "LEVEL 15";
            ObjText.text = "MISSION: FIND THE EXIT";
             TRDes_text.text = ObjText.text;

        }
        else if (levelSelection == 16)
        {
            Levels[5].SetActive(true);
            Drones[Drone_int].GetComponent<Level6>().enabled = true;
            Drones[Drone_int].transform.position = DronesPos[15].transform.position;
            Drones[Drone_int].transform.rotation = DronesPos[15].transform.rotation;
            info_text.text = "GET IN THE BUILDING";
            LevelSelected_Text.text = "LEVEL 16";
            ObjText.text = "MISSION: ENTER THE BUILDING";
             TRDes_text.text = ObjText.text;
        }
        else if (levelSelection == 17)
        {
            Levels[5].SetActive(true);
            Drones[Drone_int].GetComponent<Level6>().enabled = true;
            Drones[Drone_int].transform.position = DronesPos[16].transform.position;
            Drones[Drone_int].transform.rotation = DronesPos[16].transform.rotation;
            info_text.text = "INSERT POISON IN AIRCONDITIONER TO KILL ENEMIES";
            LevelSelected_Text.text = "LEVEL 17";
            ObjText.text = "MISSION: SUFFOCATE ENEMIES";
             TRDes_text.text = ObjText.text;
        }
        else if (levelSelection == 18)
        {
            Levels[5].SetActive(true);
            Drones[Drone_int].GetComponent<Level6>().enabled = true;
            Drones[Drone_int].transform.position = DronesPos[17].transform.position;
            Drones[Drone_int].transform.rotation = DronesPos[17].transform.rotation;
            info_text.text = "GET OUT FROM BUILDING";
            LevelSelected_Text.text = "LEVEL 18";
            ObjText.text = "MISSION: EXIT FROM BUILDING";
             TRDes_text.text = ObjText.text;

        }
        else if (levelSelection == 19)
        {
            Levels[6].SetActive(true);
            Drones[Drone_int].GetComponent<Level7>().enabled = true;
            Drones[Drone_int].transform.position = DronesPos[18].transform.position;
            Drones[Drone_int].transform.rotation = DronesPos[18].transform.rotation;
            ObjText.text = "MISSION: FIND THE TARGET!";
            LevelSelected_Text.text = "LEVEL 19";
            info_text.text = "FIND THE TARGET!";
             TRDes_text.text = ObjText.text;
        }
        else if (levelSelection == 20)
        {
            Levels[6].SetActive(true);
            Drones[Drone_int].GetComponent<Level7>().enabled = true;
            Drones[Drone_int].transform.position = DronesPos[19].transform.position;
            Drones[Drone_int].transform.rotation = DronesPos[19].transform.rotation;
            ObjText.text = "MISSION: EXIT FROM BUILDING";
            LevelSelected_Text.text = "LEVEL 20";
            info_text.text = "GET OUT FROM BUILDING";
             TRDes_text.text = ObjText.text;
        }
        else if (levelSelection == 21)
        {
            Levels[7].SetActive(true);
            Drones[Drone_int].GetComponent<Level9>().enabled = true;
            Drones[Drone_int].transform.position = DronesPos[20].transform.position;
            Drones[Drone_int].transform.rotation = DronesPos[20].transform.rotation;
            info_text.text = "GET DATA FROM COMPUTER";
            LevelSelected_Text.text = "LEVEL 21";
            ObjText.text = "MISSION: GET DATA";
             TRDes_text.text = ObjText.text;
        }
        else if (levelSelection == 22)
        {
            Levels[7].SetActive(true);
            Drones[Drone_int].GetComponent<Level9>().enabled = true;
            Drones[Drone_int].transform.position = DronesPos[21].transform.position;
            Drones[Drone_int].transform.rotation = DronesPos[21].transform.rotation;
            info_text.text = "INJECT POISON IN WATERCOOLER";
            ObjText.text = "MISSION: INJECT POISON";
            LevelSelected_Text.text = "LEVEL 22";
             TRDes_text.text = ObjText.text;
        }
        else if (levelSelection == 23)
        {
            Levels[8].SetActive(true);
            Drones[Drone_int].GetComponent<level10>().enabled = true;
            Drones[Drone_int].transform.position = DronesPos[22].transform.position;
            Drones[Drone_int].transform.rotation = DronesPos[22].transform.rotation;
            info_text.text = "BE CAREFUL FROM LASERS AND PICKUP BRIEFCASE";
            LevelSelected_Text.text = "LEVEL 23";
            ObjText.text = "MISSION: PICKUP BRIEFCASE";
             TRDes_text.text = ObjText.text;
        }
        else if (levelSelection == 24)
        {
            Levels[8].SetActive(true);
            Drones[Drone_int].GetComponent<level10>().enabled = true;
            Drones[Drone_int].transform.position = DronesPos[23].transform.position;
            Drones[Drone_int].transform.rotation = DronesPos[23].transform.rotation;
            info_text.text = "AVOID FROM LASERS AND BRING BRIEFCASE FROM BUILDING";
            ObjText.text = "MISSION: BRING BRIEFCASE";
            LevelSelected_Text.text = "LEVEL 24";
             TRDes_text.text = ObjText.text;
        }
        else if (levelSelection == 25)
        {
            Levels[9].SetActive(true);
            Drones[Drone_int].GetComponent<Level11>().enabled = true;
            Drones[Drone_int].transform.position = DronesPos[24].transform.position;
            Drones[Drone_int].transform.rotation = DronesPos[24].transform.rotation;
            ObjText.text = "MISSION: PICKUP THE BOMB";
            LevelSelected_Text.text = "LEVEL 25";
            info_text.text = "FIND THE BOMB AND PICK IT UP";
             TRDes_text.text = ObjText.text;
        }
        else if (levelSelection == 26)
        {
            Levels[9].SetActive(true);
            Drones[Drone_int].GetComponent<Level11>().enabled = true;
            Drones[Drone_int].transform.position = DronesPos[25].transform.position;
            Drones[Drone_int].transform.rotation = DronesPos[25].transform.rotation;
            info_text.text = "PLANT THE BOMB AT CERTAIN POINT";
            LevelSelected_Text.text = "LEVEL 26";
            ObjText.text = "MISSION: PLANT THE BOMB";
             TRDes_text.text = ObjText.text;
        }
        else if (levelSelection == 27)
        {
            Levels[9].SetActive(true);
            Drones[Drone_int].GetComponent<Level11>().enabled = true;
            Drones[Drone_int].transform.position = DronesPos[26].transform.position;
            Drones[Drone_int].transform.rotation = DronesPos[26].transform.rotation;
            info_text.text = "EXIT FROM BUILDING";
            LevelSelected_Text.text = "LEVEL 27";
            ObjText.text = "MISSION: EXIT FROM BUILDING";
             TRDes_text.text = ObjText.text;
        }
        else if (levelSelection == 28)
        {
            Levels[10].SetActive(true);
            Drones[Drone_int].GetComponent<level12>().enabled = true;
            Drones[Drone_int].transform.position = DronesPos[27].transform.position;
            Drones[Drone_int].transform.rotation = DronesPos[27].transform.rotation;
            info_text.text = "BE CAREFUL FROM ENEMIES AND COLLECT THE EVIDANCE";
            ObjText.text = "MISSION: CAPTURE EVIDANCE";
            LevelSelected_Text.text = "LEVEL 28";
             TRDes_text.text = ObjText.text;
        }
        else if (levelSelection == 29)
        {
            Levels[11].SetActive(true);
            Drones[Drone_int].GetComponent<Level13>().enabled = true;
            Drones[Drone_int].transform.position = DronesPos[28].transform.position;
            Drones[Drone_int].transform.rotation = DronesPos[28].transform.rotation;
            info_text.text = "BE CAREFUL FROM ENEMIES AND COLLECT THE EVIDANCE";
            LevelSelected_Text.text = "LEVEL 29";
            ObjText.text = "MISSION: COMPILE PROOF";
             TRDes_text.text = ObjText.text;
        }
        else if (levelSelection == 30)
        {
            Levels[12].SetActive(true);
            Drones[Drone_int].GetComponent<Level14>().enabled = true;
            Drones[Drone_int].transform.position = DronesPos[29].transform.position;
            Drones[Drone_int].transform.rotation = DronesPos[29].transform.rotation;
            info_text.text = "BE CAREFUL FROM ENEMIES AND COLLECT THE EVIDENCE";
            ObjText.text = "MISSION: COLLECT EVIDANCE";
            LevelSelected_Text.text = "LEVEL 30";
             TRDes_text.text = ObjText.text;
        }
        else if (levelSelection == 31)
        {
            Levels[13].SetActive(true);
            Drones[Drone_int].GetComponent<Level15>().enabled = true;
            Drones[Drone_int].transform.position = DronesPos[30].transform.position;
            Drones[Drone_int].transform.rotation = DronesPos[30].transform.rotation;
            LevelSelected_Text.text = "LEVEL 31";
            info_text.text = "ENTER THE BUILDING. FIND BOMB AND PLANT IT TO CERTAIN POINT";
            ObjText.text = "MISSION: YOU CAN DO IT!";
             TRDes_text.text = ObjText.text;
        }
    }

    /// <summary>
    /// Used by the pause button and by Escape. It stops the drone's movement script, mutes audio
    /// and shows the objectives with the pause panel.
    /// </summary>
    public void _pause()
    {
        AudioListener.pause = true;
        ObjectivesPanel.SetActive(true);
        Drones[Drone_int].GetComponent<DroneMovement>().enabled = false;
        PausePanel.SetActive(true);
        // A near-zero, non-zero time scale freezes gameplay in effect; coroutines waiting on
        // scaled WaitForSeconds also stall until _Resume sets it back to 1.
        Time.timeScale = 0.0000001f;
    }
    /// <summary>
    /// Undoes both _pause and _setting. It re-enables the movement script and reactivates the drone
    /// that _setting deactivated, and it closes the settings panel as well as the pause panel.
    /// </summary>
    public void _Resume()
    {
        AudioListener.pause = false;
        ObjectivesPanel.SetActive(false);
        AudioListener.pause = false;
        Drones[Drone_int].GetComponent<DroneMovement>().enabled = true;
        Drones[Drone_int].SetActive(true);
        PausePanel.SetActive(false);
        SettingPanel.SetActive(false);
        Time.timeScale = 1f;
    }
    /// <summary>
    /// Deactivates the whole drone object while settings are open; only _Resume brings it back.
    /// </summary>
    public void _setting()
    {
        Drones[Drone_int].GetComponent<DroneMovement>().enabled = false;
        Drones[Drone_int].SetActive(false);
        SettingPanel.SetActive(true);

    }
    /// <summary>
    /// Only hides the settings panel; the drone stays inactive until _Resume runs.
    /// </summary>
    public void OnSettingBack()
    {
        SettingPanel.SetActive(false);
    }

    /// <summary>
    /// Time.timeScale is global and survives a scene load, so it is reset to 1 before leaving. With
    /// isGameplay true, the loading scene is told to bring the game back rather than the menu.
    /// </summary>
    public void _restart()
    {
        Time.timeScale = 1f;
        loadingScript.isGameplay = true;
        SceneManager.LoadScene("loading");
    }
    /// <summary>
    /// Same exit as _restart, but with isGameplay false and the level panel flag off. Because both
    /// flags are static, they survive the load of the loading scene.
    /// </summary>
    public void _home()
    {
        MenuHandler.isLevelPanelActive = false;
        Time.timeScale = 1f;
        loadingScript.isGameplay = false;
        SceneManager.LoadScene("loading");
    }
    /// <summary>
    /// Differs from _home only by setting isLevelPanelActive to true before loading.
    /// </summary>
    public void _Next()
    {
        Time.timeScale = 1f;
        MenuHandler.isLevelPanelActive = true;
        loadingScript.isGameplay = false;
        SceneManager.LoadScene("loading");
    }

    /// <summary>
    /// Runs the level-complete sequence: it freezes the drone and timer, works out the reward,
    /// shows a short banner, may show an interstitial, saves unlock progress and money, and then
    /// opens the complete panel.
    /// </summary>
    public IEnumerator LevelComplete()
    {
        
      // Stops Escape from pausing, and istimer stops the countdown, so no timer failure can start
      // during this sequence.
      isDroneStop=true;
        istimer = true;
        AudioListener.pause = true;
        Pause_btn.SetActive(false);
        // Both bonuses are doubled and then truncated. Example: 75.6 s left becomes 151.2 and then
        // 151, shown as "151" by the "000" format; a health_counter of 80 becomes 160.
        timer_count *= 2;
        DroneGameHandler.health_counter *=2;
        timer_count = (int)timer_count;
        DroneGameHandler.health_counter = (int)DroneGameHandler.health_counter;
        timerCal.text = timer_count.ToString("000"); 
        healthCal.text = DroneGameHandler.health_counter.ToString();
        // The base reward is 500; with the numbers above, the total is 151 + 160 + 500 = 811.
        int total =(int) timer_count + (int)DroneGameHandler.health_counter+500;
        TotalCal.text = total.ToString();
        LevelSelected_Text.text = "LEVEL COMPLETED";
        Drones[Drone_int].GetComponent<DroneMovement>().enabled = false;
        Drones[Drone_int].GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;

        Level_com_show.SetActive(true);
        // With a time scale of 0.5, the scaled one-second wait lasts about two real seconds.
        Time.timeScale = 0.5f;
        yield return new WaitForSeconds(1);

        // Ads are shown only when no "ADS" key is saved and isAdsReady is true. Unity Ads is tried
        // first, and the AdMob interstitial is the fallback.
        if (!PlayerPrefs.HasKey("ADS"))
        {
            if (isAdsReady)
            {
                // After an AdMob interstitial is shown, the next one is requested right away so it
                // can be ready later.
                if (UnityEngine.Advertisements.Advertisement.IsReady())
                {
                    UnityEngine.Advertisements.Advertisement.Show();
                }
                else if (admob.Admob.Instance().isInterstitialReady())
                {
                    admob.Admob.Instance().showInterstitial();
                    admob.Admob.Instance().loadInterstitial();
                }
            }
        }
       
        // The unlock level only ever rises: completing an earlier level never lowers a higher
        // saved value.
        if (PlayerPrefs.GetInt("LevelUnlock") < PlayerPrefs.GetInt("level"))
        {
            PlayerPrefs.SetInt("LevelUnlock", PlayerPrefs.GetInt("level"));
        }
        print("Level Complete Counter ");
        // The reward is added to the saved balance; for example, 1000 plus 811 gives 1811.
        int money = PlayerPrefs.GetInt("money") + total;
        PlayerPrefs.SetInt("money", money);
        print(PlayerPrefs.GetInt("money") + "current money");

        // Still at time scale 0.5, so this lasts about four real seconds before the panel appears.
        yield return new WaitForSeconds(2);

        ObjectivesPanel.SetActive(true);
        Level_com_show.SetActive(false);
        // Freezes gameplay behind the complete panel; the buttons there leave through _restart,
        // _home or _Next, which reset the time scale.
        Time.timeScale = 0.000001f;
        LevelCompletePanel.SetActive(true);
    }

    /// <summary>
    /// Started by the countdown, and it can also be started from outside, since it is public. It
    /// freezes the drone and timer, shows a short failed banner, may show an interstitial, and then
    /// opens the failed panel with a banner ad.
    /// </summary>
    public IEnumerator LevelFaild()
    {
        isDroneStop = true;
        istimer = true;
        Pause_btn.SetActive(false);

        LevelSelected_Text.text = "STAY STEALTHFUL";


        Level_failed_show.SetActive(true);
        Drones[Drone_int].GetComponent<DroneMovement>().enabled = false;
        Drones[Drone_int].GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;
        yield return new WaitForSeconds(1);

        // Counts every failure, whether or not ads are shown: the first failure leaves it at 1
        // with no ad, and the second raises it to 2, which shows an ad and resets it to 0.
        adsFail_counter = adsFail_counter + 1;
        if (!PlayerPrefs.HasKey("ADS"))
        {
            // Only the counter is checked here, not isAdsReady, unlike LevelComplete.
            if (adsFail_counter > 1)
            {
                adsFail_counter = 0;
                if (UnityEngine.Advertisements.Advertisement.IsReady())
                {
                    UnityEngine.Advertisements.Advertisement.Show();
                }
                else if (admob.Admob.Instance().isInterstitialReady())
                {
                    admob.Admob.Instance().showInterstitial();
                    admob.Admob.Instance().loadInterstitial();
                }
            }


        }
        // Time scale is not changed here, so these waits follow whatever scale was already set.
        yield return new WaitForSeconds(2);
        Level_failed_show.SetActive(false);
        AudioListener.pause = true;
        Levelfaildpanel.SetActive(true);


        //_AdSize,_AdPosition,x,adid
        if (!PlayerPrefs.HasKey("ADS"))
        {
            // This banner uses the same name that Start removes, so it is cleared when the scene
            // loads again.
            admob.Admob.Instance().showBannerRelative(admob.AdSize.MediumRectangle, admob.AdPosition.BOTTOM_LEFT, 0, "defaultBanner");
        }

        ObjectivesPanel.SetActive(true);
        Time.timeScale = 0.00001f;
    }
    /// <summary>
    /// Waits one scaled second after the scene starts and then shows the mission briefing, freezing
    /// gameplay until OnCancel_info is called.
    /// </summary>
    public IEnumerator Information()
    {
        
        yield return new WaitForSeconds(1);
        Information_panel.SetActive(true);
        // Same near-zero time scale as the pause, so the countdown hardly moves while the briefing
        // is open.
        Time.timeScale = 0.0000001f;
    }

    /// <summary>
    /// Dismisses the briefing. It shows the controls, the pause button and the HUD bars, restores
    /// normal time, and sets islevelStart so Escape can pause from then on.
    /// </summary>
    public void OnCancel_info()
    {
        islevelStart = true;
        DroneControl_Canvas.SetActive(true);
        Pause_btn.SetActive(true);
        health_bar.SetActive(true);
        timer_bar.SetActive(true);

        Information_panel.SetActive(false);
        Time.timeScale = 1f;
    }

    /// <summary>
    /// Opens the store page link with Application.OpenURL; gameplay state is left unchanged.
    /// </summary>
    public void RateUs()
    {
        Application.OpenURL("market://details?id=com.example.app");

    }


    /// <summary>
    /// Marks the current graphics choice by making its button non-interactable and swapping which
    /// graphicsBtn object is shown. Only 0 and 2 are handled; any other value, such as 1, leaves
    /// both buttons and objects as they are.
    /// </summary>
    public void OnGraphicsChange(int i)
    {

        if (i == 2)
        {
            _graphics_selected_btn[0].interactable = false;
            _graphics_selected_btn[1].interactable = true;

            graphicsBtn[1].SetActive(false);
            graphicsBtn[0].SetActive(true);

        }
        else if (i == 0)
        {
            _graphics_selected_btn[0].interactable = true;
            _graphics_selected_btn[1].interactable = false;

            graphicsBtn[0].SetActive(false);
            graphicsBtn[1].SetActive(true);

        }

    }

   /// <summary>
   /// true selects on-screen buttons and false selects joysticks, toggling two objects of each
   /// kind; the non-interactable control button marks the active choice.
   /// </summary>
   public void changeControl(bool control)
    {
       
       // The choice is written back to MenuHandler's static field, so it persists after this scene
       // is left.
       MenuHandler.Control_bool = control;
        
            if (control == true)
        {
            control_buttons[0].interactable = false;
            control_buttons[1].interactable = true;

            joysticks_controls[0].SetActive(false);
            joysticks_controls[1].SetActive(false);

            buttons_controls[0].SetActive(true);
            buttons_controls[1].SetActive(true);
        }
        else if (control == false)
        {
            control_buttons[0].interactable = true;
            control_buttons[1].interactable = false;

            joysticks_controls[0].SetActive(true);
            joysticks_controls[1].SetActive(true);

            buttons_controls[0].SetActive(false);
            buttons_controls[1].SetActive(false);
        }
       

    }
    

}
