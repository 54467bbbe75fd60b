/*
 * Simulates the Mercury colony as one Unity component. It orbits the planet and grows four stats
 * (population, economy, science, military) plus an intimacy score over time. It also rolls random
 * colony events, pays tax to Earth, and moves the colony between loyal, independent and rebel
 * states. Update runs Development_MER, UnexpectedEvent, UEStatusUpdater, TaxPayment, AttackTheGov
 * and DispatchRFA in that order each frame, while OnGUI draws markers and a detail panel whose
 * buttons change the same fields. State is shared through 0/1 signal integers and the
 * colonyInformation string, which is both displayed text and the key the event code matches on.
 */
using UnityEngine;

public class Ctrl_Mercury_GR : MonoBehaviour {
	public Transform target;
	public float rotationVelocity;
	Ctrl_SpaceCenter_GR spaceCenter;
	Ctrl_View_GR cameraPosition;
	MissionManager_GR missionManager;
	MissionClientUI_GR missionClientUI;
	Ctrl_Earth_GR earth;
	MercuryCity_GR mercuryCity;
	/// <summary>
	/// Raising this to 1 makes Update add the four satellites once, after which it is cleared and
	/// signal_IsActivated_SpaceStation latches to 1.
	/// </summary>
	public int signal_OrbitSatelliteOnMercury;
	public GameObject mercurySatellite1;
	public GameObject mercurySatellite2;
	public GameObject mercurySatellite3;
	public GameObject mercurySatellite4;
	public GameObject transportRocketToEarth;
	public int signal_IsActivated_SpaceStation;
	public int signal_HumanLandOnMER;
	public int signal_SpaceCenterDevelopedOnMER;
    /// <summary>
    /// Multipliers on the 20-second growth waits below: at 1 a stat grows every 20 seconds, at 2
    /// every 40.
    /// </summary>
    float featureValuePop_MER = 1;
    float featureValueEco_MER = 1;
    float featureValueSci_MER = 1;
	float featureValueMil_MER = 1;
	/// <summary>
	/// Per-stat accumulators in seconds, reset to 0 after each growth step in Development_MER.
	/// </summary>
	float timerPop; float waitingPop = 20;
	float timerEco; float waitingEco = 20;
	float timerSci; float waitingSci = 20;
	float timerMil; float waitingMil = 20;
	public float population_MER;
	public float ecoPower_MER;
	public float sciTech_MER;
	public float milPower_MER;
    public float intimacy_MER;
	public int signal_IndependentNation;
	public int signal_IsRebel;
	public int signal_BeColony;
	public int countVisit = 1;
	public GameObject rocket;
	public GameObject rebelfleet;
	public GameObject colonyRFA;
	public GameObject rebelBomber;
	public Transform launchPoint;
	public Transform launchfleetPoint;
	public Transform launchbomberPoint;
	/// <summary>
	/// Seconds since the last payment; Earth is paid each time this passes waitForTax (30 seconds).
	/// </summary>
	float timeForTax;
	float waitForTax = 30;
    /// <summary>
    /// Multiplier on ecoPower_MER for the tax amount; the panel buttons change it by one, and the
    /// decrease button stops at 0.
    /// </summary>
    int rateOfTaxation = 10;
    float annualTaxPayment;
    public Texture image_TaxationIncreasing;
    public Texture image_TaxationDecreasing;
    /// <summary>
    /// Latch set by the assistance button or the K key and consumed by DispatchRFA, which spawns
    /// one colonyRFA and clears it.
    /// </summary>
    int signal_DispatchRFA;
    public Texture image_TransparentButton;
    public float alphaPlanetTag = 1;
    /// <summary>
    /// Slide-in positions of the detail panel, recomputed every OnGUI call by PlanetInfoPosition.
    /// </summary>
    float xPos_Title;
    float xPos_Info;
    float yPos_Buttons;
    GUIStyle styleTitle;
    GUIStyle styleInfo;
    GUIStyle styleIntimacy;
	GUIStyle styleColonyInfo;
	GUIStyle styleColonyNegotiation1;
	GUIStyle styleColonyNegotiation2;
    Vector2 pos_PlanetImage;
    public Texture image_Planet;// 행성 아이콘 이미지
    public Texture image_GravityRange; // 행성이 속한 태양계내 중력권sun-volume
    Rect rect_EdgeImage;
    Rect rect_WorldView;
    public Texture greenBar;
    /// <summary>
    /// Button captions; their measured sizes in OnGUI centre the labels under the buttons.
    /// </summary>
    string str_RFA = "Request for Assistance";
    string str_ApproveIndNat = "Independence Approval";
    string str_OfferCeaseFire = "Cease-Fire Offer";
    string str_DeclareWar = "Declaration of War";
    public Texture image_RFA;
    public Texture image_Independence;
    public Texture image_CeaseFire;
    public Texture image_DeclareWar;
    /// <summary>
    /// Both start at 1 and rise with each declaration of war or independence, scaling the
    /// thresholds the colony must pass next time.
    /// </summary>
    int countWar = 1;
    int countIndependence = 1;
    /// <summary>
    /// While 0, Development_MER counts timeRI up to waitRI (89 seconds) and then restores 1;
    /// independence can only be declared at 1.
    /// </summary>
    int signal_ReadyForIndependence = 1;
    float waitRI = 89;
    float timeRI;
    /// <summary>
    /// 1 after the player approves independence in the panel. It slows intimacy loss, lowers the
    /// intimacy needed for war, and spares Earth the cease-fire penalty.
    /// </summary>
    public int approvedIndependentNationByEarth;
    /// <summary>
    /// Stays 0 during a rebellion until the cease-fire button is used, and the cease-fire button is
    /// only drawn while it is 0.
    /// </summary>
    int signal_WinBySurrenderByEarth;
    /// <summary>
    /// Relief deliveries; a value above 0 resolves the matching shortage in UEStatusUpdater, which
    /// then resets the counter to 0.
    /// </summary>
    public int humanPlus;
    public int rationsPlus;
    public int mineralsPlus;
    public int energydrumPlus;
    public int spacemarinePlus;
    /// <summary>
    /// Seconds toward the next random event roll, which happens every waitingUnexpected (100)
    /// seconds.
    /// </summary>
    private float timerUnexpected;
    private float waitingUnexpected = 100;
	public int unexpectedEvent;
	/// <summary>
	/// Shown as the colony status line and matched by exact text in UnexpectedEvent,
	/// UEStatusUpdater and Development_MER, so a reworded string must be changed everywhere it is
	/// compared.
	/// </summary>
	public string colonyInformation = string.Empty;
	int signal_ShowColonyInfo = 1;
	/// <summary>
	/// 1 when no event is pending; UnexpectedEvent only rolls a new event while it is 1.
	/// </summary>
	public int signal_UEventOvercame = 1;
	/// <summary>
	/// Multiplier on each growth step: 1 normally, negative while a shortage or civil war is
	/// unresolved, which makes the stats shrink.
	/// </summary>
	float rateOfDevelopement = 1;
	public int sizeOfDispatchedArmy;
	/// <summary>
	/// Clears the transient statuses (asteroid hit, government attack, war ended) after waitDA (10)
	/// seconds.
	/// </summary>
	float timeDA;   float waitDA = 10;
    /// <summary>
    /// Rebel fire cadence: three rockets every 8 seconds, and a fleet plus a bomber every 45
    /// seconds.
    /// </summary>
    float timeAttack;   float waitAttack = 8;
    float timeDispatch; float waitDispatch = 45;
    /// <summary>
    /// Finds the other components by object name, so the scene must contain objects with exactly
    /// these names. The satellites start hidden and intimacy starts at 100.
    /// </summary>
    void Start()
    {
		spaceCenter = GameObject.Find ("SpaceCenter_GR").GetComponent<Ctrl_SpaceCenter_GR>();
        cameraPosition = GameObject.Find("MissionView_SC").GetComponent<Ctrl_View_GR>();
        missionManager = GameObject.Find("MissionManager_GR").GetComponent<MissionManager_GR>();
        missionClientUI = GameObject.Find("MissionClientUI_GR").GetComponent<MissionClientUI_GR>();
		earth = GameObject.Find ("Earth_GR").GetComponent<Ctrl_Earth_GR> ();
		mercuryCity = GameObject.Find("MercuryCity_GR").GetComponent<MercuryCity_GR>();
        mercurySatellite1.SetActive(false); mercurySatellite2.SetActive(false); mercurySatellite3.SetActive(false); mercurySatellite4.SetActive(false);
		signal_HumanLandOnMER = 0;
		signal_IndependentNation = 0;
		signal_IsRebel = 0;
		signal_BeColony = 0;
		intimacy_MER = 100;
        approvedIndependentNationByEarth = 0;
        Init_GUI();
    }
	/// <summary>
	/// In any view other than 4, parks the panel off-screen to the left and below. In view 4 it
	/// slides the panel in by 32 pixels on x and 22 on y per call until each target is reached.
	/// OnGUI can run more than once per frame, so the speed is per GUI event, not per second. At
	/// 1920 wide the title starts at -614.4+240-213 = -587.4 and stops after 26 steps at 244.6.
	/// </summary>
	void PlanetInfoPosition()
	{
		if (cameraPosition.viewPosition != 4) {
			xPos_Title = Screen.width*-0.32f + Screen.width/8 - Screen.width/9;
			xPos_Info = Screen.width*-0.32f;
			yPos_Buttons = Screen.height*1.3f;
		}
		if (cameraPosition.viewPosition == 4) {
			if(xPos_Title < Screen.width/8){xPos_Title+=32;}
			if(xPos_Info < Screen.width/9){xPos_Info+=32;}
			if(yPos_Buttons > Screen.height*8/10){yPos_Buttons-=22;}
		}
	}
    /// <summary>
    /// Builds the text styles once, with font sizes from the screen height at start; at 1080 pixels
    /// high, titles are 72 and info text is 43 (integer division).
    /// </summary>
    void Init_GUI()
    {
        styleTitle = new GUIStyle();
        styleTitle.richText = true;
        styleTitle.fontSize = Screen.height / 15;
        styleTitle.fontStyle = FontStyle.Bold;

        styleInfo = new GUIStyle();
        styleInfo.richText = true;
        styleInfo.fontSize = Screen.height / 25;
        styleInfo.fontStyle = FontStyle.Bold;
        styleInfo.normal.textColor = Color.white;

		styleIntimacy = new GUIStyle();
        styleIntimacy.richText = true;
        styleIntimacy.fontSize = Screen.height / 25;
        styleIntimacy.fontStyle = FontStyle.Bold;

		styleColonyInfo = new GUIStyle();
		styleColonyInfo.richText = true;
		styleColonyInfo.fontSize = Screen.height / 25;
		styleColonyInfo.fontStyle = FontStyle.Bold;
		styleColonyInfo.normal.textColor = Color.red;

		styleColonyNegotiation1 = new GUIStyle();
		styleColonyNegotiation1.richText = true;
		styleColonyNegotiation1.fontSize = Screen.height / 40;
		styleColonyNegotiation1.fontStyle = FontStyle.Bold;
		styleColonyNegotiation1.normal.textColor = Color.white;

		styleColonyNegotiation2 = new GUIStyle();
		styleColonyNegotiation2.richText = true;
		styleColonyNegotiation2.fontSize = Screen.height / 40;
		styleColonyNegotiation2.fontStyle = FontStyle.Bold;
		styleColonyNegotiation2.normal.textColor = Color.white;
	}

	/// <summary>
	/// Colours the title by political state and the intimacy line by threshold (above 65 white,
	/// above 40 yellow, otherwise red), measures the captions, then draws only while the mission
	/// runs and no colony war is on.
	/// </summary>
	void OnGUI()
	{
        PlanetInfoPosition();

        // Title colour: green for a loyal colony, yellow when independent, red when rebelling.
        if (signal_IndependentNation == 0) { styleTitle.normal.textColor = Color.green; }
        if (signal_IndependentNation == 1 && signal_IsRebel == 0) { styleTitle.normal.textColor = Color.yellow; }
        if (signal_IndependentNation == 1 && signal_IsRebel == 1) { styleTitle.normal.textColor = Color.red; }

        if (intimacy_MER > 65) { styleIntimacy.normal.textColor = Color.white; }
        if (intimacy_MER <= 65 && intimacy_MER > 40) { styleIntimacy.normal.textColor = Color.yellow; }
        if (intimacy_MER <= 40) { styleIntimacy.normal.textColor = Color.red; }

		GUIContent mContent1 = new GUIContent(str_ApproveIndNat);
		Vector2 mSize1 = styleColonyNegotiation1.CalcSize(mContent1);

		GUIContent mContent2 = new GUIContent(str_DeclareWar);
		Vector2 mSize2 = styleColonyNegotiation1.CalcSize(mContent2);

		GUIContent mContent3 = new GUIContent(str_OfferCeaseFire);
		Vector2 mSize3 = styleColonyNegotiation2.CalcSize(mContent3);

		if (missionManager.missionEnded == 0 && spaceCenter.colonyWarOn == 0)
        {
			// WorldToScreenPoint measures y from the bottom, so every rectangle below uses
			// Screen.height minus y to convert to GUI coordinates.
			pos_PlanetImage = Camera.main.WorldToScreenPoint(transform.position);
			// When the planet is off-screen, its marker moves to the screen border along the line
			// from the screen centre to the projected point. For example, at 1920x1080 with the
			// planet at (-960, 540), x becomes 0 and y = 0/(-1920)*(-960)+540+43 = 583.
			if(pos_PlanetImage.x < 0 || pos_PlanetImage.x > Screen.width 
               || pos_PlanetImage.y < 0 || pos_PlanetImage.y > Screen.height)
			{
				if(pos_PlanetImage.x < 0)
                {
					pos_PlanetImage.x=0;
					pos_PlanetImage.y = (Camera.main.WorldToScreenPoint(transform.position).y-Screen.height/2)/(Camera.main.WorldToScreenPoint(transform.position).x-Screen.width/2)*-(Screen.width/2)+Screen.height/2 + Screen.height/25;
				}
				// The right and top limits leave room for the icon's own size, height/25.
				if(pos_PlanetImage.x > Screen.width-Screen.height/25)
                {
					pos_PlanetImage.x=Screen.width-Screen.height/25;
					pos_PlanetImage.y = (Camera.main.WorldToScreenPoint(transform.position).y-Screen.height/2)/(Camera.main.WorldToScreenPoint(transform.position).x-Screen.width/2)*(Screen.width-Screen.width/2)+Screen.height/2 + Screen.height/25;
				}
				if(pos_PlanetImage.y < Screen.height/25)
                {
					pos_PlanetImage.y=Screen.height/25;
					pos_PlanetImage.x = (Camera.main.WorldToScreenPoint(transform.position).x-Screen.width/2)/(Camera.main.WorldToScreenPoint(transform.position).y-Screen.height/2)*(Screen.height/25-Screen.height/2)+Screen.width/2 - Screen.height/25;
				}
				// x is clamped again here, because a steep line can land outside the screen width.
				if(pos_PlanetImage.y > Screen.height)
				{
					pos_PlanetImage.y=Screen.height;
					pos_PlanetImage.x = (Camera.main.WorldToScreenPoint(transform.position).x-Screen.width/2)/(Camera.main.WorldToScreenPoint(transform.position).y-Screen.height/2)*(Screen.height-Screen.height/2)+Screen.width/2 - Screen.height/25;
					if(pos_PlanetImage.x < 0){pos_PlanetImage.x = 0;}
					if(pos_PlanetImage.x > Screen.width-Screen.height/25){ pos_PlanetImage.x = Screen.width-Screen.height/25; }
				}
				rect_EdgeImage = new Rect(pos_PlanetImage.x, Screen.height-pos_PlanetImage.y, Screen.height/25, Screen.height/25);
				GUI.DrawTexture(rect_EdgeImage, image_Planet, ScaleMode.StretchToFill, true, 0);
			}
			else if(cameraPosition.viewPosition == CameraView.Dcs)
			{
				GUIStyle colonyInfo = new GUIStyle();
				colonyInfo.richText = true;
				colonyInfo.fontSize = Screen.height / 25;
				colonyInfo.fontStyle = FontStyle.Italic;
				if(spaceCenter.signal_isActivatedMercury == 0){ colonyInfo.normal.textColor = new Color(255f, 255f, 255f); }
				if(spaceCenter.signal_isActivatedMercury == 1){ colonyInfo.normal.textColor = new Color(0f, 255f, 0f); }
				if (signal_IndependentNation == 1 && signal_IsRebel == 0) { colonyInfo.normal.textColor = new Color(255f, 255f, 0f); }
				if (signal_IsRebel == 1) { colonyInfo.normal.textColor = new Color(255f, 0f, 0f); }
				GUI.Label(new Rect(pos_PlanetImage.x-(Screen.height/20),(Screen.height-pos_PlanetImage.y)-Screen.height/10,Screen.height/20,Screen.height/20), "MERCURY", colonyInfo);
                // The population bar is height/10 wide at population 100 and scales linearly, e.g.
                // 54 pixels at population 50 on a 1080-pixel screen.
                GUI.Label(new Rect(pos_PlanetImage.x - (Screen.height / 20), (Screen.height - pos_PlanetImage.y) - Screen.height / 10 + Screen.height*2/50, Screen.height/10*(population_MER/100), Screen.height/50), greenBar);
			}
			// Not tied to the off-screen branch, so in world view these are drawn at
			// pos_PlanetImage, which holds the clamped border position when the planet is
			// off-screen; alphaPlanetTag sets the tag's opacity.
			if(cameraPosition.viewPosition == CameraView.WorldView)
			{
				// A height/50 square offset by height/100 centres the icon on the planet.
				rect_WorldView = new Rect(pos_PlanetImage.x - (Screen.height/100), (Screen.height-pos_PlanetImage.y)-Screen.height/100,Screen.height/50,Screen.height/50);
				GUI.Label(rect_WorldView, image_Planet);
                GUI.Label(new Rect(pos_PlanetImage.x - (Screen.height / 34), (Screen.height - pos_PlanetImage.y) - Screen.height / 34, Screen.height / 17, Screen.height / 17), image_GravityRange);

                GUIStyle colonyInfo = new GUIStyle();
				colonyInfo.richText = true;
				colonyInfo.fontSize = Screen.height / 55;
				colonyInfo.fontStyle = FontStyle.Italic;
				if(spaceCenter.signal_isActivatedMercury == 0){ colonyInfo.normal.textColor = new Color(255f, 255f, 255f, alphaPlanetTag); }
				if(spaceCenter.signal_isActivatedMercury == 1){ colonyInfo.normal.textColor = new Color(0f, 255f, 0f, alphaPlanetTag); }
				if (signal_IndependentNation == 1 && signal_IsRebel == 0) { colonyInfo.normal.textColor = new Color(255f, 255f, 0f, alphaPlanetTag); }
				if (signal_IsRebel == 1) { colonyInfo.normal.textColor = new Color(255f, 0f, 0f, alphaPlanetTag); }
				GUI.Label(new Rect(pos_PlanetImage.x - (Screen.height / 56), (Screen.height - pos_PlanetImage.y) - Screen.height / 28, Screen.height / 20, Screen.height / 20), "MERCURY", colonyInfo);
			}
            // Detail panel for view 4, placed by the sliding values from PlanetInfoPosition.
            if (cameraPosition.viewPosition == 4)
            {
                GUI.Label(new Rect(xPos_Title, Screen.height*6 / 20, Screen.height / 10, Screen.height / 10), "MERCURY",
                          styleTitle);
                GUI.Label(new Rect(xPos_Info, Screen.height*8 / 20, Screen.height / 10, Screen.height / 10),
                          "Population:  " + population_MER.ToString()+"M", styleInfo);
                GUI.Label(new Rect(xPos_Info, Screen.height*9 / 20, Screen.height / 10, Screen.height / 10),
                          "Economic Power:  " + ((int)ecoPower_MER).ToString(), styleInfo);
                GUI.Label(new Rect(xPos_Info, Screen.height*10 / 20, Screen.height / 10, Screen.height / 10),
                          "Scientific Tech.:  " + ((int)sciTech_MER).ToString(), styleInfo);
                GUI.Label(new Rect(xPos_Info, Screen.height*11 / 20, Screen.height / 10, Screen.height / 10),
                          "Military Power:  " + ((int)milPower_MER).ToString(), styleInfo);
                GUI.Label(new Rect(xPos_Info, Screen.height*12 / 20, Screen.height / 10, Screen.height / 10),
                          "Intimacy: " + intimacy_MER.ToString(), styleIntimacy);

                // The event text is hidden while signal_ShowColonyInfo is 0, which DeclareWarToGov
                // sets for a rebellion.
                if (signal_ShowColonyInfo == 1 && signal_HumanLandOnMER == 1)
                {
                    GUI.Label(new Rect(xPos_Info, Screen.height*13 / 20, Screen.height / 10, Screen.height / 10),
                          colonyInformation, styleColonyInfo);
                }

				// A transparent button over the screen centre switches the view to 44 unless the
				// client menu is open.
				if(!missionClientUI.menuOn)
                {
					if(GUI.Button(new Rect(Screen.width*5/10-Screen.height/16,Screen.height*5/10-Screen.height/16,Screen.height/8,Screen.height/8), new GUIContent(image_TransparentButton), new GUIStyle())){ cameraPosition.viewPosition = 44; }
				}
			
                // Negotiation controls exist only for a colony humans have landed on.
                if(signal_HumanLandOnMER == 1)
                {
                    // Taxation controls need a loyal colony with population above 0.5.
                    if (signal_IndependentNation == 0 && population_MER > 0.5f)
                    {
						GUI.Label(new Rect(xPos_Info, Screen.height*14 / 20, 
								Screen.height / 10, Screen.height / 10), "Taxation $" + (int)annualTaxPayment + "M", styleInfo);
						if (GUI.Button(new Rect(xPos_Info, Screen.height*15 / 20, 
						         Screen.width / 18, Screen.width / 18), new GUIContent(image_TaxationIncreasing), new GUIStyle()))
                        {
							// Raising the rate costs 10 to 24 intimacy and is refused once
							// intimacy is 0 or less, though a single press can take it below 0.
							if(intimacy_MER > 0){
								rateOfTaxation++; intimacy_MER -= Random.Range(10, 25);
							}
							spaceCenter.ButtonClickSound();
                        }
						if (GUI.Button(new Rect(xPos_Info + Screen.width/15, Screen.height*15 / 20, 
						         Screen.width / 18, Screen.width / 18), new GUIContent(image_TaxationDecreasing), new GUIStyle()))
                        {
							// Lowering the rate adds 2 to 4 intimacy and stops at rate 0.
							if(rateOfTaxation >= 1){ 
								rateOfTaxation--; intimacy_MER += Random.Range(2, 5);
							}
							spaceCenter.ButtonClickSound();
                        }

					// Shown while any planet is at war and military exceeds 11. A press adds 10%
					// economy and 20% military (50 and 40 become 55 and 48) plus 10 to 15
					// intimacy. It also takes 2600 from Earth's numSDF_EAR and queues the fleet
					// for DispatchRFA.
					if (spaceCenter.warringPlanets > 0 && milPower_MER > 11)
                    {
						if (GUI.Button(new Rect(Screen.width*5/10-Screen.width/26, yPos_Buttons, Screen.width / 13, Screen.width / 13), new GUIContent(image_RFA), new GUIStyle()))
                        {
								signal_DispatchRFA = 1; ecoPower_MER += ecoPower_MER * 0.1f; milPower_MER += milPower_MER * 0.2f;
								intimacy_MER += Random.Range(10, 16); earth.numSDF_EAR -= 2600; spaceCenter.ButtonClickSound();
                        }
						GUI.Label(new Rect(Screen.width*5/10 - mSize1.x/2, 
                               yPos_Buttons + Screen.height / 10, Screen.width / 4, Screen.width / 4), str_RFA, styleColonyNegotiation1);
                    }   
                    }
                    // An independent, peaceful colony offers approval or war. Once approved, only
                    // the war button remains, centred.
                    if (signal_IndependentNation == 1 && signal_IsRebel == 0)
                    {
                        if (approvedIndependentNationByEarth == 0)
                        {
							if (GUI.Button(new Rect(Screen.width*4/10-Screen.width/26, yPos_Buttons, Screen.width / 13, Screen.width / 13), new GUIContent(image_Independence), new GUIStyle()))
                            {
                                // Approval keeps the colony independent, changes its thresholds in
                                // Development_MER, and waives the Earth penalty on a later
                                // cease-fire.
                                approvedIndependentNationByEarth = 1;
                                spaceCenter.ButtonClickSound();
                            }
							GUI.Label(new Rect(Screen.width*4/10 - mSize1.x/2, yPos_Buttons + Screen.height / 10, Screen.width/4, Screen.width/4), str_ApproveIndNat, styleColonyNegotiation1);

							if (GUI.Button(new Rect(Screen.width*6/10-Screen.width/26, yPos_Buttons, Screen.width / 13, Screen.width / 13), new GUIContent(image_DeclareWar), new GUIStyle()))
                            {
                                // Both war buttons run the same sequence; clearing approval here
                                // means a later cease-fire will charge Earth.
                                signal_IsRebel = 1;
                                signal_WinBySurrenderByEarth = 0;
                                approvedIndependentNationByEarth = 0;
                                spaceCenter.ButtonClickSound();
                                mercuryCity.Init_RebelsOnCities();
                            }
							GUI.Label(new Rect(Screen.width*6/10 - mSize2.x/2, yPos_Buttons + Screen.height / 10, Screen.width/4, Screen.width/4), str_DeclareWar, styleColonyNegotiation1);
                        }
                        else
                        {
							if (GUI.Button(new Rect(Screen.width*5/10-Screen.width/26, yPos_Buttons, Screen.width / 13, Screen.width / 13), new GUIContent(image_DeclareWar), new GUIStyle()))
                            {
                                signal_IsRebel = 1;
                                signal_WinBySurrenderByEarth = 0;
                                approvedIndependentNationByEarth = 0;
                                spaceCenter.ButtonClickSound();
                                mercuryCity.Init_RebelsOnCities();
                            }
							GUI.Label(new Rect(Screen.width*5/10 - mSize2.x/2, yPos_Buttons + Screen.height / 10, Screen.width/4, Screen.width/4), str_DeclareWar, styleColonyNegotiation1);
                        }
                    }
                    // Cease-fire ends the rebellion, restores 70 to 74 intimacy and clears the
                    // status. Without approval, Earth's numSDF_EAR is cut by 80 to 91 percent
                    // (10000 leaves 900 to 2000), and its four tech levels and max flags are
                    // reset.
                    if (signal_IndependentNation == 1 && signal_IsRebel == 1 && signal_WinBySurrenderByEarth == 0)
                    {
						if (GUI.Button(new Rect(Screen.width*5/10-Screen.width/26, yPos_Buttons, Screen.width / 13, Screen.width / 13), new GUIContent(image_CeaseFire), new GUIStyle()))
                        {
                            signal_WinBySurrenderByEarth = 1;
                            signal_IsRebel = 0;
                            signal_ShowColonyInfo = 1;
                            intimacy_MER += Random.Range(70, 75);
                            if (approvedIndependentNationByEarth == 0)
                            {
                                earth.numSDF_EAR -= earth.numSDF_EAR * Random.Range(0.8f, 0.91f);
                                earth.levelGuideTech = 1; earth.levelSolarPowerTech = 1;
                                earth.levelSpaceBattleshipUpgrading = 1; earth.levelSpaceFleetUpgrading = 1;
                                earth.isMaxLevelGuide = 0; earth.isMaxLevelSolar = 0;
                                earth.isMaxLevelArmada = 0; earth.isMaxLevelFleet = 0;
                            }
                            spaceCenter.ButtonClickSound();
                            colonyInformation = string.Empty;
							mercuryCity.RebelArmyReset();
                        }
						GUI.Label(new Rect(Screen.width*5/10 - mSize3.x/2, yPos_Buttons + 
                            Screen.height / 10, Screen.width / 4, Screen.height / 10), str_OfferCeaseFire, styleColonyNegotiation2);
                    }
                }
			}
		}
	}

    /// <summary>
    /// Called each frame from Update. For a landed colony, each stat gains a random 5 to 15 times
    /// rateOfDevelopement whenever its timer passes 20 seconds times its feature value. Growth is
    /// skipped entirely during a civil war. The military tick also drains intimacy and clamps it to
    /// 0..100, then the independence and war checks run.
    /// </summary>
    public void Development_MER()
    {
		if (signal_HumanLandOnMER == 1)
        {
			timerPop += Time.deltaTime; timerEco += Time.deltaTime; timerSci += Time.deltaTime; timerMil += Time.deltaTime;
            int devDegreePop = Random.Range(5, 16); int devDegreeEco = Random.Range(5, 16);
            int devDegreeSci = Random.Range(5, 16); int devDegreeMil = Random.Range(5, 16);
			if(colonyInformation != "Out break of Civil War")
            {
                if(timerPop > waitingPop*featureValuePop_MER)    
                {
                    // Growth slows above 102: population gains a fifth (110 with a roll of 10
                    // gains 2), economy and science a third, military a half.
                    if (population_MER < 102) { population_MER += devDegreePop * rateOfDevelopement; }
                    else { population_MER += (devDegreePop * rateOfDevelopement) * 1 / 5; }
                    timerPop = 0f;
                }
                if(timerEco > waitingEco*featureValueEco_MER)   
                {
                    if (ecoPower_MER < 102) { ecoPower_MER += devDegreeEco * rateOfDevelopement; }
                    else { ecoPower_MER += (devDegreeEco * rateOfDevelopement) * 1 / 3; }
                    timerEco = 0f;
                }
                if(timerSci > waitingSci*featureValueSci_MER)   
                {
                    if (sciTech_MER < 102) { sciTech_MER += devDegreeSci * rateOfDevelopement; }
                    else { sciTech_MER += (devDegreeSci * rateOfDevelopement) * 1 / 3; }
                    timerSci = 0f;
                }
                if(timerMil > waitingMil*featureValueMil_MER)    
                {
                    if (milPower_MER < 102) { milPower_MER += devDegreeMil * rateOfDevelopement; }
                    else { milPower_MER += (devDegreeMil * rateOfDevelopement) * 1 / 2; }
                    // Intimacy erodes by 3 to 4 per military tick, or 1 to 2 once independence is
                    // approved.
                    if (intimacy_MER > 0 && approvedIndependentNationByEarth == 0) { intimacy_MER -= Random.Range(3, 5); }
                    if (intimacy_MER > 0 && approvedIndependentNationByEarth == 1) { intimacy_MER -= Random.Range(1, 3); }
                    if (intimacy_MER < 0) { intimacy_MER = 0; }
                    if (intimacy_MER > 100) { intimacy_MER = 100; }
                    timerMil = 0f;
                }
			}
            // Needs the four-stat average above 90 times countIndependence, military above 115
            // times it, and intimacy under 22; the first declaration needs 90 and 115, the second
            // 180 and 230.
            if (signal_IndependentNation == 0 && signal_ReadyForIndependence == 1
				&& ((population_MER + ecoPower_MER + sciTech_MER + milPower_MER)/4 > 90*countIndependence) 
                && intimacy_MER < 22 && milPower_MER > 115*countIndependence)
            {
                DeclareIndependence();
            }
            if (signal_ReadyForIndependence == 0)
            {
                timeRI += Time.deltaTime;
                if(timeRI > waitRI)
                { signal_ReadyForIndependence = 1; timeRI = 0; }
            }
			// An independent colony rebels when intimacy is under 39 (or under 3 if approved),
			// military exceeds 135 times countWar, and fewer than two planets are at war.
			if (signal_IndependentNation == 1 && intimacy_MER < 39-approvedIndependentNationByEarth*36 
				&& milPower_MER > countWar*135 && spaceCenter.warringPlanets < 2 
				&& signal_IsRebel == 0)
            { DeclareWarToGov(); }
        }
        // Only a colony that humans have landed on is reset when its population is driven to zero
        // or below by any source.
        if (signal_HumanLandOnMER == 1 && population_MER <= 0) { PlanetReset(); }
        // Final clamp, because the tax button and collisions can push intimacy below 0 between
        // military ticks.
        if (intimacy_MER < 0) { intimacy_MER = 0; }
    }
    /// <summary>
    /// Announces through the space center's banner fields, clears approval, and raises
    /// countIndependence so the next declaration needs thresholds scaled by the new count.
    /// </summary>
    void DeclareIndependence()
    {
        spaceCenter.alphaColonyAssert = 1; spaceCenter.alphaIncoming = 0; spaceCenter.alphaNuclear = 0;
        spaceCenter.str_ColonyAssert = "The MERCURY declares the INDEPENDENT NATION";
        signal_IndependentNation = 1;
        countIndependence++;
        approvedIndependentNationByEarth = 0;
    }
    /// <summary>
    /// Makes the colony rebel, hides the status line, zeroes intimacy, raises countWar for the next
    /// threshold, and seeds rebel troops through the city component.
    /// </summary>
    void DeclareWarToGov()
    {
        signal_IsRebel = 1; signal_ShowColonyInfo = 0;
        colonyInformation = "During the Battle"; signal_UEventOvercame = 1;
        spaceCenter.alphaColonyAssert = 1; spaceCenter.alphaIncoming = 0; spaceCenter.alphaNuclear = 0;
        spaceCenter.str_ColonyAssert = "The MERCURY declares the WAR to Earth Gov.";
        intimacy_MER = 0; countWar++; signal_WinBySurrenderByEarth = 0;
		mercuryCity.Init_RebelsOnCities();
    }
    /// <summary>
    /// Every 100 seconds, a loyal, landed colony with no pending event draws 0 to 21. Draws 1 to 7
    /// are shortages, 8 and 9 a civil war that seeds rebels, and 0, 10 and 11 to 21 leave it
    /// healthy, so 13 of 22 rolls are healthy. A problem sets signal_UEventOvercame to 0, blocking
    /// new rolls until UEStatusUpdater resolves it.
    /// </summary>
    void UnexpectedEvent()
    {
        int randUE = 0;
		if (signal_HumanLandOnMER == 1 && signal_IndependentNation == 0 
            && signal_IsRebel == 0 && signal_UEventOvercame == 1)
        {
			// A lingering status keeps the space-center warning raised on every frame.
			if(colonyInformation != string.Empty){
				spaceCenter.signal_WarningOnMercury = 1;
			}
            timerUnexpected += Time.deltaTime;
            if (timerUnexpected > waitingUnexpected)
            {
                randUE = Random.Range(0, 22);
                switch (randUE)
                {
                    case 0: colonyInformation = string.Empty;  spaceCenter.signal_WarningOnMercury = 0; signal_UEventOvercame = 1; break; // Healthy
                    case 1: colonyInformation = "Engineer Shortage"; spaceCenter.signal_WarningOnMercury = 1; signal_UEventOvercame = 0; break;
                    case 2: colonyInformation = "Scientist Shortage"; spaceCenter.signal_WarningOnMercury = 1; signal_UEventOvercame = 0; break;
                    case 3: colonyInformation = "Food Shortage"; spaceCenter.signal_WarningOnMercury = 1; signal_UEventOvercame = 0; break;
                    case 4: colonyInformation = "Resources Shortage"; spaceCenter.signal_WarningOnMercury = 1; signal_UEventOvercame = 0; break;
                    case 5: colonyInformation = "Energy Shortage"; spaceCenter.signal_WarningOnMercury = 1; signal_UEventOvercame = 0; break;
                    case 6: colonyInformation = "Gasoline Shortage"; spaceCenter.signal_WarningOnMercury = 1; signal_UEventOvercame = 0; break;
                    case 7: colonyInformation = "Gas Shortage"; spaceCenter.signal_WarningOnMercury = 1; signal_UEventOvercame = 0; break;
					case 8: colonyInformation = "Out break of Civil War"; spaceCenter.signal_WarningOnMercury = 1;
						mercuryCity.Init_RebelsOnCities(); // 자체 시민 봉기
						signal_UEventOvercame = 0; break;
                    case 9: colonyInformation = "Out break of Civil War"; spaceCenter.signal_WarningOnMercury = 1;
                        mercuryCity.Init_RebelsOnCities(); // 자체 시민 봉기
                        signal_UEventOvercame = 0; break;
                   	case 10: colonyInformation = string.Empty;  spaceCenter.signal_WarningOnMercury = 0; signal_UEventOvercame = 1; break; // Healthy
					default: colonyInformation = string.Empty; spaceCenter.signal_WarningOnMercury = 0; signal_UEventOvercame = 1;  break;
                }
                timerUnexpected = 0;
            }
        }
		// Each press of C adds 10 to sizeOfDispatchedArmy, whatever the colony state.
		if(Input.GetKeyDown(KeyCode.C))
        {
			sizeOfDispatchedArmy += 10;
		}
    }

	/// <summary>
	/// Resolves the current status each frame. Transient statuses expire after 10 seconds, and each
	/// shortage clears once its delivery counter is above 0. energydrumPlus covers energy, gasoline
	/// and gas alike. Until then the shortage sets a negative development rate, and a civil war
	/// sets -0.7.
	/// </summary>
	void UEStatusUpdater()
    {
        if (colonyInformation == "Asteroids Collision" || colonyInformation == "Attacked by Central Gov." || colonyInformation == "War Ended")
        {
            timeDA += Time.deltaTime;
            // On expiry, clears the status and warning and restarts the timer.
            if (timeDA > waitDA) { colonyInformation = string.Empty; if (spaceCenter.signal_WarningOnMercury == 1) { spaceCenter.signal_WarningOnMercury = 0; } timeDA = 0; }
        }
        // Runs after the expiry check, so any status still present re-raises the warning in the
        // same frame.
        if (colonyInformation != string.Empty) { spaceCenter.signal_WarningOnMercury = 1; }
        
        // With no status, or during an alien invasion, all delivery counters are discarded and
        // growth returns to normal, so deliveries made while healthy are not kept.
        if (colonyInformation == string.Empty || colonyInformation == "Aliens Invasion")
        {
            humanPlus = 0; rationsPlus = 0; mineralsPlus = 0; energydrumPlus = 0; signal_UEventOvercame = 1; rateOfDevelopement = 1;
        }
        if (colonyInformation == "Engineer Shortage" || colonyInformation == "Scientist Shortage")
        { if (humanPlus > 0) { colonyInformation = string.Empty; humanPlus = 0; rateOfDevelopement = 1; signal_UEventOvercame = 1; } else { rateOfDevelopement = -0.2f; } }
        if (colonyInformation == "Food Shortage")
        { if (rationsPlus > 0) { colonyInformation = string.Empty; rationsPlus = 0; rateOfDevelopement = 1; signal_UEventOvercame = 1; } else { rateOfDevelopement = -0.5f; } }
        if (colonyInformation == "Resources Shortage")
        { if (mineralsPlus > 0) { colonyInformation = string.Empty; mineralsPlus = 0; rateOfDevelopement = 1; signal_UEventOvercame = 1; } else { rateOfDevelopement = -0.2f; } }
        if (colonyInformation == "Energy Shortage")
        { if (energydrumPlus > 0) { colonyInformation = string.Empty; energydrumPlus = 0; rateOfDevelopement = 1; signal_UEventOvercame = 1; } else { rateOfDevelopement = -0.1f; } }
        if (colonyInformation == "Gasoline Shortage")
        { if (energydrumPlus > 0) { colonyInformation = string.Empty; energydrumPlus = 0; rateOfDevelopement = 1; signal_UEventOvercame = 1; } else { rateOfDevelopement = -0.1f; } }
        if (colonyInformation == "Gas Shortage")
        { if (energydrumPlus > 0) { colonyInformation = string.Empty; energydrumPlus = 0; rateOfDevelopement = 1; signal_UEventOvercame = 1; } else { rateOfDevelopement = -0.1f; } }
        // The civil war ends when the rebel troops across the nine cities total 0 or less.
        if (colonyInformation == "Out break of Civil War")
            { if ( mercuryCity.city_1_NumRebTroops + mercuryCity.city_2_NumRebTroops + mercuryCity.city_3_NumRebTroops + mercuryCity.city_4_NumRebTroops + mercuryCity.city_5_NumRebTroops
		   + mercuryCity.city_6_NumRebTroops + mercuryCity.city_7_NumRebTroops + mercuryCity.city_8_NumRebTroops + mercuryCity.city_9_NumRebTroops <= 0) { colonyInformation = string.Empty; spacemarinePlus = 0; rateOfDevelopement = 1; signal_UEventOvercame = 1; } else { rateOfDevelopement = -0.7f; } }
    }

	/// <summary>
	/// Recomputes the displayed tax each frame as ecoPower times rateOfTaxation (economy 50 at rate
	/// 10 shows $500M). Every 30 seconds it adds the current value to Earth's numSDF_EAR;
	/// independence sets it to 0.
	/// </summary>
	public void TaxPayment(){
		if(signal_IndependentNation == 0){
        annualTaxPayment = ecoPower_MER*rateOfTaxation;
		}
		else { annualTaxPayment = 0; }
		timeForTax += Time.deltaTime;
		if(timeForTax > waitForTax){
			if (signal_IndependentNation == 0){
				earth.numSDF_EAR += annualTaxPayment; }
			timeForTax = 0f;
			}
		}
    /// <summary>
    /// While rebelling and no colony war is on, intimacy is held at 0 and the colony fires. Every 8
    /// seconds it launches three rockets for 1 military, while military is above 7; every 45
    /// seconds a fleet and bomber for 4, while above 27. The timers keep counting while military is
    /// too low, so a shot fires as soon as it recovers.
    /// </summary>
    public void AttackTheGov()
    {
        if (signal_IsRebel == 1 && spaceCenter.colonyWarOn == 0)
        {
            intimacy_MER = 0;
            timeAttack += Time.deltaTime;
            if (milPower_MER > 7 && timeAttack > waitAttack)
            {
                milPower_MER--;
                Instantiate(rocket, launchPoint.position, launchPoint.rotation);
                Instantiate(rocket, launchPoint.position, launchPoint.rotation);
                Instantiate(rocket, launchPoint.position, launchPoint.rotation);
                spaceCenter.alphaNuclear = 1;
                timeAttack = 0;
            }

            timeDispatch += Time.deltaTime;
            if (milPower_MER > 27 && timeDispatch > waitDispatch)
            {
                milPower_MER-=4;
                Instantiate(rebelfleet, launchfleetPoint.position, launchfleetPoint.rotation);
                Instantiate(rebelBomber, launchbomberPoint.position, launchbomberPoint.rotation);
                timeDispatch = 0;
            }
		}
        // Holding P, or eight simultaneous touches, forces a full rebellion with stats of 131 to
        // 166 and both counters at 2; it repeats on every frame the input is held.
        if (Input.GetKey(KeyCode.P) || Input.touchCount == 8) {
			signal_HumanLandOnMER = 1;
			signal_IndependentNation = 1; signal_IsRebel = 1;
			population_MER = Random.Range(131, 167); ecoPower_MER = Random.Range(131, 167);
			sciTech_MER = Random.Range(131, 167); milPower_MER = Random.Range(131, 167);
			countIndependence = 2; countWar = 2; DeclareWarToGov();
            approvedIndependentNationByEarth = 0; signal_WinBySurrenderByEarth = 0;
            mercuryCity.Init_RebelsOnCities();
        }
		// Holding O makes the colony independent but peaceful and adds 50 to each stat on every
		// frame it is held.
		if (Input.GetKey (KeyCode.O)) {
			signal_HumanLandOnMER = 1;
			signal_IndependentNation = 1; signal_IsRebel = 0;
			population_MER += 50;  ecoPower_MER += 50;  sciTech_MER += 50;  milPower_MER += 50;
        }
    }
    /// <summary>
    /// Spawns one assistance fleet at the fleet launch point each time the signal is raised, then
    /// clears it; K raises the signal directly.
    /// </summary>
    void DispatchRFA()
    {
        if (signal_DispatchRFA == 1)
        {
            Instantiate(colonyRFA, launchfleetPoint.position, launchfleetPoint.rotation);
            signal_DispatchRFA = 0;
        }
        if (Input.GetKeyDown(KeyCode.K))
        {
            signal_DispatchRFA = 1;
        }
    }

	/// <summary>
	/// Applies collision damage by the other object's tag. Asteroids remove 0.1 or 0.2 from
	/// population, economy and science, and set a status only if none is shown. Aliens remove 1 to
	/// 4 from each and force a cease-fire during a rebellion. A hit on a planet with no population
	/// resets it instead.
	/// </summary>
	void OnTriggerEnter(Collider other)
    {
		if(other.gameObject.tag == "Asteroid")
        {
            if (population_MER > 0)
            {
                float aster_Pop = (0.1f) * Random.Range(1, 3);
                float aster_Eco = (0.1f) * Random.Range(1, 3);
                float aster_Sci = (0.1f) * Random.Range(1, 3);
                population_MER -= aster_Pop;
                ecoPower_MER -= aster_Eco;
                sciTech_MER -= aster_Sci;
                if (signal_HumanLandOnMER == 1) { signal_ShowColonyInfo = 1; if (colonyInformation == string.Empty) { colonyInformation = "Asteroids Collision"; } }
            }
            else { PlanetReset(); }
            spaceCenter.signal_WarningOnMercury = 1;
        }
		if(other.gameObject.tag == "Alien")
        {
            if (population_MER > 0)
            {
                float alien_Pop = Random.Range(1, 5);
                float alien_Eco = Random.Range(1, 5);
                float alien_Sci = Random.Range(1, 5);
                population_MER -= alien_Pop;
                ecoPower_MER -= alien_Eco;
                sciTech_MER -= alien_Sci;
                if (signal_HumanLandOnMER == 1) {
                    colonyInformation = "Aliens Invasion";
                    if (signal_IsRebel == 1) { CeasfireByAlienInvasion(); }
                }
            }
            else { PlanetReset(); }
            spaceCenter.signal_WarningOnMercury = 1;
        }
		// Government nuclear missiles, recognised by clone name, only affect a non-rebel colony:
		// population loses 5% and intimacy 70%, so 100 and 80 become 95 and 24.
		if( other.gameObject.tag == "Rocket" && signal_IsRebel == 0 && (other.gameObject.name == "NuclearMissile_GR(Clone)" || other.gameObject.name == "NuclearMissileGuidedToMars_GR(Clone)" || other.gameObject.name == "NuclearMissileGuidedToMoon_GR(Clone)" || other.gameObject.name == "NuclearMissileGuidedToMercury_GR(Clone)" || other.gameObject.name == "NuclearMissileGuidedToVenus_GR(Clone)")) {
			population_MER -= population_MER*(0.05f);
			intimacy_MER -= intimacy_MER*0.7f;
			if(signal_HumanLandOnMER == 1){
				colonyInformation = "Attacked by Central Gov.";
			}
        }
        
        // Against a rebel, any Rocket-tagged object counts. Above 13 population, signal_IsRebel is
        // 1 in this branch, so the strike is 1 each to population, economy and science and 2.3 to
        // military. Then an average under 10 or military under 27 marks the rebel space force as
        // dominated.
        if (other.gameObject.tag == "Rocket" && signal_IsRebel == 1)
        {
            if (population_MER > 13)
            {
                float strike_Pop = Random.Range(3, 6);
                float strike_Eco = Random.Range(3, 6);
                float strike_Sci = Random.Range(3, 6);
                if (signal_IsRebel == 1) { strike_Pop = 1; strike_Eco = 1; strike_Sci = 1; }
                population_MER -= strike_Pop;
                ecoPower_MER -= strike_Eco;
                sciTech_MER -= strike_Sci;
                milPower_MER -= (strike_Eco + strike_Sci) * 1.15f;
                if (signal_HumanLandOnMER == 1) { colonyInformation = "Attacked by Central Gov."; }
            }
            if (population_MER <= 0) { PlanetReset(); }
            if ((population_MER + ecoPower_MER + sciTech_MER)/3f < 10 || milPower_MER < 27) { DominatedSpaceMilitaryPower(); }
        }
    }

    /// <summary>
    /// Zeroes all stats and flags, including the landing flag that gates growth, reports the ruin
    /// to the space center, and clears both armies in the cities.
    /// </summary>
    void PlanetReset()
    {
        population_MER = 0f; ecoPower_MER = 0f; sciTech_MER = 0f; milPower_MER = 0f; intimacy_MER = 0f;
        signal_IsRebel = 0; signal_IndependentNation = 0; signal_HumanLandOnMER = 0;
        colonyInformation = string.Empty; rateOfDevelopement = 1;
        spaceCenter.str_ColonyRuin = "The MERCURY Colony is Ruined";
        spaceCenter.signal_ColonyRuin = 1;
		mercuryCity.GovArmyReset();
		mercuryCity.RebelArmyReset();
    }
    /// <summary>
    /// Sets the banner only when it is not already showing this message, so repeated hits do not
    /// raise alphaColonyAssert again.
    /// </summary>
    public void DominatedSpaceMilitaryPower(){
		if(spaceCenter.str_ColonyAssert != "Dominated the Space Military Power of Mercury"){
		spaceCenter.alphaColonyAssert = 1;
		spaceCenter.str_ColonyAssert = "Dominated the Space Military Power of Mercury"; }
    }
    /// <summary>
    /// Returns a rebel colony to loyal status with military and intimacy at 0, marks Mercury
    /// activated at the space center, announces the surrender and removes rebel troops.
    /// </summary>
    public void SurrenderToGov()
    {
        signal_IndependentNation = 0; signal_IsRebel = 0; signal_ShowColonyInfo = 1; 
        approvedIndependentNationByEarth = 0; signal_WinBySurrenderByEarth = 0;
        intimacy_MER = 0; milPower_MER = 0;
        spaceCenter.alphaColonyAssert = 1; spaceCenter.alphaIncoming = 0; spaceCenter.alphaNuclear = 0;
        spaceCenter.str_ColonyAssert = "The MERCURY Surrender";
        spaceCenter.signal_isActivatedMercury = 1;
        signal_UEventOvercame = 1;
		mercuryCity.RebelArmyReset();
    }
    /// <summary>
    /// Called on alien contact during a rebellion: ends it, adds 81 to 94 intimacy, and clears the
    /// status and rebel troops without touching Earth.
    /// </summary>
    public void CeasfireByAlienInvasion()
    {
        signal_IsRebel = 0; intimacy_MER += Random.Range(81, 95);
        signal_ShowColonyInfo = 1; colonyInformation = string.Empty; signal_WinBySurrenderByEarth = 0;
        signal_UEventOvercame = 1;
		mercuryCity.RebelArmyReset();
    }
	/// <summary>
	/// Spawns one transportRocketToEarth instance at the fleet launch point.
	/// </summary>
	public void LaunchTheTR(){
        Instantiate(transportRocketToEarth, launchfleetPoint.position, launchfleetPoint.rotation);
	}
	/// <summary>
	/// Orbits target around the world z-axis at rotationVelocity degrees per second. RotateAround
	/// also turns the planet, so the extra -1.1 spin leaves a net spin of -0.1 times the rate, e.g.
	/// -1 degree per second at 10. Inside FixedUpdate, Time.deltaTime is the fixed step.
	/// </summary>
	void FixedUpdate(){
        transform.RotateAround(target.position, Vector3.forward, Time.deltaTime * rotationVelocity);
        transform.Rotate(0, 0, Time.deltaTime * rotationVelocity * -1.1f);
	}

	/// <summary>
	/// Publishes population to the space center and clears Mercury's activation while independent.
	/// It then installs the satellites once if requested and runs the simulation steps in a fixed
	/// order: growth and state checks, event rolls, event resolution, tax, rebel attacks, then
	/// assistance dispatch.
	/// </summary>
	void Update()
    {
        if (signal_IndependentNation == 1) { spaceCenter.signal_isActivatedMercury = 0; }
        spaceCenter.numPopulationOnMercury = population_MER;
		// Runs once per request: adds 4 to the satellite count, shows the four satellites, and
		// latches the station flag so later frames skip it.
		if(signal_IsActivated_SpaceStation == 0 && signal_OrbitSatelliteOnMercury == 1)
        {
			spaceCenter.numSatelliteOnMercury += 4;
            mercurySatellite1.SetActive(true);mercurySatellite2.SetActive(true);mercurySatellite3.SetActive(true);mercurySatellite4.SetActive(true);
			signal_IsActivated_SpaceStation = 1; signal_OrbitSatelliteOnMercury = 0;
        }
        Development_MER();
        UnexpectedEvent();
        UEStatusUpdater();
    	TaxPayment();
        AttackTheGov();
        DispatchRFA();
    }
}
