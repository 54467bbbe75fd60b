/*
 * Draws and runs Neptune as a body that orbits a target transform. It keeps the planet's
 * population and development timers, and reacts to asteroid and alien trigger hits by lowering
 * population and raising warnings on the shared Ctrl_SpaceCenter_GR. It turns on four satellites
 * when asked. Start looks up the space center, view and mission manager objects by name and builds
 * the GUI styles. Update pushes population to the space center and picks the sub-planet button
 * texture. OnGUI reads the camera view to draw an off-screen edge marker, a world-view tag, or a
 * sliding info panel with a toggle button.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using System.Xml.Serialization;
using System;

public class Ctrl_Neptune_GR : MonoBehaviour 
{
    //-------Move Planet------- 
    public Transform target;   
    public float rotationVelocity;

    //------Brought in other Scripts for controlling------
    Ctrl_SpaceCenter_GR spaceCenter; 
    Ctrl_View_GR cameraPosition;
    MissionManager_GR missionManager;

    /// <summary>
    /// Request flag set from outside: when it is 1 and no station is active yet, Update shows the
    /// satellites and clears it back to 0.
    /// </summary>
    public int signal_OrbitSatelliteOnNeptune;
    public GameObject neptuneSatellite1;
    public GameObject neptuneSatellite2;
    public GameObject neptuneSatellite3;
    public GameObject neptuneSatellite4;

    public int signal_IsActivated_SpaceStation;
    
    /// <summary>
    /// Development timers only run while this equals 1.
    /// </summary>
    public float signal_HumanLandOnNEP;
    /// <summary>
    /// These multiply the base waits below, so each one scales that timer's period in seconds.
    /// </summary>
    public float featureValueEco_NEP;  
    public float featureValueSci_NEP; 
    public float featureValueMil_NEP;  
    private float timerEco;
    private float timerSci;
    private float timerMil;
    private float waitingEco = 2;
    private float waitingSci = 2; 
    private float waitingMil = 2;
    
    public float population_NEP;
    public float ecoPower_NEP;
    public float sciTech_NEP;
    public float milPower_NEP;
    
    public string planetName;
    
    /// <summary>
    /// Reassigned every frame by ImageConverter from the large or small texture, depending on
    /// signal_SubPlanet1Selected.
    /// </summary>
    private Texture image_SubPlanet1Selected;
    public Texture image_SubPlanet1;
    public Texture image_SubPlanet1Small; 
    public int signal_SubPlanet1Selected;
    private float sizePlanetAction;
    
    /// <summary>
    /// Panel positions start off screen and slide in by fixed steps while the view is 8. They are
    /// reset whenever it isn't.
    /// </summary>
    private float xPos_Title;
    private float xPos_Info;
    private float yPos_Buttons;
        
    private GUIStyle styleTitle;
    private GUIStyle styleInfo;
    private GUIStyle stylePlanetAction;
    
    public string str_SubPlanet1;  
    private Vector2 sizeSubplanet1;
    public float alphaPlanetTag = 1;
    
    private Vector2 pos_PlanetImage;
    public Texture image_Planet;
    public Texture image_GravityRange;
    private Rect rect_EdgeImage;
    private Rect rect_WorldView;

	void Start () 
    {
        // GameObject.Find returns null if the named object is absent, and GetComponent on that
        // throws. Every later method depends on these three references.
        spaceCenter = GameObject.Find("SpaceCenter_GR").GetComponent<Ctrl_SpaceCenter_GR>();
		cameraPosition = GameObject.Find("MissionView_SC").GetComponent<Ctrl_View_GR>();
        missionManager = GameObject.Find("MissionManager_GR").GetComponent<MissionManager_GR>();

        // Satellites stay hidden until Update handles a signal_OrbitSatelliteOnNeptune request.
        neptuneSatellite1.SetActive(false);
        neptuneSatellite2.SetActive(false);
        neptuneSatellite3.SetActive(false);
        neptuneSatellite4.SetActive(false);
 
        planetName = "NEP";

        Init_GUI();
        
        // Screen.width / 16 is integer division done once, so a later resolution change does not
        // resize the buttons.
        sizePlanetAction = (Screen.width / 16);
	}
    /// <summary>
    /// Called at the start of each OnGUI event, so the slide advances once per GUI event rather
    /// than once per frame.
    /// </summary>
    private void PlanetInfoPosition()
    {
        
        if(cameraPosition.viewPosition != 8)
        {
            // Worked start point with a 1600x900 screen: xPos_Title = -512 + (200 - 177) = -489,
            // which is left of the screen.
            xPos_Title = (Screen.width * -0.32f) + (Screen.width / 8 - Screen.width/9);
            xPos_Info = Screen.width * -0.32f;
            yPos_Buttons = Screen.height * 1.3f;           
        }
        
        if(cameraPosition.viewPosition == 8)
        {          
            // Each step overshoots rather than clamps. From -489, the title takes 22 steps of 32
            // and stops at 215, past the 200 target.
            if(xPos_Title < Screen.width / 8)
            {
                xPos_Title += 32;
            }
            if (xPos_Info < Screen.width / 9)
            {
                xPos_Info += 32;
            }
            // The buttons rise from 1.3 × height. At 900 px they go from 1170 in 21 steps of 22
            // and end at 708, just under the 720 line.
            if(yPos_Buttons > Screen.height * 8 / 10)
            {
                yPos_Buttons -= 22;              
            }
        }
    }      
    /// <summary>
    /// Font sizes follow Screen.height at the time Start runs, for example 60, 36 and 22 px on a
    /// 900 px tall screen.
    /// </summary>
    void Init_GUI()
    {
        styleTitle = new GUIStyle();
        styleTitle.richText = true;
        styleTitle.fontSize = Screen.height/15;
        styleTitle.fontStyle = FontStyle.Bold;
        styleTitle.normal.textColor = Color.green;
        
        styleInfo = new GUIStyle();
        styleInfo.richText = true;
        styleInfo.fontSize = Screen.height/25;
        styleInfo.fontStyle = FontStyle.Bold;
        styleInfo.normal.textColor = Color.white;
        
        stylePlanetAction = new GUIStyle();
        stylePlanetAction.richText = true;
        stylePlanetAction.fontSize = Screen.height/40;
        stylePlanetAction.fontStyle = FontStyle.Bold;
        stylePlanetAction.normal.textColor = Color.white;
        
        // The measured width of str_SubPlanet1 is used in OnGUI to center that caption under the
        // button.
        GUIContent content = new GUIContent(str_SubPlanet1);
        sizeSubplanet1 = stylePlanetAction.CalcSize(content);
    }
    void OnGUI()
    {
        PlanetInfoPosition();
        // Nothing is drawn once the mission has ended or while a colony war is on.
        if(missionManager.missionEnded == 0 && spaceCenter.colonyWarOn == 0)
        {          
            // WorldToScreenPoint gives pixels with the origin at the bottom left. GUI rects
            // measure y from the top, hence the Screen.height - y used below.
            pos_PlanetImage = Camera.main.WorldToScreenPoint(transform.position);
            
            // When the planet is off screen, the marker is moved to the screen edge along the line
            // from the screen center toward the planet. The checks run in order, each from the raw
            // projection, so a later check can overwrite an earlier one.
            if(pos_PlanetImage.x < 0 || pos_PlanetImage.x > Screen.width || pos_PlanetImage.y < 0 || pos_PlanetImage.y > Screen.height)
            {
                if(pos_PlanetImage.x < 0)
                {
                    pos_PlanetImage.x = 0;
                    // Left edge, with 1600x900 and the planet at (-200, 600): slope 150 / -1000 =
                    // -0.15, times -800 gives 120, plus 450 plus 36 gives y = 606. The marker's
                    // rect top is then 294.
                    pos_PlanetImage.y = ( Camera.main.WorldToScreenPoint(transform.position).y - Screen.height / 2) / ( Camera.main.WorldToScreenPoint(transform.position).x - Screen.width / 2) * (-Screen.width / 2) + (Screen.height / 2) + Screen.height / 25;                
                }                
                // x is clamped one icon width (height/25) inside the right edge, but y is
                // interpolated at the true edge, half a screen width from center.
                if(pos_PlanetImage.x > Screen.width - Screen.height/25)
                {
                    pos_PlanetImage.x = Screen.width - Screen.height/25;    
                    pos_PlanetImage.y = ( Camera.main.WorldToScreenPoint(transform.position).y - Screen.height / 2) / ( Camera.main.WorldToScreenPoint(transform.position).x - Screen.width / 2) * (Screen.width - Screen.width / 2) + (Screen.height / 2) + Screen.height/25;                                
                }                
                // Screen y below height/25 means the bottom of the screen. y is held one icon
                // height up, and x is interpolated along the same center line.
                if(pos_PlanetImage.y <  Screen.height / 25)
                {
                    pos_PlanetImage.y =  Screen.height / 25;
                    pos_PlanetImage.x = ( Camera.main.WorldToScreenPoint(transform.position).x - Screen.width / 2) / ( Camera.main.WorldToScreenPoint(transform.position).y - Screen.height / 2) * (Screen.height/25 - Screen.height / 2) + (Screen.width / 2) - Screen.height/25;               
                }
                // Top edge: x is clamped again so the marker stays fully inside the screen's
                // width.
                if(pos_PlanetImage.y > Screen.height)
                {
                    pos_PlanetImage.y = Screen.height;
                    pos_PlanetImage.x = ( Camera.main.WorldToScreenPoint(transform.position).x - Screen.width / 2) / ( Camera.main.WorldToScreenPoint(transform.position).y - Screen.height / 2) * (Screen.height - Screen.height / 2) + (Screen.width / 2) - Screen.height/25 ;
                    if(pos_PlanetImage.x < 0)
                    {
                        pos_PlanetImage.x = 0;
                    }
                    if(pos_PlanetImage.x > Screen.width - Screen.height/25)
                    {
                        pos_PlanetImage.x = Screen.width - Screen.height/25;   
                    }    
                }
                rect_EdgeImage = new Rect(pos_PlanetImage.x, Screen.height - pos_PlanetImage.y, Screen.height/25, Screen.height/25);
                GUI.DrawTexture(rect_EdgeImage, image_Planet);
            }
            // In world view, a small icon and the gravity-range image are drawn centered on the
            // projected point, with the name tag above them.
            if(cameraPosition.viewPosition == CameraView.WorldView)
            { 
                rect_WorldView = new Rect(pos_PlanetImage.x - Screen.height/60, Screen.height - pos_PlanetImage.y - Screen.height/60, Screen.height/30, Screen.height/30);
                GUI.Label(rect_WorldView, image_Planet );
                GUI.Label(new Rect(pos_PlanetImage.x - Screen.height/20, Screen.height - pos_PlanetImage.y - Screen.height/20, Screen.height/10, Screen.height/10), image_GravityRange);
                
                // This style is rebuilt on every OnGUI call so it can pick up the current
                // alphaPlanetTag and activation state.
                GUIStyle stylePlantTag = new GUIStyle();
                stylePlantTag.richText = true;
                stylePlantTag.fontSize = Screen.height/55;
                stylePlantTag.fontStyle = FontStyle.BoldAndItalic;

                // The tag is white while Neptune is not activated on the space center, and green
                // once it is.
                if(spaceCenter.signal_isActivatedNeptune == 0)
                { 
                    stylePlantTag.normal.textColor = new Color(255, 255, 255, alphaPlanetTag);
                }
                else
                {
                    stylePlantTag.normal.textColor = new Color(0, 255, 0, alphaPlanetTag);
                }              
                GUI.Label(new Rect(pos_PlanetImage.x - Screen.height/56, Screen.height - pos_PlanetImage.y - Screen.height/30, Screen.height/20, Screen.height/20), "NEPTUNE", stylePlantTag);              
            }
            // View 8 shows the title and the four stats. Only population is truncated to an
            // integer for display.
            if(cameraPosition.viewPosition == 8)
            {
                GUI.Label(new Rect(xPos_Title, Screen.height * 6/20 , Screen.height/10, Screen.height/10), "NEPTUNE", styleTitle);
                GUI.Label(new Rect(xPos_Info, Screen.height * 8/20 , Screen.height/10, Screen.height/10), "Population:  " + ((int)population_NEP).ToString(), styleInfo);
                GUI.Label(new Rect(xPos_Info, Screen.height * 9/20 , Screen.height/10, Screen.height/10), "Economic Power:  " + ecoPower_NEP.ToString(), styleInfo);
                GUI.Label(new Rect(xPos_Info, Screen.height * 10/20 , Screen.height/10, Screen.height/10), "Scientific Tech.:  " + sciTech_NEP.ToString(), styleInfo);
                GUI.Label(new Rect(xPos_Info, Screen.height * 11/20 , Screen.height/10, Screen.height/10), "Military Power:  " + milPower_NEP.ToString(), styleInfo);
                
            }
            // The button shows in both view 8 and view 81. Each click plays the space center
            // sound, switches between the two views and flips signal_SubPlanet1Selected to match.
            if(cameraPosition.viewPosition == 8 || cameraPosition.viewPosition == 81) 
            {
                if(GUI.Button(new Rect(Screen.width * 10/20 - sizePlanetAction/2, yPos_Buttons, sizePlanetAction, sizePlanetAction), image_SubPlanet1Selected, new GUIStyle()))
                {
                    spaceCenter.ButtonClickSound();
                    if(signal_SubPlanet1Selected == 0)
                    {
                        cameraPosition.viewPosition = 81;
                        signal_SubPlanet1Selected = 1;
                    }
                    else
                    {
                        cameraPosition.viewPosition = 8;
                        signal_SubPlanet1Selected = 0;
                    }
                }
                // Centered by subtracting half the width measured in Init_GUI, one tenth of the
                // screen height below the button's top.
                GUI.Label(new Rect(Screen.width * 10/20 - sizeSubplanet1.x/2, yPos_Buttons + Screen.height/10,Screen.width/4,Screen.width/4), str_SubPlanet1, stylePlanetAction); 
            }
        }
    }
    /// <summary>
    /// Called from Update, so each timer gains one frame's deltaTime per call and wraps to 0 after
    /// passing its period.
    /// </summary>
    public void Development_NEP() 
    {
        if(signal_HumanLandOnNEP == 1)
        {   
            timerEco += Time.deltaTime;
            timerSci += Time.deltaTime;
            
            // With featureValueEco_NEP = 1.5, the economy timer passes 2 × 1.5 = 3 seconds and
            // resets.
            if(timerEco > waitingEco * featureValueEco_NEP)
            {
                timerEco = 0;
            }
            if(timerSci > waitingSci * featureValueSci_NEP)
            {
                timerSci = 0;
            }
            if(timerMil > waitingMil * featureValueMil_NEP)
            {
                timerMil = 0;
            }
        }
    }
    /// <summary>
    /// Runs every frame so the button texture always follows the selection flag set by the button
    /// in OnGUI.
    /// </summary>
    void ImageConverter()
    {
        if(signal_SubPlanet1Selected == 1)
        {
            image_SubPlanet1Selected = image_SubPlanet1;
        }
        else
        {
            image_SubPlanet1Selected = image_SubPlanet1Small;
        }
    }
    /// <summary>
    /// Unity calls this for trigger contacts. Only objects tagged Asteroid or Alien have an effect,
    /// and each such hit sets the Neptune warning on the space center.
    /// </summary>
    void OnTriggerEnter(Collider other)
    {
        if(other.gameObject.tag == "Asteroid")
        {            
            // With integer arguments, Random.Range excludes the upper bound and returns a whole
            // number from 1 to 8.
            float num = UnityEngine.Random.Range(1,9);
            if(num == 1)
            {
                // An asteroid lowers population only on a roll of 1, a 1-in-8 chance, and then by
                // exactly 1.
                population_NEP -= num;
            }
            if(population_NEP <= 0)
            {
                population_NEP = 0;
                spaceCenter.signal_isActivatedNeptune = 0;
            }
            spaceCenter.signal_WarningOnNeptune = 1;
        }
        if(other.gameObject.tag == "Alien")
        {
            float num = UnityEngine.Random.Range(1,9);
            // An alien hit lowers population on rolls 1 to 4, half the time, by the rolled amount.
            if(num < 5)
            {
                population_NEP -= num;
            }
            // Population never goes below 0. Reaching 0 also marks Neptune as not activated on the
            // space center.
            if(population_NEP <= 0)
            {
                population_NEP = 0;
                spaceCenter.signal_isActivatedNeptune = 0;
            }
            spaceCenter.signal_WarningOnNeptune = 1;
        }
    }
    /// <summary>
    /// RotateAround also turns the planet's orientation by the orbit angle. With rotationVelocity
    /// 10, it orbits at 10°/s and spins by a net 10 - 13.25 = -3.25°/s. In FixedUpdate,
    /// Time.deltaTime is the fixed step.
    /// </summary>
    void FixedUpdate () 
    {       
        transform.RotateAround(target.position,Vector3.forward,Time.deltaTime * rotationVelocity);
        transform.Rotate(0f, 0f, Time.deltaTime * rotationVelocity * -1.325f);
    }
    
    void Update () 
    {  
        // The space center's copy of Neptune's population is refreshed every frame.
        spaceCenter.numPopulationOnNeptune = population_NEP;
        
        // This runs once per request while no station is active. It adds 4 to the space center's
        // satellite count and shows all four satellites. The activated flag then stops further
        // requests from being acted on while it stays 1.
        if(signal_IsActivated_SpaceStation == 0 && signal_OrbitSatelliteOnNeptune == 1)
        {
            spaceCenter.numSatelliteOnNeptune += 4;
            neptuneSatellite1.SetActive(true);
            neptuneSatellite2.SetActive(true);
            neptuneSatellite3.SetActive(true);
            neptuneSatellite4.SetActive(true);
            signal_IsActivated_SpaceStation = 1;
            signal_OrbitSatelliteOnNeptune = 0;
        }


        Development_NEP();//start the development if human lands on Neptune
        
        ImageConverter();
	}
}
