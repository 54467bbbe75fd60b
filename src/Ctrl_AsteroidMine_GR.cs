/*
 * Runs one asteroid on the map. At start it rolls random reserves and production figures, and it
 * tags itself with whichever outer planet lies within three times the Earth–Moon distance. A
 * transport rocket carrying people that enters its trigger marks it detected and built, adds a
 * mineral to the space center and adds funds to Earth. Once built, Update spawns merchant vessels
 * on a timer, each drawing down reserves, and raises the matching planet flag on the space center.
 * OnGUI draws an edge marker when the asteroid is off screen, a crosshair with the reserves value
 * when it is on screen, and a sliding info panel when the camera view equals viewAffiliation.
 */
using UnityEngine;

public class Ctrl_AsteroidMine_GR : MonoBehaviour {
    public GameObject merchantVesselToEarth;
    Transform  earth, moon, jupiter, saturn, uranus, neptune;
    /// <summary>
    /// When 1, Update pushes the asteroid to z 500 and OnGUI draws nothing; when 0, it stays at its
    /// normal depth.
    /// </summary>
    public int signal_ObjectDestroyed;

    MissionManager_GR missionManager;
    Ctrl_SpaceCenter_GR spaceCenter;
    Ctrl_View_GR  view;

    public GameObject scoreSDFund;
    Vector2 pos_Asteroid;
    public Texture image_CrosshairYellow;
    Rect rect_CrosshairImage;
    public Texture image_AsteroidMine, image_AsteroidMineBuilt;
    Texture image_AsteroidMineSelected;
    Rect rect_EdgeImage;
    public int signal_IamDetected;
    public int signal_MiningStationBuilt;
    int reservesValue;
    float timeGenMerchant;
    /// <summary>
    /// Seconds between merchant spawns once the mine is built; timeGenMerchant accumulates frame
    /// time against it.
    /// </summary>
    float waitGenMerchant = 60f;
    /// <summary>
    /// Values 1 to 4 stand for Jupiter, Saturn, Uranus and Neptune; it stays 0 when no planet is in
    /// range, and then Update raises no planet flag.
    /// </summary>
    public int affiliation;
    float distanceEarthToMoon;
    public int viewAffiliation;
    int numAnnualProduction;
    int randNumAP;

    //GUI
    float xPos_Title, xPos_Info, yPos_Buttons;
    public string str_Title = string.Empty;
    string str_MineFacilityBuiltInfo = string.Empty;
    GUIStyle styleTitle, styleInfo, styleBuildInfo, styleforlabel;
    public Texture image_Planet;
    public Texture image_GravityRange;

    void Start () {
        missionManager = GameObject.Find("MissionManager_GR").GetComponent<MissionManager_GR>();
        spaceCenter = GameObject.Find("SpaceCenter_GR").GetComponent<Ctrl_SpaceCenter_GR>();
        view = GameObject.Find("MissionView_SC").GetComponent<Ctrl_View_GR>();

        earth = GameObject.Find("Earth_GR").GetComponent<Transform>();
        moon = GameObject.Find("Moon_GR").GetComponent<Transform>();
        jupiter = GameObject.Find("Jupiter_GR").GetComponent<Transform>();
        saturn = GameObject.Find("Saturn_GR").GetComponent<Transform>();
        uranus = GameObject.Find("Uranus_GR").GetComponent<Transform>();
        neptune = GameObject.Find("Neptune_GR").GetComponent<Transform>();
        // Computed once here, so the range threshold does not follow later changes in the
        // Earth–Moon spacing.
        distanceEarthToMoon = Vector3.Distance(earth.position, moon.position) * 3f;

        signal_ObjectDestroyed = 0;
        signal_IamDetected = 0;
        signal_MiningStationBuilt = 0;
        // The integer Random.Range excludes its upper bound, so reserves fall in 52000..97999 and
        // production in 550..2199.
        reservesValue = Random.Range(52000, 98000);
        randNumAP = Random.Range(550, 2200);

        // Each check overwrites the last, so when two planets are in range the later one wins, for
        // example Saturn over Jupiter.
        if (Vector3.Distance(transform.position, jupiter.position) < distanceEarthToMoon)
            affiliation = 1;

        if (Vector3.Distance(transform.position, saturn.position) < distanceEarthToMoon)
            affiliation = 2;

        if (Vector3.Distance(transform.position, uranus.position) < distanceEarthToMoon)
            affiliation = 3;

        if (Vector3.Distance(transform.position, neptune.position) < distanceEarthToMoon) 
            affiliation = 4;

        Init_GUI();
    }
       
    /// <summary>
    /// While another view is shown, the title and info are parked at negative x and the buttons
    /// below the screen. Once the view matches, each OnGUI call slides them in by 32 or 22 pixels
    /// until they pass their targets. With a width of 1280, xPos_Info starts at -409.6; after 17
    /// steps it is 134.4, still under the 142 target, so an 18th step leaves it at 166.4. Speed
    /// depends on how many GUI events arrive per frame.
    /// </summary>
    void PlanetInfoPosition () {
        if (view.viewPosition != viewAffiliation) {
            xPos_Title = Screen.width * -(4f/12.5f) + Screen.width / 8 - Screen.width/9;
            xPos_Info = Screen.width * -(4f/12.5f);
            yPos_Buttons = Screen.height * (13f/10f);
        }
        if (view.viewPosition == viewAffiliation) {
            if (xPos_Title < Screen.width / 8) { xPos_Title += 32f; }
            if (xPos_Info < Screen.width / 9) { xPos_Info += 32f; }
            if (yPos_Buttons > Screen.height * 8 / 10) { yPos_Buttons -= 22f; }
        }
    }

    /// <summary>
    /// Font sizes are fixed fractions of the screen height taken once at Start; a later resolution
    /// change keeps the old sizes.
    /// </summary>
    void Init_GUI() {
        styleTitle = new GUIStyle();
        styleTitle.richText = true;
        styleTitle.fontSize = Screen.height / 15;
        styleTitle.fontStyle = FontStyle.Bold;
        styleTitle.normal.textColor = Color.green;

        styleInfo = new GUIStyle();
        styleInfo.richText = true;
        styleInfo.fontSize = Screen.height / 25;
        styleInfo.fontStyle = FontStyle.Bold;
        styleInfo.normal.textColor = Color.white;

        styleBuildInfo = new GUIStyle();
        styleBuildInfo.richText = true;
        styleBuildInfo.fontSize = Screen.height / 30;
        styleBuildInfo.fontStyle = FontStyle.Bold;
        styleBuildInfo.normal.textColor = Color.red;

        styleforlabel = new GUIStyle();
        styleforlabel.richText = true;
        styleforlabel.fontSize = Screen.height / 60;
        styleforlabel.fontStyle = FontStyle.Bold;
    }

    void OnGUI() {
        PlanetInfoPosition();

        // Screen points measure y from the bottom, while GUI rects measure it from the top, hence
        // the Screen.height minus y used below.
        pos_Asteroid = Camera.main.WorldToScreenPoint(transform.position);

        if (signal_MiningStationBuilt==1) {
            styleforlabel.normal.textColor = Color.green;
        }
        else {
            styleforlabel.normal.textColor = Color.white;
        }

        if (signal_ObjectDestroyed == 0 && missionManager.missionEnded == 0 && spaceCenter.colonyWarOn == 0) {
            // Off screen, the marker is placed where the line from the screen center toward the
            // asteroid leaves the screen. Take 1920x1080 and a point at (-960, 0): the slope is
            // -540 / -1920 = 0.28125, so y = 0.28125 * -960 + 540 + 34 = 304, with x clamped to 0.
            if (pos_Asteroid.x < 0 || pos_Asteroid.x > Screen.width || pos_Asteroid.y < 0 || pos_Asteroid.y > Screen.height) {
                if (pos_Asteroid.x < 0) {
                    pos_Asteroid.x = 0;
                    pos_Asteroid.y = (Camera.main.WorldToScreenPoint(transform.position).y - Screen.height / 2) / (Camera.main.WorldToScreenPoint(transform.position).x - Screen.width / 2) * -(Screen.width / 2) + Screen.height / 2 + Screen.height / 31;
                }
                // Clamping to the width minus the marker size keeps the whole icon visible on the
                // right edge.
                if (pos_Asteroid.x > Screen.width - Screen.height / 31) {
                    pos_Asteroid.x = Screen.width - Screen.height / 31;
                    pos_Asteroid.y = (Camera.main.WorldToScreenPoint(transform.position).y - Screen.height / 2) / (Camera.main.WorldToScreenPoint(transform.position).x - Screen.width / 2) * (Screen.width - Screen.width / 2) + Screen.height / 2 + Screen.height / 31;
                }
                // Small screen y is the bottom edge here; x comes from the inverse slope measured
                // from the center.
                if (pos_Asteroid.y < Screen.height / 31) {
                    pos_Asteroid.y = Screen.height / 31;
                    pos_Asteroid.x = (Camera.main.WorldToScreenPoint(transform.position).x - Screen.width / 2) / (Camera.main.WorldToScreenPoint(transform.position).y - Screen.height / 2) * (Screen.height / 31 - Screen.height / 2) + Screen.width / 2 - Screen.height / 31;
                }
                // Along the top edge the derived x can still land past a corner, so it is clamped
                // again on both sides.
                if (pos_Asteroid.y > Screen.height) {
                    pos_Asteroid.y = Screen.height;
                    pos_Asteroid.x = (Camera.main.WorldToScreenPoint(transform.position).x - Screen.width / 2) / (Camera.main.WorldToScreenPoint(transform.position).y - Screen.height / 2) * (Screen.height - Screen.height / 2) + Screen.width / 2 - Screen.height / 31;
                    if (pos_Asteroid.x < 0) {
                        pos_Asteroid.x = 0;
                    }
                    if (pos_Asteroid.x > Screen.width - Screen.height / 31) {
                        pos_Asteroid.x = Screen.width - Screen.height / 31;
                    }
                }
                    
                // A square of height/31, matching the clamps above, with y flipped into GUI space.
                rect_EdgeImage = new Rect(pos_Asteroid.x, Screen.height - pos_Asteroid.y, Screen.height/31, Screen.height/31);

                // The edge marker appears only once a rocket has detected the asteroid; the icon
                // shows whether the mine is built.
                if (signal_IamDetected == 1) {
                    if (signal_MiningStationBuilt == 0) {
                        image_AsteroidMineSelected = image_AsteroidMine;
                    }
                    else {
                        image_AsteroidMineSelected = image_AsteroidMineBuilt;
                    }
                    GUI.DrawTexture(rect_EdgeImage, image_AsteroidMineSelected, ScaleMode.StretchToFill, true, 0f);
                }
            }
            else {
                // The crosshair is centered on the asteroid by shifting it by half its size,
                // height/62.
                rect_CrosshairImage = new Rect(pos_Asteroid.x - Screen.height / 62, Screen.height - pos_Asteroid.y - Screen.height / 62, Screen.height / 31, Screen.height / 31);
                // While this asteroid's own panel view is active, the crosshair and reserves label
                // are hidden.
                if (signal_IamDetected == 1 && view.viewPosition != viewAffiliation) {
                    GUI.DrawTexture(rect_CrosshairImage, image_CrosshairYellow, ScaleMode.StretchToFill, true, 0f);
                    GUI.Label(rect_CrosshairImage, "$" + reservesValue.ToString() + "M", styleforlabel);
                }
            }
            //=================================================================================================================== Planet Information Window
            if (view.viewPosition == viewAffiliation) {
                GUI.Label(new Rect(xPos_Title, Screen.height * 6 / 20, Screen.height / 10, Screen.height / 10), str_Title, styleTitle);
                GUI.Label(new Rect(xPos_Info, Screen.height * 8 / 20, Screen.height / 10, Screen.height / 10), "Mineral Reserves:  $" + reservesValue.ToString(), styleInfo);
                GUI.Label(new Rect(xPos_Info, Screen.height * 9 / 20, Screen.height / 10, Screen.height / 10), "Annual Production:  " + numAnnualProduction.ToString() + "t", styleInfo);
                GUI.Label(new Rect(xPos_Info, Screen.height * 10 / 20, Screen.height / 10, Screen.height / 10), "Possession Central Gov. ", styleInfo);
                GUI.Label(new Rect(xPos_Info, Screen.height * 12 / 20, Screen.height / 10, Screen.height / 10), str_MineFacilityBuiltInfo, styleBuildInfo);

            }

            // Both icons are centered on pos_Asteroid, which in the off-screen case already holds
            // the clamped edge position.
            if (view.viewPosition == CameraView.WorldView) {
                GUI.Label(new Rect(pos_Asteroid.x - Screen.height / 90, Screen.height - pos_Asteroid.y - Screen.height / 90, Screen.height / 45, Screen.height / 45), image_Planet);
                GUI.Label(new Rect(pos_Asteroid.x - Screen.height / 40, Screen.height - pos_Asteroid.y - Screen.height / 40, Screen.height / 20, Screen.height / 20), image_GravityRange);
            }
        } //missionEnded
    }

    /// <summary>
    /// Only clones of the transport rocket tagged Rocket with humanPlus above zero count. The
    /// mineral is added on the first arrival alone, but every arrival adds 1000 to 3000 funds to
    /// Earth and spawns another score effect.
    /// </summary>
    void OnTriggerEnter(Collider other) {
        if (other.gameObject.tag == "Rocket" && other.gameObject.name == "TransportRocket_GR(Clone)") {
            if (other.gameObject.GetComponent<Ctrl_TransportRocket_GR>().humanPlus > 0f) {
                if (signal_MiningStationBuilt == 0) {
                    signal_MiningStationBuilt = 1;
                    spaceCenter.numMinerals++;
                }

                signal_IamDetected = 1;
                earth.GetComponent<Ctrl_Earth_GR>().numSDF_EAR += Random.Range(1000f, 3000f);
                Instantiate(scoreSDFund, transform.position, Random.rotation);
            }
        }
    }

    void Update () {
        if (signal_MiningStationBuilt == 1) {
            timeGenMerchant += Time.deltaTime;
            // Every waitGenMerchant seconds a vessel spawns while reserves exceed 100, and
            // reserves drop by 800..1199. The timer resets even when nothing spawns. From 150, one
            // spawn leaves about -850, after which spawning stops.
            if (timeGenMerchant > waitGenMerchant) {
                if (reservesValue > 100) {
                    Instantiate(merchantVesselToEarth, transform.position, transform.rotation);
                    reservesValue -= Random.Range(800, 1200);
                }
                timeGenMerchant = 0f;
            }

            // Set every frame while built; nothing here clears these flags.
            if (affiliation == 1) { spaceCenter.signal_JUPBuilt = 1; }
            if (affiliation == 2) { spaceCenter.signal_SATBuilt = 1; }
            if (affiliation == 3) { spaceCenter.signal_URABuilt = 1; }
            if (affiliation == 4) { spaceCenter.signal_NEPBuilt = 1; }

            str_MineFacilityBuiltInfo = "Mining Facilities Built";
            numAnnualProduction = randNumAP;
        }
        else {
            str_MineFacilityBuiltInfo = "Undeveloped Resources";
            numAnnualProduction = 0;
        }

        // Depth is rewritten every frame, so a moved z does not last past the next Update.
        Vector3 planetPos = transform.position;
        if (signal_ObjectDestroyed == 1) {
            planetPos.z = 500f;
        }
        if (signal_ObjectDestroyed == 0) {
            planetPos.z = -0.050f;
        }
        transform.position = planetPos;

        Quaternion asteroidRot = transform.rotation;
        if (Mathf.Abs(asteroidRot.x) != 0f || Mathf.Abs(asteroidRot.y) != 0f) {
            planetPos.z = -0.010f;
        }

        // Key 8 or exactly seven touches forces the mine built and detected and raises all four
        // planet flags whatever the affiliation. The guard counts the mineral only once, even
        // though the touch condition can hold for many frames.
        if (Input.GetKeyDown(KeyCode.Alpha8) || Input.touchCount == 7) {
            if (signal_MiningStationBuilt == 0) {
                spaceCenter.numMinerals++;
                signal_MiningStationBuilt = 1;
            }
            signal_IamDetected = 1;

            spaceCenter.signal_JUPBuilt = 1;
            spaceCenter.signal_SATBuilt = 1;
            spaceCenter.signal_URABuilt = 1;
            spaceCenter.signal_NEPBuilt = 1;
        }
    }
}
