/*
 * Keeps the mission's in-game year, level and end state, and draws the year and the result image.
 * Update derives the level from the year. It then advances the year by one for each 60 seconds
 * that pass with no colony war and the menu closed. Other components call MissionFail and
 * MissionSuccess, which only raise flags that OnGUI reads; F11 and F12 raise them directly.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System;

public class MissionManager_GR : MonoBehaviour
{

    public Texture image_MissionSuccess, image_MissionFailed;
    /// <summary>
    /// missionSuccess, missionFail and missionEnded are 0-or-1 flags that nothing here clears once
    /// set, so both results can be set at the same time.
    /// </summary>
    public int updatedYear, currentLevel, missionSuccess, missionFail, missionEnded;
    private float timer_Year, waitingTime_Year;
    public bool turnLeftOn, turnRightOn;

    private Ctrl_SpaceCenter_GR spaceCenter;
    private MissionClientUI_GR missionClientUI;
    private GUIStyle styleYear;
    /// <summary>
    /// Screen.height is read once when the component starts, so a later change in resolution
    /// does not resize the result image.
    /// </summary>
    private float imageSize;

    void Start()
    {
        updatedYear = 2050;
        currentLevel = 1;

        missionSuccess = 0;
        missionFail = 0;
        missionEnded = 0;

        timer_Year = 0;
        waitingTime_Year = 60f;

        spaceCenter = GameObject.Find("SpaceCenter_GR").GetComponent<Ctrl_SpaceCenter_GR>();
        missionClientUI = GameObject.Find("MissionClientUI_GR").GetComponent<MissionClientUI_GR>();

        imageSize = Screen.height * 0.5f;

        Init_GUI();
    }


    private void Init_GUI()
    {
        styleYear = new GUIStyle();
        styleYear.richText = true;
        // Integer division: a screen 1080 pixels high gives a 72-point font, fixed at Start.
        styleYear.fontSize = Screen.height / 15;
        styleYear.fontStyle = FontStyle.Bold;
        styleYear.normal.textColor = Color.white;
    }


    void OnGUI()
    {
        if (missionClientUI.alphaMenu <= 0.02 && missionClientUI.menuOn == false)
        {
            // Screen sizes are ints, so each product is truncated by integer division: on a screen
            // 1500 pixels wide the x position is 600 + 600 + 8 = 1208.
            GUI.Label(new Rect(Screen.width * 6 / 15 + Screen.width * 8 / 20 + 8, Screen.height * 1 / 10, Screen.height * 1 / 10, Screen.height * 1 / 10), updatedYear.ToString(), styleYear);
        }



        // Failure is hidden while the menu is open, but success is drawn whether the menu is open
        // or not.
        if (missionFail == 1 && missionClientUI.menuOn==false)
        {
            GUI.Label(new Rect(Screen.width * 0.5f - imageSize * 0.5f, Screen.height * 0.5f - imageSize * 0.5f, imageSize, imageSize), image_MissionFailed, styleYear);
        }

        if (missionSuccess == 1)
        {
            GUI.Label(new Rect(Screen.width * 0.5f - imageSize * 0.5f, Screen.height * 0.5f - imageSize * 0.5f, imageSize, imageSize), image_MissionSuccess, styleYear);
        }
    }


    private void UpdateYearInMission()
    {
        if (spaceCenter.colonyWarOn == 0 && missionClientUI.menuOn == false)
        {
            timer_Year += Time.deltaTime;
            // Time.deltaTime only accumulates while there is no war and the menu is closed, so
            // pauses stretch the year. The timer restarts at 0, so the part of a frame past 60
            // seconds does not carry into the next year.
            if (timer_Year > waitingTime_Year)
            {
                updatedYear += 1;
                // A full garbage collection runs once per in-game year, as the year ticks over.
                GC.Collect();
                timer_Year = 0;
            }
        }
    }

    public void MissionFail()
    {
        missionFail = 1;
        missionEnded = 1;
    }

    public void MissionSuccess()
    {
        missionSuccess = 1;
        missionEnded = 1;
    }

    private void MissionLevelManager()
    {

        // Years 2090 to 2101 give level 2, 2102 to 2130 level 3, and 2131 to 2230 level 4. Before
        // 2090 or after 2230 no test matches and the level keeps its last value, which is 1 from
        // Start or 4.
        if (updatedYear > 2089 && updatedYear <= 2101)
        {
            currentLevel = 2;
        }

        if (updatedYear > 2101 && updatedYear <= 2130)
        {
            currentLevel = 3;
        }

        if (updatedYear > 2130 && updatedYear <= 2230)
        {
            currentLevel = 4;
        }
    }

    void Update()
    {
        MissionLevelManager();

        UpdateYearInMission();

        if (Input.GetKeyDown(KeyCode.F11))
            MissionSuccess();
        if (Input.GetKeyDown(KeyCode.F12))
            MissionFail();
    }
}
