/*
 * Drives the Jupiter object in a Unity scene. It orbits and spins the planet in FixedUpdate,
 * tracks its population and stats, and draws its immediate-mode GUI. Start looks up the space
 * center, view controller and mission manager by object name, and the rest of the class then reads
 * and writes their public fields, such as the camera's viewPosition and the space center's Jupiter
 * flags and counts. Each Update pushes population to the space center, shows the eight satellites
 * once when asked, and picks the sub-planet button textures that OnGUI then draws. Asteroid and
 * alien trigger hits randomly lower population and can mark Jupiter inactive.
 */
using UnityEngine;

public class Ctrl_Jupiter_GR : MonoBehaviour {

    /// <summary>
    /// Point the planet orbits in FixedUpdate; only its position is read.
    /// </summary>
    public Transform target;
    /// <summary>
    /// Orbit angle in degrees per second for RotateAround; the self-spin in FixedUpdate is this
    /// value scaled by -1.325.
    /// </summary>
    public float rotationVelocity;

    /// <summary>
    /// Set in Start by object name; OnGUI, Update and the trigger handler all dereference these
    /// three, so none of them work until Start has run.
    /// </summary>
    Ctrl_SpaceCenter_GR spaceCenter;
    Ctrl_View_GR cameraPosition;
    MissionManager_GR missionManager;

    /// <summary>
    /// 0/1 flag: setting it to 1 makes the next Update show all eight satellites, but only while
    /// the station flag is still 0; Update then clears it back to 0.
    /// </summary>
    public int signal_OrbitSatelliteOnJupiter;

    /// <summary>
    /// Hidden in Start and all shown together in Update; each must be assigned in the Inspector, or
    /// Start fails at the first unassigned one.
    /// </summary>
    public GameObject jupiterSatellite1;
    public GameObject jupiterSatellite2;
    public GameObject jupiterSatellite3;
    public GameObject jupiterSatellite4;
    public GameObject jupiterSatellite5;
    public GameObject jupiterSatellite6;
    public GameObject jupiterSatellite7;
    public GameObject jupiterSatellite8;

    /// <summary>
    /// Set to 1 by Update after the satellites are shown, which keeps that block from running again
    /// and adding another 8 to the space center's count.
    /// </summary>
    public int signal_IsActivated_SpaceStation;
    /// <summary>
    /// Development_JUP only advances its timers while this is 1.
    /// </summary>
    public int signal_HumanLandOnJUP;

    /// <summary>
    /// Multipliers on the 2-second base waits below: each timer's reset threshold is its waiting
    /// value times its feature value.
    /// </summary>
    public float featureValueEco_JUP;
    public float featureValueSci_JUP;
    public float featureValueMil_JUP;

    float timerEco;
    float timerSci;
    float timerMil;
    float waitingEco = 2;
    float waitingSci = 2;
    float waitingMil = 2;

    /// <summary>
    /// Lowered by trigger hits and clamped at 0, copied to the space center every Update, and shown
    /// truncated to an int in the info panel.
    /// </summary>
    public float population_JUP;
    public float ecoPower_JUP;
    public float sciTech_JUP;
    public float milPower_JUP;

    /// <summary>
    /// Overwritten with "JUP" in Start, so any Inspector value is discarded.
    /// </summary>
    public string planetName;

    /// <summary>
    /// Texture actually drawn on sub-planet button 1; ImageConverter sets it to the large or small
    /// texture from the matching 0/1 flag every Update. The other three buttons work the same way.
    /// </summary>
    Texture image_SubPlanet1Selected;
    public Texture image_SubPlanet1;
    public Texture image_SubPlanet1Small;
    /// <summary>
    /// 1 while this sub-planet's close-up view is selected; only its own button in OnGUI toggles
    /// it.
    /// </summary>
    public int signal_SubPlanet1Selected;
    Texture image_SubPlanet2Selected;
    public Texture image_SubPlanet2;
    public Texture image_SubPlanet2Small;
    public int signal_SubPlanet2Selected;
    Texture image_SubPlanet3Selected;
    public Texture image_SubPlanet3;
    public Texture image_SubPlanet3Small;
    public int signal_SubPlanet3Selected;
    Texture image_SubPlanet4Selected;
    public Texture image_SubPlanet4;
    public Texture image_SubPlanet4Small;
    public int signal_SubPlanet4Selected;

    /// <summary>
    /// Side of each square sub-planet button, set in Start to one sixteenth of the screen width
    /// using integer division.
    /// </summary>
    float sizePlanetAction;
    /// <summary>
    /// Animated GUI positions: PlanetInfoPosition parks them off screen outside view 5 and slides
    /// them in while view 5 is shown.
    /// </summary>
    float xPos_Title;
    float xPos_Info;
    float yPos_Buttons;

    GUIStyle styleTitle;
    GUIStyle styleInfo;
    GUIStyle stylePlanetAction;

    public string str_SubPlanet1;
    public string str_SubPlanet2;
    public string str_SubPlanet3;
    public string str_SubPlanet4;

    /// <summary>
    /// Pixel sizes of the four labels, measured once in Init_GUI so each label can be centred under
    /// its button; a label text changed after Start keeps its old width.
    /// </summary>
    Vector2 sizeSubplanet1;
    Vector2 sizeSubplanet2;
    Vector2 sizeSubplanet3;
    Vector2 sizeSubplanet4;

   
    /// <summary>
    /// Jupiter's screen position from WorldToScreenPoint, with the origin at bottom-left and y
    /// pointing up; GUI rectangles flip it with Screen.height minus y. While the planet is off
    /// screen this holds the clamped edge position instead.
    /// </summary>
    Vector3 pos_PlanetImage;
    public Texture image_Planet;
    public Texture image_GravityRange;
    

    Rect rect_EdgeImage;
    Rect rect_WorldView;

    
    public float alphaPlanetTag = 1;

    void Start() {
        // The names must match scene objects exactly: Find returns null otherwise, and
        // GetComponent on that null throws.
        spaceCenter = GameObject.Find("SpaceCenter_GR").GetComponent<Ctrl_SpaceCenter_GR>();
        cameraPosition = GameObject.Find("MissionView_SC").GetComponent<Ctrl_View_GR>();
        missionManager = GameObject.Find("MissionManager_GR").GetComponent<MissionManager_GR>();

        jupiterSatellite1.SetActive(false);
        jupiterSatellite2.SetActive(false);
        jupiterSatellite3.SetActive(false);
        jupiterSatellite4.SetActive(false);
        jupiterSatellite5.SetActive(false);
        jupiterSatellite6.SetActive(false);
        jupiterSatellite7.SetActive(false);
        jupiterSatellite8.SetActive(false);

        planetName = "JUP";

        // Init_GUI measures the four label strings, so they must already be set when Start runs.
        Init_GUI();
        sizePlanetAction = Screen.width / 16;
        
    }

    /// <summary>
    /// Called at the top of every OnGUI, which Unity can invoke several times per frame, so the
    /// slide speed is per GUI event, not per second. At 1920x1080 the title starts at
    /// -614.4+240-213 = -587.4 and reaches 240 after 26 steps of 32, ending at 244.6; the buttons
    /// start at 1404 and pass 864 after 25 steps of 22, stopping at 854.
    /// </summary>
    void PlanetInfoPosition() {
        if (cameraPosition.viewPosition != 5) {


            xPos_Title = Screen.width * -0.32f + Screen.width / 8 - Screen.width / 9;
            xPos_Info = Screen.width * -0.32f;
            yPos_Buttons = Screen.height * 1.3f;
            
        }
        // Each guard stops its slide once the target is passed, so the final value can overshoot
        // the target by up to one step.
        if (cameraPosition.viewPosition == 5) {
            if (xPos_Title < Screen.width / 8) {
                xPos_Title += 32;
            }
            if (xPos_Info < Screen.width / 9) {
                xPos_Info += 32;
            }
            if (yPos_Buttons > Screen.height * 8 / 10) {
                yPos_Buttons -= 22;
            }
        }
    }

    void Init_GUI() {
        styleTitle = new GUIStyle();
        styleTitle.richText = true;
        // Font sizes scale with the screen height at the time this runs; a later resolution change
        // is not picked up.
        styleTitle.fontSize = Screen.height / 15;
        styleTitle.fontStyle = FontStyle.Bold;
        styleTitle.normal.textColor = Color.green;

        styleInfo = new GUIStyle();
        styleInfo.richText = true;
        styleInfo.fontSize = Screen.height / 25;
        styleInfo.fontStyle = FontStyle.Bold;
        styleInfo.normal.textColor = Color.white;

        stylePlanetAction = new GUIStyle();
        stylePlanetAction.richText = true;
        stylePlanetAction.fontSize = Screen.height/40;
        stylePlanetAction.fontStyle = FontStyle.Bold;
        stylePlanetAction.normal.textColor = Color.white;

        GUIContent temp1 = new GUIContent(str_SubPlanet1);
        sizeSubplanet1 = stylePlanetAction.CalcSize(temp1);
        GUIContent temp2 = new GUIContent(str_SubPlanet2);
        sizeSubplanet2 = stylePlanetAction.CalcSize(temp2);
        GUIContent temp3 = new GUIContent(str_SubPlanet3);
        sizeSubplanet3 = stylePlanetAction.CalcSize(temp3);
        GUIContent temp4 = new GUIContent(str_SubPlanet4);
        sizeSubplanet4 = stylePlanetAction.CalcSize(temp4);
    }

    void OnGUI() {

        PlanetInfoPosition();
        // No Jupiter GUI is drawn once the mission has ended or while a colony war is on.
        if (missionManager.missionEnded==0 && spaceCenter.colonyWarOn==0) {
            pos_PlanetImage = Camera.main.WorldToScreenPoint(transform.position);
            // Off-screen case: each branch moves the point onto an edge along the line from the
            // screen centre to the projected position, using that line's slope. At 1920x1080 with
            // a projection of (-480, 1080), the slope is 540/-1440 = -0.375, so y = -0.375 * -960
            // + 540 + 54 = 954 and the icon is drawn at GUI position (0, 126).
            if (pos_PlanetImage.x < 0 || pos_PlanetImage.x > Screen.width || pos_PlanetImage.y < 0 || pos_PlanetImage.y > Screen.height) {
                if (pos_PlanetImage.x<0) {
                    pos_PlanetImage.x = 0;
                    pos_PlanetImage.y = (Camera.main.WorldToScreenPoint(transform.position).y - Screen.height / 2) / (Camera.main.WorldToScreenPoint(transform.position).x - Screen.width / 2) * -(Screen.width / 2) + Screen.height / 2 + Screen.height / 20;
                }
                // The right-edge threshold leaves room for the icon's width, so the icon stays
                // fully visible. The branches run in order, so near a corner a later branch can
                // overwrite an earlier one's result.
                if (pos_PlanetImage.x > Screen.width - Screen.height / 20) {
                    pos_PlanetImage.x = Screen.width - Screen.height / 20;
                    pos_PlanetImage.y = (Camera.main.WorldToScreenPoint(transform.position).y - Screen.height / 2) / (Camera.main.WorldToScreenPoint(transform.position).x - Screen.width / 2) * (Screen.width - Screen.width / 2) + Screen.height / 2 + Screen.height / 20;
                }
                // In screen space a low y is the bottom edge, so the point is placed h/20 above
                // it.
                if (pos_PlanetImage.y < Screen.height / 25) {
                    pos_PlanetImage.y = Screen.height / 20;
                    pos_PlanetImage.x = (Camera.main.WorldToScreenPoint(transform.position).x - Screen.width / 2) / (Camera.main.WorldToScreenPoint(transform.position).y - Screen.height / 2) * (Screen.height / 20 - Screen.height / 2) + Screen.width / 2 - Screen.height / 25;
                }
                // A y above Screen.height is past the top edge; after x is recomputed along the
                // centre line, it is clamped so the icon stays inside the width.
                if (pos_PlanetImage.y > Screen.height) {
                    pos_PlanetImage.y = Screen.height;
                    pos_PlanetImage.x = (Camera.main.WorldToScreenPoint(transform.position).x - Screen.width / 2) / (Camera.main.WorldToScreenPoint(transform.position).y - Screen.height / 2) * (Screen.height - Screen.height / 2) + Screen.width / 2 - Screen.height / 20;
                    if (pos_PlanetImage.x <0) {
                        pos_PlanetImage.x = 0;
                    }
                    if (pos_PlanetImage.x > Screen.width - Screen.height / 20) {
                        pos_PlanetImage.x = Screen.width - Screen.height / 20;
                    }
                }

                rect_EdgeImage = new Rect(pos_PlanetImage.x, Screen.height - pos_PlanetImage.y, Screen.height / 20, Screen.height / 20);
                GUI.DrawTexture(rect_EdgeImage, image_Planet);
            }

            // The world-view markers use pos_PlanetImage after any clamping, so for an off-screen
            // planet they are drawn at the edge icon.
            if (cameraPosition.viewPosition == CameraView.WorldView) {
                rect_WorldView = new Rect(pos_PlanetImage.x - Screen.height / 50, Screen.height - pos_PlanetImage.y - Screen.height / 50, Screen.height / 25, Screen.height / 25);
                GUI.Label(rect_WorldView, image_Planet);
                // The gravity-range image is h/8 square and is centred by offsetting it h/16 each
                // way.
                GUI.Label(new Rect(pos_PlanetImage.x - Screen.height / 16, Screen.height - pos_PlanetImage.y - Screen.height / 16, Screen.height / 8, Screen.height / 8), image_GravityRange);
                GUIStyle title = new GUIStyle();
                title.richText = true;
                title.fontSize = Screen.height / 55;
                title.fontStyle = FontStyle.BoldAndItalic;
                // The name turns green whenever the space center marks Jupiter active; a
                // population drop to 0 in OnTriggerEnter clears that flag, which turns the name
                // back to white.
                if (spaceCenter.signal_isActivatedJupiter == 0) {
                    title.normal.textColor = Color.white;
                }
                else {
                    title.normal.textColor = Color.green;
                }
                GUI.Label(new Rect(pos_PlanetImage.x - Screen.height / 56, Screen.height - pos_PlanetImage.y - Screen.height / 20, Screen.height / 20, Screen.height / 20), "JUPITER", title);
            }

            if (cameraPosition.viewPosition == 5) {
                // Info panel rows sit at 6/20 to 11/20 of the screen height, and their x positions
                // come from the slide animation.
                GUI.Label(new Rect(xPos_Title, Screen.height*6/20, Screen.height / 10, Screen.height / 10), "JUPITER", styleTitle);
                GUI.Label(new Rect(xPos_Info, Screen.height*8/20, Screen.height / 10, Screen.height / 10), "Population:  " + ((int)population_JUP).ToString(), styleInfo);
                GUI.Label(new Rect(xPos_Info, Screen.height*9/20, Screen.height / 10, Screen.height / 10), "Economic Power:  " + (ecoPower_JUP).ToString(), styleInfo);
                GUI.Label(new Rect(xPos_Info, Screen.height*10/20, Screen.height / 10, Screen.height / 10), "Scientific Tech.:  " + (sciTech_JUP).ToString(), styleInfo);
                GUI.Label(new Rect(xPos_Info, Screen.height*11/20, Screen.height / 10, Screen.height / 10), "Military Power:  " + (milPower_JUP).ToString(), styleInfo);
            }

            // The sub-planet buttons stay visible in the planet view and in each of its close-up
            // views, 51 to 54.
            if(cameraPosition.viewPosition == 5 || 
                cameraPosition.viewPosition == 51 ||
                cameraPosition.viewPosition == 52 || 
                cameraPosition.viewPosition == 53 || 
                cameraPosition.viewPosition == 54) {

                // Each click toggles: if unselected, it switches the camera to this button's
                // close-up view and sets the flag; otherwise it returns to view 5 and clears the
                // flag. Button centres sit at 7/20, 9/20, 11/20 and 13/20 of the width.
                if (GUI.Button(new Rect(Screen.width * 7 / 20 - sizePlanetAction / 2, yPos_Buttons, sizePlanetAction, sizePlanetAction), new GUIContent(image_SubPlanet1Selected), new GUIStyle())) {
                    spaceCenter.ButtonClickSound();
                    if (signal_SubPlanet1Selected == 0) {
                        cameraPosition.viewPosition = 51;

                        signal_SubPlanet1Selected = 1;
                    }
                    else {
                        cameraPosition.viewPosition = 5;

                        signal_SubPlanet1Selected = 0;
                    }
                }

                // Centred on the button's x using the width measured in Init_GUI, one tenth of the
                // screen height below the button's top.
                GUI.Label(new Rect(Screen.width * 7 / 20 - sizeSubplanet1.x / 2, yPos_Buttons + Screen.height / 10, Screen.width / 4, Screen.width / 4), str_SubPlanet1, stylePlanetAction);

                if (GUI.Button(new Rect(Screen.width * 9 / 20 - sizePlanetAction / 2, yPos_Buttons, sizePlanetAction, sizePlanetAction), new GUIContent(image_SubPlanet2Selected), new GUIStyle())) {
                    spaceCenter.ButtonClickSound();
                    if (signal_SubPlanet2Selected == 0) {
                        signal_SubPlanet2Selected = 1;
                        cameraPosition.viewPosition = 52;
                    }
                    else {
                        signal_SubPlanet2Selected = 0;
                        cameraPosition.viewPosition = 5;
                    }
                }

                GUI.Label(new Rect(Screen.width * 9 / 20 - sizeSubplanet2.x / 2, yPos_Buttons + Screen.height / 10, Screen.width / 4, Screen.width / 4), str_SubPlanet2, stylePlanetAction);

                if (GUI.Button(new Rect(Screen.width * 11 / 20 - sizePlanetAction / 2, yPos_Buttons, sizePlanetAction, sizePlanetAction), new GUIContent(image_SubPlanet3Selected), new GUIStyle())) {
                    spaceCenter.ButtonClickSound();
                    if (signal_SubPlanet3Selected == 0) {
                        signal_SubPlanet3Selected = 1;
                        cameraPosition.viewPosition = 53;
                    }
                    else {
                        signal_SubPlanet3Selected = 0;
                        cameraPosition.viewPosition = 5;
                    }
                }

                GUI.Label(new Rect(Screen.width * 11 / 20 - sizeSubplanet3.x / 2, yPos_Buttons + Screen.height / 10, Screen.width / 4, Screen.width / 4), str_SubPlanet3, stylePlanetAction);

                if (GUI.Button(new Rect(Screen.width * 13 / 20 - sizePlanetAction / 2, yPos_Buttons, sizePlanetAction, sizePlanetAction), new GUIContent(image_SubPlanet4Selected), new GUIStyle())) {
                    spaceCenter.ButtonClickSound();
                    if (signal_SubPlanet4Selected == 0) {
                        signal_SubPlanet4Selected = 1;
                        cameraPosition.viewPosition = 54;
                    }
                    else {
                        signal_SubPlanet4Selected = 0;
                        cameraPosition.viewPosition = 5;
                    }
                }

                GUI.Label(new Rect(Screen.width * 13 / 20 - sizeSubplanet4.x / 2, yPos_Buttons + Screen.height / 10, Screen.width / 4, Screen.width / 4), str_SubPlanet4, stylePlanetAction);
            }
        }
    }

    /// <summary>
    /// Called every frame from Update; while humans have landed, the eco and sci timers accumulate
    /// seconds and reset to 0 once they pass their thresholds.
    /// </summary>
    public void Development_JUP() {
        if(signal_HumanLandOnJUP==1) {
            timerEco += Time.deltaTime;
            timerSci += Time.deltaTime;

            // With waitingEco 2 and featureValueEco_JUP 1.5 the threshold is 3 seconds; a feature
            // value of 0 makes the timer reset on every frame that adds any positive time.
            if (timerEco > waitingEco * featureValueEco_JUP) {
                
                timerEco = 0;
            }
            if (timerSci > waitingSci * featureValueSci_JUP) {
                
             
                timerSci = 0;
            }
            if (timerMil > waitingMil * featureValueMil_JUP) {
                
               
                timerMil = 0;
            }
        }
        
    }

    /// <summary>
    /// Runs from Update, so a click handled in OnGUI shows its new texture from the next frame's
    /// GUI onward.
    /// </summary>
    void ImageConverter() {

        if (signal_SubPlanet1Selected == 1) {
            image_SubPlanet1Selected = image_SubPlanet1;
        }
        else {
            image_SubPlanet1Selected = image_SubPlanet1Small;
        }
        if (signal_SubPlanet2Selected == 1) {
            image_SubPlanet2Selected = image_SubPlanet2;
        }
        else {
            image_SubPlanet2Selected = image_SubPlanet2Small;
        }
        if (signal_SubPlanet3Selected == 1) {
            image_SubPlanet3Selected = image_SubPlanet3;
        }
        else {
            image_SubPlanet3Selected = image_SubPlanet3Small;
        }
        if (signal_SubPlanet4Selected == 1) {
            image_SubPlanet4Selected = image_SubPlanet4;
        }
        else {
            image_SubPlanet4Selected = image_SubPlanet4Small;
        }
    }

    void OnTriggerEnter(Collider other) {
        if (other.gameObject.tag == "Asteroid") {
            
            // Random.Range with int arguments excludes the maximum, so the roll is 1 to 8; an
            // asteroid removes 1 population only on a roll of 1, a 1-in-8 chance.
            float temp = Random.Range(1, 9);
            if (temp == 1) {
                population_JUP -= temp;
            }

            // Population is clamped at 0, which also marks Jupiter inactive at the space center;
            // the warning flag is set on every hit, even when no population is lost.
            if(population_JUP<=0) {
                population_JUP = 0;
                spaceCenter.signal_isActivatedJupiter = 0;
            }
            spaceCenter.signal_WarningOnJupiter = 1;
        }
        
        if (other.gameObject.tag == "Alien") {
            float temp = Random.Range(1, 9);
            // An alien hit removes the roll itself when it is 1 to 4, half of the possible rolls,
            // so a hit costs at most 4 population.
            if (temp < 5) {
                population_JUP -= temp;
            }
            if (population_JUP <= 0) {
                population_JUP = 0;
                spaceCenter.signal_isActivatedJupiter = 0;
            }
            spaceCenter.signal_WarningOnJupiter = 1;
        }
    }

    void FixedUpdate() {
        // RotateAround moves the planet along its orbit about the world Z axis and also turns it
        // by the same angle; Rotate then turns it about its own Z axis by -1.325 times that angle.
        // In FixedUpdate Time.deltaTime is the fixed step, so with rotationVelocity 10 and a 0.02
        // s step the orbit advances 0.2 degrees and the self-turn is -0.265 degrees per step.
        transform.RotateAround(target.position, Vector3.forward, Time.deltaTime * rotationVelocity);
        transform.Rotate(0, 0, Time.deltaTime * rotationVelocity*1.325f*-1);
    }

	// Update is called once per frame
	void Update () {
        // Pushed every frame so the space center always holds the latest value, including losses
        // from trigger hits.
        spaceCenter.numPopulationOnJupiter = population_JUP;

        // Runs once per request: clearing the orbit flag and setting the station flag stop it from
        // repeating, and while the station flag stays 1, later requests are ignored and the count
        // is not raised again.
        if (signal_IsActivated_SpaceStation == 0 && signal_OrbitSatelliteOnJupiter == 1) {
            spaceCenter.numSatelliteOnJupiter += 8;
            jupiterSatellite1.SetActive(true);
            jupiterSatellite2.SetActive(true);
            jupiterSatellite3.SetActive(true);
            jupiterSatellite4.SetActive(true);
            jupiterSatellite5.SetActive(true);
            jupiterSatellite6.SetActive(true);
            jupiterSatellite7.SetActive(true);
            jupiterSatellite8.SetActive(true);
            signal_IsActivated_SpaceStation = 1;
            signal_OrbitSatelliteOnJupiter = 0;
        }

        Development_JUP();
        ImageConverter();
	}
}
