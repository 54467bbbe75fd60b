/*
 * Offers an ad that doubles Earth's numSDF_EAR fund. Awake initializes Unity Ads with the
 * platform's game ID, registers the result callback and finds the Earth, UI and mission objects.
 * OnGUI draws the offer button while play is active, and clicking it shows the ad, pauses time and
 * turns BGM off. The callback restores time and BGM, and it doubles the fund when the ad finished
 * or was skipped.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class UnityAds_GR : MonoBehaviour
{
    Ctrl_Earth_GR earth;
    MissionClientUI_GR mcUI;

    MissionManager_GR missionManager;

    public Texture image_SDFundDouble;

    string mstrAdsID = "";

    GUIStyle styleAds;

    ShowOptions _ShowOpt = new ShowOptions();

    // --------------------------------------------------------------------------

    private void Awake()
    {
        // App_ID of UnityAds
        if (Application.platform == RuntimePlatform.Android)
        {
            mstrAdsID = "YOUR_ANDROID_GAME_ID";
        }
        else if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            mstrAdsID = "YOUR_IOS_GAME_ID";
        }
        else
        {
            // Platforms other than Android and iOS, including the editor, fall back to the Android
            // ID.
            mstrAdsID = "YOUR_ANDROID_GAME_ID";
        }

        Advertisement.Initialize(mstrAdsID, false); // true : TestMode, false : Not Test

        // The same ShowOptions instance is passed to every Show call, so every ad result comes
        // back to this callback.
        _ShowOpt.resultCallback = OnAdsShowResultCallBack; // function of result Callback 

        earth = GameObject.Find("Earth_GR").GetComponent<Ctrl_Earth_GR>();
        mcUI = GameObject.Find("MissionClientUI_GR").GetComponent<MissionClientUI_GR>();

        missionManager = GameObject.Find("MissionManager_GR").GetComponent<MissionManager_GR>();

        Init_GUI();
    }

    /// <summary>
    /// Every result resumes time, but only Finished and Skipped double the fund. For example, 15000
    /// becomes 30000, which is not below 22000, so OnGUI hides the button.
    /// </summary>
    void OnAdsShowResultCallBack(ShowResult result)
    {
        if (result == ShowResult.Finished) // Finished
        {
            Time.timeScale = 1.0f;

            earth.numSDF_EAR *= 2.0f;

            //  Return BGM
            if (mcUI.bgmOn == false)
            {
                mcUI.bgmOn = true;
            }
        }

        if (result == ShowResult.Skipped) // Skipped
        {
            Time.timeScale = 1.0f;

            earth.numSDF_EAR *= 2.0f;

            //  Return BGM
            if (mcUI.bgmOn == false)
            {
                mcUI.bgmOn = true;
            }
        }

        if (result == ShowResult.Failed) // Failed
        {
            Time.timeScale = 1.0f;

            //  Return BGM
            if (mcUI.bgmOn == false)
            {
                mcUI.bgmOn = true;
            }
        }
    }

    // --------------------------------------------------------------------------

    void Init_GUI()
    {
        styleAds = new GUIStyle();

        styleAds.richText = true;
        // This uses integer division, so a screen 1080 pixels high gives a font size of 36.
        styleAds.fontSize = Screen.height / 30;
        styleAds.normal.textColor = Color.green;
        styleAds.fontStyle = FontStyle.Bold;
    }

    // --------------------------------------------------------------------------

    void OnGUI()
    {
        // SD Fund Double
        if (earth.numSDF_EAR < 22000.0f)
        {
            if (missionManager.missionEnded == 0 && !mcUI.menuOn) // Playing && MenuOff
            {
                // The button sits at 24.5/30 of the width and 12.5/40 of the height, as a square
                // of height/10. On 1920x1080 that gives x 1568, y 337.5 and a size of 108 pixels.
                if (GUI.Button(new Rect(Screen.width * (24.5f / 30), Screen.height * (12.5f / (8 * 5)), Screen.height / 10, Screen.height / 10), image_SDFundDouble, styleAds))
                {
                    Advertisement.Show(null, _ShowOpt); // Advertisement

                    // A timeScale of 0 freezes logic driven by Time.deltaTime until
                    // OnAdsShowResultCallBack sets it back to 1.
                    Time.timeScale = 0.0f;

                    //  Stop BGM
                    if (mcUI.bgmOn == true)
                    {
                        mcUI.bgmOn = false;
                    }
                }
            }
        }
    }
}
