/*
 * Simulates the Venus colony as one Unity component. FixedUpdate moves the planet around its
 * target, and Update runs a fixed chain each frame: growth, random colony events, event
 * resolution, tax, rebel launches and aid launches, in that order. Colony state lives in 0/1
 * integer signal fields, four stat floats and intimacy. OnGUI reads that state to draw the
 * off-screen marker, map tags, info panel and diplomacy buttons, and its buttons write to the same
 * state, as do OnTriggerEnter collisions. The space center, earth, city and mission components
 * looked up by name in Start are read and written throughout, so everything after Start depends on
 * those lookups succeeding.
 */
using UnityEngine;
using UnityEngine.UI;

public class Ctrl_Venus_GR : MonoBehaviour {

	/// <summary>
	/// Orbit centre for FixedUpdate; rotationVelocity is the orbit rate in degrees per second and
	/// also drives the counter-spin there.
	/// </summary>
	public Transform target;
	public float rotationVelocity;
	
	/// <summary>
	/// Filled once in Start by scene object name; every later method dereferences these without
	/// checks.
	/// </summary>
	Ctrl_SpaceCenter_GR spaceCenter;
	Ctrl_View_GR cameraPosition;
	MissionManager_GR missionManager;
	MissionClientUI_GR missionClientUI;
	Ctrl_Earth_GR earth;
	VenusCity_GR venusCity;

	/// <summary>
	/// Set to 1 to request the five satellites; Update consumes it once and then sets
	/// signal_IsActivated_SpaceStation so the request is never applied twice.
	/// </summary>
	public int signal_OrbitSatelliteOnVenus;
	public GameObject venusSatellite1;
	public GameObject venusSatellite2;
	public GameObject venusSatellite3;
	public GameObject venusSatellite4;
	public GameObject venusSatellite5;
	public GameObject transportRocketToEarth;
	public int signal_IsActivated_SpaceStation;

	//Featured by time
	public int signal_HumanLandOnVEN;
	public int signal_SpaceCenterDevelopedOnVEN;
	/// <summary>
	/// Multipliers on the 15 s waits below, so each stat grows once per 15*2 = 30 s of landed time.
	/// </summary>
	float featureValuePop_VEN=2f;
	float featureValueEco_VEN=2f;
	float featureValueSci_VEN=2f;
	float featureValueMil_VEN=2f;
	/// <summary>
	/// Per-stat timers add Time.deltaTime each frame and go back to 0 after each growth step.
	/// </summary>
	float timerPop;
	float timerEco;
	float timerSci;
	float timerMil;
	float waitingPop=15f;
	float waitingEco=15f;
	float waitingSci=15f;
	float waitingMil=15f;
	//FeatureDynamic
	public int countVisit=1;
	/// <summary>
	/// Colony stats; population also sizes the map bar (100 = full width) and is pushed to the
	/// space center every frame. Intimacy is clamped to 0..100 at each military growth tick, but
	/// button and cease-fire gains can push it over 100 until then.
	/// </summary>
	public float population_VEN;
	public float ecoPower_VEN;
	public float sciTech_VEN;
	public float milPower_VEN;
	public float intimacy_VEN;

	//Taxation
	float timeForTax;
	/// <summary>
	/// Tax is credited to Earth every 30 s; the payment is economic power times rateOfTaxation, so
	/// 50 economy at the default rate of 10 pays 500 per period.
	/// </summary>
	float waitForTax=30f;
	float annualTaxPayment;
	public Texture image_TaxationIncreasing;
	public Texture image_TaxationDecreasing;
	int rateOfTaxation=10;

	//Bellicosity Event trigger
	public int signal_IndependentNation;
	/// <summary>
	/// Together with signal_IndependentNation these give three states: colony (0,0), independent
	/// (1,0) and rebel at war (1,1).
	/// </summary>
	public int signal_IsRebel;
	public int signal_BeColony;
	/// <summary>
	/// Escalation counters, both starting at 1; each declaration raises the next threshold, so a
	/// second independence needs twice the stat average and military.
	/// </summary>
	int countWar=1;
	int countIndependence=1;

	//Launching
	public GameObject rocket;
	public GameObject rebelfleet;
	public GameObject colonyRFA;
	public GameObject rebelBomber;
	public Transform launchPoint;
	public Transform launchfleetPoint;
	public Transform launchbomberPoint;

	//InitializeGUI
	float xPos_Title;
	/// <summary>
	/// Panel and button positions animated by PlanetInfoPosition; they start off-screen and slide
	/// in.
	/// </summary>
	float xPos_Info;
	float yPos_Buttons;
	GUIStyle styleTitle;
	GUIStyle styleInfo;
	GUIStyle styleIntimacy;
	GUIStyle styleColonyInfo;
	GUIStyle styleColonyNegotiation1;
	GUIStyle styleColonyNegotiation2;
	
	//Image Update
	Vector2 pos_PlanetImage;
	public float alphaPlanetTag=1f;
	public Texture image_Planet;
	public Texture image_GravityRange;
	public Texture greenBar;
	Rect rect_EdgeImage;
	Rect rect_WorldView;

	//Negotiation
	public Texture image_RFA;
	/// <summary>
	/// Captions drawn under the negotiation buttons; OnGUI measures them to centre each caption
	/// horizontally.
	/// </summary>
	string str_RFA="Request for Assistance";
	int signal_DispatchRFA;
	public Texture image_Independence;
	string str_ApproveIndNat="Independence Approval";
	/// <summary>
	/// Set to 1 when the player approves independence; this slows intimacy decay, drops the war
	/// threshold from 42 to 2 and spares Earth the cease-fire penalty.
	/// </summary>
	public int approvedIndependentNationByEarth;
	public Texture image_CeaseFire;
	string str_OfferCeaseFire="Cease-Fire Offer";
	public Texture image_DeclareWar;
	string str_DeclareWar="Declaration of War";
	/// <summary>
	/// Becomes 1 once the player offers a cease-fire, which hides that button until a new war sets
	/// it back to 0.
	/// </summary>
	int signal_WinBySurrenderByEarth;

	public Texture image_TransparentButton;

	/// <summary>
	/// Gate for automatic independence; whenever it is 0, Development_VEN counts timeRI up to 89 s
	/// and sets it back to 1.
	/// </summary>
	int signal_ReadyForIndependence=1;
	float timeRI;
	float waitRI=89f;

	/// <summary>
	/// Event text doubles as event state: UEStatusUpdater, Development_VEN and OnTriggerEnter
	/// compare exact strings, so any wording change must match every comparison.
	/// </summary>
	public string colonyInformation=string.Empty;
	/// <summary>
	/// Relief counters; UEStatusUpdater resolves the matching shortage as soon as one is positive
	/// and then zeroes it.
	/// </summary>
	public int humanPlus;
	public int rationsPlus;
	public int mineralsPlus;
	public int energydrumPlus;
	public int spacemarinePlus;
	float timerUnexpected;
	/// <summary>
	/// A random colony event is rolled every 103 s while no event is pending.
	/// </summary>
	float waitingUnexpected=103f;
	int signal_ShowColonyInfo=1;
	public int unexpectedEvent;
	/// <summary>
	/// Multiplies every growth step; it goes negative while an event is unresolved, so growth steps
	/// then shrink the stats.
	/// </summary>
	float rateOfDevelopement=1f;
	/// <summary>
	/// 1 allows UnexpectedEvent to roll a new event, 0 blocks rolling until the current one is
	/// resolved.
	/// </summary>
	public int signal_UEventOvercame=1;
	public int sizeOfDispatchedArmy;
	float timeDA;
	/// <summary>
	/// Lifetime of the transient messages (asteroid, central gov attack, war ended) before
	/// UEStatusUpdater clears them.
	/// </summary>
	float waitDA=10f;

	float timeAttack;
	/// <summary>
	/// Rebel launch cadence: rockets every 8 s, fleet and bomber every 45 s.
	/// </summary>
	float waitAttack=8f;
	float timeDispatch;
	float waitDispatch=45f;

	/// <summary>
	/// Hides the satellites until requested and starts Venus as an uninhabited, loyal colony with
	/// intimacy 100 before building the GUI styles.
	/// </summary>
	void Start () {
		spaceCenter=GameObject.Find("SpaceCenter_GR").GetComponent<Ctrl_SpaceCenter_GR>();
		cameraPosition=GameObject.Find("MissionView_SC").GetComponent<Ctrl_View_GR>();
		missionManager=GameObject.Find("MissionManager_GR").GetComponent<MissionManager_GR>();
		missionClientUI=GameObject.Find("MissionClientUI_GR").GetComponent<MissionClientUI_GR>();
		earth=GameObject.Find("Earth_GR").GetComponent<Ctrl_Earth_GR>();
		venusCity=GameObject.Find("VenusCity_GR").GetComponent<VenusCity_GR>();

		venusSatellite1.SetActive(false);
		venusSatellite2.SetActive(false);
		venusSatellite3.SetActive(false);
		venusSatellite4.SetActive(false);
		venusSatellite5.SetActive(false);

		signal_HumanLandOnVEN=0;
		signal_IndependentNation=0;
		signal_IsRebel=0;
		signal_BeColony=0;
		intimacy_VEN=100;
		approvedIndependentNationByEarth=0;

		Init_GUI();
	}
	
	/// <summary>
	/// Off view 2 the panel is parked off-screen; on view 2 it slides 32 px per OnGUI call until
	/// reaching its target. With Screen.width 1600 and integer division, the title starts at
	/// -512+200-177 = -489 and stops at 200, which takes about 22 calls. The buttons rise 22 px per
	/// call from 1.3 to 0.8 of the screen height.
	/// </summary>
	private void PlanetInfoPosition()
	{
		if(cameraPosition.viewPosition!=2)
		{
			xPos_Title=Screen.width*-0.32f+Screen.width/8-(Screen.width/9);
			xPos_Info=Screen.width*-0.32f;
			yPos_Buttons=Screen.height*1.3f;
		}
		
		if(cameraPosition.viewPosition==2)
		{
			if(xPos_Title<Screen.width/8)
			{
				xPos_Title+=32f;
			}
			if(xPos_Info<Screen.width/9)
			{
				xPos_Info+=32f;
			}
			if(yPos_Buttons>Screen.height*8/10)
			{
				yPos_Buttons-=22f;
			}
		}
	}
	/// <summary>
	/// Font sizes scale with the screen height (title /15, info /25, negotiation /40) but are
	/// computed only once, in Start.
	/// </summary>
	void Init_GUI()
	{
		styleTitle=new GUIStyle();
		styleTitle.richText=true;
		styleTitle.fontSize=Screen.height/15;
		styleTitle.fontStyle=FontStyle.Bold;
		styleInfo=new GUIStyle();
		styleInfo.richText=true;
		styleInfo.fontSize=Screen.height/25;
		styleInfo.fontStyle=FontStyle.Bold;
		styleInfo.normal.textColor=Color.white;
		styleIntimacy=new GUIStyle();
		styleIntimacy.richText=true;
		styleIntimacy.fontSize=Screen.height/25;
		styleIntimacy.fontStyle=FontStyle.Bold;
		styleColonyInfo=new GUIStyle();
		styleColonyInfo.richText=true;
		styleColonyInfo.fontSize=Screen.height/25;
		styleColonyInfo.fontStyle=FontStyle.Bold;
		styleColonyInfo.normal.textColor=Color.red;
		styleColonyNegotiation1=new GUIStyle();
		styleColonyNegotiation1.richText=true;
		styleColonyNegotiation1.fontSize=Screen.height/40;
		styleColonyNegotiation1.fontStyle=FontStyle.Bold;
		styleColonyNegotiation1.normal.textColor=Color.white;
		styleColonyNegotiation2=new GUIStyle();
		styleColonyNegotiation2.richText=true;
		styleColonyNegotiation2.fontSize=Screen.height/40;
		styleColonyNegotiation2.fontStyle=FontStyle.Bold;
		styleColonyNegotiation2.normal.textColor=Color.white;
	}
	/// <summary>
	/// Runs on every GUI event, so colours, text sizes and the slide animation are all recomputed
	/// each call.
	/// </summary>
	void OnGUI() {
		PlanetInfoPosition();

		// Title colour follows the state: green for a colony, yellow for an independent nation,
		// red for a rebel at war.
		if(signal_IndependentNation==0)
		{
			styleTitle.normal.textColor=Color.green;
		}
		if(signal_IndependentNation==1&&signal_IsRebel==0)
		{
			styleTitle.normal.textColor=Color.yellow;
		}
		if(signal_IndependentNation==1&&signal_IsRebel==1)
		{
			styleTitle.normal.textColor=Color.red;
		}

		// Intimacy text is white above 65, yellow from 41 to 65 and red at 40 or below.
		if(intimacy_VEN>65)
		{
			styleIntimacy.normal.textColor=Color.white;
		}
		if(intimacy_VEN<=65&&intimacy_VEN>40)
		{
			styleIntimacy.normal.textColor=Color.yellow;
		}
		if(intimacy_VEN<=40)
		{
			styleIntimacy.normal.textColor=Color.red;
		}

		// Caption widths are measured so each caption can be centred on its button's x.
		GUIContent wordingSize_ApproveIndNat=new GUIContent(str_ApproveIndNat);
		Vector2 size_ApproveIndNat=styleColonyNegotiation1.CalcSize(wordingSize_ApproveIndNat);
		GUIContent wordingSize_DeclareWar=new GUIContent(str_DeclareWar);
		Vector2 size_DeclareWar=styleColonyNegotiation1.CalcSize(wordingSize_DeclareWar);
		GUIContent wordingSize_OfferCeaseFire=new GUIContent(str_OfferCeaseFire);
		Vector2 size_OfferCeaseFire=styleColonyNegotiation2.CalcSize(wordingSize_OfferCeaseFire);

		
		// Nothing is drawn after the mission ends or while a colony war is on.
		if(missionManager.missionEnded==0&&spaceCenter.colonyWarOn==0)
		{
			// WorldToScreenPoint uses a bottom-left origin, while GUI rects use top-left, hence
			// the Screen.height - y in every rect below.
			pos_PlanetImage=Camera.main.WorldToScreenPoint(transform.position);
			
			// When the planet is off-screen, an icon H/25 in size is pinned to the edge where the
			// line from screen centre to the planet leaves the screen. For a 1600x900 screen with
			// the planet at (-400,650), the slope is 200/-1200, so y = (-1/6)*(-800)+450+36 ≈ 619
			// and the icon is drawn at (0, 281).
			if(pos_PlanetImage.x<0f||pos_PlanetImage.x>Screen.width||pos_PlanetImage.y<0f||pos_PlanetImage.y>Screen.height)
			{
				if(pos_PlanetImage.x<0f)
				{
					pos_PlanetImage.x=0f;
					pos_PlanetImage.y=(Camera.main.WorldToScreenPoint(transform.position).y-Screen.height/2)/(Camera.main.WorldToScreenPoint(transform.position).x-Screen.width/2)*-(Screen.width/2)+Screen.height/2+Screen.height/25;
				}
				// The right edge is W - H/25 so the icon's full width stays visible.
				if(pos_PlanetImage.x>Screen.width-Screen.height/25)
				{
					pos_PlanetImage.x=Screen.width-Screen.height/25;
					pos_PlanetImage.y=(Camera.main.WorldToScreenPoint(transform.position).y-Screen.height/2)/(Camera.main.WorldToScreenPoint(transform.position).x-Screen.width/2)*(Screen.width-Screen.width/2)+Screen.height/2+Screen.height/25;
				}
				if(pos_PlanetImage.y<Screen.height/25)
				{
					pos_PlanetImage.y=Screen.height/25;
					pos_PlanetImage.x=(Camera.main.WorldToScreenPoint(transform.position).x-Screen.width/2)/(Camera.main.WorldToScreenPoint(transform.position).y-Screen.height/2)*(Screen.height/25-Screen.height/2)+Screen.width/2-Screen.height/25;
				}
				// The bottom projection can land past a corner, so x is clamped back onto the
				// screen here.
				if(pos_PlanetImage.y>Screen.height)
				{
					pos_PlanetImage.y=Screen.height;
					pos_PlanetImage.x=(Camera.main.WorldToScreenPoint(transform.position).x-Screen.width/2)/(Camera.main.WorldToScreenPoint(transform.position).y-Screen.height/2)*(Screen.height-Screen.height/2)+Screen.width/2-Screen.height/25;
					if(pos_PlanetImage.x<0f)
					{
						pos_PlanetImage.x=0f;
					}
					if(pos_PlanetImage.x>Screen.width-Screen.height/25)
					{
						pos_PlanetImage.x=Screen.width-Screen.height/25;
					}
				}
				rect_EdgeImage=new Rect(pos_PlanetImage.x,Screen.height-pos_PlanetImage.y,Screen.height/25,Screen.height/25);
				GUI.DrawTexture(rect_EdgeImage,image_Planet);
			}
			else
			{
				// Tag colour checks run in order and later ones override earlier ones: rebel red
				// beats independent yellow, which beats activated green or default white.
				if(cameraPosition.viewPosition==CameraView.Dcs)
				{
					GUIStyle planetTag=new GUIStyle();
					planetTag.richText=true;
					planetTag.fontSize=Screen.height/25;
					planetTag.fontStyle=FontStyle.BoldAndItalic;
					if(spaceCenter.signal_isActivatedVenus==0)
					{
						planetTag.normal.textColor=new Color(255,255,255);
					}
					if(spaceCenter.signal_isActivatedVenus==1)
					{
						planetTag.normal.textColor=new Color(0,255,0);
					}
					if(signal_IndependentNation==1&&signal_IsRebel==0)
					{
						planetTag.normal.textColor=new Color(255,255,0);
					}
					if(signal_IsRebel==1)
					{
						planetTag.normal.textColor=new Color(255,0,0);
					}
					GUI.Label(new Rect(pos_PlanetImage.x-Screen.height/20,Screen.height-pos_PlanetImage.y-Screen.height/10,Screen.height/20,Screen.height/20),"VENUS",planetTag);
					// Population bar width is H/10 scaled by population/100; population 50 on a
					// 900 px screen gives a 45 px bar.
					GUI.Label(new Rect(pos_PlanetImage.x-Screen.height/20,Screen.height-pos_PlanetImage.y-Screen.height/10+(Screen.height*2/50),(Screen.height/10)*(population_VEN/100),Screen.height/50),greenBar);
				}
			}

			// In world view a small icon and a gravity-range ring are centred on the planet, and
			// the tag fades with alphaPlanetTag.
			if(cameraPosition.viewPosition==CameraView.WorldView)
			{
				rect_WorldView=new Rect(pos_PlanetImage.x-Screen.height/90,Screen.height-pos_PlanetImage.y-Screen.height/90,Screen.height/45,Screen.height/45);
				GUI.Label(rect_WorldView,image_Planet);
				GUI.Label(new Rect(pos_PlanetImage.x-Screen.height/30,Screen.height-pos_PlanetImage.y-Screen.height/30,Screen.height/15,Screen.height/15),image_GravityRange);
				
				GUIStyle planetTag=new GUIStyle();
				planetTag.richText=true;
				planetTag.fontSize=Screen.height/55;
				planetTag.fontStyle=FontStyle.BoldAndItalic;
				if(spaceCenter.signal_isActivatedVenus==0)
				{
					planetTag.normal.textColor=new Color(255,255,255,alphaPlanetTag);
				}
				if(spaceCenter.signal_isActivatedVenus==1)
				{
					planetTag.normal.textColor=new Color(0,255,0,alphaPlanetTag);
				}
				if(signal_IndependentNation==1&&signal_IsRebel==0)
				{
					planetTag.normal.textColor=new Color(255,255,0,alphaPlanetTag);
				}
				if(signal_IsRebel==1)
				{
					planetTag.normal.textColor=new Color(255,0,0,alphaPlanetTag);
				}
				GUI.Label(new Rect(pos_PlanetImage.x-Screen.height/56,Screen.height-pos_PlanetImage.y-Screen.height/25,Screen.height/20,Screen.height/20),"VENUS",planetTag);
			}
			
			// View 2 shows the detail panel at the slide-in positions from PlanetInfoPosition.
			if(cameraPosition.viewPosition==2)
			{
				GUI.Label(new Rect(xPos_Title,Screen.height*6/20,Screen.height/10,Screen.height/10),"VENUS",styleTitle);
				GUI.Label(new Rect(xPos_Info,Screen.height*8/20,Screen.height/10,Screen.height/10),"Population:  "+population_VEN.ToString()+"M",styleInfo);
				GUI.Label(new Rect(xPos_Info,Screen.height*9/20,Screen.height/10,Screen.height/10),"Economic Power:  "+(int)ecoPower_VEN,styleInfo);
				GUI.Label(new Rect(xPos_Info,Screen.height*10/20,Screen.height/10,Screen.height/10),"Scientific Tech.:  "+(int)sciTech_VEN,styleInfo);
				GUI.Label(new Rect(xPos_Info,Screen.height*11/20,Screen.height/10,Screen.height/10),"Military Power:  "+(int)milPower_VEN,styleInfo);
				GUI.Label(new Rect(xPos_Info,Screen.height*12/20,Screen.height/10,Screen.height/10),"Intimacy: "+intimacy_VEN,styleIntimacy);
				if(signal_ShowColonyInfo==1&&signal_HumanLandOnVEN==1)
				{
					GUI.Label(new Rect(xPos_Info,Screen.height*13/20,Screen.height/10,Screen.height/10),colonyInformation,styleColonyInfo);
				}

				// An invisible button over the screen centre switches viewPosition to 22 unless
				// the client menu is open.
				if(missionClientUI.menuOn==false)
				{
					if(GUI.Button(new Rect(Screen.width*5/10-(Screen.height/16),Screen.height*5/10-Screen.height/16,Screen.height/8,Screen.height/8),new GUIContent(image_TransparentButton),new GUIStyle()))
					{
						cameraPosition.viewPosition=22;
					}
				}

				if(signal_HumanLandOnVEN==1)//Diplomatic Affairs
				{
					// Tax controls are shown only for a loyal colony with more than 0.5
					// population.
					if(signal_IndependentNation==0&&population_VEN>0.5f)
					{
						GUI.Label(new Rect(xPos_Info,Screen.height*14/20,Screen.height/10,Screen.height/10),"Taxation $"+(int)annualTaxPayment+"M",styleInfo);
						
						if(GUI.Button(new Rect(xPos_Info,Screen.height*15/20,Screen.width/18,Screen.width/18),new GUIContent(image_TaxationIncreasing),new GUIStyle()))
						{
							// Raising tax needs intimacy above 0 and costs 10–24 intimacy, since
							// the integer Range excludes its upper bound.
							if(intimacy_VEN>0)
							{
								rateOfTaxation+=1;
								intimacy_VEN-=UnityEngine.Random.Range(10,25);
							}
							spaceCenter.ButtonClickSound();
						}
						if(GUI.Button(new Rect(xPos_Info+Screen.width/15,Screen.height*15/20,Screen.width/18,Screen.width/18),new GUIContent(image_TaxationDecreasing),new GUIStyle()))
						{
							// Tax cannot go below 0; each step down wins back 2–4 intimacy.
							if(rateOfTaxation>=1)
							{
								rateOfTaxation-=1;
								intimacy_VEN+=UnityEngine.Random.Range(2,5);
							}
							spaceCenter.ButtonClickSound();
						}

						// Aid is offered only while some planet is at war and Venus military
						// exceeds 11. A click sets the flag that DispatchRFA turns into one launch
						// on the next Update, raises economy by 10% and military by 20% (50 to 55
						// and 40 to 48), and charges Earth 2600.
						if(spaceCenter.warringPlanets>0&&milPower_VEN>11)
						{
							if(GUI.Button(new Rect(Screen.width*5/10-Screen.width/26,yPos_Buttons,Screen.width/13,Screen.width/13),new GUIContent(image_RFA),new GUIStyle()))
							{
								signal_DispatchRFA=1;
								ecoPower_VEN+=ecoPower_VEN*0.1f;
								milPower_VEN+=milPower_VEN*0.2f;
								intimacy_VEN+=UnityEngine.Random.Range(10,16);
								earth.numSDF_EAR-=2600f;
								spaceCenter.ButtonClickSound();
							}
							GUI.Label(new Rect(Screen.width*5/10-size_ApproveIndNat.x/2,yPos_Buttons+Screen.height/10,Screen.width/4,Screen.width/4),str_RFA,styleColonyNegotiation1);
						}
					}
					if(signal_IndependentNation==1&&signal_IsRebel==0)
					{
						// Before approval the player gets both an approve button and a war button;
						// after approval only the war button remains, centred.
						if(approvedIndependentNationByEarth==0)
						{
							//Approval on Independent Nation
							if(GUI.Button(new Rect(Screen.width*4/10-Screen.width/26,yPos_Buttons,Screen.width/13,Screen.width/13),new GUIContent(image_Independence),new GUIStyle()))
							{
								approvedIndependentNationByEarth=1;
								spaceCenter.ButtonClickSound();
							}
							GUI.Label(new Rect(Screen.width*4/10-size_ApproveIndNat.x/2,yPos_Buttons+Screen.height/10,Screen.width/4,Screen.width/4),str_ApproveIndNat,styleColonyNegotiation1);
							//Declaration of War by Venus
							if(GUI.Button(new Rect(Screen.width*6/10-Screen.width/26,yPos_Buttons,Screen.width/13,Screen.width/13),new GUIContent(image_DeclareWar),new GUIStyle()))
							{
								// The player can start the war directly, without the automatic
								// conditions in Development_VEN and without raising countWar.
								signal_IsRebel=1;
								signal_WinBySurrenderByEarth=0;
								approvedIndependentNationByEarth=0;
								spaceCenter.ButtonClickSound();
								venusCity.Init_RebelsOnCities();
							}
							GUI.Label(new Rect(Screen.width*6/10-size_DeclareWar.x/2,yPos_Buttons+Screen.height/10,Screen.width/4,Screen.width/4),str_DeclareWar,styleColonyNegotiation1);
						}
						else
						{
							//Declaration of War by Venus
							if(GUI.Button(new Rect(Screen.width*5/10-Screen.width/26,yPos_Buttons,Screen.width/13,Screen.width/13),new GUIContent(image_DeclareWar),new GUIStyle()))
							{
								signal_IsRebel=1;
								signal_WinBySurrenderByEarth=0;
								approvedIndependentNationByEarth=0;
								spaceCenter.ButtonClickSound();
								venusCity.Init_RebelsOnCities();
							}
							GUI.Label(new Rect(Screen.width*5/10-size_DeclareWar.x/2,yPos_Buttons+Screen.height/10,Screen.width/4,Screen.width/4),str_DeclareWar,styleColonyNegotiation1);
						}
					}
					// Cease-fire is offered only during a rebellion that has not already been
					// settled by a cease-fire.
					if(signal_IndependentNation==1&&signal_IsRebel==1&&signal_WinBySurrenderByEarth==0)
					{
						if(GUI.Button(new Rect(Screen.width/2-Screen.width/26,yPos_Buttons,Screen.width/13,Screen.width/13),new GUIContent(image_CeaseFire),new GUIStyle()))
						{
							// Venus stays independent (signal_IndependentNation remains 1) but
							// stops being a rebel; intimacy gains 70–74.
							signal_WinBySurrenderByEarth=1;
							signal_IsRebel=0;
							signal_ShowColonyInfo=1;
							intimacy_VEN+=UnityEngine.Random.Range(70,75);//Alien invasion event is same with this case.

							// Without prior approval Earth loses 80–91% of its funds, so 10000 at
							// 0.85 leaves 1500, and all four Earth tech levels fall back to 1 with
							// their max flags cleared.
							if(approvedIndependentNationByEarth==0)
							{
								earth.numSDF_EAR-=earth.numSDF_EAR*UnityEngine.Random.Range(0.8f,0.91f);
								earth.levelGuideTech=1;
								earth.levelSolarPowerTech=1;
								earth.levelSpaceBattleshipUpgrading=1;
								earth.levelSpaceFleetUpgrading=1;
								earth.isMaxLevelGuide=0;
								earth.isMaxLevelSolar=0;
								earth.isMaxLevelArmada=0;
								earth.isMaxLevelFleet=0;
							}
							spaceCenter.ButtonClickSound();
							colonyInformation=string.Empty;
							venusCity.RebelArmyReset();
						}
						GUI.Label(new Rect(Screen.width/2-size_OfferCeaseFire.x/2,yPos_Buttons+Screen.height/10,Screen.width/4,Screen.height/10),str_OfferCeaseFire,styleColonyNegotiation2);
					}
				}
			}
		}
	}

	/// <summary>
	/// Called every frame from Update; growth and the political triggers run only while humans are
	/// on Venus.
	/// </summary>
	public void Development_VEN()
	{
		if(signal_HumanLandOnVEN==1)
		{
			timerPop+=Time.deltaTime;
			timerEco+=Time.deltaTime;
			timerSci+=Time.deltaTime;
			timerMil+=Time.deltaTime;
			// The 5–15 increments are rolled every frame but used only by a timer that fires.
			int numberPop=UnityEngine.Random.Range(5,16);
			int numberEco=UnityEngine.Random.Range(5,16);
			int numberSci=UnityEngine.Random.Range(5,16);
			int numberMil=UnityEngine.Random.Range(5,16);
			// Civil war freezes growth while the timers keep counting, so once it ends every stat
			// whose 30 s has passed grows on the next frame.
			if(colonyInformation!="Out break of Civil War")
			{
				if(timerPop>waitingPop*featureValuePop_VEN)
				{
					// At 96 or more, growth drops to a fraction: one fifth for population, a third
					// for economy and science, half for military. A roll of 10 at rate 1 gives +10
					// below 96 and +2 above; at rate -0.2 it gives -2.
					if(population_VEN<96)
					{
						population_VEN+=numberPop*rateOfDevelopement;
					}
					else
					{
						population_VEN+=numberPop*rateOfDevelopement*1f/5f;
					}
					timerPop=0;
				}
				if(timerEco>waitingEco*featureValueEco_VEN)
				{
					if(ecoPower_VEN<96)
					{
						ecoPower_VEN+=numberEco*rateOfDevelopement;
					}
					else
					{
						ecoPower_VEN+=numberEco*rateOfDevelopement*1f/3f;
					}
					timerEco=0;
				}
				if(timerSci>waitingSci*featureValueSci_VEN)
				{
					if(sciTech_VEN<96)
					{
						sciTech_VEN+=numberSci*rateOfDevelopement;
					}
					else
					{
						sciTech_VEN+=numberSci*rateOfDevelopement*1f/3f;
					}
					timerSci=0;
				}
				if(timerMil>waitingMil*featureValueMil_VEN)
				{
					if(milPower_VEN<96)
					{
						milPower_VEN+=numberMil*rateOfDevelopement;
					}
					else
					{
						milPower_VEN+=numberMil*rateOfDevelopement*1f/2f;
					}
					
					// Each military tick also erodes intimacy by 3–4, or by 1–2 after approval,
					// then clamps it to 0..100.
					if(intimacy_VEN>0&&approvedIndependentNationByEarth==0)
					{
						intimacy_VEN-=UnityEngine.Random.Range(3,5);
					}
					if(intimacy_VEN>0&&approvedIndependentNationByEarth==1)
					{
						intimacy_VEN-=UnityEngine.Random.Range(1,3);
					}
					if(intimacy_VEN<0)
					{
						intimacy_VEN=0;
					}
					if(intimacy_VEN>100)
					{
						intimacy_VEN=100;
					}
					timerMil=0;
				}
			}

			// Automatic independence needs the four-stat average above 42*countIndependence,
			// intimacy under 33 and military above 89*countIndependence. On the first time, stats
			// of 60/50/40/95 average 61.25 > 42 and military 95 > 89, so it triggers if intimacy
			// is under 33.
			if(signal_IndependentNation==0&&signal_ReadyForIndependence==1
			   &&(population_VEN+ecoPower_VEN+sciTech_VEN+milPower_VEN)/4>42*countIndependence
			   &&intimacy_VEN<33&&milPower_VEN>(89*countIndependence))
			{
				DeclareIndependence();
			}

			//Watch it! Precondition for Venus considered War is important.
			if(signal_ReadyForIndependence==0)
			{
				// While readiness is 0 it returns to 1 after 89 s of landed time.
				timeRI+=Time.deltaTime;
				if(timeRI>waitRI)
				{
					signal_ReadyForIndependence=1;
					timeRI=0;
				}
			}

			// Intimacy must fall below 42, or below 2 after approval, with military above
			// 101*countWar and fewer than two planets already at war.
			if(signal_IndependentNation==1&&
			   intimacy_VEN<(42-(approvedIndependentNationByEarth*40))&&
			   milPower_VEN>countWar*101&&//Venus becomes powerful relatively.
			   spaceCenter.warringPlanets<2&&
			   signal_IsRebel==0)
			{
				DeclareWarToGov();
			}
		}

		//Vanishing
		if(signal_HumanLandOnVEN==1&&population_VEN<=0)
		{
			PlanetReset();
		}

		// Final floor on intimacy, which also catches drops made by the tax button.
		if(intimacy_VEN<0)
		{
			intimacy_VEN=0;
		}
	}

	/// <summary>
	/// Raises the space center's colony banner and hides its incoming and nuclear alerts;
	/// countIndependence+1 doubles the next thresholds, and any earlier approval is withdrawn.
	/// </summary>
	private void DeclareIndependence()
	{
		spaceCenter.alphaColonyAssert=1f;
		spaceCenter.alphaIncoming=0f;
		spaceCenter.alphaNuclear=0f;
		spaceCenter.str_ColonyAssert="The VENUS declares the INDEPENDENT NATION";
		signal_IndependentNation=1;
		countIndependence+=1;
		approvedIndependentNationByEarth=0;
	}
	/// <summary>
	/// Enters the rebel state, hides the colony info line, zeroes intimacy and spawns rebels on the
	/// cities.
	/// </summary>
	private void DeclareWarToGov()
	{
		signal_IsRebel=1;
		signal_ShowColonyInfo=0;
		colonyInformation="During the Battle";
		signal_UEventOvercame=1;
		spaceCenter.alphaColonyAssert=1f;
		spaceCenter.alphaIncoming=0f;
		spaceCenter.alphaNuclear=0f;
		spaceCenter.str_ColonyAssert="The VENUS declares the WAR to Earth Gov.";
		intimacy_VEN=0;

		// After this, the next automatic war needs military above 202.
		countWar+=1;
		signal_WinBySurrenderByEarth=0;
		venusCity.Init_RebelsOnCities();
	}

	/// <summary>
	/// Rolls events only for a landed, loyal, peaceful colony with no pending event, once every 103
	/// s.
	/// </summary>
	private void UnexpectedEvent()
	{
		int numUnexpectedEvent=0;
		if(signal_HumanLandOnVEN==1&&signal_IndependentNation==0&&signal_IsRebel==0&&
		   signal_UEventOvercame==1)
		{
			timerUnexpected+=Time.deltaTime;
			if(timerUnexpected>waitingUnexpected)
			{
				// Range(0,22) yields 0–21. Values 1–9 start an event (9 in 22, two of them civil
				// war), while 0, 10 and 11–21 clear the text and warning.
				numUnexpectedEvent=UnityEngine.Random.Range(0,22);
				switch(numUnexpectedEvent)
				{
					case 0:
						colonyInformation=string.Empty;
						spaceCenter.signal_WarningOnVenus=0;
						signal_UEventOvercame=1;
						break;
					case 1:
						colonyInformation="Engineer Shortage";
						spaceCenter.signal_WarningOnVenus=1;
						signal_UEventOvercame=0;
						break;
					case 2:
						colonyInformation="Scientist Shortage";
						spaceCenter.signal_WarningOnVenus=1;
						signal_UEventOvercame=0;
						break;
					case 3:
						colonyInformation="Food Shortage";
						spaceCenter.signal_WarningOnVenus=1;
						signal_UEventOvercame=0;
						break;
					case 4:
						colonyInformation="Resources Shortage";
						spaceCenter.signal_WarningOnVenus=1;
						signal_UEventOvercame=0;
						break;
					case 5:
						colonyInformation="Energy Shortage";
						spaceCenter.signal_WarningOnVenus=1;
						signal_UEventOvercame=0;
						break;
					case 6:
						colonyInformation="Gasoline Shortage";
						spaceCenter.signal_WarningOnVenus=1;
						signal_UEventOvercame=0;
						break;
					case 7:
						colonyInformation="Gas Shortage";
						spaceCenter.signal_WarningOnVenus=1;
						signal_UEventOvercame=0;
						break;
					case 8:
						colonyInformation="Out break of Civil War";
						spaceCenter.signal_WarningOnVenus=1;
						// Civil war spawns rebels on the cities; UEStatusUpdater ends it only when
						// their troops are gone.
						venusCity.Init_RebelsOnCities();
						signal_UEventOvercame=0;
						break;
					case 9:
						colonyInformation="Out break of Civil War";
						spaceCenter.signal_WarningOnVenus=1;
						venusCity.Init_RebelsOnCities();
						signal_UEventOvercame=0;
						break;
					case 10:
						colonyInformation=string.Empty;
						spaceCenter.signal_WarningOnVenus=0;
						signal_UEventOvercame=1;
						break;
					default:
						colonyInformation=string.Empty;
						spaceCenter.signal_WarningOnVenus=0;
						signal_UEventOvercame=1;
						break;
				}
				timerUnexpected=0;
			}
		}

		//Test program#
		if(Input.GetKeyDown(KeyCode.C))
		{
			sizeOfDispatchedArmy+=10;
		}
	}

	/// <summary>
	/// Runs right after UnexpectedEvent each frame and turns the event text into a development
	/// rate, the warning flag and resolution.
	/// </summary>
	private void UEStatusUpdater()
	{
		//Reset Env*****
		if(colonyInformation=="Asteroids Collision"||colonyInformation=="Attacked by Central Gov."||colonyInformation=="War Ended")
		{
			// The three transient messages share timeDA and clear after 10 s.
			timeDA+=Time.deltaTime;
			if(timeDA>waitDA)
			{
				colonyInformation=string.Empty;
				if(spaceCenter.signal_WarningOnVenus==1)
				{
					spaceCenter.signal_WarningOnVenus=0;
				}
				timeDA=0;
			}
		}
		/////////////////Env*****
		if(colonyInformation!=string.Empty)
		{
			// Any remaining text re-raises the space center warning every frame.
			spaceCenter.signal_WarningOnVenus=1;
		}
		// No event, or an alien invasion, restores normal growth, discards relief counters and
		// allows new rolls.
		if(colonyInformation==string.Empty||colonyInformation=="Aliens Invasion")
		{
			humanPlus=0;
			rationsPlus=0;
			mineralsPlus=0;
			energydrumPlus=0;
			signal_UEventOvercame=1;
			rateOfDevelopement=1f;
		}
		// Engineer and scientist shortages both resolve with humanPlus; until then growth runs at
		// -0.2, so a roll of 10 takes 2 off a stat.
		if(colonyInformation=="Engineer Shortage"||colonyInformation=="Scientist Shortage")
		{
			if(humanPlus>0)
			{
				colonyInformation=string.Empty;
				humanPlus=0;
				rateOfDevelopement=1f;
				signal_UEventOvercame=1;
			}
			else
			{
				rateOfDevelopement=-0.2f;
			}
		}
		if(colonyInformation=="Food Shortage")
		{
			if(rationsPlus>0)
			{
				colonyInformation=string.Empty;
				rationsPlus=0;
				rateOfDevelopement=1f;
				signal_UEventOvercame=1;
			}
			else
			{
				rateOfDevelopement=-0.5f;
			}
		}
		if(colonyInformation=="Resources Shortage")
		{
			if(mineralsPlus>0)
			{
				colonyInformation=string.Empty;
				mineralsPlus=0;
				rateOfDevelopement=1f;
				signal_UEventOvercame=1;
			}
			else
			{
				rateOfDevelopement=-0.2f;
			}
		}
		if(colonyInformation=="Energy Shortage")
		{
			if(energydrumPlus>0)
			{
				colonyInformation=string.Empty;
				energydrumPlus=0;
				rateOfDevelopement=1f;
				signal_UEventOvercame=1;
			}
			else
			{
				rateOfDevelopement=-0.1f;
			}
		}
		// Gasoline and gas shortages are resolved by the same energydrumPlus counter as energy.
		if(colonyInformation=="Gasoline Shortage")
		{
			if(energydrumPlus>0)
			{
				colonyInformation=string.Empty;
				energydrumPlus=0;
				rateOfDevelopement=1f;
				signal_UEventOvercame=1;
			}
			else
			{
				rateOfDevelopement=-0.1f;
			}
		}
		if(colonyInformation=="Gas Shortage")
		{
			if(energydrumPlus>0)
			{
				colonyInformation=string.Empty;
				energydrumPlus=0;
				rateOfDevelopement=1f;
				signal_UEventOvercame=1;
			}
			else
			{
				rateOfDevelopement=-0.1f;
			}
		}

		// Civil war ends when the rebel troops of all nine cities sum to zero or less.
		if(colonyInformation=="Out break of Civil War")
		{
			if(venusCity.city_1_NumRebTroops+venusCity.city_2_NumRebTroops+venusCity.city_3_NumRebTroops+venusCity.city_4_NumRebTroops+venusCity.city_5_NumRebTroops+
			   venusCity.city_6_NumRebTroops+venusCity.city_7_NumRebTroops+venusCity.city_8_NumRebTroops+venusCity.city_9_NumRebTroops<=0)
			{
				colonyInformation=string.Empty;
				spacemarinePlus=0;
				rateOfDevelopement=1f;
				signal_UEventOvercame=1;
			}
			else
			{
				rateOfDevelopement=-0.7f;
			}
		}
	}

	/// <summary>
	/// The payment is recomputed each frame so the label tracks economy and rate; it is credited
	/// every 30 s and only while Venus is a colony.
	/// </summary>
	public void TaxPayment()
	{
		if(signal_IndependentNation==0)
		{
			annualTaxPayment=ecoPower_VEN*rateOfTaxation*1;
		}
		else
		{
			annualTaxPayment=0f;
		}
		timeForTax+=Time.deltaTime;
		if(timeForTax>waitForTax)
		{
			if(signal_IndependentNation==0)
			{
			earth.numSDF_EAR+=annualTaxPayment;
			}
			timeForTax=0;
		}
	}

	/// <summary>
	/// While Venus is a rebel and no colony war is on, intimacy is held at 0 and attacks are
	/// launched on timers.
	/// </summary>
	public void AttackTheGov()
	{
		//Venus attacks the earth.
		if(signal_IsRebel==1&&spaceCenter.colonyWarOn==0)
		{
			intimacy_VEN=0;
			timeAttack+=Time.deltaTime;

			// Every 8 s, three rockets cost 1 military (needs more than 5); every 45 s, a fleet
			// and a bomber cost 4 (needs more than 25). Military 30 thus funds one fleet wave and
			// then rockets only.
			if(milPower_VEN>5&&timeAttack>waitAttack)
			{
				milPower_VEN-=1;
				Instantiate(rocket,launchPoint.position,launchPoint.rotation);
				Instantiate(rocket,launchPoint.position,launchPoint.rotation);
				Instantiate(rocket,launchPoint.position,launchPoint.rotation);
				spaceCenter.alphaNuclear=1;
				timeAttack=0;
			}
			timeDispatch+=Time.deltaTime;
			if(milPower_VEN>25&&timeDispatch>waitDispatch)
			{
				milPower_VEN-=4;
				Instantiate(rebelfleet,launchfleetPoint.position,launchfleetPoint.rotation);
				Instantiate(rebelBomber,launchbomberPoint.position,launchbomberPoint.rotation);
				timeDispatch=0;
			}

		}
		
		//Test#
		if(Input.GetKey (KeyCode.P)||Input.touchCount==8)
		{
			signal_HumanLandOnVEN=1;
			signal_IndependentNation=1;
			signal_IsRebel=1;
			population_VEN=UnityEngine.Random.Range(131,167);
			ecoPower_VEN=UnityEngine.Random.Range(131,167);
			sciTech_VEN=UnityEngine.Random.Range(131,167);
			milPower_VEN=UnityEngine.Random.Range(131,167);
			countIndependence=2;
			countWar=2;
			DeclareWarToGov();
			approvedIndependentNationByEarth=0;
			signal_WinBySurrenderByEarth=0;
			venusCity.Init_RebelsOnCities();
		}
		
		// Held O adds 50 to each stat every frame.
		if(Input.GetKey (KeyCode.O))
		{
			signal_HumanLandOnVEN=1;
			signal_IndependentNation=1;
			signal_IsRebel=0;
			population_VEN+=50;
			ecoPower_VEN+=50;
			sciTech_VEN+=50;
			milPower_VEN+=50;
		}
	}

	/// <summary>
	/// Spawns one aid fleet per request and clears the flag; pressing K requests another.
	/// </summary>
	private void DispatchRFA()
	{
		if(signal_DispatchRFA==1)
		{
			Instantiate(colonyRFA,launchfleetPoint.position,launchfleetPoint.rotation);
			signal_DispatchRFA=0;
		}
		//Test#
		if(Input.GetKeyDown(KeyCode.K))
		{
			signal_DispatchRFA=1;
		}
	}

	/// <summary>
	/// Collision effects depend on the other object's tag, and for rockets also on its name and the
	/// rebel state.
	/// </summary>
	void OnTriggerEnter(Collider other) 
	{
		// Asteroids take 1 or 2 off population, economy and science. The message is set only if no
		// event text is present, so a pending shortage is kept. Hitting a planet with no
		// population ruins it instead.
		if(other.gameObject.tag=="Asteroid")
		{
			if(population_VEN>0)
			{
				float numAsteroidPop=UnityEngine.Random.Range(1,3);
				float numAsteroidEco=UnityEngine.Random.Range(1,3);
				float numAsteroidSci=UnityEngine.Random.Range(1,3);
				population_VEN-=numAsteroidPop;
				ecoPower_VEN-=numAsteroidEco;
				sciTech_VEN-=numAsteroidSci;
				if(signal_HumanLandOnVEN==1)
				{
					signal_ShowColonyInfo=1;
					if(colonyInformation==string.Empty)
					{
						colonyInformation="Asteroids Collision";
					}
				}
			}
			else
			{
				PlanetReset();
			}
			spaceCenter.signal_WarningOnVenus=1;
		}

		// Aliens take 1–4 off each stat and overwrite the event text; a rebel Venus is forced into
		// a cease-fire.
		if(other.gameObject.tag=="Alien")
		{
			if(population_VEN>0)
			{
				float numberDC=UnityEngine.Random.Range(1,5);
				float numberDC1=UnityEngine.Random.Range(1,5);
				float numberDC2=UnityEngine.Random.Range(1,5);
				population_VEN-=numberDC;
				ecoPower_VEN-=numberDC1;
				sciTech_VEN-=numberDC2;
				if(signal_HumanLandOnVEN==1)
				{
					colonyInformation="Aliens Invasion";
					if(signal_IsRebel==1)
					{
						CeasfireByAlienInvasion();
					}
				}
			}
			else
			{
				PlanetReset();
			}
			spaceCenter.signal_WarningOnVenus=1;
		}

		// Only the named nuclear missile clones hurt a non-rebel Venus: population drops 5% and
		// intimacy 70%, e.g. 100 to 95 and 80 to 24.
		if(other.gameObject.tag=="Rocket"&&signal_IsRebel==0)
		{
			if(other.gameObject.name=="NuclearMissile_GR(Clone)"||other.gameObject.name=="NuclearMissileGuidedToMars_GR(Clone)"
			   ||other.gameObject.name=="NuclearMissileGuidedToMoon_GR(Clone)"||other.gameObject.name=="NuclearMissileGuidedToMercury_GR(Clone)"
			   ||other.gameObject.name=="NuclearMissileGuidedToVenus_GR(Clone)")
			{
				population_VEN-=population_VEN*0.05f;
				intimacy_VEN-=intimacy_VEN*0.7f;
				if(signal_HumanLandOnVEN==1)
				{
					colonyInformation="Attacked by Central Gov.";
				}
			}
		}

		// Against a rebel Venus with population above 13, each hit takes 1 off population, economy
		// and science and (1+1)*1.15 = 2.3 off military.
		if(other.gameObject.tag=="Rocket"&&signal_IsRebel==1)
		{
			if(population_VEN>13)
			{
				float numberDC3=UnityEngine.Random.Range(3,6);
				float numberDC4=UnityEngine.Random.Range(3,6);
				float numberDC5=UnityEngine.Random.Range(3,6);
				if(signal_IsRebel==1)
				{
					numberDC3=1;
					numberDC4=1;
					numberDC5=1;
				}
				population_VEN-=numberDC3;
				ecoPower_VEN-=numberDC4;
				sciTech_VEN-=numberDC5;
				milPower_VEN-=(numberDC4+numberDC5)*1.15f;
				
				if(signal_HumanLandOnVEN==1)
				{
					colonyInformation="Attacked by Central Gov.";
				}
			}
			if(population_VEN<=0)
			{
				PlanetReset();
			}
			// A stat average under 10 or military under 27 shows the domination banner; military
			// 28 drops to 25.7 after one hit and triggers it.
			if((population_VEN+ecoPower_VEN+sciTech_VEN)/3<10||milPower_VEN<27)
			{
				DominatedSpaceMilitaryPower();
			}
		}

	}

	/// <summary>
	/// Wipes the stats and political flags, announces the ruin through the space center and resets
	/// both armies on the cities.
	/// </summary>
	private void PlanetReset()
	{
		population_VEN=0;
		ecoPower_VEN=0;
		sciTech_VEN=0;
		milPower_VEN=0;
		intimacy_VEN=0;
		
		signal_IsRebel=0;
		signal_IndependentNation=0;
		signal_HumanLandOnVEN=0;

		colonyInformation=string.Empty;
		rateOfDevelopement=1f;
		
		spaceCenter.str_ColonyRuin="The VENUS Colony is Ruined";
		spaceCenter.signal_ColonyRuin=1;

		venusCity.GovArmyReset();
		venusCity.RebelArmyReset();
	}

	/// <summary>
	/// The banner is flashed only when its text changes, so repeated hits do not keep resetting its
	/// alpha.
	/// </summary>
	public void DominatedSpaceMilitaryPower()
	{
		if(spaceCenter.str_ColonyAssert!="Dominated the Space Military Power of Venus")
		{
			spaceCenter.alphaColonyAssert=1f;
			spaceCenter.str_ColonyAssert="Dominated the Space Military Power of Venus";
		}
	}

	/// <summary>
	/// Returns Venus to a loyal colony with zero military and intimacy, marks it activated again
	/// and clears the rebels.
	/// </summary>
	public void SurrenderToGov()
	{
		signal_IndependentNation=0;
		signal_IsRebel=0;
		signal_ShowColonyInfo=1;
		approvedIndependentNationByEarth=0;
		signal_WinBySurrenderByEarth=0;
		intimacy_VEN=0;
		milPower_VEN=0;
		spaceCenter.alphaColonyAssert=1f;
		spaceCenter.alphaIncoming=0f;
		spaceCenter.alphaNuclear=0f;
		spaceCenter.str_ColonyAssert="The VENUS Surrender";
		spaceCenter.signal_isActivatedVenus=1;
		signal_UEventOvercame=1;
		
		venusCity.RebelArmyReset();
	}

	/// <summary>
	/// Ends a rebellion without Earth penalties; the 81–94 intimacy gain can exceed 100 until the
	/// next military tick clamps it.
	/// </summary>
	public void CeasfireByAlienInvasion()
	{
		signal_IsRebel=0;
		intimacy_VEN+=UnityEngine.Random.Range(81,95);
		signal_ShowColonyInfo=1;
		colonyInformation=string.Empty;
		signal_WinBySurrenderByEarth=0;
		signal_UEventOvercame=1;
		venusCity.RebelArmyReset();
	}

	public void LaunchTheTR()
	{
		// Spawns one transport rocket at the fleet launch point per call.
		Instantiate(transportRocketToEarth,launchfleetPoint.position,launchfleetPoint.rotation);
	}
	/// <summary>
	/// RotateAround also turns the planet, so the extra -1.1× spin leaves a net spin of -0.1× the
	/// orbit rate; at 10 deg/s the planet orbits at 10 deg/s and spins at -1 deg/s.
	/// </summary>
	void FixedUpdate()
	{
		transform.RotateAround(target.position,Vector3.forward,Time.deltaTime*rotationVelocity);
		transform.Rotate(0,0,Time.deltaTime*rotationVelocity*-1.1f);
	}
	void Update () {

		//Test code#
		if(Input.GetKeyDown(KeyCode.T))
		{
			signal_IndependentNation=1;
		}
		if(Input.GetKeyUp(KeyCode.T))
		{
			signal_IndependentNation=0;
		}
		//Sending the data of population on Venus
		if(signal_IndependentNation==1)
		{
			spaceCenter.signal_isActivatedVenus=0;
		}
		spaceCenter.numPopulationOnVenus=population_VEN;
		// Satellite setup runs once: the count rises by 5, the five objects appear and the station
		// flag blocks a repeat.
		if(signal_IsActivated_SpaceStation==0)
		{
			if(signal_OrbitSatelliteOnVenus==1)
			{
				//Space Center_GR-Venus--
				spaceCenter.numSatelliteOnVenus+=5;
				venusSatellite1.SetActive(true);
				venusSatellite2.SetActive(true);
				venusSatellite3.SetActive(true);
				venusSatellite4.SetActive(true);
				venusSatellite5.SetActive(true);
				signal_IsActivated_SpaceStation=1;
				signal_OrbitSatelliteOnVenus=0;
			}
		}

		// Order matters: UnexpectedEvent may set text that UEStatusUpdater turns into a rate in
		// the same frame, so Development_VEN uses the rate from the previous frame.
		Development_VEN();
		UnexpectedEvent();
		UEStatusUpdater();
		TaxPayment();
		AttackTheGov();
		DispatchRFA();
	}
}
