using UnityEngine;

/// <summary>
/// Drives the moon colony: orbit, stat growth, taxes, random crises, independence and war,
/// reactions to hits, and its IMGUI marker and panel. The colony is only active while
/// signal_HumanLandOnMOO is 1.
/// </summary>
public class Ctrl_Moon_GR : MonoBehaviour 
{
	public Transform target;								// Star
	public float rotationVelocity;							// Speed of rotation
	float featureValuePop_MOO=2.0f,							// Speed of growth of population in MOO
		  featureValueEco_MOO=1.0f,							// Speed of growth of Economic power in MOO
		  featureValueSci_MOO=1.0f,							// Speed of growth of Scientific tech. in MOO
		  featureValueMil_MOO=2.0f;							// Speed of growth of Military power in MOO
	
	public Texture image_GravityRange,						// Image of gravity range
				   image_GoldStar;							// Image of gold star for edge image

	// Scripts
	Ctrl_SpaceCenter_GR spaceCenter;						// Script Ctrl_SpaceCenter_GR
	Ctrl_View_GR cameraPosition;							// Script Ctrl_View_GR
	MissionManager_GR missionManager;						// Script MissionManager_GR
	MissionClientUI_GR missionClientUI;						// Script MissionClientUI_GR
	Tutorial_GR tutorial;									// Script Tutorial_GR
	Ctrl_Earth_GR earth;									// Script of Ctrl_Earth_GR
	Ctrl_Venus_GR venus;									// Script of Ctrl_Venus_GR
	Ctrl_Mars_GR mars;										// Script of Ctrl_Mars_GR
	Ctrl_Mercury_GR mercury;								// Script of Ctrl_Mercury_GR
	MoonCity_GR moonCity;

	public int signal_OrbitSatelliteOnMoon;								// output, charge the moon satellite by SpaceCenter_GR

	public GameObject moonSatellite1,						// References for orbit satellites
					  moonSatellite2,
					  moonSatellite3,
					  moonSatellite4,
					  moonSatellite5,
					  moonSatellite6;
	
	public GameObject transportRocketToEarth;				// Reference of prefab for transport rocket

	[HideInInspector] public
	int signal_IsActivated_SpaceStation,					// This is signal whether you checked at 'space station'
		signal_HumanLandOnMOO,								// This is signal whether human land on MOO
		signal_SpaceCenterDevelopedOnMOO;					// This is signal whether Space Center is developed

	float timerPop=0.0f,			// This is a timer for adding population
		  timerEco=0.0f,			// This is a timer for adding economic power
		  timerSci=0.0f,			// This is a timer for adding scientific tech
		  timerMil=0.0f;			// This is a timer for adding military power

	float waitingPop=20.0f,		// This is time span for updating status of MOO
		  waitingEco=20.0f,
		  waitingSci=20.0f,
		  waitingMil=20.0f;

	[HideInInspector] public
	float population_MOO,			// This is an artifitial parameter of population on MOO
		  ecoPower_MOO,				// This is an artifitial parameter of economic power on MOO
		  sciTech_MOO,				// This is an artifitial parameter of scientific tech on MOO
		  milPower_MOO,				// This is an artifitial parameter of military power on MOO
		  intimacy_MOO;
	/// <summary>
	/// Read elsewhere; this file never changes it.
	/// </summary>
	public int countVisit=1;		// This is checker for visiting "What's new" panel of MOO

	[HideInInspector] public
	int signal_IndependentNation,	// This is signal whether MOO declares independent nation
		signal_IsRebel,				// This is signal whether MOO declares the war to Gov.
		signal_BeColony;			// This is signal whether MOO would be a colony of mars

	float waitForTax=30.0f;					// Tax payment period
	
	int rateOfTaxation=10;					// Rate of taxation

	float annualTaxPayment;					// Tax paid for each period

	public GameObject rocket,					// Reference of prefab for rockets
					  rebelfleet,				// Reference of prefab for spacefleet
					  colonyRFA,				// Reference of prefab for colony's spacefleet for RFA (Request for Assistance)
					  rebelBomber;				// Reference of prefab for spacefleet bomber
	
	public Transform launchPoint,				// Reference of launch point for rockets
					 launchfleetPoint,			// Reference of ldunch point for rocketships
					 launchbomberPoint;			// Reference of launch point for rocketship bombers

	float timeForTax=0.0f;					// Timer for the annual tax payment
	public Texture image_TaxationIncreasing,	// Image of increasing tax
				   image_TaxationDecreasing;	// Image of decreasing tax
				   
	int signal_DispatchRFA;	// This signal is whether to dispatch prefab : 'ColonyRFA'

	// Button images
	public Texture image_TransparentButton;		// Transparent button image for moon's popup panel

	// Positions for informations & Ystem in the moon Popup Pannel
	float xPos_Title,		// Position of title
		  xPos_Info,		// Position of information
		  yPos_Buttons;		// Position of buttons
	
	GUIStyle styleTitle,		// GUIStyle for title
			 styleInfo,			// GUIStyle for information
			 styleIntimacy,		// GUIStyle for Intimacy
			 styleColonyInfo,	// GUIStyle for colonyInformation
			 styleColonyNegotiation1,	// GUIStyle for Colony Negotiation
			 styleColonyNegotiation2;	// GUIStyle for Colony Negotiation
	
	Vector3 pos_PlanetImage;	// Vector3 for checking whether planet is out of view
	public Texture image_Planet;// Planet image for edge image
	Rect rect_EdgeImage;		// Rect for edge image
	
	/// <summary>
	/// Recomputed on every OnGUI call, so this initial value only covers frames before the first
	/// GUI pass.
	/// </summary>
	float edgeSize;		// Edge size of planet image
	Rect rect_WorldView;		// Rect monet image label in worldView

	public float alphaPlanetTag=1.0f;		// Alpha of the planet tag in worldView
	
	public Texture 
		greenBar,						// Bar image in worldView reflect meter of population
		image_RFA,				// RFA Button Image for edge image
		image_Independence,				// Image of button for Independence
		image_CeaseFire,				// Image of button for Ceasfire
		image_DeclareWar;				// Image of btton for Declaration of War

	string str_RFA="Request for Assistance",					// Text of RFA button
		   str_ApproveIndNat="Independence Approval",			// Text of the button approving the independent nation
		   str_OfferCeaseFire="Cease-Fire Offer",				// Text of the button offering ceasofire to center gov.
		   str_DeclareWar="Declaration of War";					// Text of the button declaring the war to center gov.

	[HideInInspector] public
	int approvedIndependentNationByEarth=0;
	int signal_WinBySurrenderByEarth;

	int countWar=1,				// The number of war to Gov. happening
		countIndependence=1,	// The numer of independence declaration

		signal_ReadyForIndependence=1;	// Signal

	float timeRI=0.0f,			// Timer for getting ready for Independence
		  waitRI=89.0f;		// Time period for getting ready for Independence

	[HideInInspector] public
	int humanPlus,				// Human for solving human shortage
		rationsPlus,			// Rations for solving Ration shortage
		mineralsPlus,			// Minerals for solving Mineral shortage
		energydrumPlus,			// Barrels for solving Energy/Gasoline/Gas shortage
		spacemarinePlus;		// The number of spacemarines to defense for civil war

	private float timerUnexpected=0.0f;		// Timer for Unexpected Event
	float waitingUnexpected=105.0f;			// Time period for Unexpected Event

	[HideInInspector] public string colonyInformation=string.Empty;	// Text for the Colony Information

	int signal_ShowColonyInfo=1;
	/// <summary>
	/// Set to 1 normally, or a negative fraction while a crisis is unsolved.
	/// </summary>
	float rateOfDevelopement=1.0f;			// Rate of developement for Population / EcoPower / SciTech / MilPower by UEvent
	
	[HideInInspector] public
	int unexpectedEvent,			// Unexpected event number
		signal_UEventOvercame=1;

	float waitDA=10.0f,
		  timeDA=0.0f;

	// Timer for colonyWarning
	float waitAttack=8.0f,
		  timeAttack=0.0f,
		  waitDispatch=32.0f,
		  timeDispatch=0.0f;
	
	[HideInInspector] public int sizeOfDispatchedArmy;

//*******************************************************************************************//
//**************************** METHODS ******************************************************//
//*******************************************************************************************//
	
	void Start ()
	{
		edgeSize=Screen.height/25;
		// Scipts
		spaceCenter = GameObject.Find("SpaceCenter_GR").GetComponent<Ctrl_SpaceCenter_GR>();
		cameraPosition = GameObject.Find("MissionView_SC").GetComponent<Ctrl_View_GR>();
		missionManager = GameObject.Find("MissionManager_GR").GetComponent<MissionManager_GR>();
		missionClientUI = GameObject.Find("MissionClientUI_GR").GetComponent<MissionClientUI_GR>();
		tutorial = GameObject.Find("Tutorial_GR").GetComponent<Tutorial_GR>();
		earth = GameObject.Find("Earth_GR").GetComponent<Ctrl_Earth_GR>();
		venus = GameObject.Find("Venus_GR").GetComponent<Ctrl_Venus_GR>();
		mars = GameObject.Find("Mars_GR").GetComponent<Ctrl_Mars_GR>();
		mercury = GameObject.Find("Mercury_GR").GetComponent<Ctrl_Mercury_GR>();
		moonCity = GameObject.Find("MoonCity_GR").GetComponent<MoonCity_GR>();

		moonSatellite1.SetActive(false);
		moonSatellite2.SetActive(false);
		moonSatellite3.SetActive(false);
		moonSatellite4.SetActive(false);
		moonSatellite5.SetActive(false);
		moonSatellite6.SetActive(false);

		signal_HumanLandOnMOO = 0;

		// Parameters of status of the Moon
		signal_IndependentNation = 0;
		signal_IsRebel = 0;
		signal_BeColony = 0;
		intimacy_MOO = 100.0f;
		approvedIndependentNationByEarth = 0;
		
		// GUIStyle for the Moon
		Init_GUI ();
	}

	void PlanetInfoPosition()
	{
		if(cameraPosition.viewPosition != CameraView.Planet)
		{
			// Outside the planet view the panel is parked off screen. On entering, it slides in 32
			// and 22 px per OnGUI call until it reaches its target.
			xPos_Title 		 = Screen.width*(-0.32f)+Screen.width/8 - Screen.width/9;
			xPos_Info 		 = Screen.width*(-0.32f);
			yPos_Buttons 	 = Screen.height*1.3f;
		}
		
		if(cameraPosition.viewPosition == CameraView.Planet)
		{
			if(xPos_Title<Screen.width/8){
				xPos_Title += 32; 
			}
			if(xPos_Info<Screen.width/9){
				xPos_Info += 32; 
			}
			if(yPos_Buttons>Screen.height*8/10){
				yPos_Buttons -= 22; 
			}
		} 
	}
	
	void Init_GUI ()
	{
		// Positions for informations in the moon panel
		styleTitle = new GUIStyle ();
		styleTitle.richText = true;
		styleTitle.fontSize = Screen.height/15;
		styleTitle.fontStyle = FontStyle.Bold;

		styleInfo = new GUIStyle ();
		styleInfo.richText = true;
		styleInfo.fontSize = Screen.height/25;
		styleInfo.fontStyle = FontStyle.Bold;
		styleInfo.normal.textColor = Color.white;
		
		styleIntimacy = new GUIStyle ();
		styleIntimacy.richText = true;
		styleIntimacy.fontSize = Screen.height/25;
		styleIntimacy.fontStyle = FontStyle.Bold;

		styleColonyInfo = new GUIStyle ();
		styleColonyInfo.richText = true;
		styleColonyInfo.fontSize = Screen.height/25;
		styleColonyInfo.fontStyle = FontStyle.Bold;
		styleColonyInfo.normal.textColor = Color.red;
		
		styleColonyNegotiation1 = new GUIStyle ();
		styleColonyNegotiation1.richText = true;
		styleColonyNegotiation1.fontSize = Screen.height/40;
		styleColonyNegotiation1.fontStyle = FontStyle.Bold;
		styleColonyNegotiation1.normal.textColor = Color.white;

		styleColonyNegotiation2 = new GUIStyle ();
		styleColonyNegotiation2.richText = true;
		styleColonyNegotiation2.fontSize = Screen.height/40;
		styleColonyNegotiation2.fontStyle = FontStyle.Bold;
		styleColonyNegotiation2.normal.textColor = Color.white;
	}
			
	void OnGUI ()
	{		
		PlanetInfoPosition ();

		// Tutorial step 2 enlarges the edge marker and adds a gold star.
		if (tutorial.tutorialProcess == 2)
			edgeSize = Screen.height/15;
		else
			edgeSize = Screen.height/25;
		
		// Texture color for moon					
		if (signal_IndependentNation == 0)	styleTitle.normal.textColor = Color.green;					
		if (signal_IndependentNation == 1 && signal_IsRebel == 0) styleTitle.normal.textColor = Color.yellow;
		if (signal_IndependentNation == 1 && signal_IsRebel == 1) styleTitle.normal.textColor = Color.red;

		// Text color for intimacy
		if (intimacy_MOO>65.0f) styleIntimacy.normal.textColor = Color.white;	
		if (intimacy_MOO>40.0f && intimacy_MOO<=65.0f) styleIntimacy.normal.textColor = Color.yellow;
		if (intimacy_MOO<=40.0f) styleIntimacy.normal.textColor = Color.red;			
				
		// Parameters for text lengths
		GUIContent content_ApproveIndNat = new GUIContent(str_ApproveIndNat);
		Vector2 size_ApproveIndNat = styleColonyNegotiation1.CalcSize(content_ApproveIndNat);
		GUIContent content_DeclareWar = new GUIContent(str_DeclareWar);
		Vector2 size_DeclareWar = styleColonyNegotiation1.CalcSize(content_DeclareWar);
		GUIContent content_OfferCeaseFire = new GUIContent(str_OfferCeaseFire);
		Vector2 size_OfferCeaseFire = styleColonyNegotiation2.CalcSize(content_OfferCeaseFire);
		
		// Planet Image
		if (missionManager.missionEnded == 0 && spaceCenter.colonyWarOn==0)
		{
			pos_PlanetImage = Camera.main.WorldToScreenPoint(transform.position); 
			if (pos_PlanetImage.x<0 || pos_PlanetImage.x>Screen.width || 
				pos_PlanetImage.y<0 || pos_PlanetImage.y>Screen.height)
			{
				if(pos_PlanetImage.x<0)
				{
					pos_PlanetImage.x = 0;
					
					// The off-screen marker is slid along the line from screen centre toward the
					// moon until it meets the left edge. The slope is the y/x offset ratio times
					// half the width.
					pos_PlanetImage.y = (Camera.main.WorldToScreenPoint(transform.position).y-Screen.height/2)
						/(Camera.main.WorldToScreenPoint(transform.position).x-Screen.width/2)*-(Screen.width/2)+Screen.height/2+edgeSize;
				}
				
				if(pos_PlanetImage.x>Screen.width-edgeSize)
				{
					pos_PlanetImage.x = Screen.width-edgeSize;
					
					pos_PlanetImage.y = (Camera.main.WorldToScreenPoint(transform.position).y-Screen.height/2)
						/(Camera.main.WorldToScreenPoint(transform.position).x-Screen.width/2)*(Screen.width-Screen.width/2)+Screen.height/2+edgeSize;
				}
				
				// Top and bottom edges use the inverse x/y slope. The bottom case also clamps x so
				// corner positions stay on screen.
				if(pos_PlanetImage.y<edgeSize)
				{
					pos_PlanetImage.y = edgeSize;
					
					pos_PlanetImage.x = (Camera.main.WorldToScreenPoint(transform.position).x-Screen.width/2)
						/(Camera.main.WorldToScreenPoint(transform.position).y-Screen.height/2)*(edgeSize-Screen.height/2)+Screen.width/2-edgeSize;
				}
				
				if(pos_PlanetImage.y>Screen.height){
					pos_PlanetImage.y = Screen.height;
					
					pos_PlanetImage.x = (Camera.main.WorldToScreenPoint(transform.position).x-Screen.width/2)
						/(Camera.main.WorldToScreenPoint(transform.position).y-Screen.height/2)*(Screen.height-Screen.height/2)+Screen.width/2-edgeSize;
					
					if(pos_PlanetImage.x<0) pos_PlanetImage.x = 0;
					if(pos_PlanetImage.x>Screen.width-edgeSize) pos_PlanetImage.x = Screen.width-edgeSize;
				}
				
				// GUI y runs downward, unlike screen-point y, hence the flip.
				rect_EdgeImage = new Rect(pos_PlanetImage.x, Screen.height-pos_PlanetImage.y, edgeSize, edgeSize);
				
				// Image of moon in edge 
				GUI.DrawTexture (rect_EdgeImage, image_Planet);		
				// Tutorial
				if (tutorial.tutorialProcess == 2)
					GUI.Label(rect_EdgeImage, image_GoldStar);
			}
			
			else if (cameraPosition.viewPosition == CameraView.Dcs)
			{
				GUIStyle styleOnDCS = new GUIStyle ();
				styleOnDCS.richText = true;
				styleOnDCS.fontSize = Screen.height/25;
				styleOnDCS.fontStyle = FontStyle.BoldAndItalic;
				if (spaceCenter.signal_isActivatedMoon==0) 
						styleOnDCS.normal.textColor = new Color (255, 255, 255);			
				if (spaceCenter.signal_isActivatedMoon==1) 
						styleOnDCS.normal.textColor = new Color (0, 255, 0);
				if (signal_IndependentNation==1 && signal_IsRebel==0) 
						styleOnDCS.normal.textColor = new Color (255, 255, 0);
				if (signal_IsRebel==1) 
						styleOnDCS.normal.textColor = new Color (255, 0, 0);		
									
				GUI.Label (new Rect (pos_PlanetImage.x-Screen.height/20, Screen.height-pos_PlanetImage.y-Screen.height/10, Screen.height/20, Screen.height/20), "MOON", styleOnDCS);				
				// Bar width scales with population: 100 fills Screen.height/10.
				GUI.Label (new Rect (pos_PlanetImage.x-Screen.height/20, Screen.height-pos_PlanetImage.y-Screen.height/10 + Screen.height*2/50, 
					Screen.height/10 * (population_MOO/100.0f), Screen.height/50), greenBar);
			}		
			
			if (cameraPosition.viewPosition == CameraView.WorldView)
			{
				rect_WorldView = new Rect (pos_PlanetImage.x - Screen.height/100 , Screen.height-pos_PlanetImage.y - Screen.height/100, Screen.height/50, Screen.height/50);	
				GUI.Label (rect_WorldView , image_Planet);							
				GUI.Label (new Rect (pos_PlanetImage.x-Screen.height/40, Screen.height-pos_PlanetImage.y-Screen.height/40, Screen.height/20, Screen.height/20), 
					image_GravityRange);

				GUIStyle styleOnDCS = new GUIStyle();
				styleOnDCS.richText = true;
				styleOnDCS.fontSize = Screen.height/55;
				styleOnDCS.fontStyle = FontStyle.BoldAndItalic;
				if (spaceCenter.signal_isActivatedMoon==0) 
						styleOnDCS.normal.textColor = new Color (255, 255, 255, alphaPlanetTag);			
				if (spaceCenter.signal_isActivatedMoon==1) 
						styleOnDCS.normal.textColor = new Color (0, 255, 0, alphaPlanetTag);
				if (signal_IndependentNation==1 && signal_IsRebel==0) 
						styleOnDCS.normal.textColor = new Color (255, 255, 0, alphaPlanetTag);
				if (signal_IsRebel==1) 
						styleOnDCS.normal.textColor = new Color (255, 0, 0, alphaPlanetTag);		
									
				GUI.Label (new Rect (pos_PlanetImage.x-Screen.height/56, Screen.height-pos_PlanetImage.y-Screen.height/20, Screen.height/20, Screen.height/20), "MOON", styleOnDCS);
			}			

			// Moon PopUp panel
			if (cameraPosition.viewPosition == CameraView.Planet)
			{				
				// Informations
				GUI.Label (new Rect (xPos_Title, Screen.height*6/20, Screen.height/10, Screen.height/10), "MOON", styleTitle);
				GUI.Label (new Rect (xPos_Info, Screen.height*8/20, Screen.height/10, Screen.height/10), "Population:  "+population_MOO.ToString()+"M", styleInfo);		
				GUI.Label (new Rect (xPos_Info, Screen.height*9/20, Screen.height/10, Screen.height/10), "Economic Power:  " + ((int)ecoPower_MOO).ToString(), styleInfo);
				GUI.Label (new Rect (xPos_Info, Screen.height*10/20, Screen.height/10, Screen.height/10), "Scientific Tech.:  " + ((int)sciTech_MOO).ToString(), styleInfo);
				GUI.Label (new Rect (xPos_Info, Screen.height*11/20, Screen.height/10, Screen.height/10), "Military Power:  " + ((int)milPower_MOO).ToString(), styleInfo);
				GUI.Label (new Rect (xPos_Info, Screen.height*12/20, Screen.height/10, Screen.height/10), "Intimacy: "+intimacy_MOO.ToString(), styleIntimacy);					
				
				// Colony text is hidden during war (DeclareWarToGov sets signal_ShowColonyInfo to
				// 0) until a hit, a cease-fire or surrender sets it back.
				if (signal_ShowColonyInfo==1 && signal_HumanLandOnMOO==1)
					GUI.Label (new Rect (xPos_Info, Screen.height*13/20, Screen.height/10, Screen.height/10), colonyInformation, styleColonyInfo);

				// Offset of buttons
				if (!missionClientUI.menuOn)
					if (GUI.Button(new Rect(Screen.width*5/10-Screen.height/16, Screen.height*5/10-Screen.height/16, 
					                       Screen.height/8, Screen.height/8), new GUIContent(image_TransparentButton), new GUIStyle()))
					{
						cameraPosition.viewPosition = CameraView.DevHab;
					}

				// Buttons on Moon pop up panel
				if (signal_HumanLandOnMOO==1)
				{
					// Taxation
					if(signal_IndependentNation==0 && population_MOO>0.5f)
					{
						GUI.Label (new Rect (xPos_Info, Screen.height*14/20, Screen.height/10, Screen.height/10), "Taxation $"+(int)annualTaxPayment+"M", styleInfo);
						if (GUI.Button(new Rect(xPos_Info, Screen.height*15/20, Screen.width/18, Screen.width/18), new GUIContent(image_TaxationIncreasing), new GUIStyle()))
						{
							// Raising tax needs positive intimacy and costs 10..24 of it. Lowering
							// it stops at rate 0 and returns 2..4.
							if (intimacy_MOO>0.0f){
								rateOfTaxation++;
								intimacy_MOO -= Random.Range(10, 25);
							}
							spaceCenter.ButtonClickSound();
						}
				
						if (GUI.Button(new Rect(xPos_Info+Screen.width/15, Screen.height*15/20, Screen.width/18, Screen.width/18), new GUIContent(image_TaxationDecreasing), new GUIStyle()))
						{
							if (rateOfTaxation>=1){
								rateOfTaxation--;
								intimacy_MOO += Random.Range(2, 5);
							}
							spaceCenter.ButtonClickSound();
						}
						
						// RFA (Request for Assistance)
						if (spaceCenter.warringPlanets>0 && milPower_MOO>11)
						{		
							// RFA (Request for Assistance)
							if (GUI.Button(new Rect(Screen.width*5/10-Screen.width/26, yPos_Buttons, Screen.width/13, Screen.width/13), new GUIContent(image_RFA), new GUIStyle()))
							{
								// The flag is consumed by DispatchRFA in the next Update, which
								// spawns one fleet. Earth pays 2600 and the moon gains 10%
								// economy, 20% military and 10..15 intimacy.
								signal_DispatchRFA = 1; 
								ecoPower_MOO +=ecoPower_MOO*0.1f;
								milPower_MOO +=milPower_MOO*0.2f;
								intimacy_MOO +=Random.Range(10, 16);
								earth.numSDF_EAR -=2600;
								spaceCenter.ButtonClickSound();
							}					
							GUI.Label (new Rect (Screen.width*5/10-size_ApproveIndNat.x/2, yPos_Buttons+Screen.height/10, Screen.width/4, Screen.width/4), str_RFA, styleColonyNegotiation1);
						}
					}

					// Texture buttons for 'independent nation' & liberation from Earth gov.				
					if(signal_IndependentNation==1 && signal_IsRebel==0)
					{
						// Independence Approval and Declaration of War
						if (approvedIndependentNationByEarth==0)
						{					
							// Independence Approval
							if (GUI.Button(new Rect(Screen.width*4/10 - Screen.width/26, yPos_Buttons, Screen.width/13, Screen.width/13), new GUIContent(image_Independence), new GUIStyle()))
							{
								approvedIndependentNationByEarth = 1;
								spaceCenter.ButtonClickSound();
							}					
							GUI.Label (new Rect (Screen.width*4/10-size_ApproveIndNat.x/2, yPos_Buttons+Screen.height/10, Screen.width/4, Screen.width/4), str_ApproveIndNat, styleColonyNegotiation1);					
							
							// Declaration of war
							if (GUI.Button(new Rect(Screen.width*6/10 - Screen.width/26, yPos_Buttons, Screen.width/13, Screen.width/13), new GUIContent(image_DeclareWar), new GUIStyle()))
							{
								// Going to war clears approval, so any later ceasefire takes the
								// penalty branch below.
								signal_IsRebel=1;
								signal_WinBySurrenderByEarth = 0;
								approvedIndependentNationByEarth = 0;
								spaceCenter.ButtonClickSound();
								moonCity.Init_RebelsOnCities (); 
							}							
							GUI.Label (new Rect (Screen.width*6/10-size_DeclareWar.x/2, yPos_Buttons+Screen.height/10, Screen.width/4, Screen.width/4), str_DeclareWar, styleColonyNegotiation1);					
						}
						// Declaration of war
						else
						{
							if (GUI.Button(new Rect(Screen.width*5/10 - Screen.width/26, yPos_Buttons, Screen.width/13, Screen.width/13), new GUIContent(image_DeclareWar), new GUIStyle()))
							{
								signal_IsRebel=1;
								signal_WinBySurrenderByEarth = 0;
								approvedIndependentNationByEarth = 0;
								spaceCenter.ButtonClickSound();
								moonCity.Init_RebelsOnCities (); 
							}
							GUI.Label (new Rect (Screen.width*5/10-size_DeclareWar.x/2, yPos_Buttons+Screen.height/10, Screen.width/4, Screen.width/4), str_DeclareWar, styleColonyNegotiation1);
						}					
					}

					// The ceasefire button stays while signal_WinBySurrenderByEarth is 0; pressing
					// it sets the flag and clears rebellion.
					if(signal_IndependentNation==1 && signal_IsRebel==1 && signal_WinBySurrenderByEarth==0)
					{
						// Ceasefire
						if (GUI.Button(new Rect((Screen.width/2)-Screen.width/26, yPos_Buttons, Screen.width/13, Screen.width/13), new GUIContent(image_CeaseFire), new GUIStyle()))
						{
							signal_WinBySurrenderByEarth = 1;
							signal_IsRebel=0;
							signal_ShowColonyInfo=1;
							intimacy_MOO += Random.Range(70, 75);

							// A ceasefire without prior approval removes 80..91% of Earth's SDF
							// and drops all four Earth techs back to level 1.
							if (approvedIndependentNationByEarth==0)
							{
								earth.numSDF_EAR -= earth.numSDF_EAR*Random.Range(0.8f, 0.91f);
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
							moonCity.RebelArmyReset();
						}
						GUI.Label (new Rect (Screen.width/2-size_OfferCeaseFire.x/2, yPos_Buttons+Screen.height/10, Screen.width/4, Screen.height/10), 
							str_OfferCeaseFire, styleColonyNegotiation2);
					}
				}
			}
		}
	}

	public void Development_MOO ()
	{
		if (signal_HumanLandOnMOO==1)
		{ 
			timerPop += Time.deltaTime;
			timerEco += Time.deltaTime;
			timerSci += Time.deltaTime;
			timerMil += Time.deltaTime;

			int randPop = Random.Range(5, 16);
			int randEco = Random.Range(5, 16);
			int randSci = Random.Range(5, 16);
			int randMil = Random.Range(5, 16);

			// During civil war all four stats stop growing, and intimacy stops decaying too.
			if (colonyInformation != "Out break of Civil War")
			{
				// Population and military tick every 20*2 = 40 s, economy and science every 20 s.
				if (timerPop > waitingPop*featureValuePop_MOO)
				{
					// Random.Range(5, 16) on ints gives 5..15. Above 80 the gain is cut to a
					// fifth, so 10 becomes 2. A negative rateOfDevelopement during shortages makes
					// the stat shrink instead.
					if (population_MOO<80.0f) population_MOO+=randPop*rateOfDevelopement;
					else population_MOO +=randPop*rateOfDevelopement*1.0f/5.0f;
					timerPop=0.0f;
				}
				
				if (timerEco > waitingEco*featureValueEco_MOO)
				{
					if (ecoPower_MOO<80.0f) ecoPower_MOO+=randEco*rateOfDevelopement;
					else ecoPower_MOO+=randEco*rateOfDevelopement*1.0f/3.0f;
					timerEco=0.0f;
				}

				if (timerSci > waitingSci*featureValueSci_MOO)
				{
					if (sciTech_MOO<80.0f) sciTech_MOO+=randSci*rateOfDevelopement;
					else sciTech_MOO+=randSci*rateOfDevelopement*1.0f/3.0f;
					timerSci=0.0f;
				}
				
				if (timerMil > waitingMil*featureValueMil_MOO)
				{
					if (milPower_MOO<80.0f) milPower_MOO+=randMil*rateOfDevelopement;
					else milPower_MOO+=randMil*rateOfDevelopement*1.0f/2.0f;			
		
					// Intimacy decays only on military ticks, by 5..7 normally or 1..3 after
					// approval. It is then clamped to 0..100.
					if (intimacy_MOO>0.0f && approvedIndependentNationByEarth==0) intimacy_MOO -= Random.Range(5, 8);	
					if (intimacy_MOO>0.0f && approvedIndependentNationByEarth==1) intimacy_MOO -= Random.Range(1, 4);	
					if (intimacy_MOO<0.0f) intimacy_MOO = 0.0f;	
					if (intimacy_MOO>100.0f) intimacy_MOO = 100.0f;	
					timerMil=0.0f;
				}
			}

			// Thresholds grow with each declaration. The first needs an average stat above 52 and
			// military above 61; once countIndependence is 2 it needs 104 and 122.
			if ((population_MOO+ecoPower_MOO+sciTech_MOO+milPower_MOO)/4.0f>52*countIndependence && intimacy_MOO<45.0f && milPower_MOO>61*countIndependence)
			{
				if (signal_IndependentNation==0 && signal_ReadyForIndependence==1) DeclareIndependence ();
			}

			// The readiness timer runs only while the flag is 0 and sets it back to 1 after waitRI
			// (89 s).
			if (signal_ReadyForIndependence==0)
			{
				timeRI += Time.deltaTime;
				if (timeRI>waitRI)	{signal_ReadyForIndependence=1; timeRI=0.0f;}
			}

			// While independence is unapproved, war comes below 43 intimacy; once approved, only
			// below 3. Military must exceed 81 per war already fought, and fewer than two planets
			// may already be at war.
			if ( signal_IndependentNation==1 && intimacy_MOO<43-approvedIndependentNationByEarth*40 && milPower_MOO>countWar*81 
				&& spaceCenter.warringPlanets<2 && signal_IsRebel==0) DeclareWarToGov();
		}
		// Only a colony that humans have landed on is ruined when its population reaches zero.
		if (signal_HumanLandOnMOO==1 && population_MOO<=0) PlanetReset();
		if (intimacy_MOO<0) intimacy_MOO=0;
	}	

	void DeclareIndependence()
	{
		spaceCenter.str_ColonyAssert = "The MOON declares the INDEPENDENT NATION";		
		spaceCenter.alphaColonyAssert = 1;				
		spaceCenter.alphaIncoming = 0;
		spaceCenter.alphaNuclear = 0;

		signal_IndependentNation = 1;
		countIndependence++;
		approvedIndependentNationByEarth=0;
	}

	void DeclareWarToGov()
	{
		colonyInformation = "During the Battle";		
		signal_IsRebel = 1;
		signal_ShowColonyInfo = 0;

		signal_UEventOvercame = 1;

		spaceCenter.str_ColonyAssert = "The MOON declares the WAR to Earth Gov.";
		spaceCenter.alphaColonyAssert = 1;
		spaceCenter.alphaIncoming = 0;
		spaceCenter.alphaNuclear = 0;
		intimacy_MOO = 0.0f;
		countWar++;
		signal_WinBySurrenderByEarth = 0;
		moonCity.Init_RebelsOnCities (); 
	}
	
	void UnexpectedEvent ()
	{
		int randVal=0;
		// New events roll only while no earlier event is pending, the colony is loyal and humans
		// have landed.
		if (signal_HumanLandOnMOO==1 && signal_IndependentNation==0 && signal_IsRebel==0 && signal_UEventOvercame==1)
		{
			timerUnexpected += Time.deltaTime;
			// The timer keeps counting while the condition holds, so one roll happens every 105 s.
			if (timerUnexpected > waitingUnexpected)
			{
				// The result is 0..21. Cases 1..7 are shortages and 8..9 civil war, so 13 of 22
				// rolls clear the event.
				randVal = Random.Range(0, 22);
				switch (randVal)
				{
				case 0 : colonyInformation=string.Empty; spaceCenter.signal_WarningOnMoon=0; signal_UEventOvercame=1; break;
				case 1 : colonyInformation="Engineer Shortage"; spaceCenter.signal_WarningOnMoon=1; signal_UEventOvercame=0; break;   
				case 2 : colonyInformation="Scientist Shortage"; spaceCenter.signal_WarningOnMoon=1; signal_UEventOvercame=0; break;   
				case 3 : colonyInformation="Food Shortage"; spaceCenter.signal_WarningOnMoon=1; signal_UEventOvercame=0;
				         break;
				case 4 : colonyInformation="Resources Shortage"; spaceCenter.signal_WarningOnMoon=1; signal_UEventOvercame=0;
						 break;
				case 5 : colonyInformation="Energy Shortage"; spaceCenter.signal_WarningOnMoon=1; signal_UEventOvercame=0;
						 break;
				case 6 : colonyInformation="Gasoline Shortage"; spaceCenter.signal_WarningOnMoon=1; signal_UEventOvercame=0;
						 break;
				case 7 : colonyInformation="Gas Shortage"; spaceCenter.signal_WarningOnMoon=1; signal_UEventOvercame=0;
						 break;
				case 8 : colonyInformation="Out break of Civil War"; spaceCenter.signal_WarningOnMoon=1; moonCity.Init_RebelsOnCities (); signal_UEventOvercame=0; break;
				case 9 : colonyInformation="Out break of Civil War"; spaceCenter.signal_WarningOnMoon=1; moonCity.Init_RebelsOnCities (); signal_UEventOvercame=0; break;
				case 10 : colonyInformation=string.Empty; spaceCenter.signal_WarningOnMoon=0; signal_UEventOvercame=1; break;
				default : colonyInformation=string.Empty; spaceCenter.signal_WarningOnMoon=0; signal_UEventOvercame=1; break;
				}
				timerUnexpected=0.0f;
			}
		}

		// Key C adds 10 to the dispatched-army size.
		if (Input.GetKeyDown(KeyCode.C))
		{
			sizeOfDispatchedArmy+=10;			
		}
	}
	
	/// <summary>
	/// State is keyed on exact colonyInformation strings. Any text change must match the strings
	/// set in UnexpectedEvent, OnTriggerEnter and DeclareWarToGov.
	/// </summary>
	void UEStatusUpdater ()
	{
		// Disappear Colony INFO after given time
		if (colonyInformation=="Asteroids Collision" || colonyInformation=="Attacked by Central Gov." || colonyInformation=="War Ended") 
		{
			timeDA += Time.deltaTime;
			if (timeDA > waitDA)
			{
				colonyInformation=string.Empty;
				if (spaceCenter.signal_WarningOnMoon==1) spaceCenter.signal_WarningOnMoon=0;
				timeDA=0.0f;
			}
		}
		// Display Colony's info w/ sign
		if (colonyInformation!=string.Empty) spaceCenter.signal_WarningOnMoon=1;		
		
		// No crisis, or alien invasion, resets supply counters and restores normal growth.
		if (colonyInformation==string.Empty || colonyInformation=="Aliens Invasion")
		{
			humanPlus=0; rationsPlus=0; mineralsPlus=0; energydrumPlus=0; 
			signal_UEventOvercame = 1;
			rateOfDevelopement=1; 
		}

		// Engineer
		if (colonyInformation == "Engineer Shortage" || colonyInformation == "Scientist Shortage")
		{
			// Any delivered supply ends the crisis at once and consumes the counter.
			if (humanPlus>0) // after the overcame human equip
			{ 
	 			colonyInformation=string.Empty; humanPlus=0;  rateOfDevelopement=1; signal_UEventOvercame = 1;
			}
			else rateOfDevelopement=-0.2f; // before the overcame human equip
		}
		
		// Food
		if (colonyInformation == "Food Shortage")
		{
			if (rationsPlus>0)	// after the overcame food plus 
			{ 
	 			colonyInformation=string.Empty; rationsPlus=0;  rateOfDevelopement=1; signal_UEventOvercame = 1;
			}
			else rateOfDevelopement=-0.5f; // before the overcame food plus 
		}
		// Mineral
		if (colonyInformation == "Resources Shortage")
		{
			if (mineralsPlus>0)	// after the overcame minerals plus 
			{
	 			colonyInformation=string.Empty; mineralsPlus=0;  rateOfDevelopement=1; signal_UEventOvercame = 1;
			}
			else rateOfDevelopement=-0.2f; // before the overcame minerals plus 
		}

		// Energy
		if (colonyInformation == "Energy Shortage")
		{
			if (energydrumPlus>0)	// after the overcame 
			{
	 			colonyInformation=string.Empty; energydrumPlus=0;  rateOfDevelopement=1;	signal_UEventOvercame = 1;
			}
			else rateOfDevelopement=-0.1f; // before the overcame
		}
		// Gasoline
		if (colonyInformation == "Gasoline Shortage")
		{
			if (energydrumPlus>0)	// after the overcame
			{
	 			colonyInformation=string.Empty; energydrumPlus=0;  rateOfDevelopement=1; signal_UEventOvercame = 1;
			}
			else rateOfDevelopement=-0.1f; // before the overcame
		}
		// Gas
		if (colonyInformation == "Gas Shortage")
		{
			if (energydrumPlus>0)	// after the overcame
			{
	 			colonyInformation=string.Empty; energydrumPlus=0;  rateOfDevelopement=1; signal_UEventOvercame = 1;
			}
			else rateOfDevelopement=-0.1f; // before the overcame
		}		
		// Civil War
		if (colonyInformation == "Out break of Civil War")
		{
			// Civil war ends only when all nine cities report zero or fewer rebel troops.
			if (moonCity.city_1_NumRebTroops+moonCity.city_2_NumRebTroops+moonCity.city_3_NumRebTroops +
			    moonCity.city_4_NumRebTroops+moonCity.city_5_NumRebTroops+moonCity.city_6_NumRebTroops +
			    moonCity.city_7_NumRebTroops+moonCity.city_8_NumRebTroops+moonCity.city_9_NumRebTroops
			    <=0)	// after the overcame
			{
	 			colonyInformation=string.Empty; spacemarinePlus=0;  rateOfDevelopement=1; signal_UEventOvercame = 1;
			} else rateOfDevelopement=-0.7f; // before the overcame
		}
	}
	
	
	public void TaxPayment ()
	{
		// The shown amount follows the current rate every frame, e.g. ecoPower 50 at rate 10 shows
		// $500M. It is credited to Earth every 30 s only while the colony is loyal.
		if (signal_IndependentNation==0) annualTaxPayment = ecoPower_MOO*rateOfTaxation;
		else annualTaxPayment = 0;
		timeForTax += Time.deltaTime;
		if (timeForTax>waitForTax)
		{
			if (signal_IndependentNation==0) 
			{
				earth.numSDF_EAR +=annualTaxPayment;
			}
			timeForTax=0;
		}
	}
	
	public void AttackTheGov()
	{
		// Launch the rockets to Earth Gov & Spacestation 
		if ( signal_IsRebel==1 && spaceCenter.colonyWarOn==0)
		{
			// Intimacy is held at zero for the whole war.
			intimacy_MOO = 0.0f;
			// 1. Launch nuclear missiles count 5
			timeAttack += Time.deltaTime;
			// Every 8 s, five missiles cost 1 military and need more than 3. Every 32 s, a fleet
			// and bomber cost 4 and need more than 19.
			if (milPower_MOO>3 && timeAttack>waitAttack)
			{
				milPower_MOO -= 1;
				Instantiate(rocket, launchPoint.position,  launchPoint.rotation);
				Instantiate(rocket, launchPoint.position,  launchPoint.rotation);
				Instantiate(rocket, launchPoint.position,  launchPoint.rotation);
				Instantiate(rocket, launchPoint.position,  launchPoint.rotation);
				Instantiate(rocket, launchPoint.position,  launchPoint.rotation);
				spaceCenter.alphaNuclear = 1;
				timeAttack = 0;
			}
			// 2. Dispatch rebel fleet and bomber
			timeDispatch += Time.deltaTime;

			if (milPower_MOO>19 && timeDispatch>waitDispatch)
			{
				milPower_MOO -= 4;
				Instantiate(rebelfleet, launchfleetPoint.position,  launchfleetPoint.rotation);
				Instantiate(rebelBomber, launchbomberPoint.position,  launchbomberPoint.rotation);
				timeDispatch = 0;
			}
		}

		// Cheat Key : independence and mil 100
		if (Input.GetKey (KeyCode.P) || Input.touchCount==8)
		{
			signal_HumanLandOnMOO = 1;
			signal_IndependentNation = 1;
			signal_IsRebel = 1;
			population_MOO=Random.Range(131, 167);
			ecoPower_MOO=Random.Range(131, 167);
			sciTech_MOO=Random.Range(131, 167);
			milPower_MOO=Random.Range(131, 167);	
			
			countIndependence=2;
			countWar=2;
			DeclareWarToGov ();
			// Resetting the colony developements
			approvedIndependentNationByEarth=0;
			signal_WinBySurrenderByEarth = 0;
			moonCity.Init_RebelsOnCities (); 
		}		
		// Cheat Key : ; 
		if (Input.GetKey (KeyCode.O))
		{
			signal_HumanLandOnMOO = 1;
			signal_IndependentNation = 1;
			signal_IsRebel = 0;
			population_MOO += 50.0f;
			ecoPower_MOO += 50.0f;
			sciTech_MOO += 50.0f;
			milPower_MOO += 50.0f;			
		}
	}

	// Planetary neighbors happen to have war. 
	public void AttackTheCol ()
	{
		if (signal_IndependentNation==1 && signal_IsRebel==0 && 
			venus.signal_IsRebel==0 && venus.signal_HumanLandOnVEN==1 &&
			mars.signal_IsRebel==0 && mars.signal_HumanLandOnMAR==1 &&
			mercury.signal_IsRebel==0 && mercury.signal_HumanLandOnMER==1)
		{
		}
	}	
	
	void DispatchRFA ()
	{		
		// RFA (Request for Assistance)
		if (signal_DispatchRFA==1)
		{  
			Instantiate(colonyRFA, launchfleetPoint.position,  launchfleetPoint.rotation);
			signal_DispatchRFA = 0;
		}

		// Key K queues one assistance fleet.
		if (Input.GetKeyDown(KeyCode.K))
		{
			signal_DispatchRFA = 1; 						
		}
	}	
	
	void OnTriggerEnter (Collider other)
	{
		if(other.gameObject.tag == "Asteroid")
		{
			if (population_MOO>0)
			{
				// Integer Random.Range(1, 3) yields 1 or 2; alien hits yield 1..4.
				float asteroidHitDamage_2 = Random.Range(1, 3);
				float asteroidHitDamage_3 = Random.Range(1, 3);
				float asteroidHitDamage_4 = Random.Range(1, 3);
				
				population_MOO -= asteroidHitDamage_2;
				ecoPower_MOO -= asteroidHitDamage_3;
				sciTech_MOO -= asteroidHitDamage_4;

				if (signal_HumanLandOnMOO==1)
				{
					signal_ShowColonyInfo=1; 
					// Asteroid notices never overwrite an existing crisis text.
					if (colonyInformation==string.Empty) colonyInformation = "Asteroids Collision";
				}				
			}
			else PlanetReset();
			spaceCenter.signal_WarningOnMoon=1;
		}
		
		if(other.gameObject.tag == "Alien")
		{
			if (population_MOO>0)
			{
				float alienHitDamage_2 = Random.Range(1, 5);
				float alienHitDamage_3 = Random.Range(1, 5);
				float alienHitDamage_4 = Random.Range(1, 5);
				
				population_MOO -= alienHitDamage_2;
				ecoPower_MOO -= alienHitDamage_3;
				sciTech_MOO -= alienHitDamage_4;
				
				if (signal_HumanLandOnMOO==1) 
				{
					colonyInformation = "Aliens Invasion";
					// An alien hit during rebellion forces a ceasefire.
					if (signal_IsRebel==1) CeasfireByAlienInvasion ();
				}
			}			
			else PlanetReset();
			spaceCenter.signal_WarningOnMoon=1;
		}
		
		// Loyal-colony nuclear hits cost 5% of population and 70% of intimacy, and can push it
		// toward independence.
		if(other.gameObject.tag == "Rocket" && signal_IsRebel==0)
		{
			if (other.gameObject.name=="NuclearMissile_GR(Clone)" || other.gameObject.name=="NuclearMissileGuidedToMars_GR(Clone)" ||
			    other.gameObject.name=="NuclearMissileGuidedToMoon_GR(Clone)" || other.gameObject.name=="NuclearMissileGuidedToMercury_GR(Clone)" ||
			    other.gameObject.name=="NuclearMissileGuidedToVenus_GR(Clone)")
			{
				population_MOO -= population_MOO*0.05f;
				intimacy_MOO -= intimacy_MOO*0.7f;				
				if (signal_HumanLandOnMOO==1) {signal_ShowColonyInfo=1; colonyInformation = "Attacked by Central Gov.";}				
			}
		}
		
		if(other.gameObject.tag == "Rocket" && signal_IsRebel==1)
		{
			if (population_MOO>13)
			{
				float rocketHitDamage_2 = Random.Range(3, 6);
				float rocketHitDamage_3 = Random.Range(3, 6);
				float rocketHitDamage_4 = Random.Range(3, 6);
				// This block is reached only when rebel, so every hit costs exactly 1 of each stat
				// and 2.3 military.
				if (signal_IsRebel==1) 
				{				
					rocketHitDamage_2=1; 
					rocketHitDamage_3=1; 
					rocketHitDamage_4=1; 
				}				
				population_MOO -= rocketHitDamage_2;
				ecoPower_MOO -= rocketHitDamage_3;
				sciTech_MOO -= rocketHitDamage_4;
				milPower_MOO -= (rocketHitDamage_3+rocketHitDamage_4)*1.15f;
				if (signal_HumanLandOnMOO==1) colonyInformation = "Attacked by Central Gov.";
			}
			if (population_MOO<=0)	PlanetReset();
			// Rebel military counts as beaten when the mean of three stats falls below 10 or
			// military drops below 27.
			if ((population_MOO+ecoPower_MOO+sciTech_MOO)/3.0f<10 || milPower_MOO<27) DominatedSpaceMilitaryPower();			
		}		
	}

	/// <summary>
	/// Clears all stats and flags, marks the colony ruined, and resets both armies in MoonCity.
	/// </summary>
	void PlanetReset ()
	{
		population_MOO = 0; ecoPower_MOO = 0;sciTech_MOO = 0;milPower_MOO = 0; intimacy_MOO = 0;
		signal_IsRebel = 0; signal_IndependentNation = 0; signal_HumanLandOnMOO = 0;
		colonyInformation = string.Empty; rateOfDevelopement=1;		
		spaceCenter.str_ColonyRuin = "The MOON Colony is Ruined"; spaceCenter.signal_ColonyRuin = 1;
		moonCity.GovArmyReset ();
		moonCity.RebelArmyReset ();
	}
	
	public void DominatedSpaceMilitaryPower()
	{
		// This guard raises the notice once rather than re-flashing it on every hit.
		if (spaceCenter.str_ColonyAssert!="Dominated the Space Military Power of Moon")
		{
			spaceCenter.alphaColonyAssert = 1;			
			spaceCenter.str_ColonyAssert = "Dominated the Space Military Power of Moon";
		}
	}	
	
	public void SurrenderToGov ()
	{
		// Surrender wipes military and intimacy and returns the moon to Earth's activated list.
		signal_IndependentNation=0; signal_IsRebel = 0; signal_ShowColonyInfo = 1;
		approvedIndependentNationByEarth=0; signal_WinBySurrenderByEarth = 0;
		intimacy_MOO = 0; milPower_MOO = 0;
		spaceCenter.alphaColonyAssert = 1; spaceCenter.alphaIncoming = 0; spaceCenter.alphaNuclear = 0;
		spaceCenter.str_ColonyAssert = "The MOON Surrender"; spaceCenter.signal_isActivatedMoon = 1;

		signal_UEventOvercame = 1;
		
		moonCity.RebelArmyReset ();
	}	
	
	public void CeasfireByAlienInvasion ()
	{
		// Alien ceasefire restores 81..94 intimacy, which is not clamped here.
		signal_IsRebel=0; intimacy_MOO += Random.Range(81, 95);
		signal_ShowColonyInfo=1; colonyInformation=string.Empty; signal_WinBySurrenderByEarth = 0;

		signal_UEventOvercame = 1;

		moonCity.RebelArmyReset ();
	}	
	
	public void LaunchTheTR ()
	{
		Instantiate (transportRocketToEarth, launchfleetPoint.position, launchfleetPoint.rotation);
	}
	
	void FixedUpdate () 
	{
		// Rotation of Moon around star
		transform.RotateAround(target.position, Vector3.forward, Time.deltaTime * rotationVelocity);
		// Counter-rotating by the same angle keeps the moon's orientation fixed while it orbits.
		transform.Rotate (0, 0, Time.deltaTime * rotationVelocity*-1);
	}
	
	void Update () 
	{		
		// An independent moon is always shown as not activated for the space center.
		if (signal_IndependentNation==1) spaceCenter.signal_isActivatedMoon = 0;

		// The space center reads this value for the victory calculation.
		spaceCenter.numPopulationOnMoon = population_MOO; // for the Victory calculation.

		// Moon Satellite
		if (signal_IsActivated_SpaceStation==0 && signal_OrbitSatelliteOnMoon==1)
		{
			spaceCenter.numSatelliteOnMoon += 6;
			moonSatellite1.SetActive (true);
			moonSatellite2.SetActive (true);
			moonSatellite3.SetActive (true);
			moonSatellite4.SetActive (true);
			moonSatellite5.SetActive (true);
			moonSatellite6.SetActive (true);
			signal_IsActivated_SpaceStation=1;
			signal_OrbitSatelliteOnMoon=0;
		}

		// The order matters. UEStatusUpdater runs after UnexpectedEvent so a new crisis changes
		// the growth rate in the same frame.
		Development_MOO ();	
		UnexpectedEvent ();
		UEStatusUpdater ();
		TaxPayment ();
		AttackTheGov ();
		DispatchRFA ();
	}
}
