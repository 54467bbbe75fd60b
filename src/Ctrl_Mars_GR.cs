/*
 * Simulates Mars as a colony in a Unity scene, from its growth and politics to how it is drawn on
 * screen. Each Update runs a fixed chain of steps. Four stats grow on timers, random colony
 * troubles are rolled and then cleared by delivered cargo, tax is paid into Earth's fund, a rebel
 * Mars launches attacks, and queued aid fleets are spawned. OnGUI draws the planet marker and, in
 * focus view, the stats and negotiation buttons that flip the same 0/1 flags. OnTriggerEnter
 * applies hits from asteroids, aliens and rockets. Political state moves from colony to
 * independent to rebel, and back through cease-fire, surrender, an alien cease-fire or a full
 * reset.
 */
using UnityEngine;

public class Ctrl_Mars_GR : MonoBehaviour {
	
	public Transform target;
	public float rotationVelocity;
	private Ctrl_SpaceCenter_GR spaceCenter;
	private Ctrl_View_GR cameraPosition;
	private MissionManager_GR missionManager;
	private MissionClientUI_GR missionClientUI;
	private Ctrl_Earth_GR earth;
	private MarsCity_GR marsCity;
	/// <summary>
	/// Growth intervals are waiting time times feature value, so population, economy and science
	/// grow every 25 × 3 = 75 seconds and military every 25 × 2 = 50 seconds.
	/// </summary>
	private float featureValuePop_MAR = 3f;
	private float featureValueEco_MAR = 3f;
	private float featureValueSci_MAR = 3f;
	private float featureValueMil_MAR = 2f;
	private float waitingPop = 25f;
	private float waitingEco = 25f;
	private float waitingSci = 25f;
	private float waitingMil = 25f;
	public int countVisit = 1;
	/// <summary>
	/// Seconds between tax payouts. The payout is ecoPower_MAR times rateOfTaxation, so an economy
	/// of 40 at rate 10 pays 400.
	/// </summary>
	private float waitForTax = 30f; 
	private int rateOfTaxation = 10;

	/// <summary>
	/// Alpha of the world-view "MARS" name label.
	/// </summary>
	public float alphaPlanetTag = 1f;
	
	/// <summary>
	/// When this is 1 and the station flag is still 0, Update shows satellites 1 to 4 and adds 4 to
	/// the space center's count. It then clears this flag and sets the station flag, so this
	/// happens once.
	/// </summary>
	public int signal_OrbitSatelliteOnMars;
	public GameObject marsSatellite1;
	public GameObject marsSatellite2;
	public GameObject marsSatellite3;
	public GameObject marsSatellite4;
	public GameObject marsSatellite5;
	public GameObject marsSatellite6;
	public GameObject marsSatellite7;
	public GameObject marsSatellite8;
	public GameObject transportRocketToEarth;
	
	public int signal_IsActivated_SpaceStation;
	
	public int signal_HumanLandOnMAR;
	public int signal_SpaceCenterDevelopedOnMAR;
	
	/// <summary>
	/// Each timer adds Time.deltaTime every frame while humans are on Mars, and is set back to 0
	/// after its stat grows.
	/// </summary>
	private float timerPop;
	private float timerEco;
	private float timerSci;
	private float timerMil;
	
	public float population_MAR;
	public float ecoPower_MAR;
	public float sciTech_MAR;
	public float milPower_MAR;
	public float intimacy_MAR;
	
	/// <summary>
	/// OnGUI colors the title by these flags: green while not independent, yellow when independent
	/// and not rebel, red when independent and rebel.
	/// </summary>
	public int signal_IndependentNation;
	public int signal_IsRebel;
	public int signal_BeColony;
	
	public GameObject rocket;
	public GameObject rebelfleet;
	public GameObject colonyRFA;
	public GameObject rebelBomber;
	public Transform launchPoint;
	public Transform launchfleetPoint;
	public Transform launchbomberPoint;
	
	/// <summary>
	/// Seconds since the last tax payout, compared against waitForTax.
	/// </summary>
	private float timeForTax;
	
	public Texture image_TaxationIncreasing;
	public Texture image_TaxationDecreasing;
	
	private string str_RFA = "Request for Assistance";
	private string str_ApproveIndNat = "Independence Approval";
	private string str_OfferCeaseFire = "Cease-Fire Offer";
	private string str_DeclareWar = "Declaration of War";
	
	/// <summary>
	/// Set by the assistance button or the "k" key. DispatchRFA spawns one colonyRFA and clears it
	/// on the next Update.
	/// </summary>
	private int signal_DispatchRFA;
	public Texture image_TransparentButton;
	
	/// <summary>
	/// Slide-in positions for the focus-view panel, moved by PlanetInfoPosition.
	/// </summary>
	private float xPos_Title;
	private float xPos_Info;
	private float yPos_Buttons;
	
	GUIStyle styleTitle;
	GUIStyle styleInfo;
	GUIStyle styleIntimacy;
	GUIStyle styleColonyInfo;
	
	GUIStyle styleColonyNegotiation1;
	GUIStyle styleColonyNegotiation2;
	
	private Vector2 pos_PlanetImage;
	public Texture image_Planet;
	private Rect rect_EdgeImage;
	private Rect rect_WorldView;
	public Texture image_GravityRange;
	private Rect rect_GravityRange;
	public Texture greenBar;
	
	public Texture image_RFA;
	public Texture image_Independence;
	public Texture image_CeaseFire;
	public Texture image_DeclareWar;
	
	/// <summary>
	/// These raise the thresholds after each event. Independence needs a stat average above 119 ×
	/// countIndependence and military above 130 × countIndependence, and war needs military above
	/// 145 × countWar. After one independence, the next one needs 238 and 260.
	/// </summary>
	private int countWar = 1;
	private int countIndependence = 1;
	/// <summary>
	/// While 0, Development_MAR counts waitRI (89) seconds before setting it back to 1.
	/// </summary>
	private int signal_ReadyForIndependence = 1;
	
	/// <summary>
	/// A value of 1 lowers the intimacy threshold for war from 41 to 11. It also softens intimacy
	/// decay from 3–6 to 1–3 per military tick.
	/// </summary>
	public int approvedIndependentNationByEarth = 0;
	/// <summary>
	/// The cease-fire button is shown only while this is 0. Pressing it sets this to 1.
	/// </summary>
	private int signal_WinBySurrenderByEarth;
	
	private float timeRI;
	private float waitRI = 89f;
	
	/// <summary>
	/// Counts toward waitingUnexpected (100 s) only while the gate in UnexpectedEvent is open, so
	/// the clock pauses, without resetting, while an event is unresolved.
	/// </summary>
	private float timerUnexpected;
	private float waitingUnexpected = 100f;
	public int unexpectedEvent;
	/// <summary>
	/// The colony's event state is held as text and matched by exact string in Development_MAR,
	/// UEStatusUpdater and OnTriggerEnter. Empty means no event.
	/// </summary>
	public string colonyInformation = string.Empty;
	
	/// <summary>
	/// A positive value clears the matching shortage in UEStatusUpdater and is then set back to 0.
	/// While there is no event, all four are zeroed every frame.
	/// </summary>
	public int humanPlus;
	public int rationsPlus;
	public int mineralsPlus;
	public int energydrumPlus;
	public int spacemarinePlus;
	
	/// <summary>
	/// A value of 0 hides the colonyInformation line in focus view.
	/// </summary>
	private int signal_ShowColonyInfo = 1;
	
	/// <summary>
	/// Multiplies every growth step. A negative value makes growth shrink the stat, for example a
	/// food shortage at -0.5 with a roll of 10 subtracts 5.
	/// </summary>
	private float rateOfDevelopement = 1f;
	
	/// <summary>
	/// UnexpectedEvent rolls only while this is 1, so at most one rolled event is active at a time.
	/// </summary>
	public int signal_UEventOvercame = 1;
	
	/// <summary>
	/// Raised by 10 on each "c" key press in UnexpectedEvent.
	/// </summary>
	public int sizeOfDispatchedArmy;
	/// <summary>
	/// Transient messages ("Asteroids Collision", "Attacked by Central Gov.", "War Ended") are
	/// cleared after waitDA (10) seconds.
	/// </summary>
	private float timeDA;
	private float waitDA = 10f;
	
	/// <summary>
	/// Recomputed every frame by TaxPayment and shown in focus view.
	/// </summary>
	private float annualTaxPayment;
	
	/// <summary>
	/// Rebel Mars fires rockets every waitAttack (8) seconds and sends a fleet every waitDispatch
	/// (45) seconds.
	/// </summary>
	private float timeAttack;
	private float waitAttack = 8f;
	private float timeDispatch;
	private float waitDispatch = 45f;
	
	/// <summary>
	/// GameObject.Find returns null when no object has that name, so each lookup throws if its
	/// scene object is missing. Satellites 1 to 4 stay hidden until the orbit flag is set, and
	/// intimacy starts at 100.
	/// </summary>
	void Start () {
	
		spaceCenter = GameObject.Find("SpaceCenter_GR").GetComponent<Ctrl_SpaceCenter_GR>();
		cameraPosition = GameObject.Find("MissionView_SC").GetComponent<Ctrl_View_GR>();
		missionManager = GameObject.Find("MissionManager_GR").GetComponent<MissionManager_GR>();
		missionClientUI = GameObject.Find("MissionClientUI_GR").GetComponent<MissionClientUI_GR>();
		earth = GameObject.Find("Earth_GR").GetComponent<Ctrl_Earth_GR>();
		marsCity = GameObject.Find("MarsCity_GR").GetComponent<MarsCity_GR>();
		
		marsSatellite1.SetActive(false);
		marsSatellite2.SetActive(false);
		marsSatellite3.SetActive(false);
		marsSatellite4.SetActive(false);

		signal_HumanLandOnMAR = 0;
		signal_IndependentNation = 0;
		signal_IsRebel = 0;
		signal_BeColony = 0;
		intimacy_MAR = 100f;
		approvedIndependentNationByEarth = 0;
		
		Init_GUI();
	}

	/// <summary>
	/// Outside view 3, the panel is parked off-screen: labels at negative x and buttons at 1.3 ×
	/// the screen height. In view 3, each OnGUI call, which Unity can make more than once per
	/// frame, slides them 32 px right and 22 px up until they pass their targets. At width 1600,
	/// xPos_Info starts at -512 and needs 22 steps to pass 177 (1600 / 9 in integer division).
	/// </summary>
	void PlanetInfoPosition()
	{
		if (cameraPosition.viewPosition != 3)
		{
			xPos_Title = Screen.width * -0.32f + Screen.width / 8 - Screen.width / 9;
			xPos_Info = Screen.width * -0.32f;
			yPos_Buttons = Screen.height * 1.3f;
		}

		if (cameraPosition.viewPosition == 3)
		{
			if (xPos_Title < Screen.width / 8)
			{
				xPos_Title += 32f;
			}
			
			if (xPos_Info < Screen.width / 9)
			{
				xPos_Info += 32f;
			}
			
			if (yPos_Buttons > Screen.height * 8/10)
			{
				yPos_Buttons -= 22f;
			}
		}
	}

	/// <summary>
	/// Font sizes come from Screen.height once at Start. At height 1080 they are 72 for the title,
	/// 43 for info and 27 for the negotiation labels, and a later resolution change does not
	/// rescale them.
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
	
	void OnGUI()
	{
		// Runs first so every label below uses this call's slid positions.
		PlanetInfoPosition();
		
		// Planet Tag
		if (signal_IndependentNation == 0)
		{
			styleTitle.normal.textColor = Color.green;
		}
		
		if (signal_IndependentNation == 1 && signal_IsRebel == 0)
		{
			styleTitle.normal.textColor = Color.yellow;
		}
		
		if (signal_IndependentNation == 1 && signal_IsRebel == 1)
		{
			styleTitle.normal.textColor = Color.red;
		}
		
		// Text Color Adjusting
		if (intimacy_MAR > 65)
		{
			// Intimacy above 65 is white, above 40 up to 65 is yellow, and 40 or below is red.
			styleIntimacy.normal.textColor = Color.white;
		}
		if (intimacy_MAR <= 65 && intimacy_MAR > 40)
		{
			styleIntimacy.normal.textColor = Color.yellow;
		}
		if (intimacy_MAR <= 40)
		{
			styleIntimacy.normal.textColor = Color.red;
		}
		
		// These measured widths center each caption under its button.
		GUIContent labelApporveIndNat = new GUIContent(str_ApproveIndNat);
		Vector2 sizeApporveIndNat = styleColonyNegotiation1.CalcSize(labelApporveIndNat);
		
		GUIContent labelDeclareWar = new GUIContent(str_DeclareWar);
		Vector2 sizeDeclareWar = styleColonyNegotiation1.CalcSize(labelDeclareWar);
		
		GUIContent labelCeaseFireOffer = new GUIContent(str_OfferCeaseFire);
		Vector2 sizeCeaseFireOffer = styleColonyNegotiation2.CalcSize(labelCeaseFireOffer);
		
		// Nothing is drawn once the mission has ended or a colony war is on.
		if (missionManager.missionEnded == 0 && spaceCenter.colonyWarOn == 0)
		{
			// The screen point's y counts up from the bottom, while GUI rects count down from the
			// top. That is why the draws below use Screen.height − y.
			pos_PlanetImage = Camera.main.WorldToScreenPoint(transform.position);
		
			// Edge of Monitor
			if (pos_PlanetImage.x <= 0 || pos_PlanetImage.x >= Screen.width 
			||	pos_PlanetImage.y <= Screen.height / 25 || pos_PlanetImage.y >= Screen.height)
			{
				// An off-screen planet is pinned to the border along the line from the screen
				// center through its screen point, using slope dy/dx. At 1600×900 with the point
				// at (-400, 650), dy/dx = 200 / -1200, so x = 0 and y = (-1/6)(-800) + 450 + 36 ≈
				// 619.
				if (pos_PlanetImage.x < Screen.height * 1f/25f)
				{
					pos_PlanetImage.x = 0f;
					pos_PlanetImage.y = (Camera.main.WorldToScreenPoint(transform.position).y - Screen.height / 2) 
					/ (Camera.main.WorldToScreenPoint(transform.position).x - Screen.width / 2) 
					* - (Screen.width / 2) + Screen.height / 2 + Screen.height / 25;
				}
				// The right edge is held one icon width (height / 25) inside the screen so the
				// icon stays visible.
				if (pos_PlanetImage.x > Screen.width - Screen.height / 25)
				{
					pos_PlanetImage.x = Screen.width - Screen.height / 25;
					pos_PlanetImage.y = (Camera.main.WorldToScreenPoint(transform.position).y - Screen.height / 2) 
					/ (Camera.main.WorldToScreenPoint(transform.position).x - Screen.width / 2) 
					* (Screen.width - Screen.height / 25 - Screen.width / 2) + Screen.height / 2 + Screen.height / 25;
				}
				// Below the bottom, y is clamped and x is taken from the inverse slope dx/dy.
				if (pos_PlanetImage.y <= Screen.height / 25)
				{
					pos_PlanetImage.y = Screen.height / 25;
					pos_PlanetImage.x = (Camera.main.WorldToScreenPoint(transform.position).x - Screen.width / 2) 
					/ (Camera.main.WorldToScreenPoint(transform.position).y - Screen.height / 2) 
					* (Screen.height / 25 - Screen.height / 2) + Screen.width / 2 - Screen.height / 25;
				}
				// Above the top, x follows the same line, then is clamped to the screen so the
				// icon is not drawn outside.
				if (pos_PlanetImage.y >= Screen.height)
				{
					pos_PlanetImage.y = Screen.height;
					pos_PlanetImage.x = (Camera.main.WorldToScreenPoint(transform.position).x - Screen.width / 2) 
					/ (Camera.main.WorldToScreenPoint(transform.position).y - Screen.height / 2) 
					* (Screen.height - Screen.height / 2) + Screen.width / 2 - Screen.height / 25;
					
					if (pos_PlanetImage.x < 0)
					{
						pos_PlanetImage.x = 0f;
					}
					if (pos_PlanetImage.x > Screen.width - Screen.height / 25)
					{
						pos_PlanetImage.x = Screen.width - Screen.height / 25;
					}
				}
				// The icon is height / 25 square, with y flipped into GUI coordinates.
				rect_EdgeImage = new Rect(pos_PlanetImage.x, Screen.height - pos_PlanetImage.y, Screen.height / 25, Screen.height / 25);
				GUI.DrawTexture(rect_EdgeImage, image_Planet, ScaleMode.StretchToFill, true, 0.00f);
			}
			
			// World View
			else if (cameraPosition.viewPosition == CameraView.Dcs)
			{
				// In this view a "MARS" label is drawn with a green bar below it whose width is
				// population per 100. At height 900, a population of 50 gives 90 × 0.5 = 45 px.
				GUIStyle styleNavLandMARS = new GUIStyle();
				styleNavLandMARS.richText = true;
				styleNavLandMARS.fontSize = Screen.height / 25;
				styleNavLandMARS.fontStyle = FontStyle.BoldAndItalic;
				
				if (spaceCenter.signal_isActivatedMars == 0)
				{
					// These checks run in order and later ones win, so rebel red overrides yellow
					// and green.
					styleNavLandMARS.normal.textColor = new Color(255, 255, 255);
				}
				if (spaceCenter.signal_isActivatedMars == 1)
				{
					styleNavLandMARS.normal.textColor = new Color(0, 255, 0);
				}
				if (signal_IndependentNation == 1 && signal_IsRebel == 0)
				{
					styleNavLandMARS.normal.textColor = new Color(255, 255, 0);
				}
				if (signal_IsRebel == 1)
				{
					styleNavLandMARS.normal.textColor = new Color(255, 0, 0);
				}
				
				GUI.Label(new Rect(pos_PlanetImage.x - Screen.height / 20, Screen.height - pos_PlanetImage.y - Screen.height / 10, 
				                   Screen.height / 20, Screen.height / 20), "MARS", styleNavLandMARS);
				GUI.Label(new Rect(pos_PlanetImage.x - Screen.height / 20, Screen.height - pos_PlanetImage.y - Screen.height / 10 + Screen.height * 2 / 50,
				                   (((Screen.height / 10) * (population_MAR / 100f))), Screen.height / 50), greenBar);
			}
			
			if (cameraPosition.viewPosition == CameraView.WorldView)
			{
				// The planet icon is centered on the point by offsetting half its size (height /
				// 90 of height / 45). The gravity ring below does the same with height / 30.
				rect_WorldView = new Rect(pos_PlanetImage.x - Screen.height / 90, Screen.height - pos_PlanetImage.y - Screen.height / 90,
				                              Screen.height / 45, Screen.height / 45);
				GUI.Label(rect_WorldView, image_Planet);
				
				// Gravity Range
				GUI.Label(new Rect(pos_PlanetImage.x - Screen.height / 30, Screen.height - pos_PlanetImage.y - Screen.height/ 30, Screen.height / 15, Screen.height / 15), image_GravityRange);

				// Position Name
				GUIStyle styleNavLandMARS = new GUIStyle();
				styleNavLandMARS.richText = true;
				styleNavLandMARS.fontSize = Screen.height / 55;
				styleNavLandMARS.fontStyle = FontStyle.BoldAndItalic;

				if (spaceCenter.signal_isActivatedMars == 0)
				{
					// Same color precedence as above, but with alphaPlanetTag as alpha.
					styleNavLandMARS.normal.textColor = new Color(255, 255, 255, alphaPlanetTag);
				}
				if (spaceCenter.signal_isActivatedMars == 1)
				{
					styleNavLandMARS.normal.textColor = new Color(0, 255, 0, alphaPlanetTag);
				}
				if (signal_IndependentNation == 1 && signal_IsRebel == 0)
				{
					styleNavLandMARS.normal.textColor = new Color(255, 255, 0, alphaPlanetTag);
				}
				if (signal_IsRebel == 1)
				{
					styleNavLandMARS.normal.textColor = new Color(255, 0, 0, alphaPlanetTag);
				}
				
				GUI.Label(new Rect(pos_PlanetImage.x - Screen.height / 56, Screen.height - pos_PlanetImage.y - Screen.height / 25, 
				                   Screen.height / 20, Screen.height / 20), "MARS", styleNavLandMARS);
			}
			
			// Focus Mode
			if (cameraPosition.viewPosition == 3)
			{
				// Focus view draws the title and the four stats cast to int. Population and
				// intimacy are shown as raw floats.
				GUI.Label(new Rect(xPos_Title, Screen.height * 6 / 20, Screen.height / 10, Screen.height / 10), "MARS", styleTitle);
				GUI.Label(new Rect(xPos_Info, Screen.height * 8 / 20, Screen.height / 10, Screen.height / 10), "Population:  " + population_MAR.ToString() + "M", styleInfo);
				GUI.Label(new Rect(xPos_Info, Screen.height * 9 / 20, Screen.height / 10, Screen.height / 10), "Economic Power:  " + ((int)ecoPower_MAR).ToString(), styleInfo);
				GUI.Label(new Rect(xPos_Info, Screen.height * 10 / 20, Screen.height / 10, Screen.height / 10), "Scientific Tech.:  " + ((int)sciTech_MAR).ToString(), styleInfo);
				GUI.Label(new Rect(xPos_Info, Screen.height * 11 / 20, Screen.height / 10, Screen.height / 10), "Military Power:  " + ((int)milPower_MAR).ToString(), styleInfo);
				GUI.Label(new Rect(xPos_Info, Screen.height * 12 / 20, Screen.height / 10, Screen.height / 10), "Intimacy: " + intimacy_MAR.ToString(), styleIntimacy);
				
				if (signal_ShowColonyInfo == 1 && signal_HumanLandOnMAR == 1)
				{
					GUI.Label(new Rect(xPos_Info, Screen.height * 13/ 20, Screen.height / 10, Screen.height / 10), colonyInformation, styleColonyInfo);
				}
				
				if (missionClientUI.menuOn == false)
				{
					// An invisible button over the screen center switches the view to 33. It is
					// offered only while the client menu is closed.
					if (GUI.Button(new Rect(Screen.width * 5 / 10 - Screen.height / 16, Screen.height * 5 / 10 - Screen.height / 16,
					                       Screen.height / 8, Screen.height / 8), image_TransparentButton, new GUIStyle() ))
					{
						cameraPosition.viewPosition = 33;
					}
				}
				
				if (signal_HumanLandOnMAR == 1)
				{
					// Tax controls appear only for a non-independent colony with more than 0.5
					// population.
					if (signal_IndependentNation == 0 && population_MAR > 0.5f)
					{
						GUI.Label(new Rect(xPos_Info, Screen.height * 14/ 20, Screen.height / 10, Screen.height / 10), "Taxation $" + ((int)annualTaxPayment).ToString() + "M", styleInfo);
						if (GUI.Button(new Rect(xPos_Info, Screen.height * 15 / 20, Screen.width / 18, Screen.width / 18), image_TaxationIncreasing, new GUIStyle()))
						{
							// Raising the rate costs 10 to 24 intimacy (Random.Range with ints
							// excludes the maximum). Nothing changes once intimacy is 0, but the
							// click sound still plays.
							if (intimacy_MAR > 0)
							{
								rateOfTaxation++;
								intimacy_MAR -= Random.Range(10, 25);
							}
							spaceCenter.ButtonClickSound();
						}
						if (GUI.Button(new Rect(xPos_Info + Screen.width/15, Screen.height * 15 / 20, Screen.width / 18, Screen.width / 18), image_TaxationDecreasing, new GUIStyle()))
						{
							// The rate can fall to 0 but not below, and each step gains 2 to 4
							// intimacy. Intimacy is not capped here; the cap to 100 happens on the
							// next military tick.
							if (rateOfTaxation >= 1)
							{
								rateOfTaxation--;
								intimacy_MAR += Random.Range(2, 5);		
							}
							spaceCenter.ButtonClickSound();
						}
						
						
						// Assistance is offered while any planet is at war and military exceeds
						// 11. Each click costs Earth 2600, raises the economy 10% and the military
						// 20% (50 → 55 and 20 → 24), and adds 10 to 15 intimacy. The fleet spawns
						// in the next Update through DispatchRFA, and the button can be clicked
						// repeatedly.
						if (spaceCenter.warringPlanets > 0 && milPower_MAR > 11f)
						{
							if (GUI.Button(new Rect(Screen.width * 5 / 10 - Screen.width / 26, yPos_Buttons, 
							                       Screen.width / 13, Screen.width / 13), image_RFA, new GUIStyle()))
							{
								signal_DispatchRFA = 1;
								ecoPower_MAR = ecoPower_MAR + ecoPower_MAR * 0.1f;
								milPower_MAR = milPower_MAR + milPower_MAR * 0.2f;
								intimacy_MAR += Random.Range(10, 16);
								earth.numSDF_EAR -= 2600f;
								spaceCenter.ButtonClickSound();
							}
							GUI.Label(new Rect(Screen.width * 5 / 10 - sizeApporveIndNat.x / 2, yPos_Buttons + Screen.height/10, 
							                   Screen.width / 4, Screen.width / 4), str_RFA, styleColonyNegotiation1);
						}
					}
					
					if (signal_IndependentNation == 1 && signal_IsRebel == 0)
					{
						if (approvedIndependentNationByEarth == 0)
						{
							// Before approval, both Approve and Declare War are offered side by
							// side. After approval, only Declare War remains, centered.
							if (GUI.Button(new Rect(Screen.width * 4 / 10 - Screen.width / 26, yPos_Buttons, 
							                       Screen.width / 13, Screen.width / 13), image_Independence, new GUIStyle()))
							{
								approvedIndependentNationByEarth = 1;
								spaceCenter.ButtonClickSound();
							}
							GUI.Label(new Rect(Screen.width * 4 / 10 - sizeApporveIndNat.x / 2, yPos_Buttons + Screen.height/10, 
							                   Screen.width / 4, Screen.width / 4), str_ApproveIndNat, styleColonyNegotiation1);
							if (GUI.Button(new Rect(Screen.width * 6 / 10 - Screen.width / 26, yPos_Buttons, 
							                       Screen.width / 13, Screen.width / 13), image_DeclareWar, new GUIStyle()))
							{
								// This path makes Mars rebel without raising countWar or zeroing
								// intimacy, unlike DeclareWarToGov.
								signal_IsRebel = 1;
								signal_WinBySurrenderByEarth = 0;
								approvedIndependentNationByEarth = 0;
								spaceCenter.ButtonClickSound();
								marsCity.Init_RebelsOnCities();
							}
							GUI.Label(new Rect(Screen.width * 6 / 10 - sizeDeclareWar.x / 2, yPos_Buttons + Screen.height/10, 
							                   Screen.width / 4, Screen.width / 4), str_DeclareWar, styleColonyNegotiation1);
						}
						else
						{
							if (GUI.Button(new Rect(Screen.width * 5 / 10 - Screen.width / 26, yPos_Buttons, 
							                       Screen.width / 13, Screen.width / 13), image_DeclareWar, new GUIStyle()))
							{
								signal_IsRebel = 1;
								signal_WinBySurrenderByEarth = 0;
								approvedIndependentNationByEarth = 0;
								spaceCenter.ButtonClickSound();
								marsCity.Init_RebelsOnCities();
							}
							GUI.Label(new Rect(Screen.width * 5 / 10 - sizeDeclareWar.x / 2, yPos_Buttons + Screen.height/10, 
							                   Screen.width / 4, Screen.width / 4), str_DeclareWar, styleColonyNegotiation1);
						}
					}
					
					if (signal_IndependentNation == 1 && signal_IsRebel == 1 && signal_WinBySurrenderByEarth == 0)
					{
						// Cease-fire ends the rebellion but leaves signal_IndependentNation at 1.
						// Setting the surrender flag to 1 hides this button until a new war resets
						// it.
						if (GUI.Button(new Rect(Screen.width/2 - Screen.width / 26,
						                        yPos_Buttons,
						                        Screen.width / 13, Screen.width / 13), image_CeaseFire, new GUIStyle()))
						{
							signal_WinBySurrenderByEarth = 1;
							signal_IsRebel = 0;
							signal_ShowColonyInfo = 1;
							intimacy_MAR += Random.Range(70, 75);
							if (approvedIndependentNationByEarth == 0)
							{
								// If independence was never approved, Earth keeps only 9% to 20%
								// of its fund (float Random.Range includes both ends). Its four
								// tech levels also drop to 1 with their max flags cleared; a fund
								// of 10000 at 0.85 leaves 1500.
								earth.numSDF_EAR -= earth.numSDF_EAR * Random.Range(0.8f, 0.91f);
								earth.levelGuideTech = 1;  
								earth.levelSolarPowerTech = 1;  
								earth.levelSpaceBattleshipUpgrading = 1;  
								earth.levelSpaceFleetUpgrading = 1;
								earth.isMaxLevelGuide = 0;
								earth.isMaxLevelSolar = 0;
								earth.isMaxLevelArmada = 0;
								earth.isMaxLevelFleet = 0;
							}
							spaceCenter.ButtonClickSound();
							colonyInformation = string.Empty; 
							marsCity.RebelArmyReset();
						}
						GUI.Label(new Rect(Screen.width/2 - sizeCeaseFireOffer.x / 2, 
						                   yPos_Buttons + Screen.height/10, 
						                   Screen.width / 4, Screen.height/10), str_OfferCeaseFire, styleColonyNegotiation2);
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Called from Update every frame. It does nothing for growth until humans have landed.
	/// </summary>
	public void Development_MAR()
	{
		if (signal_HumanLandOnMAR == 1)
		{
			timerPop += Time.deltaTime;
			timerEco += Time.deltaTime;
			timerSci += Time.deltaTime;
			timerMil += Time.deltaTime;
			
			// A fresh roll of 5 to 22 is made every frame, but it is used only on the frame a
			// timer fires.
			int quantityPop = Random.Range(5, 23);
			int quantityEco = Random.Range(5, 23);
			int quantitySci = Random.Range(5, 23); 
			int quantityMil = Random.Range(5, 23);
			
			// All stat growth and intimacy decay pause during a civil war.
			if (colonyInformation != "Out break of Civil War")
			{
			
				// With a population of 100, a roll of 10 and a rate of 1, population grows by 10
				// every 75 s. At 125 or more, growth is divided down.
				if (timerPop > waitingPop * featureValuePop_MAR)
				{
					if (population_MAR < 125)
					{
						population_MAR += quantityPop * rateOfDevelopement;
					}
					else
					{
						// The left part is already a float, so × 1 / 5 gives a fifth rather than
						// integer zero: 10 × 1 × 1 / 5 = 2.
						population_MAR += quantityPop * rateOfDevelopement * 1/5;
					}
					timerPop = 0;
				}
				if (timerEco > waitingEco * featureValueEco_MAR)
				{
					if (ecoPower_MAR < 125)
					{
						ecoPower_MAR += quantityEco * rateOfDevelopement;
					}
					else
					{
						ecoPower_MAR += quantityEco * rateOfDevelopement * 1/3;
					}
					timerEco = 0;
				}
				if (timerSci > waitingSci * featureValueSci_MAR)
				{
					if (sciTech_MAR < 125)
					{
						sciTech_MAR += quantitySci * rateOfDevelopement;
					}
					else
					{
						sciTech_MAR += quantitySci * rateOfDevelopement * 1/3;
					}
					timerSci = 0;
				}
				if (timerMil > waitingMil * featureValueMil_MAR)
				{
					if (milPower_MAR < 125)
					{
						milPower_MAR += quantityMil * rateOfDevelopement;
					}
					else
					{
						milPower_MAR += quantityMil * rateOfDevelopement * 1/2;
					}
					// Intimacy decays only on the military tick, and this is where it is clamped
					// to 0–100.
					if (intimacy_MAR > 0 && approvedIndependentNationByEarth == 0)
					{
						intimacy_MAR -= Random.Range(3, 7);
					}	
					if (intimacy_MAR > 0 && approvedIndependentNationByEarth == 1)
					{
						intimacy_MAR -= Random.Range(1, 4);
					}
					if (intimacy_MAR < 0)
					{
						intimacy_MAR = 0;
					}
					if (intimacy_MAR > 100)
					{
						intimacy_MAR = 100;
					}
					timerMil = 0;
				}
				
			}
			
			// Independence fires when the four-stat average, intimacy and military all pass their
			// thresholds. With countIndependence at 1, stats of 120, 120, 110 and 140 average
			// 122.5 (above 119), military is 140 (above 130), and intimacy of 5 is below 11, so it
			// declares.
			if (signal_IndependentNation == 0 && signal_ReadyForIndependence == 1 &&
			    (population_MAR + ecoPower_MAR + sciTech_MAR + milPower_MAR) / 4 > 119 * countIndependence
			    && intimacy_MAR < 11 && milPower_MAR > 130 * countIndependence)
			{
				DeclareIndependence();
			}
			if (signal_ReadyForIndependence == 0)
			{
				timeRI += Time.deltaTime;
				if (timeRI > waitRI)
				{
					signal_ReadyForIndependence = 1;
					timeRI = 0;
				}
			}
			
			// War needs intimacy below 41, or below 11 after approval, military above 145 ×
			// countWar, and fewer than two planets already at war.
			if (signal_IndependentNation == 1 && intimacy_MAR < 41 - approvedIndependentNationByEarth * 30 && 
			    milPower_MAR > countWar * 145 && spaceCenter.warringPlanets < 2 && signal_IsRebel == 0)
			{
				DeclareWarToGov();
			}
		}
		// Only a colony that humans have landed on is ruined when its population reaches 0.
		if (signal_HumanLandOnMAR == 1 && population_MAR <= 0)
		{
			PlanetReset();
		}
		
		// Keeps intimacy from going negative every frame, including outside the growth block.
		if (intimacy_MAR < 0)
		{
			intimacy_MAR = 0;
		}
	}
	
	/// <summary>
	/// Raises the space center banner and hides its other alerts. Clearing approval brings back the
	/// Approve and Declare War choice.
	/// </summary>
	private void DeclareIndependence()
	{
		spaceCenter.alphaColonyAssert = 1f;
		spaceCenter.alphaIncoming = 0f;
		spaceCenter.alphaNuclear = 0f;
		spaceCenter.str_ColonyAssert = "The MARS declares the INDEPENDENT NATION";
		signal_IndependentNation = 1;
		countIndependence++;
		approvedIndependentNationByEarth = 0;
	}
	
	/// <summary>
	/// Zeroes intimacy and hides the colony info line while still setting its text. It reopens the
	/// event gate, raises the next war threshold and seeds rebel troops in the cities.
	/// </summary>
	private void DeclareWarToGov()
	{
		signal_IsRebel = 1;
		signal_ShowColonyInfo = 0;
		colonyInformation = "During the Battle";
		signal_UEventOvercame = 1;
		spaceCenter.alphaColonyAssert = 1f;
		spaceCenter.alphaIncoming = 0f;
		spaceCenter.alphaNuclear = 0f;
		spaceCenter.str_ColonyAssert = "The MARS declares the WAR to Earth Gov.";
		intimacy_MAR = 0f;
		countWar++;
		signal_WinBySurrenderByEarth = 0; 
		marsCity.Init_RebelsOnCities();
	}
	
	
	private void UnexpectedEvent()
	{
		// Rolls only for a landed colony that is neither independent nor rebel, and that has no
		// unresolved event.
		if (signal_HumanLandOnMAR == 1 && signal_IndependentNation == 0 && signal_IsRebel == 0 && signal_UEventOvercame == 1)
		{
			timerUnexpected += Time.deltaTime;
			if (timerUnexpected > waitingUnexpected)
			{
				int i = 0;
				// The roll is 0 to 21. Values 1 to 7 give shortages (7 of 22), 8 and 9 give civil
				// war (2 of 22), and the other 13 clear the message.
				i = Random.Range(0, 22);
				switch (i) {
				case 0:
					colonyInformation = string.Empty; spaceCenter.signal_WarningOnMars = 0;
					signal_UEventOvercame = 1;
					break;
				case 1:
					colonyInformation = "Engineer Shortage"; spaceCenter.signal_WarningOnMars = 1;
					signal_UEventOvercame = 0;
					break;
				case 2:
					colonyInformation = "Scientist Shortage"; spaceCenter.signal_WarningOnMars = 1;
					signal_UEventOvercame = 0;
					break;
				case 3:
					colonyInformation = "Food Shortage"; spaceCenter.signal_WarningOnMars = 1;
					signal_UEventOvercame = 0;
					break;
				case 4:
					colonyInformation = "Resources Shortage"; spaceCenter.signal_WarningOnMars = 1;
					signal_UEventOvercame = 0;
					break;
				case 5:
					colonyInformation = "Energy Shortage"; spaceCenter.signal_WarningOnMars = 1;
					signal_UEventOvercame = 0;
					break;
				case 6:
					colonyInformation = "Gasoline Shortage"; spaceCenter.signal_WarningOnMars = 1;
					signal_UEventOvercame = 0;
					break;
				case 7:
					colonyInformation = "Gas Shortage"; spaceCenter.signal_WarningOnMars = 1;
					signal_UEventOvercame = 0;
					break;
				case 8:
					colonyInformation = "Out break of Civil War"; spaceCenter.signal_WarningOnMars = 1;
					marsCity.Init_RebelsOnCities();
					signal_UEventOvercame = 0;
					break;
				case 9:
					colonyInformation = "Out break of Civil War"; spaceCenter.signal_WarningOnMars = 1;
					marsCity.Init_RebelsOnCities();
					signal_UEventOvercame = 0;
					break;
				case 10:
					colonyInformation = string.Empty; spaceCenter.signal_WarningOnMars = 0;
					signal_UEventOvercame = 1;
					break;
				default:
					colonyInformation = string.Empty; spaceCenter.signal_WarningOnMars = 0;
					signal_UEventOvercame = 1;
					break;
				}
				timerUnexpected = 0;
			}
		}
		
		// Each press of "c" adds 10.
		if (Input.GetKeyDown("c"))
		{
			sizeOfDispatchedArmy += 10;
		}
	}
	
	
	/// <summary>
	/// Runs after UnexpectedEvent each frame, so a newly rolled event gets its growth rate in the
	/// same frame.
	/// </summary>
	private void UEStatusUpdater() 
	{
	
		// Normal Event
		if(colonyInformation == "Asteroids Collision" || colonyInformation == "Attacked by Central Gov." || colonyInformation == "War Ended")
		{
			timeDA += Time.deltaTime;
			if (timeDA > waitDA)
			{
				colonyInformation = string.Empty; 
				if (spaceCenter.signal_WarningOnMars == 1)
				{
					spaceCenter.signal_WarningOnMars = 0;
				}
				timeDA = 0;
			}
		}
		
		// Runs after the timeout above, so the warning stays on only while a message is still
		// present.
		if (colonyInformation != string.Empty)
		{
			spaceCenter.signal_WarningOnMars = 1;
		}
		
		// "Aliens Invasion" counts as no event here and is not in the timeout list. The text stays
		// until something else overwrites it, and any cargo counters are discarded each frame
		// meanwhile.
		if (colonyInformation == string.Empty || colonyInformation == "Aliens Invasion")
		{
			humanPlus = 0;
			rationsPlus = 0;
			mineralsPlus = 0;
			energydrumPlus = 0;
			signal_UEventOvercame = 1;
			rateOfDevelopement = 1f;
		}
		
		if (colonyInformation == "Engineer Shortage" || colonyInformation == "Scientist Shortage" )
		{
			if (humanPlus > 0) // need human plus cargo
			{
				colonyInformation = string.Empty;
				humanPlus = 0;
				rateOfDevelopement = 1f;
				signal_UEventOvercame = 1;
			}
			else
			{
				// An unresolved engineer or scientist shortage turns a roll of 10 into -2 on each
				// growth tick.
				rateOfDevelopement = -0.2f;
			}
		}
		if (colonyInformation == "Food Shortage")
		{
			if (rationsPlus > 0) // need food plus cargo
			{
				colonyInformation = string.Empty;
				rationsPlus = 0;
				rateOfDevelopement = 1f;
				signal_UEventOvercame = 1;
			}
			else
			{
				rateOfDevelopement = -0.5f;
			}	
		}
		if (colonyInformation == "Resources Shortage")
		{
			if (mineralsPlus > 0) // need resource plus cargo
			{
				colonyInformation = string.Empty;
				mineralsPlus = 0;
				rateOfDevelopement = 1f;
				signal_UEventOvercame = 1;
			}
			else
			{
				rateOfDevelopement = -0.2f;
			}	
		}
		if (colonyInformation == "Energy Shortage")
		{
			if (energydrumPlus > 0) // need Energydrum plus Cargo
			{
				colonyInformation = string.Empty;
				energydrumPlus = 0;
				rateOfDevelopement = 1f;
				signal_UEventOvercame = 1;
			}
			else
			{
				rateOfDevelopement = -0.1f;
			}	
		}
		// Gasoline and gas shortages are cleared by the same energy drum cargo as the energy
		// shortage.
		if (colonyInformation == "Gasoline Shortage")
		{
			if (energydrumPlus > 0) // need Energydrum plus Cargo
			{
				colonyInformation = string.Empty;
				energydrumPlus = 0;
				rateOfDevelopement = 1f;
				signal_UEventOvercame = 1;
			}
			else
			{
				rateOfDevelopement = -0.1f;
			}	
		}
		if (colonyInformation == "Gas Shortage")
		{
			if (energydrumPlus > 0) // need Energydrum plus Cargo
			{
				colonyInformation = string.Empty;
				energydrumPlus = 0;
				rateOfDevelopement = 1f;
				signal_UEventOvercame = 1;
			}
			else
			{
				rateOfDevelopement = -0.1f;
			}	
		}
		if (colonyInformation == "Out break of Civil War")
		{
			// The civil war ends once the rebel troops summed over the nine cities reach 0 or
			// fewer.
			if (marsCity.city_1_NumRebTroops +
			    marsCity.city_2_NumRebTroops +
			    marsCity.city_3_NumRebTroops +
			    marsCity.city_4_NumRebTroops +
			    marsCity.city_5_NumRebTroops +
			    marsCity.city_6_NumRebTroops +
			    marsCity.city_7_NumRebTroops +
			    marsCity.city_8_NumRebTroops +
			    marsCity.city_9_NumRebTroops <= 0)
			{
				colonyInformation = string.Empty;
				spacemarinePlus = 0;
				rateOfDevelopement = 1f;
				signal_UEventOvercame = 1;
			}
			else
			{
				rateOfDevelopement = -0.7f;
			}
		}
	}
	
	/// <summary>
	/// The amount is recomputed from the current economy and rate every frame. It is paid only when
	/// the 30 s timer fires and only while not independent; the timer keeps running after
	/// independence.
	/// </summary>
	public void TaxPayment()
	{
		if (signal_IndependentNation == 0)
		{
			annualTaxPayment = ecoPower_MAR * rateOfTaxation;
		}
		else
		{
			annualTaxPayment = 0;
		}
		
		timeForTax += Time.deltaTime;
		
		if (timeForTax > waitForTax)
		{
			if (signal_IndependentNation == 0)
			{
				earth.numSDF_EAR += annualTaxPayment;
			}
			timeForTax = 0;
		}
	}
	
	public void AttackTheGov()
	{
		// While rebel and no colony war is on, intimacy is held at 0.
		if (signal_IsRebel == 1 && spaceCenter.colonyWarOn == 0)
		{
			intimacy_MAR = 0f;
			
			// Both timers keep counting even when military is below the threshold, so an attack
			// fires on the first frame the military recovers.
			timeAttack += Time.deltaTime;
			// Every 8 s, with military above 5, four rockets launch and military drops by 1.
			if (milPower_MAR > 5 && timeAttack > waitAttack)
			{
				milPower_MAR -= 1;
				Instantiate(rocket, launchPoint.position, launchPoint.rotation);
				Instantiate(rocket, launchPoint.position, launchPoint.rotation);
				Instantiate(rocket, launchPoint.position, launchPoint.rotation);
				Instantiate(rocket, launchPoint.position, launchPoint.rotation);
				spaceCenter.alphaNuclear = 1f;
				timeAttack = 0;
			}
			
			timeDispatch += Time.deltaTime;
			// Every 45 s, with military above 21, one fleet and one bomber launch and military
			// drops by 4.
			if (milPower_MAR > 21f && timeDispatch > waitDispatch)
			{
				milPower_MAR -= 4;
				Instantiate(rebelfleet, launchfleetPoint.position, launchfleetPoint.rotation);
				Instantiate(rebelBomber, launchbomberPoint.position, launchbomberPoint.rotation);
				timeDispatch = 0;
			}
		}
		
		// Holding "p", or exactly eight touches, forces a landed rebel Mars every frame. Each stat
		// is set to 131–166, and the counters become 2 before DeclareWarToGov raises countWar to
		// 3. Rebels are seeded twice per frame, once inside DeclareWarToGov.
		if (Input.GetKey("p") || Input.touchCount == 8)
		{
			signal_HumanLandOnMAR = 1;
			signal_IndependentNation = 1;
			signal_IsRebel = 1;
			population_MAR = Random.Range(131, 167);
			ecoPower_MAR = Random.Range(131, 167);
			sciTech_MAR = Random.Range(131, 167);
			milPower_MAR = Random.Range(131, 167);
			
			countIndependence = 2;
			countWar = 2;
			DeclareWarToGov();
			approvedIndependentNationByEarth = 0;
			signal_WinBySurrenderByEarth = 0;
			marsCity.Init_RebelsOnCities();
		}
		
		// Holding "o" adds 50 to each stat every frame and makes Mars independent and not rebel.
		if (Input.GetKey("o"))
		{
			signal_HumanLandOnMAR = 1;
			signal_IndependentNation = 1;
			signal_IsRebel = 0;
			population_MAR += 50f;
			ecoPower_MAR += 50f;
			sciTech_MAR += 50f;
			milPower_MAR += 50f;
		}
		
	}
	
	private void DispatchRFA()
	{
		// One aid fleet is spawned per request, then the request is cleared.
		if (signal_DispatchRFA == 1)
		{
			Instantiate (colonyRFA, launchfleetPoint.position, launchfleetPoint.rotation);
			signal_DispatchRFA = 0;
		}
		
		if (Input.GetKeyDown("k"))
		{
			signal_DispatchRFA = 1;
		}
	}
	
	void OnTriggerEnter (Collider other) 
	{
		// Each asteroid removes 0.1 or 0.2 from population, economy and science. Its message is
		// set only if no other event is showing. A hit at 0 population ruins the colony instead,
		// and the warning is raised either way.
		if (other.gameObject.tag == "Asteroid" )
		{
			if (population_MAR > 0)
			{
				float popDecrease = 0.1f * Random.Range(1, 3);
				float ecoDecrease = 0.1f * Random.Range(1, 3);
				float sciDecrease = 0.1f * Random.Range(1, 3);
				population_MAR -= popDecrease;
				ecoPower_MAR -= ecoDecrease;
				sciTech_MAR -= sciDecrease;
				
				if (signal_HumanLandOnMAR == 1 && colonyInformation == string.Empty)
				{
					colonyInformation = "Asteroids Collision";
				}
			}
			else
			{
				PlanetReset();
			}
			spaceCenter.signal_WarningOnMars = 1;
		}
		
		if (other.gameObject.tag == "Alien" )
		{
			if (population_MAR > 0)
			{
				// Each alien removes 1 to 4 from three stats. A rebel Mars is forced into a
				// cease-fire.
				float popDecrease = Random.Range(1, 5);
				float ecoDecrease = Random.Range(1, 5);
				float sciDecrease = Random.Range(1, 5);
				population_MAR -= popDecrease;
				ecoPower_MAR -= ecoDecrease;
				sciTech_MAR -= sciDecrease;
				
				if (signal_HumanLandOnMAR == 1)
				{
					colonyInformation = "Aliens Invasion";
					
					// Ceasfire by Alien Invasion
					if (signal_IsRebel == 1)
					{
						CeasfireByAlienInvasion();
					}
				}
			}
			else
			{
				PlanetReset();
			}
			spaceCenter.signal_WarningOnMars = 1;
		}
		
		// Damaged by Central Gov.
		if (other.gameObject.tag == "Rocket" && signal_IsRebel == 0) 
		{
			// Only these five missile clone names hurt a loyal Mars. Population loses 5% and
			// intimacy 70%, so 100 becomes 95 and 60 becomes 18.
			if (other.gameObject.name == "NuclearMissile_GR(Clone)" || 
			    other.gameObject.name == "NuclearMissileGuidedToMars_GR(Clone)" || 
			    other.gameObject.name == "NuclearMissileGuidedToMoon_GR(Clone)" ||
			    other.gameObject.name == "NuclearMissileGuidedToMercury_GR(Clone)" ||
			    other.gameObject.name == "NuclearMissileGuidedToVenus_GR(Clone)")
			{
				population_MAR -= population_MAR * 0.05f;
				intimacy_MAR -= intimacy_MAR * 0.7f;
				if (signal_HumanLandOnMAR == 1)
				{
					colonyInformation = "Attacked by Central Gov.";
				}
			}
		}
		
		// Damaged by Consolidate Gov.
		if (other.gameObject.tag == "Rocket" && signal_IsRebel == 1) 
		{
			// A rebel Mars takes damage only above 13 population. Because this block runs only
			// while rebel, the inner check always replaces the rolls, so each hit removes 1 from
			// three stats and 2.3 from the military.
			if (population_MAR > 13)
			{
				float popDecrease = Random.Range(3, 6);
				float ecoDecrease = Random.Range(3, 6);
				float sciDecrease = Random.Range(3, 6);
				
				if (signal_IsRebel == 1)
				{
					popDecrease = 1;
					ecoDecrease = 1;
					sciDecrease = 1;
				}
				
				population_MAR -= popDecrease;
				ecoPower_MAR -= ecoDecrease;
				sciTech_MAR -= sciDecrease;
				milPower_MAR -= (ecoDecrease + sciDecrease) * 1.15f;
				if (signal_HumanLandOnMAR == 1)
				{
					colonyInformation = "Attacked by Central Gov.";
				}
			}
			// Population can still reach 0 or below from other damage, so the check runs
			// regardless of the branch above.
			if (population_MAR <= 0)
			{
				PlanetReset();
			}
			// Mars's space military counts as dominated when the average of population, economy
			// and science falls below 10, or when military falls below 27.
			if ((population_MAR + ecoPower_MAR + sciTech_MAR) / 3 < 10 || milPower_MAR < 27)
			{
				DominatedSpaceMilitaryPower();
			}			
		}
	}
	
	/// <summary>
	/// Zeroes every stat and political flag and raises the ruin banner. It clears both armies in
	/// the cities; countWar and countIndependence keep their values.
	/// </summary>
	private void PlanetReset()
	{
		population_MAR = 0;
		ecoPower_MAR = 0;
		sciTech_MAR = 0;
		milPower_MAR = 0;
		intimacy_MAR = 0;
		signal_IsRebel = 0;
		signal_IndependentNation = 0;
		signal_HumanLandOnMAR = 0;
		colonyInformation = string.Empty;
		rateOfDevelopement = 1f;
		spaceCenter.str_ColonyRuin = "The MARS Colony is Ruined";
		spaceCenter.signal_ColonyRuin = 1;
		
		marsCity.GovArmyReset();
		marsCity.RebelArmyReset();
	}
	
	public void DominatedSpaceMilitaryPower()
	{
		// Sets the banner and its alpha only when the text differs, so repeated hits do not
		// re-flash it.
		if (spaceCenter.str_ColonyAssert != "Dominated the Space Military Power of Mars")
		{
			spaceCenter.alphaColonyAssert = 1f;
			spaceCenter.str_ColonyAssert = "Dominated the Space Military Power of Mars";
		}
	}
	
	/// <summary>
	/// Returns Mars to colony status with zero intimacy and military. It re-marks Mars as activated
	/// at the space center and clears the rebels.
	/// </summary>
	public void SurrenderToGov()
	{
		signal_IndependentNation = 0;
		signal_IsRebel = 0;
		approvedIndependentNationByEarth = 0;
		signal_WinBySurrenderByEarth = 0;
		signal_ShowColonyInfo = 1;
		
		intimacy_MAR = 0f;
		milPower_MAR = 0f;
		
		spaceCenter.alphaColonyAssert = 1f;
		spaceCenter.alphaIncoming = 0f;
		spaceCenter.alphaNuclear = 0f;
		spaceCenter.str_ColonyAssert = "The MARS Surrender";
		spaceCenter.signal_isActivatedMars = 1;
		
		signal_UEventOvercame = 1;
		
		marsCity.RebelArmyReset();
	}
	
	public void CeasfireByAlienInvasion()
	{
		// Ends the rebellion but leaves independence as it is. It adds 81 to 94 intimacy, which is
		// not capped here.
		signal_IsRebel = 0;
		intimacy_MAR += Random.Range(81, 95);
		signal_ShowColonyInfo = 1;
		colonyInformation = string.Empty;
		signal_WinBySurrenderByEarth = 0;
		
		signal_UEventOvercame = 1;
		
		marsCity.RebelArmyReset();
	}
	
	public void LaunchTheTR()
	{
		// Spawns one transport rocket at the fleet launch point.
		Instantiate(transportRocketToEarth, launchfleetPoint.position, launchfleetPoint.rotation);
	}
	
	void FixedUpdate()
	{
		// RotateAround moves Mars around the target about world z and turns it by the same angle.
		// The next call turns it back about its own z by 1.1 times that angle.
		transform.RotateAround (target.position, Vector3.forward, Time.deltaTime * rotationVelocity);
		transform.Rotate (0f, 0f, Time.deltaTime * rotationVelocity * -1.1f);
	}
	
	void Update()
	{
		// While independent, the space center's activation flag is held at 0 every frame.
		if (signal_IndependentNation == 1)
		{
			spaceCenter.signal_isActivatedMars = 0;
		}
		spaceCenter.numPopulationOnMars = population_MAR;
		
		if (signal_IsActivated_SpaceStation == 0 && signal_OrbitSatelliteOnMars == 1)
		{
			spaceCenter.numSatelliteOnMars += 4;
			
			marsSatellite1.SetActive(true);
			marsSatellite2.SetActive(true);
			marsSatellite3.SetActive(true);
			marsSatellite4.SetActive(true);
			
			signal_IsActivated_SpaceStation = 1;
			signal_OrbitSatelliteOnMars = 0;
		}
		
		// Growth reads last frame's rate before events are rolled and resolved. Button requests
		// set during OnGUI are consumed by DispatchRFA in the following Update.
		Development_MAR();
		UnexpectedEvent();
		UEStatusUpdater();
		TaxPayment();
		AttackTheGov();
		DispatchRFA();
	}	
}
