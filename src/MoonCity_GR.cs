/*
 * Runs the Moon colony map and its city battles in a Unity scene. On the map view (11), Update
 * reads keys, mouse and touch and routes a picked city to its DoCity method. It then calls a fixed
 * chain of steps: settle mission results, check for the end of the civil war, recompute each
 * city's war and occupation flags, tally them, and spawn government and rebel units while a battle
 * view (111 to 119) is open. OnGUI draws the city markers, stats and mode buttons on the map and a
 * unit production panel in battle, and only writes signal fields that Update consumes. The nine
 * cities are kept in parallel sets of numbered fields.
 */
using UnityEngine;

/// <summary>
/// Every per-city counter is a separate numbered field, so a change to one city's rule has to be
/// repeated in each of the nine copies of the block it lives in.
/// </summary>
public class MoonCity_GR : MonoBehaviour {
	
	/// <summary>
	/// Found by object name in Start. Update and OnGUI read through these references every frame,
	/// so SpaceCenter_GR, MissionView_SC, MissionManager_GR, MissionClientUI_GR and Moon_GR must
	/// exist and be active when Start runs.
	/// </summary>
	private Ctrl_SpaceCenter_GR spaceCenter;
	private Ctrl_View_GR view;
	private MissionManager_GR missionManager;
	private MissionClientUI_GR missionClientUI;
	private Ctrl_Moon_GR moon;
	// City Name
	public string str_City_1;
	/// <summary>
	/// Measured once in Init_GUI so each label can be centred under its marker; a name changed
	/// after Start keeps the old measured width.
	/// </summary>
	public string str_City_2;
	public string str_City_3;
	public string str_City_4;
	public string str_City_5;
	public string str_City_6;
	public string str_City_7;
	public string str_City_8;
	public string str_City_9;
	// City Points
	public Transform point_City_1;
	/// <summary>
	/// Projected to screen space on every OnGUI pass while the map is shown, so each marker follows
	/// its transform as the camera moves.
	/// </summary>
	public Transform point_City_2;
	public Transform point_City_3;
	public Transform point_City_4;
	public Transform point_City_5;
	public Transform point_City_6;
	public Transform point_City_7;
	public Transform point_City_8;
	public Transform point_City_9;
	// City Image Buttons	
	private Texture image_City_1;
	private Texture image_City_2;
	private Texture image_City_3;
	private Texture image_City_4;
	private Texture image_City_5;
	private Texture image_City_6;
	private Texture image_City_7;
	private Texture image_City_8;
	private Texture image_City_9;
	// City Images
	public Texture image_City_Large;
	/// <summary>
	/// Marker art chosen in OnGUI: cities 1 and 7 draw Large, city 2 draws Capital, cities 3, 4 and
	/// 8 draw Middle, and cities 5, 6 and 9 draw Small.
	/// </summary>
	public Texture image_City_Middle;
	public Texture image_City_Small;
	public Texture image_City_Capital;
	// Colony Stats
	public Texture image_DoingWar;
	public Texture image_UnitIncreasing;
	public Texture image_UnitDecreasing;
	private Texture image_City_GovTroops_1;
	private Texture image_City_GovTroops_2;
	private Texture image_City_GovTroops_3;
	private Texture image_City_GovTroops_4;
	private Texture image_City_GovTroops_5;
	private Texture image_City_GovTroops_6;
	private Texture image_City_GovTroops_7;
	private Texture image_City_GovTroops_8;
	private Texture image_City_GovTroops_9;
	private Texture image_City_RebTroops_1;
	private Texture image_City_RebTroops_2;
	private Texture image_City_RebTroops_3;
	private Texture image_City_RebTroops_4;
	private Texture image_City_RebTroops_5;
	private Texture image_City_RebTroops_6;
	private Texture image_City_RebTroops_7;
	private Texture image_City_RebTroops_8;
	private Texture image_City_RebTroops_9;
	public Texture image_GovTroops;
	public Texture image_RebTroops;
	public Texture image_TransparentButton;
	public Texture image_DownArrow;
	/// <summary>
	/// CityImageConverter reassigns these every frame from the General texture (mode on) or the
	/// Small texture (mode off) of the same action, so only the public pairs below need values in
	/// the Inspector.
	/// </summary>
	private Texture image_ColonyAttack;			
	private Texture image_ColonyMove;				
	private Texture image_ColonyFallback;
	public Texture image_ColonyAttackGeneral;				
	public Texture image_ColonyMoveGeneral;				
	public Texture image_ColonyFallbackGeneral;	
	public Texture image_ColonyAttackSmall;				
	public Texture image_ColonyMoveSmall;					
	public Texture image_ColonyFallbackSmall;
	// Colony Warfare
	private int signal_City_1_DoingWar;
	/// <summary>
	/// War flags hold 0 or 1 and are summed as plain ints in CityInfoUpdater. ColonyStatusUpdater
	/// sets a city's flag to 1 whenever both sides have troops there.
	/// </summary>
	private int signal_City_2_DoingWar;
	private int signal_City_3_DoingWar;
	private int signal_City_4_DoingWar;
	private int signal_City_5_DoingWar;
	private int signal_City_6_DoingWar;
	private int signal_City_7_DoingWar;
	private int signal_City_8_DoingWar;
	private int signal_City_9_DoingWar;
	/// <summary>
	/// Rebuilt from the per-city flags each frame by CityInfoUpdater and shown in the map stats
	/// column.
	/// </summary>
	private int numWarringCities;
	private int signal_CityAttackOn;
	/// <summary>
	/// Map action modes armed by the three buttons in OnGUI and consumed when a city is picked.
	/// Each button and each DoCity branch clears the other two modes, so at most one of them is 1
	/// at a time.
	/// </summary>
	private int signal_CityMoveOn;
	private int signal_CityFallbackOn;
	private int signal_City1_GovOccupation;
	/// <summary>
	/// 1 when only the government side has troops in the city. ColonyStatusUpdater recomputes it
	/// each frame from the troop counts, and MissionStatusUpdater reads it so that troops are added
	/// to the ops pool only once.
	/// </summary>
	private int signal_City2_GovOccupation;
	private int signal_City3_GovOccupation;
	private int signal_City4_GovOccupation;
	private int signal_City5_GovOccupation;
	private int signal_City6_GovOccupation;
	private int signal_City7_GovOccupation;
	private int signal_City8_GovOccupation;
	private int signal_City9_GovOccupation;
	private int numGovCities;
	private int signal_City1_RebOccupation;
	/// <summary>
	/// Mirror of the government occupation flags: 1 when only rebels hold troops in the city.
	/// </summary>
	private int signal_City2_RebOccupation;
	private int signal_City3_RebOccupation;
	private int signal_City4_RebOccupation;
	private int signal_City5_RebOccupation;
	private int signal_City6_RebOccupation;
	private int signal_City7_RebOccupation;
	private int signal_City8_RebOccupation;
	private int signal_City9_RebOccupation;
	private int numRebCities;	
	private int colonyBattlefield1 = 111;
	/// <summary>
	/// view.viewPosition codes of the nine battle views, from 111 for city 1 to 119 for city 9; the
	/// map view is 11. The producers and DispatchedArmyInitializer compare against these codes to
	/// tell which city's battle is open.
	/// </summary>
	private int colonyBattlefield2 = 112;
	private int colonyBattlefield3 = 113;
	private int colonyBattlefield4 = 114;
	private int colonyBattlefield5 = 115;
	private int colonyBattlefield6 = 116;
	private int colonyBattlefield7 = 117;
	private int colonyBattlefield8 = 118;
	private int colonyBattlefield9 = 119;
	/// <summary>
	/// Troops moved by one Attack, and the multiplier for the unit stock in Init_DispatchedArmy.
	/// The minus button stops at 1 and the plus button has no upper limit.
	/// </summary>
	private int unitRegimentation = 1;
	/// <summary>
	/// Seconds a mission result is held before MissionStatusUpdater returns to the map.
	/// time_ViewConverting is one timer shared by all nine cities.
	/// </summary>
	private float wait_ViewConverting = 3.0f;
	private float time_ViewConverting;
	private int city_1_NumGovTroops;
	/// <summary>
	/// Government troops stationed in each city. Attack adds unitRegimentation, Movement hands them
	/// back to moon.sizeOfDispatchedArmy, and Fallback, a -1 result and GovArmyReset set them to
	/// zero.
	/// </summary>
	private int city_2_NumGovTroops;
	private int city_3_NumGovTroops;
	private int city_4_NumGovTroops;
	private int city_5_NumGovTroops;
	private int city_6_NumGovTroops;
	private int city_7_NumGovTroops;
	private int city_8_NumGovTroops;
	private int city_9_NumGovTroops;
	private int city_1_NumOpsGovTroops;
	/// <summary>
	/// Government operational pool per city. An Attack adds the city's whole troop count to it, and
	/// DispatchedArmyInitializer refreshes the battle panel counts only while it is above 0.
	/// </summary>
	private int city_2_NumOpsGovTroops;
	private int city_3_NumOpsGovTroops;
	private int city_4_NumOpsGovTroops;
	private int city_5_NumOpsGovTroops;
	private int city_6_NumOpsGovTroops;
	private int city_7_NumOpsGovTroops;
	private int city_8_NumOpsGovTroops;
	private int city_9_NumOpsGovTroops;
	public int city_1_NumRebTroops;
	/// <summary>
	/// Public rebel troop counts. In this class they are set by Init_RebelsOnCities and the F8
	/// trigger, and zeroed by a result of 1 and by RebelArmyReset. A count above 0 makes the city a
	/// valid Attack target.
	/// </summary>
	public int city_2_NumRebTroops;
	public int city_3_NumRebTroops;
	public int city_4_NumRebTroops;
	public int city_5_NumRebTroops;
	public int city_6_NumRebTroops;
	public int city_7_NumRebTroops;
	public int city_8_NumRebTroops;
	public int city_9_NumRebTroops;
	private int city_1_NumOpsRebTroops;
	/// <summary>
	/// Rebel spawn pool per city. RebelUnitsProducer takes one from it per spawn roll, and a
	/// Movement out of a city that rebels still hold refills it from the rebel troop count.
	/// </summary>
	private int city_2_NumOpsRebTroops;
	private int city_3_NumOpsRebTroops;
	private int city_4_NumOpsRebTroops;
	private int city_5_NumOpsRebTroops;
	private int city_6_NumOpsRebTroops;
	private int city_7_NumOpsRebTroops;
	private int city_8_NumOpsRebTroops;
	private int city_9_NumOpsRebTroops;
	// City Mission Status
	public int signal_city_1_MissionStatus;
	/// <summary>
	/// Result code per city: 1 hands the city to the government side, -1 hands it to the rebels,
	/// and 0 means nothing is pending. MissionStatusUpdater applies a nonzero code and clears it
	/// back to 0 after wait_ViewConverting.
	/// </summary>
	public int signal_city_2_MissionStatus;
	public int signal_city_3_MissionStatus;
	public int signal_city_4_MissionStatus;
	public int signal_city_5_MissionStatus;
	public int signal_city_6_MissionStatus;
	public int signal_city_7_MissionStatus;
	public int signal_city_8_MissionStatus;
	public int signal_city_9_MissionStatus;
	// Unit Production
	public Texture image_ProduceInfantry;
	public Texture image_ProduceRailgun;
	/// <summary>
	/// Icons for the seven production buttons of the battle panel, in layout order: four in the
	/// first row and three in the second.
	/// </summary>
	public Texture image_PruduceMissiles;
	public Texture image_ProduceAirborne;
	public Texture image_ProduceInterceptor;
	public Texture image_ProduceBomber;
	public Texture image_ProduceBattleship;
	public GameObject govUnit_Infantry;
	/// <summary>
	/// Government prefabs spawned by GovernUnitsProducer. Infantry and rail appear at a city's
	/// GenGovUnits point; the other five appear at its GenGovAir point.
	/// </summary>
	public GameObject govUnit_Rail;
	public GameObject govUnit_Missiles;
	public GameObject govUnit_Airborne;
	public GameObject govUnit_Interceptor;
	public GameObject govUnit_Bomber;
	public GameObject govUnit_Battleship;
	public GameObject rebUnit_Infantry;
	/// <summary>
	/// Rebel prefabs spawned by RebelUnitsProducer. Missiles, interceptor and bomber use the
	/// GenRebAir point; the rest use GenRebUnits.
	/// </summary>
	public GameObject rebUnit_Rail;
	public GameObject rebUnit_Tank;
	public GameObject rebUnit_Armor;
	public GameObject rebUnit_SP;
	public GameObject rebUnit_Missiles;
	public GameObject rebUnit_Interceptor;
	public GameObject rebUnit_Bomber;
	public Transform point_City1_GenGovUnits;
	/// <summary>
	/// Four spawn points per city, a ground point and an air point for each side. Each is read only
	/// while that city's battle view is open.
	/// </summary>
	public Transform point_City1_GenGovAir;
	public Transform point_City1_GenRebUnits;
	public Transform point_City1_GenRebAir;
	public Transform point_City2_GenGovUnits;
	public Transform point_City2_GenGovAir;
	public Transform point_City2_GenRebUnits;
	public Transform point_City2_GenRebAir;
	public Transform point_City3_GenGovUnits;
	public Transform point_City3_GenGovAir;
	public Transform point_City3_GenRebUnits;
	public Transform point_City3_GenRebAir;
	public Transform point_City4_GenGovUnits;
	public Transform point_City4_GenGovAir;
	public Transform point_City4_GenRebUnits;
	public Transform point_City4_GenRebAir;
	public Transform point_City5_GenGovUnits;
	public Transform point_City5_GenGovAir;
	public Transform point_City5_GenRebUnits;
	public Transform point_City5_GenRebAir;
	public Transform point_City6_GenGovUnits;
	public Transform point_City6_GenGovAir;
	public Transform point_City6_GenRebUnits;
	public Transform point_City6_GenRebAir;
	public Transform point_City7_GenGovUnits;
	public Transform point_City7_GenGovAir;
	public Transform point_City7_GenRebUnits;
	public Transform point_City7_GenRebAir;
	public Transform point_City8_GenGovUnits;
	public Transform point_City8_GenGovAir;
	public Transform point_City8_GenRebUnits;
	public Transform point_City8_GenRebAir;
	public Transform point_City9_GenGovUnits;
	public Transform point_City9_GenGovAir;
	public Transform point_City9_GenRebUnits;
	public Transform point_City9_GenRebAir;
	private int numGovInfantry;
	/// <summary>
	/// Counts drawn on the production buttons. DispatchedArmyInitializer copies them from the open
	/// city's stock, and no other code in this class assigns them.
	/// </summary>
	private int numGovRail;
	private int numGovMissiles;
	private int numGovAirborne;
	private int numGovInterceptor;
	private int numGovBomber;
	private int numGovBattleship;
	private int numGovInfantry_City1;
	/// <summary>
	/// Unit stock left for each city's government side. Init_DispatchedArmy adds to it on each
	/// Attack, GovernUnitsProducer spends one per spawn, and DispatchedArmyReset zeros it.
	/// </summary>
	private int numGovRail_City1;
	private int numGovMissiles_City1;
	private int numGovAirborne_City1;
	private int numGovInterceptor_City1;
	private int numGovBomber_City1;
	private int numGovBattleship_City1;
	private int numGovInfantry_City2;
	private int numGovRail_City2;
	private int numGovMissiles_City2;
	private int numGovAirborne_City2;
	private int numGovInterceptor_City2;
	private int numGovBomber_City2;
	private int numGovBattleship_City2;
	private int numGovInfantry_City3;
	private int numGovRail_City3;
	private int numGovMissiles_City3;
	private int numGovAirborne_City3;
	private int numGovInterceptor_City3;
	private int numGovBomber_City3;
	private int numGovBattleship_City3;
	private int numGovInfantry_City4;
	private int numGovRail_City4;
	private int numGovMissiles_City4;
	private int numGovAirborne_City4;
	private int numGovInterceptor_City4;
	private int numGovBomber_City4;
	private int numGovBattleship_City4;
	private int numGovInfantry_City5;
	private int numGovRail_City5;
	private int numGovMissiles_City5;
	private int numGovAirborne_City5;
	private int numGovInterceptor_City5;
	private int numGovBomber_City5;
	private int numGovBattleship_City5;
	private int numGovInfantry_City6;
	private int numGovRail_City6;
	private int numGovMissiles_City6;
	private int numGovAirborne_City6;
	private int numGovInterceptor_City6;
	private int numGovBomber_City6;
	private int numGovBattleship_City6;
	private int numGovInfantry_City7;
	private int numGovRail_City7;
	private int numGovMissiles_City7;
	private int numGovAirborne_City7;
	private int numGovInterceptor_City7;
	private int numGovBomber_City7;
	private int numGovBattleship_City7;
	private int numGovInfantry_City8;
	private int numGovRail_City8;
	private int numGovMissiles_City8;
	private int numGovAirborne_City8;
	private int numGovInterceptor_City8;
	private int numGovBomber_City8;
	private int numGovBattleship_City8;
	private int numGovInfantry_City9;
	private int numGovRail_City9;
	private int numGovMissiles_City9;
	private int numGovAirborne_City9;
	private int numGovInterceptor_City9;
	private int numGovBomber_City9;
	private int numGovBattleship_City9;
	private int signal_ProduceGovInfantryOn;
	/// <summary>
	/// Production requests set by the panel buttons, at most one at a time. GovernUnitsProducer
	/// clears a request once its unit spawns; a request for a type whose stock is 0 stays set.
	/// </summary>
	private int signal_ProduceGovRailOn;
	private int signal_ProduceGovMissilesOn;
	private int signal_ProduceGovAirborneOn;
	private int signal_ProduceGovInterceptorOn;
	private int signal_ProduceGovBomberOn;
	private int signal_ProduceGovBattleshipOn;
	/// <summary>
	/// Set to 1 by Init_RebelsOnCities. ColonyWarStatusIdentifier checks for the end of the war
	/// only while this is 1, and sets it back to 0 when the war ends.
	/// </summary>
	public int signal_ColonyWarStarted;
	private float waitRebGen1 = 2.7f;
	/// <summary>
	/// Seconds between rebel spawn rolls for each city. With a 750 pool, one city needs about 750 ×
	/// 2.7 = 2025 s of open battle view to run dry by spawning alone.
	/// </summary>
	private float waitRebGen2 = 2.7f;
	private float waitRebGen3 = 2.7f;
	private float waitRebGen4 = 2.7f;
	private float waitRebGen5 = 2.7f;
	private float waitRebGen6 = 2.7f;
	private float waitRebGen7 = 2.7f;
	private float waitRebGen8 = 2.7f;
	private float waitRebGen9 = 2.7f;
	private float timeRebGen1;
	/// <summary>
	/// Per-city spawn timers. They advance only while that city's battle view is open; leaving the
	/// view pauses them without resetting them.
	/// </summary>
	private float timeRebGen2;
	private float timeRebGen3;
	private float timeRebGen4;
	private float timeRebGen5;
	private float timeRebGen6;
	private float timeRebGen7;
	private float timeRebGen8;
	private float timeRebGen9;
	// Finale Showing of Result
	public GameObject showWin;	
	/// <summary>
	/// Set to 1 by the V key. While colonyWarOn is 1, Update spawns showWin once at this object's
	/// transform and resets this to 0.
	/// </summary>
	public int alphaWin;
	public int alphaDefeat;
	// Position Change Elements
	private float sizeCityButton;
	/// <summary>
	/// Marker size in pixels, set once in Start from the screen width; the half size centres a
	/// marker on its projected point.
	/// </summary>
	private float halfsizeCityButton;
	/// <summary>
	/// Slide-in positions for the map panel, moved each frame by PlanetInfoPosition.
	/// </summary>
	private float xPos_Title;
	private float xPos_Info;
	private float yPos_Buttons;
	// GUI Posit of Object
	private Vector3 pos_City_1;
	/// <summary>
	/// Screen positions from WorldToScreenPoint. Their y is measured from the bottom of the screen
	/// while GUI rectangles measure from the top, so every draw uses Screen.height - y.
	/// </summary>
	private Vector3 pos_City_2;
	private Vector3 pos_City_3;
	private Vector3 pos_City_4;
	private Vector3 pos_City_5;
	private Vector3 pos_City_6;
	private Vector3 pos_City_7;
	private Vector3 pos_City_8;
	private Vector3 pos_City_9;
	// GUI Style Type
	private GUIStyle styleCityName;
	/// <summary>
	/// Label sizes from styleCityName.CalcSize; half of each width is subtracted to centre a name
	/// under its marker.
	/// </summary>
	private Vector2 sizeCity1Name;
	private Vector2 sizeCity2Name;
	private Vector2 sizeCity3Name;
	private Vector2 sizeCity4Name;
	private Vector2 sizeCity5Name;
	private Vector2 sizeCity6Name;
	private Vector2 sizeCity7Name;
	private Vector2 sizeCity8Name;
	private Vector2 sizeCity9Name;
	private Vector2 sizeAttack;
	private Vector2 sizeMovement;
	private Vector2 sizeFallback;
	/// <summary>
	/// Title and stats styles, built once in Init_GUI with fonts scaled to the screen height at
	/// that moment.
	/// </summary>
	private GUIStyle styleTitle;
	private GUIStyle styleInfo;
	// Use this for initialization
	void Start () {
	// The references are looked up before Init_GUI and the size computation. Unity calls Start
	// before the first Update and OnGUI, and both of those read these references.
	spaceCenter = GameObject.Find("SpaceCenter_GR").GetComponent<Ctrl_SpaceCenter_GR>();
	view = GameObject.Find("MissionView_SC").GetComponent<Ctrl_View_GR>();
	missionManager = GameObject.Find("MissionManager_GR").GetComponent<MissionManager_GR>();
	missionClientUI = GameObject.Find("MissionClientUI_GR").GetComponent<MissionClientUI_GR>();
	moon = GameObject.Find("Moon_GR").GetComponent<Ctrl_Moon_GR>();
	Init_GUI();
	// Screen.width/17 is integer division done before the float store: a 1700 px wide screen gives
	// 100, so the half size is 50; a 1710 px screen also gives 100.
	sizeCityButton = Screen.width/17;
	halfsizeCityButton = sizeCityButton/2;
	}
	/// <summary>
	/// Away from view 11, the panel positions are reset off screen. At 11 they slide in by a fixed
	/// number of pixels each frame until they reach their targets, so the speed depends on the
	/// frame rate.
	/// </summary>
	void PlanetInfoPosition(){
	// Worked numbers at 1700 × 900. Screen.width/10 and Screen.width/15 are integer divisions (170
	// and 113), so the title starts at -544 + 170 - 113 = -487 and the info column at -544.
	if (view.viewPosition != 11){
	xPos_Title = Screen.width*-0.32f + Screen.width/10 - Screen.width/15;
	xPos_Info = Screen.width*-0.32f;
	yPos_Buttons = Screen.height*1.3f;
	}
	// At 1700 × 900, steps of 35 px take the info column from -544 past 113 in 19 frames, ending
	// at 121. The buttons start at 1170 and move up 22 px per frame until they are at or below
	// 720, which takes 21 frames and ends at 708.
	if (view.viewPosition == 11){
	if (xPos_Title < Screen.width/10){xPos_Title += 35;}
	if (xPos_Info < Screen.width/15){xPos_Info += 35;}
	if (yPos_Buttons > Screen.height*8/10){yPos_Buttons -= 22;}
		}
	}
	void Init_GUI(){
	// Font sizes follow the screen height at the time of this call: names use h/45, the title h/15
	// and the stats h/25, which gives 20, 60 and 36 at 900 px. A later resize does not update
	// them.
	styleCityName = new GUIStyle();
	styleCityName.richText = true;
	styleCityName.fontSize = Screen.height/45;
	styleCityName.fontStyle = FontStyle.Bold;
	styleCityName.normal.textColor = Color.white;
	sizeCity1Name = styleCityName.CalcSize(new GUIContent(str_City_1));
	sizeCity2Name = styleCityName.CalcSize(new GUIContent(str_City_2));
	sizeCity3Name = styleCityName.CalcSize(new GUIContent(str_City_3));
	sizeCity4Name = styleCityName.CalcSize(new GUIContent(str_City_4));
	sizeCity5Name = styleCityName.CalcSize(new GUIContent(str_City_5));
	sizeCity6Name = styleCityName.CalcSize(new GUIContent(str_City_6));
	sizeCity7Name = styleCityName.CalcSize(new GUIContent(str_City_7));
	sizeCity8Name = styleCityName.CalcSize(new GUIContent(str_City_8));
	sizeCity9Name = styleCityName.CalcSize(new GUIContent(str_City_9));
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
	// The three mode captions are measured with the name style because that is the style they are
	// drawn with, so they centre under their buttons.
	GUIContent tempContent1 = new GUIContent("Campaign");
	sizeAttack = styleCityName.CalcSize(tempContent1);
	GUIContent tempContent2 = new GUIContent("Movement");
	sizeMovement = styleCityName.CalcSize(tempContent2);
	GUIContent tempContent3 = new GUIContent("Fallback");
	sizeFallback = styleCityName.CalcSize(tempContent3);
	}
	/// <summary>
	/// Unity can call OnGUI several times per frame, once per GUI event. GUI.Button returns true
	/// only for the event that clicks it, so each click changes a signal once. Two independent
	/// panels follow: the city map and the battle production panel.
	/// </summary>
	void OnGUI () {
		// The city map is drawn only when the mission is running, no battle is open, the view is
		// at 11 and the Moon landing flag is 1.
		if (missionManager.missionEnded == 0 && spaceCenter.colonyWarOn == 0
		&& view.viewPosition == 11 && moon.signal_HumanLandOnMOO == 1){
		// City Position
		pos_City_1 = Camera.main.WorldToScreenPoint(point_City_1.position);
		pos_City_2 = Camera.main.WorldToScreenPoint(point_City_2.position);
		pos_City_3 = Camera.main.WorldToScreenPoint(point_City_3.position);
		pos_City_4 = Camera.main.WorldToScreenPoint(point_City_4.position);
		pos_City_5 = Camera.main.WorldToScreenPoint(point_City_5.position);
		pos_City_6 = Camera.main.WorldToScreenPoint(point_City_6.position);
		pos_City_7 = Camera.main.WorldToScreenPoint(point_City_7.position);
		pos_City_8 = Camera.main.WorldToScreenPoint(point_City_8.position);
		pos_City_9 = Camera.main.WorldToScreenPoint(point_City_9.position);
		// The stats column is drawn at xPos_Info, so it slides in together with
		// PlanetInfoPosition.
		GUI.Label (new Rect (xPos_Info, Screen.height*6/20
		, Screen.height/10, Screen.height/10), "Moon Cities", styleTitle);
		GUI.Label (new Rect (xPos_Info, Screen.height*8/20
		, Screen.height/10, Screen.height/10), "Rebels Cities: " + numRebCities.ToString(), styleInfo);
		GUI.Label (new Rect (xPos_Info, Screen.height*9/20
		, Screen.height/10, Screen.height/10), "Gov. Cities: " + numGovCities.ToString(), styleInfo);
		GUI.Label (new Rect (xPos_Info, Screen.height*10/20
		, Screen.height/10, Screen.height/10), "Warring Cities: " + numWarringCities.ToString(), styleInfo);
		// Stand-To shows the Moon's pool of troops, which Attack draws from and Movement returns
		// to.
		GUI.Label (new Rect (xPos_Info, Screen.height*11/20
		, Screen.height/10, Screen.height/10), "Stand-To: " + moon.sizeOfDispatchedArmy.ToString(), styleInfo);
		GUI.Label (new Rect (xPos_Info, Screen.height*13/20
		, Screen.height/10, Screen.height/10), "Ops. Unit: " + unitRegimentation.ToString(), styleInfo);
			if(GUI.Button (new Rect (xPos_Info, Screen.height*14/20, 
			Screen.width/20, Screen.width/20), new GUIContent (image_UnitIncreasing), new GUIStyle())){
			// There is no upper bound here, but an Attack still needs moon.sizeOfDispatchedArmy to
			// be at least this value.
			unitRegimentation ++;
			spaceCenter.ButtonClickSound();
			}
			if(GUI.Button (new Rect (xPos_Info + Screen.width/15, Screen.height*14/20, 
			Screen.width/20, Screen.width/20), new GUIContent (image_UnitDecreasing), new GUIStyle())){
			// Keeps the unit at 1 or more, so every Attack moves at least one troop.
			if (unitRegimentation > 1){unitRegimentation --;}
			spaceCenter.ButtonClickSound();
			}
		// Only the per-city markers hide while the client menu is open; the stats above and the
		// three mode buttons below stay drawn.
		if(!missionClientUI.menuOn){
		// City1
			GUI.Label(new Rect(pos_City_1.x - halfsizeCityButton,
			Screen.height-pos_City_1.y - halfsizeCityButton,
			sizeCityButton,sizeCityButton),new GUIContent(image_City_Large),new GUIStyle());
		// Name of City
			GUI.Label (new Rect (pos_City_1.x - sizeCity1Name.x/2
			, Screen.height-pos_City_1.y
			, sizeCityButton, sizeCityButton), str_City_1, styleCityName);
		// Down-Arrow
		if (signal_CityAttackOn == 1 && city_1_NumRebTroops > 0 || (signal_CityMoveOn == 1 ||
		signal_CityFallbackOn == 1)  && city_1_NumGovTroops > 0){
			// The arrow marks valid targets for the armed mode. && binds tighter than ||, so the
			// test reads: Attack armed and rebels present, or Movement or Fallback armed and
			// government troops present. Example: with Movement armed and 5 government troops in
			// city 1, the arrow shows.
			GUI.Label(new Rect(pos_City_1.x - halfsizeCityButton,
			Screen.height-pos_City_1.y - Screen.width/40,
			sizeCityButton,sizeCityButton),new GUIContent(image_DownArrow),new GUIStyle());
			}
		// Unit Info
		if (city_1_NumGovTroops > 0 && signal_City_1_DoingWar == 0){
		// The government and rebel icons share one rectangle. When both counts are above 0,
		// ColonyStatusUpdater has already set the war flag to 1 earlier in the frame, so the war
		// icon is drawn instead of either troop icon.
		GUI.Label(new Rect(pos_City_1.x - halfsizeCityButton,
		Screen.height-pos_City_1.y - Screen.width/20,
		sizeCityButton,sizeCityButton),new GUIContent(image_GovTroops),new GUIStyle());
		}
		if (city_1_NumRebTroops > 0 && signal_City_1_DoingWar == 0){
		GUI.Label(new Rect(pos_City_1.x - halfsizeCityButton,
		Screen.height-pos_City_1.y - Screen.width/20,
		sizeCityButton,sizeCityButton),new GUIContent(image_RebTroops),new GUIStyle());
		}
		// The war icon needs only the flag. A flag set by an Attack still shows on the map after
		// the rebels are gone, until ColonyStatusUpdater clears it next frame.
		if (signal_City_1_DoingWar == 1){
		GUI.Label(new Rect(pos_City_1.x - halfsizeCityButton,
		Screen.height-pos_City_1.y - Screen.width/20,
		sizeCityButton,sizeCityButton),new GUIContent(image_DoingWar),new GUIStyle());
		}
		// City2
			GUI.Label(new Rect(pos_City_2.x - halfsizeCityButton,
			Screen.height-pos_City_2.y - halfsizeCityButton,
			sizeCityButton,sizeCityButton),new GUIContent(image_City_Capital),new GUIStyle());
		// Name of City
			GUI.Label (new Rect (pos_City_2.x - sizeCity2Name.x/2
			, Screen.height-pos_City_2.y
			, sizeCityButton, sizeCityButton), str_City_2, styleCityName);
		// Down-Arrow
		if (signal_CityAttackOn == 1 && city_2_NumRebTroops > 0 || (signal_CityMoveOn == 1 ||
		signal_CityFallbackOn == 1)  && city_2_NumGovTroops > 0){
			// City 2 draws the Capital marker; its arrow and icon tests are city 1's with city 2's
			// counters.
			GUI.Label(new Rect(pos_City_2.x - halfsizeCityButton,
			Screen.height-pos_City_2.y - Screen.width/40,
			sizeCityButton,sizeCityButton),new GUIContent(image_DownArrow),new GUIStyle());
			}
		// Unit Info
		if (city_2_NumGovTroops > 0 && signal_City_2_DoingWar == 0){
		// At most one of the three icons below can pass for city 2, because the war flag decides
		// between the troop icons and the war icon.
		GUI.Label(new Rect(pos_City_2.x - halfsizeCityButton,
		Screen.height-pos_City_2.y - Screen.width/20,
		sizeCityButton,sizeCityButton),new GUIContent(image_GovTroops),new GUIStyle());
		}
		if (city_2_NumRebTroops > 0 && signal_City_2_DoingWar == 0){
		GUI.Label(new Rect(pos_City_2.x - halfsizeCityButton,
		Screen.height-pos_City_2.y - Screen.width/20,
		sizeCityButton,sizeCityButton),new GUIContent(image_RebTroops),new GUIStyle());
		}
		if (signal_City_2_DoingWar == 1){
		GUI.Label(new Rect(pos_City_2.x - halfsizeCityButton,
		Screen.height-pos_City_2.y - Screen.width/20,
		sizeCityButton,sizeCityButton),new GUIContent(image_DoingWar),new GUIStyle());
		}
		// City3
			GUI.Label(new Rect(pos_City_3.x - halfsizeCityButton,
			Screen.height-pos_City_3.y - halfsizeCityButton,
			sizeCityButton,sizeCityButton),new GUIContent(image_City_Middle),new GUIStyle());
		// Name of City
			GUI.Label (new Rect (pos_City_3.x - sizeCity3Name.x/2
			, Screen.height-pos_City_3.y
			, sizeCityButton, sizeCityButton), str_City_3, styleCityName);
		// Down-Arrow
		if (signal_CityAttackOn == 1 && city_3_NumRebTroops > 0 || (signal_CityMoveOn == 1 ||
		signal_CityFallbackOn == 1)  && city_3_NumGovTroops > 0){
			// City 3 draws the Middle marker; the arrow rule is the same
			// Attack-or-Movement/Fallback test.
			GUI.Label(new Rect(pos_City_3.x - halfsizeCityButton,
			Screen.height-pos_City_3.y - Screen.width/40,
			sizeCityButton,sizeCityButton),new GUIContent(image_DownArrow),new GUIStyle());
			}
		// Unit Info
		if (city_3_NumGovTroops > 0 && signal_City_3_DoingWar == 0){
		// Same three-icon choice as city 1, driven by city 3's counts and war flag.
		GUI.Label(new Rect(pos_City_3.x - halfsizeCityButton,
		Screen.height-pos_City_3.y - Screen.width/20,
		sizeCityButton,sizeCityButton),new GUIContent(image_GovTroops),new GUIStyle());
		}
		if (city_3_NumRebTroops > 0 && signal_City_3_DoingWar == 0){
		GUI.Label(new Rect(pos_City_3.x - halfsizeCityButton,
		Screen.height-pos_City_3.y - Screen.width/20,
		sizeCityButton,sizeCityButton),new GUIContent(image_RebTroops),new GUIStyle());
		}
		if (signal_City_3_DoingWar == 1){
		GUI.Label(new Rect(pos_City_3.x - halfsizeCityButton,
		Screen.height-pos_City_3.y - Screen.width/20,
		sizeCityButton,sizeCityButton),new GUIContent(image_DoingWar),new GUIStyle());
		}
		// City4
			GUI.Label(new Rect(pos_City_4.x - halfsizeCityButton,
			Screen.height-pos_City_4.y - halfsizeCityButton,
			sizeCityButton,sizeCityButton),new GUIContent(image_City_Middle),new GUIStyle());
		// Name of City
			GUI.Label (new Rect (pos_City_4.x - sizeCity4Name.x/2
			, Screen.height-pos_City_4.y
			, sizeCityButton, sizeCityButton), str_City_4, styleCityName);
		// Down-Arrow
		if (signal_CityAttackOn == 1 && city_4_NumRebTroops > 0 || (signal_CityMoveOn == 1 ||
		signal_CityFallbackOn == 1)  && city_4_NumGovTroops > 0){
			// City 4 also uses the Middle marker and city 4's counters.
			GUI.Label(new Rect(pos_City_4.x - halfsizeCityButton,
			Screen.height-pos_City_4.y - Screen.width/40,
			sizeCityButton,sizeCityButton),new GUIContent(image_DownArrow),new GUIStyle());
			}
		// Unit Info
		if (city_4_NumGovTroops > 0 && signal_City_4_DoingWar == 0){
		// Government icon for city 4 only while no war is flagged there.
		GUI.Label(new Rect(pos_City_4.x - halfsizeCityButton,
		Screen.height-pos_City_4.y - Screen.width/20,
		sizeCityButton,sizeCityButton),new GUIContent(image_GovTroops),new GUIStyle());
		}
		if (city_4_NumRebTroops > 0 && signal_City_4_DoingWar == 0){
		GUI.Label(new Rect(pos_City_4.x - halfsizeCityButton,
		Screen.height-pos_City_4.y - Screen.width/20,
		sizeCityButton,sizeCityButton),new GUIContent(image_RebTroops),new GUIStyle());
		}
		if (signal_City_4_DoingWar == 1){
		GUI.Label(new Rect(pos_City_4.x - halfsizeCityButton,
		Screen.height-pos_City_4.y - Screen.width/20,
		sizeCityButton,sizeCityButton),new GUIContent(image_DoingWar),new GUIStyle());
		}
		// City5
			GUI.Label(new Rect(pos_City_5.x - halfsizeCityButton,
			Screen.height-pos_City_5.y - halfsizeCityButton,
			sizeCityButton,sizeCityButton),new GUIContent(image_City_Small),new GUIStyle());
		// Name of City
			GUI.Label (new Rect (pos_City_5.x - sizeCity5Name.x/2
			, Screen.height-pos_City_5.y
			, sizeCityButton, sizeCityButton), str_City_5, styleCityName);
		// Down-Arrow
		if (signal_CityAttackOn == 1 && city_5_NumRebTroops > 0 || (signal_CityMoveOn == 1 ||
		signal_CityFallbackOn == 1)  && city_5_NumGovTroops > 0){
			// City 5 draws the Small marker; the target arrow uses city 5's troop counts.
			GUI.Label(new Rect(pos_City_5.x - halfsizeCityButton,
			Screen.height-pos_City_5.y - Screen.width/40,
			sizeCityButton,sizeCityButton),new GUIContent(image_DownArrow),new GUIStyle());
			}
		// Unit Info
		if (city_5_NumGovTroops > 0 && signal_City_5_DoingWar == 0){
		// Government or rebel icon for city 5, replaced by the war icon when its flag is 1.
		GUI.Label(new Rect(pos_City_5.x - halfsizeCityButton,
		Screen.height-pos_City_5.y - Screen.width/20,
		sizeCityButton,sizeCityButton),new GUIContent(image_GovTroops),new GUIStyle());
		}
		if (city_5_NumRebTroops > 0 && signal_City_5_DoingWar == 0){
		GUI.Label(new Rect(pos_City_5.x - halfsizeCityButton,
		Screen.height-pos_City_5.y - Screen.width/20,
		sizeCityButton,sizeCityButton),new GUIContent(image_RebTroops),new GUIStyle());
		}
		if (signal_City_5_DoingWar == 1){
		GUI.Label(new Rect(pos_City_5.x - halfsizeCityButton,
		Screen.height-pos_City_5.y - Screen.width/20,
		sizeCityButton,sizeCityButton),new GUIContent(image_DoingWar),new GUIStyle());
		}
		// City6
			GUI.Label(new Rect(pos_City_6.x - halfsizeCityButton,
			Screen.height-pos_City_6.y - halfsizeCityButton,
			sizeCityButton,sizeCityButton),new GUIContent(image_City_Small),new GUIStyle());
		// Name of City
			GUI.Label (new Rect (pos_City_6.x - sizeCity6Name.x/2
			, Screen.height-pos_City_6.y
			, sizeCityButton, sizeCityButton), str_City_6, styleCityName);
		// Down-Arrow
		if (signal_CityAttackOn == 1 && city_6_NumRebTroops > 0 || (signal_CityMoveOn == 1 ||
		signal_CityFallbackOn == 1)  && city_6_NumGovTroops > 0){
			// City 6 draws the Small marker with city 6's counters.
			GUI.Label(new Rect(pos_City_6.x - halfsizeCityButton,
			Screen.height-pos_City_6.y - Screen.width/40,
			sizeCityButton,sizeCityButton),new GUIContent(image_DownArrow),new GUIStyle());
			}
		// Unit Info
		if (city_6_NumGovTroops > 0 && signal_City_6_DoingWar == 0){
		// Same icon rules for city 6.
		GUI.Label(new Rect(pos_City_6.x - halfsizeCityButton,
		Screen.height-pos_City_6.y - Screen.width/20,
		sizeCityButton,sizeCityButton),new GUIContent(image_GovTroops),new GUIStyle());
		}
		if (city_6_NumRebTroops > 0 && signal_City_6_DoingWar == 0){
		GUI.Label(new Rect(pos_City_6.x - halfsizeCityButton,
		Screen.height-pos_City_6.y - Screen.width/20,
		sizeCityButton,sizeCityButton),new GUIContent(image_RebTroops),new GUIStyle());
		}
		if (signal_City_6_DoingWar == 1){
		GUI.Label(new Rect(pos_City_6.x - halfsizeCityButton,
		Screen.height-pos_City_6.y - Screen.width/20,
		sizeCityButton,sizeCityButton),new GUIContent(image_DoingWar),new GUIStyle());
		}
		// City7
			GUI.Label(new Rect(pos_City_7.x - halfsizeCityButton,
			Screen.height-pos_City_7.y - halfsizeCityButton,
			sizeCityButton,sizeCityButton),new GUIContent(image_City_Large),new GUIStyle());
		// Name of City
			GUI.Label (new Rect (pos_City_7.x - sizeCity7Name.x/2
			, Screen.height-pos_City_7.y
			, sizeCityButton, sizeCityButton), str_City_7, styleCityName);
		// Down-Arrow
		if (signal_CityAttackOn == 1 && city_7_NumRebTroops > 0 || (signal_CityMoveOn == 1 ||
		signal_CityFallbackOn == 1)  && city_7_NumGovTroops > 0){
			// City 7 draws the Large marker, like city 1.
			GUI.Label(new Rect(pos_City_7.x - halfsizeCityButton,
			Screen.height-pos_City_7.y - Screen.width/40,
			sizeCityButton,sizeCityButton),new GUIContent(image_DownArrow),new GUIStyle());
			}
		// Unit Info
		if (city_7_NumGovTroops > 0 && signal_City_7_DoingWar == 0){
		// Icon choice for city 7 follows its own war flag and troop counts.
		GUI.Label(new Rect(pos_City_7.x - halfsizeCityButton,
		Screen.height-pos_City_7.y - Screen.width/20,
		sizeCityButton,sizeCityButton),new GUIContent(image_GovTroops),new GUIStyle());
		}
		if (city_7_NumRebTroops > 0 && signal_City_7_DoingWar == 0){
		GUI.Label(new Rect(pos_City_7.x - halfsizeCityButton,
		Screen.height-pos_City_7.y - Screen.width/20,
		sizeCityButton,sizeCityButton),new GUIContent(image_RebTroops),new GUIStyle());
		}
		if (signal_City_7_DoingWar == 1){
		GUI.Label(new Rect(pos_City_7.x - halfsizeCityButton,
		Screen.height-pos_City_7.y - Screen.width/20,
		sizeCityButton,sizeCityButton),new GUIContent(image_DoingWar),new GUIStyle());
		}
		// City8
			GUI.Label(new Rect(pos_City_8.x - halfsizeCityButton,
			Screen.height-pos_City_8.y - halfsizeCityButton,
			sizeCityButton,sizeCityButton),new GUIContent(image_City_Middle),new GUIStyle());
		// Name of City
			GUI.Label (new Rect (pos_City_8.x - sizeCity8Name.x/2
			, Screen.height-pos_City_8.y
			, sizeCityButton, sizeCityButton), str_City_8, styleCityName);
		// Down-Arrow
		if (signal_CityAttackOn == 1 && city_8_NumRebTroops > 0 || (signal_CityMoveOn == 1 ||
		signal_CityFallbackOn == 1)  && city_8_NumGovTroops > 0){
			// City 8 draws the Middle marker with city 8's counters.
			GUI.Label(new Rect(pos_City_8.x - halfsizeCityButton,
			Screen.height-pos_City_8.y - Screen.width/40,
			sizeCityButton,sizeCityButton),new GUIContent(image_DownArrow),new GUIStyle());
			}
		// Unit Info
		if (city_8_NumGovTroops > 0 && signal_City_8_DoingWar == 0){
		// Same icon rules for city 8.
		GUI.Label(new Rect(pos_City_8.x - halfsizeCityButton,
		Screen.height-pos_City_8.y - Screen.width/20,
		sizeCityButton,sizeCityButton),new GUIContent(image_GovTroops),new GUIStyle());
		}
		if (city_8_NumRebTroops > 0 && signal_City_8_DoingWar == 0){
		GUI.Label(new Rect(pos_City_8.x - halfsizeCityButton,
		Screen.height-pos_City_8.y - Screen.width/20,
		sizeCityButton,sizeCityButton),new GUIContent(image_RebTroops),new GUIStyle());
		}
		if (signal_City_8_DoingWar == 1){
		GUI.Label(new Rect(pos_City_8.x - halfsizeCityButton,
		Screen.height-pos_City_8.y - Screen.width/20,
		sizeCityButton,sizeCityButton),new GUIContent(image_DoingWar),new GUIStyle());
		}
		// City9
			GUI.Label(new Rect(pos_City_9.x - halfsizeCityButton,
			Screen.height-pos_City_9.y - halfsizeCityButton,
			sizeCityButton,sizeCityButton),new GUIContent(image_City_Small),new GUIStyle());
		// Name of City
			GUI.Label (new Rect (pos_City_9.x - sizeCity9Name.x/2
			, Screen.height-pos_City_9.y
			, sizeCityButton, sizeCityButton), str_City_9, styleCityName);
		// Down-Arrow
		if (signal_CityAttackOn == 1 && city_9_NumRebTroops > 0 || (signal_CityMoveOn == 1 ||
		signal_CityFallbackOn == 1)  && city_9_NumGovTroops > 0){
			// City 9 draws the Small marker; this is the last per-city block hidden by the client
			// menu.
			GUI.Label(new Rect(pos_City_9.x - halfsizeCityButton,
			Screen.height-pos_City_9.y - Screen.width/40,
			sizeCityButton,sizeCityButton),new GUIContent(image_DownArrow),new GUIStyle());
			}
		// Unit Info
		if (city_9_NumGovTroops > 0 && signal_City_9_DoingWar == 0){
		// Icon choice for city 9; the closing brace after this block ends the menu test.
		GUI.Label(new Rect(pos_City_9.x - halfsizeCityButton,
		Screen.height-pos_City_9.y - Screen.width/20,
		sizeCityButton,sizeCityButton),new GUIContent(image_GovTroops),new GUIStyle());
		}
		if (city_9_NumRebTroops > 0 && signal_City_9_DoingWar == 0){
		GUI.Label(new Rect(pos_City_9.x - halfsizeCityButton,
		Screen.height-pos_City_9.y - Screen.width/20,
		sizeCityButton,sizeCityButton),new GUIContent(image_RebTroops),new GUIStyle());
		}
		if (signal_City_9_DoingWar == 1){
		GUI.Label(new Rect(pos_City_9.x - halfsizeCityButton,
		Screen.height-pos_City_9.y - Screen.width/20,
		sizeCityButton,sizeCityButton),new GUIContent(image_DoingWar),new GUIStyle());
		}
		}
			// Attack arms only while moon.sizeOfDispatchedArmy is above 0. A click while Attack is
			// on, or while the pool is empty, turns it off. The y position comes from
			// PlanetInfoPosition, so the buttons slide up with the panel.
			if(GUI.Button (new Rect (Screen.width*4/10 - Screen.width/20, yPos_Buttons, 
			Screen.width/10, Screen.width/10), new GUIContent (image_ColonyAttack), new GUIStyle())){
			spaceCenter.ButtonClickSound();
				if (signal_CityAttackOn == 0 && moon.sizeOfDispatchedArmy > 0){
				signal_CityAttackOn = 1;
				} else {
				signal_CityAttackOn = 0;
				}
			signal_CityMoveOn = 0;
			signal_CityFallbackOn = 0;
			}
			// The caption is centred under its button by half its measured width, and
			// Screen.width/15 places it below the icon.
			GUI.Label(new Rect(Screen.width*4/10 - sizeAttack.x/2 
			, yPos_Buttons + Screen.width/15, Screen.width/10, Screen.width/10),"Campaign", styleCityName);
			if(GUI.Button (new Rect (Screen.width*5/10 - Screen.width/20, yPos_Buttons, 
				Screen.width/10, Screen.width/10), new GUIContent (image_ColonyMove), new GUIStyle())){
			spaceCenter.ButtonClickSound();
				// Movement and Fallback toggle without checking the pool, because they act on
				// troops already in a city.
				if (signal_CityMoveOn == 0){
				signal_CityMoveOn = 1;
				} else {
				signal_CityMoveOn = 0;
				}
			signal_CityAttackOn = 0;
			signal_CityFallbackOn = 0;
			}
			// Buttons sit at 40 %, 50 % and 60 % of the screen width, each offset left by half its
			// Screen.width/10 size.
			GUI.Label(new Rect(Screen.width*5/10 - sizeMovement.x/2 
			, yPos_Buttons + Screen.width/15, Screen.width/10, Screen.width/10),"Movement", styleCityName);
			if(GUI.Button (new Rect (Screen.width*6/10 - Screen.width/20, yPos_Buttons, 
				Screen.width/10, Screen.width/10), new GUIContent (image_ColonyFallback), new GUIStyle())){
			spaceCenter.ButtonClickSound();
				// Arming Fallback clears the other two modes, as each mode button does.
				if (signal_CityFallbackOn == 0){
				signal_CityFallbackOn = 1;
				} else {
				signal_CityFallbackOn = 0;
				}
			signal_CityAttackOn = 0;
			signal_CityMoveOn = 0;
			}
			GUI.Label(new Rect(Screen.width*6/10 - sizeFallback.x/2 
			, yPos_Buttons + Screen.width/15, Screen.width/10, Screen.width/10),"Fallback", styleCityName);
		}
	// This battle panel is drawn only while a colony war is active and the space center reports
	// battlefield 1.
	if(missionManager.missionEnded == 0 && spaceCenter.colonyWarOn == 1
	&& spaceCenter.currentColonyBattlefield == 1){
		// Built anew on every OnGUI call, with a font size of h/35 (25 at 900 px high).
		GUIStyle styleBuUnitInfo = new GUIStyle();
		styleBuUnitInfo.richText = true;
		styleBuUnitInfo.fontSize = Screen.height/35;
		styleBuUnitInfo.fontStyle = FontStyle.Bold;
		styleBuUnitInfo.normal.textColor = Color.white;
		if(GUI.Button (new Rect (Screen.width/15, Screen.height/10, 
			Screen.width/16, Screen.width/16), new GUIContent (image_ProduceInfantry), new GUIStyle())){
		spaceCenter.ButtonClickSound();
		// Choosing a unit type requests one spawn and clears the other six requests, so
		// GovernUnitsProducer serves only the last pick.
		signal_ProduceGovInfantryOn = 1;
		signal_ProduceGovRailOn = 0;
		signal_ProduceGovMissilesOn = 0;
		signal_ProduceGovAirborneOn = 0;
		signal_ProduceGovInterceptorOn = 0;
		signal_ProduceGovBomberOn = 0;
		signal_ProduceGovBattleshipOn = 0;
		}
		// The count is drawn over its own button in the same rectangle. numGovInfantry is the copy
		// that DispatchedArmyInitializer refreshes from the open city's stock.
		GUI.Label(new Rect(Screen.width/15, Screen.height/10, 
		Screen.width/16, Screen.width/16), numGovInfantry.ToString(), styleBuUnitInfo);
		if(GUI.Button (new Rect (Screen.width*2/15, Screen.height/10,
			Screen.width/16, Screen.width/16), new GUIContent (image_ProduceRailgun), new GUIStyle())){
		spaceCenter.ButtonClickSound();
		signal_ProduceGovInfantryOn = 0;
		// Rail is the second ground type and spawns at the GenGovUnits point.
		signal_ProduceGovRailOn = 1;
		signal_ProduceGovMissilesOn = 0;
		signal_ProduceGovAirborneOn = 0;
		signal_ProduceGovInterceptorOn = 0;
		signal_ProduceGovBomberOn = 0;
		signal_ProduceGovBattleshipOn = 0;
		}
		GUI.Label(new Rect(Screen.width*2/15, Screen.height/10, 
		Screen.width/16, Screen.width/16), numGovRail.ToString(), styleBuUnitInfo);
		if(GUI.Button (new Rect (Screen.width*3/15, Screen.height/10,
			Screen.width/16, Screen.width/16), new GUIContent (image_PruduceMissiles), new GUIStyle())){
		spaceCenter.ButtonClickSound();
		signal_ProduceGovInfantryOn = 0;
		signal_ProduceGovRailOn = 0;
		// Missiles and the types after them spawn at the city's air point.
		signal_ProduceGovMissilesOn = 1;
		signal_ProduceGovAirborneOn = 0;
		signal_ProduceGovInterceptorOn = 0;
		signal_ProduceGovBomberOn = 0;
		signal_ProduceGovBattleshipOn = 0;
		}
		GUI.Label(new Rect(Screen.width*3/15, Screen.height/10, 
		Screen.width/16, Screen.width/16), numGovMissiles.ToString(), styleBuUnitInfo);
		if(GUI.Button (new Rect (Screen.width*4/15, Screen.height/10,
			Screen.width/16, Screen.width/16), new GUIContent (image_ProduceAirborne), new GUIStyle())){
		spaceCenter.ButtonClickSound();
		signal_ProduceGovInfantryOn = 0;
		signal_ProduceGovRailOn = 0;
		signal_ProduceGovMissilesOn = 0;
		signal_ProduceGovAirborneOn = 1;
		signal_ProduceGovInterceptorOn = 0;
		signal_ProduceGovBomberOn = 0;
		signal_ProduceGovBattleshipOn = 0;
		}
		GUI.Label(new Rect(Screen.width*4/15, Screen.height/10, 
		Screen.width/16, Screen.width/16), numGovAirborne.ToString(), styleBuUnitInfo);
		// The second row starts one button height (Screen.width/16) below the first, with x
		// restarting at Screen.width/15.
		if(GUI.Button (new Rect (Screen.width/15, Screen.height/10+Screen.width/16, 
			Screen.width/16, Screen.width/16), new GUIContent (image_ProduceInterceptor), new GUIStyle())){
		spaceCenter.ButtonClickSound();
		signal_ProduceGovInfantryOn = 0;
		signal_ProduceGovRailOn = 0;
		signal_ProduceGovMissilesOn = 0;
		signal_ProduceGovAirborneOn = 0;
		signal_ProduceGovInterceptorOn = 1;
		signal_ProduceGovBomberOn = 0;
		signal_ProduceGovBattleshipOn = 0;
		}
		GUI.Label(new Rect(Screen.width/15, Screen.height/10+Screen.width/16, 
		Screen.width/16, Screen.width/16), numGovInterceptor.ToString(), styleBuUnitInfo);
		if(GUI.Button (new Rect (Screen.width*2/15, Screen.height/10+Screen.width/16,
			Screen.width/16, Screen.width/16), new GUIContent (image_ProduceBomber), new GUIStyle())){
		spaceCenter.ButtonClickSound();
		signal_ProduceGovInfantryOn = 0;
		signal_ProduceGovRailOn = 0;
		signal_ProduceGovMissilesOn = 0;
		signal_ProduceGovAirborneOn = 0;
		signal_ProduceGovInterceptorOn = 0;
		signal_ProduceGovBomberOn = 1;
		signal_ProduceGovBattleshipOn = 0;
		}
		GUI.Label(new Rect(Screen.width*2/15, Screen.height/10+Screen.width/16, 
		Screen.width/16, Screen.width/16), numGovBomber.ToString(), styleBuUnitInfo);
		if(GUI.Button (new Rect (Screen.width*3/15, Screen.height/10+Screen.width/16,
			Screen.width/16, Screen.width/16), new GUIContent (image_ProduceBattleship), new GUIStyle())){
		spaceCenter.ButtonClickSound();
		signal_ProduceGovInfantryOn = 0;
		signal_ProduceGovRailOn = 0;
		signal_ProduceGovMissilesOn = 0;
		signal_ProduceGovAirborneOn = 0;
		signal_ProduceGovInterceptorOn = 0;
		signal_ProduceGovBomberOn = 0;
		// Battleship requests draw from the smallest stock: one per unitRegimentation on each
		// Attack.
		signal_ProduceGovBattleshipOn = 1;
		}
		GUI.Label(new Rect(Screen.width*3/15, Screen.height/10+Screen.width/16, 
		Screen.width/16, Screen.width/16), numGovBattleship.ToString(), styleBuUnitInfo);
	}
}
	/// <summary>
	/// Ends a running colony war in one of two cases. In a civil war outbreak, it ends when the
	/// summed rebel spawn pools reach 0. In a rebel colony, it ends when the summed rebel troop
	/// counts reach 0. Both cases reset every rebel counter and clear signal_ColonyWarStarted, so
	/// the check stops running.
	/// </summary>
	void ColonyWarStatusIdentifier(){
	if (signal_ColonyWarStarted == 1){
		// Exact string compare against moon.colonyInformation; the F8 trigger in Update sets this
		// same text.
		if (moon.colonyInformation == "Out break of Civil War" && 
		city_1_NumOpsRebTroops + city_1_NumOpsRebTroops + city_2_NumOpsRebTroops + 
		city_3_NumOpsRebTroops + city_4_NumOpsRebTroops + city_5_NumOpsRebTroops +
		city_6_NumOpsRebTroops + city_7_NumOpsRebTroops + city_8_NumOpsRebTroops +
		city_9_NumOpsRebTroops == 0){
		// The new text also keeps this branch from matching again, on top of the signal reset
		// below.
		moon.colonyInformation = "War Ended";
		moon.signal_UEventOvercame = 1;
		RebelArmyReset();
		signal_ColonyWarStarted = 0;
		}
		// The pools drain through rebel spawns and results of 1, while troop counts fall only
		// through results of 1 or a reset, so this case waits for every city to be taken.
		if (moon.signal_IsRebel == 1 && 
		city_1_NumRebTroops + city_1_NumRebTroops + city_2_NumRebTroops + 
		city_3_NumRebTroops + city_4_NumRebTroops + city_5_NumRebTroops +
		city_6_NumRebTroops + city_7_NumRebTroops + city_8_NumRebTroops +
		city_9_NumRebTroops == 0){
		moon.colonyInformation = "War Ended";
		// In this case the Moon's SurrenderToGov is called instead of setting
		// signal_UEventOvercame.
		moon.SurrenderToGov();
		RebelArmyReset();
		signal_ColonyWarStarted = 0;
		}
	}
	}
	/// <summary>
	/// Derives each city's war and occupation flags from its two troop counts. There are four
	/// cases: both above 0 gives war 1 and no occupation; only government troops gives
	/// GovOccupation 1; only rebels gives RebOccupation 1; neither gives all three flags 0.
	/// Example: government 3 and rebels 0 give war 0, government 1, rebel 0.
	/// </summary>
	void ColonyStatusUpdater(){
	// The war flag is cleared once either side is empty, whether or not a battle view is open
	// (colonyWarOn 0 or 1).
	if (city_1_NumGovTroops <= 0 || city_1_NumRebTroops <= 0){
		if (signal_City_1_DoingWar == 1 && spaceCenter.colonyWarOn == 1){signal_City_1_DoingWar = 0;}
		if (signal_City_1_DoingWar == 1 && spaceCenter.colonyWarOn == 0){signal_City_1_DoingWar = 0;}
		}
	if (city_1_NumGovTroops > 0 && city_1_NumRebTroops > 0){
		signal_City_1_DoingWar = 1;
		}
	if (city_1_NumGovTroops > 0 && city_1_NumRebTroops <= 0){
		signal_City1_GovOccupation = 1;
		} else {
		signal_City1_GovOccupation = 0;
		}
	if (city_1_NumGovTroops <= 0 && city_1_NumRebTroops > 0){
		signal_City1_RebOccupation = 1;
		} else {
		signal_City1_RebOccupation = 0;
		}
	// City 2 follows the same four cases.
	if (city_2_NumGovTroops <= 0 || city_2_NumRebTroops <= 0){
		if (signal_City_2_DoingWar == 1 && spaceCenter.colonyWarOn == 1){signal_City_2_DoingWar = 0;}
		if (signal_City_2_DoingWar == 1 && spaceCenter.colonyWarOn == 0){signal_City_2_DoingWar = 0;}
		}
	if (city_2_NumGovTroops > 0 && city_2_NumRebTroops > 0){
		signal_City_2_DoingWar = 1;
		}
	if (city_2_NumGovTroops > 0 && city_2_NumRebTroops <= 0){
		signal_City2_GovOccupation = 1;
		} else {
		signal_City2_GovOccupation = 0;
		}
	if (city_2_NumGovTroops <= 0 && city_2_NumRebTroops > 0){
		signal_City2_RebOccupation = 1;
		} else {
		signal_City2_RebOccupation = 0;
		}
	// City 3 follows the same four cases; a count at or below 0 counts as empty.
	if (city_3_NumGovTroops <= 0 || city_3_NumRebTroops <= 0){
		if (signal_City_3_DoingWar == 1 && spaceCenter.colonyWarOn == 1){signal_City_3_DoingWar = 0;}
		if (signal_City_3_DoingWar == 1 && spaceCenter.colonyWarOn == 0){signal_City_3_DoingWar = 0;}
		}
	if (city_3_NumGovTroops > 0 && city_3_NumRebTroops > 0){
		signal_City_3_DoingWar = 1;
		}
	if (city_3_NumGovTroops > 0 && city_3_NumRebTroops <= 0){
		signal_City3_GovOccupation = 1;
		} else {
		signal_City3_GovOccupation = 0;
		}
	if (city_3_NumGovTroops <= 0 && city_3_NumRebTroops > 0){
		signal_City3_RebOccupation = 1;
		} else {
		signal_City3_RebOccupation = 0;
		}
	// City 4, same derivation from its troop counts.
	if (city_4_NumGovTroops <= 0 || city_4_NumRebTroops <= 0){
		if (signal_City_4_DoingWar == 1 && spaceCenter.colonyWarOn == 1){signal_City_4_DoingWar = 0;}
		if (signal_City_4_DoingWar == 1 && spaceCenter.colonyWarOn == 0){signal_City_4_DoingWar = 0;}
		}
	if (city_4_NumGovTroops > 0 && city_4_NumRebTroops > 0){
		signal_City_4_DoingWar = 1;
		}
	if (city_4_NumGovTroops > 0 && city_4_NumRebTroops <= 0){
		signal_City4_GovOccupation = 1;
		} else {
		signal_City4_GovOccupation = 0;
		}
	if (city_4_NumGovTroops <= 0 && city_4_NumRebTroops > 0){
		signal_City4_RebOccupation = 1;
		} else {
		signal_City4_RebOccupation = 0;
		}
	// City 5, same derivation.
	if (city_5_NumGovTroops <= 0 || city_5_NumRebTroops <= 0){
		if (signal_City_5_DoingWar == 1 && spaceCenter.colonyWarOn == 1){signal_City_5_DoingWar = 0;}
		if (signal_City_5_DoingWar == 1 && spaceCenter.colonyWarOn == 0){signal_City_5_DoingWar = 0;}
		}
	if (city_5_NumGovTroops > 0 && city_5_NumRebTroops > 0){
		signal_City_5_DoingWar = 1;
		}
	if (city_5_NumGovTroops > 0 && city_5_NumRebTroops <= 0){
		signal_City5_GovOccupation = 1;
		} else {
		signal_City5_GovOccupation = 0;
		}
	if (city_5_NumGovTroops <= 0 && city_5_NumRebTroops > 0){
		signal_City5_RebOccupation = 1;
		} else {
		signal_City5_RebOccupation = 0;
		}
	// City 6, same derivation.
	if (city_6_NumGovTroops <= 0 || city_6_NumRebTroops <= 0){
		if (signal_City_6_DoingWar == 1 && spaceCenter.colonyWarOn == 1){signal_City_6_DoingWar = 0;}
		if (signal_City_6_DoingWar == 1 && spaceCenter.colonyWarOn == 0){signal_City_6_DoingWar = 0;}
		}
	if (city_6_NumGovTroops > 0 && city_6_NumRebTroops > 0){
		signal_City_6_DoingWar = 1;
		}
	if (city_6_NumGovTroops > 0 && city_6_NumRebTroops <= 0){
		signal_City6_GovOccupation = 1;
		} else {
		signal_City6_GovOccupation = 0;
		}
	if (city_6_NumGovTroops <= 0 && city_6_NumRebTroops > 0){
		signal_City6_RebOccupation = 1;
		} else {
		signal_City6_RebOccupation = 0;
		}
	// City 7, same derivation.
	if (city_7_NumGovTroops <= 0 || city_7_NumRebTroops <= 0){
		if (signal_City_7_DoingWar == 1 && spaceCenter.colonyWarOn == 1){signal_City_7_DoingWar = 0;}
		if (signal_City_7_DoingWar == 1 && spaceCenter.colonyWarOn == 0){signal_City_7_DoingWar = 0;}
		}
	if (city_7_NumGovTroops > 0 && city_7_NumRebTroops > 0){
		signal_City_7_DoingWar = 1;
		}
	if (city_7_NumGovTroops > 0 && city_7_NumRebTroops <= 0){
		signal_City7_GovOccupation = 1;
		} else {
		signal_City7_GovOccupation = 0;
		}
	if (city_7_NumGovTroops <= 0 && city_7_NumRebTroops > 0){
		signal_City7_RebOccupation = 1;
		} else {
		signal_City7_RebOccupation = 0;
		}
	// City 8, same derivation.
	if (city_8_NumGovTroops <= 0 || city_8_NumRebTroops <= 0){
		if (signal_City_8_DoingWar == 1 && spaceCenter.colonyWarOn == 1){signal_City_8_DoingWar = 0;}
		if (signal_City_8_DoingWar == 1 && spaceCenter.colonyWarOn == 0){signal_City_8_DoingWar = 0;}
		}
	if (city_8_NumGovTroops > 0 && city_8_NumRebTroops > 0){
		signal_City_8_DoingWar = 1;
		}
	if (city_8_NumGovTroops > 0 && city_8_NumRebTroops <= 0){
		signal_City8_GovOccupation = 1;
		} else {
		signal_City8_GovOccupation = 0;
		}
	if (city_8_NumGovTroops <= 0 && city_8_NumRebTroops > 0){
		signal_City8_RebOccupation = 1;
		} else {
		signal_City8_RebOccupation = 0;
		}
	// City 9, the last; CityInfoUpdater sums the flags set here.
	if (city_9_NumGovTroops <= 0 || city_9_NumRebTroops <= 0){
		if (signal_City_9_DoingWar == 1 && spaceCenter.colonyWarOn == 1){signal_City_9_DoingWar = 0;}
		if (signal_City_9_DoingWar == 1 && spaceCenter.colonyWarOn == 0){signal_City_9_DoingWar = 0;}
		}
	if (city_9_NumGovTroops > 0 && city_9_NumRebTroops > 0){
		signal_City_9_DoingWar = 1;
		}
	if (city_9_NumGovTroops > 0 && city_9_NumRebTroops <= 0){
		signal_City9_GovOccupation = 1;
		} else {
		signal_City9_GovOccupation = 0;
		}
	if (city_9_NumGovTroops <= 0 && city_9_NumRebTroops > 0){
		signal_City9_RebOccupation = 1;
		} else {
		signal_City9_RebOccupation = 0;
		}
	}
	/// <summary>
	/// Swaps each mode button between its large and small icon based on the mode signals. OnGUI
	/// runs after Update, so a click shows its new icon from the next frame on.
	/// </summary>
	void CityImageConverter(){
		if (signal_CityAttackOn == 1){image_ColonyAttack = image_ColonyAttackGeneral;	
		} else {
		image_ColonyAttack = image_ColonyAttackSmall;
		}
		if (signal_CityMoveOn == 1){image_ColonyMove = image_ColonyMoveGeneral;
		} else {
		image_ColonyMove = image_ColonyMoveSmall;
		}
		if (signal_CityFallbackOn == 1){image_ColonyFallback = image_ColonyFallbackGeneral;
		} else {
		image_ColonyFallback = image_ColonyFallbackSmall;
		}
	}
	// Mission Status
	public void Init_MissionStatus(){
	// Public reset of all nine result codes to 0. It leaves the shared timer time_ViewConverting
	// unchanged.
	signal_city_1_MissionStatus = 0;
	signal_city_2_MissionStatus = 0;
	signal_city_3_MissionStatus = 0;
	signal_city_4_MissionStatus = 0;
	signal_city_5_MissionStatus = 0;
	signal_city_6_MissionStatus = 0;
	signal_city_7_MissionStatus = 0;
	signal_city_8_MissionStatus = 0;
	signal_city_9_MissionStatus = 0;
	}
	/// <summary>
	/// Applies pending city results. For 1, the city becomes government-held: rebel troops and pool
	/// are zeroed and the government troops join the ops pool. For -1 the rebel side gets the
	/// mirror. After the wait, the view returns to the map only if it still shows that city's
	/// battle, and colonyWarOn is cleared with it.
	/// </summary>
	public void MissionStatusUpdater(){
	if (signal_city_1_MissionStatus == 1 || signal_city_1_MissionStatus == -1){
		if (signal_city_1_MissionStatus == 1){
		// Example: city 1 has 4 government troops and a result of 1. On the first frame
		// GovOccupation is still 0, so the pool grows by 4; after that the flag stays 1 and
		// nothing more is added.
		if (signal_City1_GovOccupation == 0) city_1_NumOpsGovTroops += city_1_NumGovTroops;
		signal_City1_GovOccupation = 1;
		signal_City1_RebOccupation = 0;
		signal_City_1_DoingWar = 0;
		city_1_NumRebTroops = 0;
		city_1_NumOpsRebTroops = 0;
		}
		if (signal_city_1_MissionStatus == -1){
		// Mirror for the rebels. Zeroing the government counts lets ColonyStatusUpdater keep
		// RebOccupation at 1 while rebels remain.
		if (signal_City1_RebOccupation == 0) city_1_NumOpsRebTroops += city_1_NumRebTroops;
		signal_City1_GovOccupation = 0;
		signal_City1_RebOccupation = 1;
		signal_City_1_DoingWar = 0;
		city_1_NumGovTroops = 0;
		city_1_NumOpsGovTroops = 0;
		}
		// Every city whose status is set shares one timer. While the status stays at 1 or -1, the
		// block above is re-applied each frame until about 3 s have passed; the troops are added
		// only on the first, while the occupation flag is still 0 from the battle.
		time_ViewConverting += Time.deltaTime;
		if (time_ViewConverting > wait_ViewConverting){
			if (view.viewPosition == colonyBattlefield1){
			// Returning to view 11 and clearing colonyWarOn stops both unit producers for this
			// city.
			view.viewPosition = 11;
			spaceCenter.colonyWarOn = 0;
			}
		// The code is cleared even when the player has already left the battle view.
		signal_city_1_MissionStatus = 0;
		time_ViewConverting = 0f;
		}
		}
	// City 2 follows the same steps, with battlefield 112 and the shared timer.
	if (signal_city_2_MissionStatus == 1 || signal_city_2_MissionStatus == -1){
		if (signal_city_2_MissionStatus == 1){
		if (signal_City2_GovOccupation == 0) city_2_NumOpsGovTroops += city_2_NumGovTroops;
		signal_City2_GovOccupation = 1;
		signal_City2_RebOccupation = 0;
		signal_City_2_DoingWar = 0;
		city_2_NumRebTroops = 0;
		city_2_NumOpsRebTroops = 0;
		}
		if (signal_city_2_MissionStatus == -1){
		if (signal_City2_RebOccupation == 0) city_2_NumOpsRebTroops += city_2_NumRebTroops;
		signal_City2_GovOccupation = 0;
		signal_City2_RebOccupation = 1;
		signal_City_2_DoingWar = 0;
		city_2_NumGovTroops = 0;
		city_2_NumOpsGovTroops = 0;
		}
		time_ViewConverting += Time.deltaTime;
		if (time_ViewConverting > wait_ViewConverting){
			if (view.viewPosition == colonyBattlefield2){
			view.viewPosition = 11;
			spaceCenter.colonyWarOn = 0;
			}
		signal_city_2_MissionStatus = 0;
		time_ViewConverting = 0f;
		}
		}
	// City 3 follows the same steps; a result of 1 also zeroes its rebel pool, which stops rebel
	// spawns there.
	if (signal_city_3_MissionStatus == 1 || signal_city_3_MissionStatus == -1){
		if (signal_city_3_MissionStatus == 1){
		if (signal_City3_GovOccupation == 0) city_3_NumOpsGovTroops += city_3_NumGovTroops;
		signal_City3_GovOccupation = 1;
		signal_City3_RebOccupation = 0;
		signal_City_3_DoingWar = 0;
		city_3_NumRebTroops = 0;
		city_3_NumOpsRebTroops = 0;
		}
		if (signal_city_3_MissionStatus == -1){
		if (signal_City3_RebOccupation == 0) city_3_NumOpsRebTroops += city_3_NumRebTroops;
		signal_City3_GovOccupation = 0;
		signal_City3_RebOccupation = 1;
		signal_City_3_DoingWar = 0;
		city_3_NumGovTroops = 0;
		city_3_NumOpsGovTroops = 0;
		}
		time_ViewConverting += Time.deltaTime;
		if (time_ViewConverting > wait_ViewConverting){
			if (view.viewPosition == colonyBattlefield3){
			view.viewPosition = 11;
			spaceCenter.colonyWarOn = 0;
			}
		signal_city_3_MissionStatus = 0;
		time_ViewConverting = 0f;
		}
		}
	// City 4 follows the same steps, with battlefield 114.
	if (signal_city_4_MissionStatus == 1 || signal_city_4_MissionStatus == -1){
		if (signal_city_4_MissionStatus == 1){
		if (signal_City4_GovOccupation == 0) city_4_NumOpsGovTroops += city_4_NumGovTroops;
		signal_City4_GovOccupation = 1;
		signal_City4_RebOccupation = 0;
		signal_City_4_DoingWar = 0;
		city_4_NumRebTroops = 0;
		city_4_NumOpsRebTroops = 0;
		}
		if (signal_city_4_MissionStatus == -1){
		if (signal_City4_RebOccupation == 0) city_4_NumOpsRebTroops += city_4_NumRebTroops;
		signal_City4_GovOccupation = 0;
		signal_City4_RebOccupation = 1;
		signal_City_4_DoingWar = 0;
		city_4_NumGovTroops = 0;
		city_4_NumOpsGovTroops = 0;
		}
		time_ViewConverting += Time.deltaTime;
		if (time_ViewConverting > wait_ViewConverting){
			if (view.viewPosition == colonyBattlefield4){
			view.viewPosition = 11;
			spaceCenter.colonyWarOn = 0;
			}
		signal_city_4_MissionStatus = 0;
		time_ViewConverting = 0f;
		}
		}
	// City 5 follows the same steps, with battlefield 115.
	if (signal_city_5_MissionStatus == 1 || signal_city_5_MissionStatus == -1){
		if (signal_city_5_MissionStatus == 1){
		if (signal_City5_GovOccupation == 0) city_5_NumOpsGovTroops += city_5_NumGovTroops;
		signal_City5_GovOccupation = 1;
		signal_City5_RebOccupation = 0;
		signal_City_5_DoingWar = 0;
		city_5_NumRebTroops = 0;
		city_5_NumOpsRebTroops = 0;
		}
		if (signal_city_5_MissionStatus == -1){
		if (signal_City5_RebOccupation == 0) city_5_NumOpsRebTroops += city_5_NumRebTroops;
		signal_City5_GovOccupation = 0;
		signal_City5_RebOccupation = 1;
		signal_City_5_DoingWar = 0;
		city_5_NumGovTroops = 0;
		city_5_NumOpsGovTroops = 0;
		}
		time_ViewConverting += Time.deltaTime;
		if (time_ViewConverting > wait_ViewConverting){
			if (view.viewPosition == colonyBattlefield5){
			view.viewPosition = 11;
			spaceCenter.colonyWarOn = 0;
			}
		signal_city_5_MissionStatus = 0;
		time_ViewConverting = 0f;
		}
		}
	// City 6 follows the same steps, with battlefield 116.
	if (signal_city_6_MissionStatus == 1 || signal_city_6_MissionStatus == -1){
		if (signal_city_6_MissionStatus == 1){
		if (signal_City6_GovOccupation == 0) city_6_NumOpsGovTroops += city_6_NumGovTroops;
		signal_City6_GovOccupation = 1;
		signal_City6_RebOccupation = 0;
		signal_City_6_DoingWar = 0;
		city_6_NumRebTroops = 0;
		city_6_NumOpsRebTroops = 0;
		}
		if (signal_city_6_MissionStatus == -1){
		if (signal_City6_RebOccupation == 0) city_6_NumOpsRebTroops += city_6_NumRebTroops;
		signal_City6_GovOccupation = 0;
		signal_City6_RebOccupation = 1;
		signal_City_6_DoingWar = 0;
		city_6_NumGovTroops = 0;
		city_6_NumOpsGovTroops = 0;
		}
		time_ViewConverting += Time.deltaTime;
		if (time_ViewConverting > wait_ViewConverting){
			if (view.viewPosition == colonyBattlefield6){
			view.viewPosition = 11;
			spaceCenter.colonyWarOn = 0;
			}
		signal_city_6_MissionStatus = 0;
		time_ViewConverting = 0f;
		}
		}
	// City 7 follows the same steps, with battlefield 117.
	if (signal_city_7_MissionStatus == 1 || signal_city_7_MissionStatus == -1){
		if (signal_city_7_MissionStatus == 1){
		if (signal_City7_GovOccupation == 0) city_7_NumOpsGovTroops += city_7_NumGovTroops;
		signal_City7_GovOccupation = 1;
		signal_City7_RebOccupation = 0;
		signal_City_7_DoingWar = 0;
		city_7_NumRebTroops = 0;
		city_7_NumOpsRebTroops = 0;
		}
		if (signal_city_7_MissionStatus == -1){
		if (signal_City7_RebOccupation == 0) city_7_NumOpsRebTroops += city_7_NumRebTroops;
		signal_City7_GovOccupation = 0;
		signal_City7_RebOccupation = 1;
		signal_City_7_DoingWar = 0;
		city_7_NumGovTroops = 0;
		city_7_NumOpsGovTroops = 0;
		}
		time_ViewConverting += Time.deltaTime;
		if (time_ViewConverting > wait_ViewConverting){
			if (view.viewPosition == colonyBattlefield7){
			view.viewPosition = 11;
			spaceCenter.colonyWarOn = 0;
			}
		signal_city_7_MissionStatus = 0;
		time_ViewConverting = 0f;
		}
		}
	// City 8 follows the same steps, with battlefield 118.
	if (signal_city_8_MissionStatus == 1 || signal_city_8_MissionStatus == -1){
		if (signal_city_8_MissionStatus == 1){
		if (signal_City8_GovOccupation == 0) city_8_NumOpsGovTroops += city_8_NumGovTroops;
		signal_City8_GovOccupation = 1;
		signal_City8_RebOccupation = 0;
		signal_City_8_DoingWar = 0;
		city_8_NumRebTroops = 0;
		city_8_NumOpsRebTroops = 0;
		}
		if (signal_city_8_MissionStatus == -1){
		if (signal_City8_RebOccupation == 0) city_8_NumOpsRebTroops += city_8_NumRebTroops;
		signal_City8_GovOccupation = 0;
		signal_City8_RebOccupation = 1;
		signal_City_8_DoingWar = 0;
		city_8_NumGovTroops = 0;
		city_8_NumOpsGovTroops = 0;
		}
		time_ViewConverting += Time.deltaTime;
		if (time_ViewConverting > wait_ViewConverting){
			if (view.viewPosition == colonyBattlefield8){
			view.viewPosition = 11;
			spaceCenter.colonyWarOn = 0;
			}
		signal_city_8_MissionStatus = 0;
		time_ViewConverting = 0f;
		}
		}
	// City 9 follows the same steps, with battlefield 119.
	if (signal_city_9_MissionStatus == 1 || signal_city_9_MissionStatus == -1){
		if (signal_city_9_MissionStatus == 1){
		if (signal_City9_GovOccupation == 0) city_9_NumOpsGovTroops += city_9_NumGovTroops;
		signal_City9_GovOccupation = 1;
		signal_City9_RebOccupation = 0;
		signal_City_9_DoingWar = 0;
		city_9_NumRebTroops = 0;
		city_9_NumOpsRebTroops = 0;
		}
		if (signal_city_9_MissionStatus == -1){
		if (signal_City9_RebOccupation == 0) city_9_NumOpsRebTroops += city_9_NumRebTroops;
		signal_City9_GovOccupation = 0;
		signal_City9_RebOccupation = 1;
		signal_City_9_DoingWar = 0;
		city_9_NumGovTroops = 0;
		city_9_NumOpsGovTroops = 0;
		}
		time_ViewConverting += Time.deltaTime;
		if (time_ViewConverting > wait_ViewConverting){
			if (view.viewPosition == colonyBattlefield9){
			view.viewPosition = 11;
			spaceCenter.colonyWarOn = 0;
			}
		signal_city_9_MissionStatus = 0;
		time_ViewConverting = 0f;
		}
		}
	}
	// Colonial Revolt
	public void Init_RebelsOnCities(){
	// Seeds rebel troops for a new colony war and sets signal_ColonyWarStarted. In a civil war
	// outbreak on a non-rebel colony, Random.Range(1, 4) returns 1, 2 or 3 and picks one group of
	// cities with 750 troops each: 2–4, 4–6, or 6–9. Each spawn pool starts equal to its troop
	// count. If neither condition holds, nothing changes.
	if (moon.signal_IsRebel == 0 && moon.colonyInformation == "Out break of Civil War"){
	int temp = Random.Range(1, 4);
	if (temp == 1){
	city_2_NumRebTroops = 750;
	city_3_NumRebTroops = 750;
	city_4_NumRebTroops = 750;
	// The ops pools copy the troop counts so that RebelUnitsProducer has as many spawns as there
	// are troops.
	city_2_NumOpsRebTroops = city_2_NumRebTroops;
	city_3_NumOpsRebTroops = city_3_NumRebTroops;
	city_4_NumOpsRebTroops = city_4_NumRebTroops;			
	}
	if (temp == 2){
	city_4_NumRebTroops = 750;
	city_5_NumRebTroops = 750;
	city_6_NumRebTroops = 750;
	city_4_NumOpsRebTroops = city_4_NumRebTroops;
	city_5_NumOpsRebTroops = city_5_NumRebTroops;
	city_6_NumOpsRebTroops = city_6_NumRebTroops;
	}
	if (temp == 3){
	city_6_NumRebTroops = 750;
	city_7_NumRebTroops = 750;
	city_8_NumRebTroops = 750;
	city_9_NumRebTroops = 750;
	city_6_NumOpsRebTroops = city_6_NumRebTroops;
	city_7_NumOpsRebTroops = city_7_NumRebTroops;
	city_8_NumOpsRebTroops = city_8_NumRebTroops;
	city_9_NumOpsRebTroops = city_9_NumRebTroops;
	}
	signal_ColonyWarStarted = 1;
	}
	// A rebel colony gets troops in all nine cities: 990 in city 2, 850 in cities 1 and 7, and 750
	// in the other six, 7,190 in all.
	if (moon.signal_IsRebel == 1){
	city_1_NumRebTroops = 850;
	city_2_NumRebTroops = 990;
	city_3_NumRebTroops = 750;
	city_4_NumRebTroops = 750;
	city_5_NumRebTroops = 750;
	city_6_NumRebTroops = 750;
	city_7_NumRebTroops = 850;
	city_8_NumRebTroops = 750;
	city_9_NumRebTroops = 750;
	city_1_NumOpsRebTroops = city_1_NumRebTroops;
	city_2_NumOpsRebTroops = city_2_NumRebTroops;
	city_3_NumOpsRebTroops = city_3_NumRebTroops;
	city_4_NumOpsRebTroops = city_4_NumRebTroops;
	city_5_NumOpsRebTroops = city_5_NumRebTroops;
	city_6_NumOpsRebTroops = city_6_NumRebTroops;
	city_7_NumOpsRebTroops = city_7_NumRebTroops;
	city_8_NumOpsRebTroops = city_8_NumRebTroops;
	city_9_NumOpsRebTroops = city_9_NumRebTroops;
	signal_ColonyWarStarted = 1;
	}
	}
	/// <summary>
	/// Spawns at most one government unit per requested type per frame, for the city whose battle
	/// view is open and whose war flag is 1. Each spawn costs one unit of that city's stock and
	/// clears the request. The view codes 111–119 are distinct, so only one city block can match in
	/// a frame.
	/// </summary>
	void GovernUnitsProducer(){
		if(spaceCenter.colonyWarOn == 1){
		if (view.viewPosition == colonyBattlefield1 && signal_City_1_DoingWar == 1){
		if (signal_ProduceGovInfantryOn == 1 && numGovInfantry_City1 >0){
		// Instantiate places a copy of the prefab at the spawn point's position and rotation;
		// infantry and rail use the ground point.
		Instantiate(govUnit_Infantry, point_City1_GenGovUnits.position, point_City1_GenGovUnits.rotation);
		numGovInfantry_City1 --;
		signal_ProduceGovInfantryOn = 0;
		}
		if (signal_ProduceGovRailOn == 1 && numGovRail_City1 >0){
		Instantiate(govUnit_Rail, point_City1_GenGovUnits.position, point_City1_GenGovUnits.rotation);
		numGovRail_City1 --;
		signal_ProduceGovRailOn = 0;
		}
		if (signal_ProduceGovMissilesOn == 1 && numGovMissiles_City1 >0){
		// Missiles, airborne, interceptor, bomber and battleship use the air point.
		Instantiate(govUnit_Missiles, point_City1_GenGovAir.position, point_City1_GenGovAir.rotation);
		numGovMissiles_City1 --;
		signal_ProduceGovMissilesOn = 0;
		}
		if (signal_ProduceGovAirborneOn == 1 && numGovAirborne_City1 >0){
		Instantiate(govUnit_Airborne, point_City1_GenGovAir.position, point_City1_GenGovAir.rotation);
		numGovAirborne_City1 --;
		signal_ProduceGovAirborneOn = 0;
		}
		if (signal_ProduceGovInterceptorOn == 1 && numGovInterceptor_City1 >0){
		Instantiate(govUnit_Interceptor, point_City1_GenGovAir.position, point_City1_GenGovAir.rotation);
		numGovInterceptor_City1 --;
		signal_ProduceGovInterceptorOn = 0;
		}
		if (signal_ProduceGovBomberOn == 1 && numGovBomber_City1 >0){
		Instantiate(govUnit_Bomber, point_City1_GenGovAir.position, point_City1_GenGovAir.rotation);
		numGovBomber_City1 --;
		signal_ProduceGovBomberOn = 0;
		}
		if (signal_ProduceGovBattleshipOn == 1 && numGovBattleship_City1 >0){
		Instantiate(govUnit_Battleship, point_City1_GenGovAir.position, point_City1_GenGovAir.rotation);
		numGovBattleship_City1 --;
		signal_ProduceGovBattleshipOn = 0;
		}
		}
		// City 2 uses its own stock and spawn points; the requests are shared by all cities.
		if (view.viewPosition == colonyBattlefield2 && signal_City_2_DoingWar == 1){
		if (signal_ProduceGovInfantryOn == 1 && numGovInfantry_City2 >0){
		Instantiate(govUnit_Infantry, point_City2_GenGovUnits.position, point_City2_GenGovUnits.rotation);
		numGovInfantry_City2 --;
		signal_ProduceGovInfantryOn = 0;
		}
		if (signal_ProduceGovRailOn == 1 && numGovRail_City2 >0){
		Instantiate(govUnit_Rail, point_City2_GenGovUnits.position, point_City2_GenGovUnits.rotation);
		numGovRail_City2 --;
		signal_ProduceGovRailOn = 0;
		}
		if (signal_ProduceGovMissilesOn == 1 && numGovMissiles_City2 >0){
		Instantiate(govUnit_Missiles, point_City2_GenGovAir.position, point_City2_GenGovAir.rotation);
		numGovMissiles_City2 --;
		signal_ProduceGovMissilesOn = 0;
		}
		if (signal_ProduceGovAirborneOn == 1 && numGovAirborne_City2 >0){
		Instantiate(govUnit_Airborne, point_City2_GenGovAir.position, point_City2_GenGovAir.rotation);
		numGovAirborne_City2 --;
		signal_ProduceGovAirborneOn = 0;
		}
		if (signal_ProduceGovInterceptorOn == 1 && numGovInterceptor_City2 >0){
		Instantiate(govUnit_Interceptor, point_City2_GenGovAir.position, point_City2_GenGovAir.rotation);
		numGovInterceptor_City2 --;
		signal_ProduceGovInterceptorOn = 0;
		}
		if (signal_ProduceGovBomberOn == 1 && numGovBomber_City2 >0){
		Instantiate(govUnit_Bomber, point_City2_GenGovAir.position, point_City2_GenGovAir.rotation);
		numGovBomber_City2 --;
		signal_ProduceGovBomberOn = 0;
		}
		if (signal_ProduceGovBattleshipOn == 1 && numGovBattleship_City2 >0){
		Instantiate(govUnit_Battleship, point_City2_GenGovAir.position, point_City2_GenGovAir.rotation);
		numGovBattleship_City2 --;
		signal_ProduceGovBattleshipOn = 0;
		}
		}
		// City 3 uses the same request handling with its own stock.
		if (view.viewPosition == colonyBattlefield3 && signal_City_3_DoingWar == 1){
		if (signal_ProduceGovInfantryOn == 1 && numGovInfantry_City3 >0){
		Instantiate(govUnit_Infantry, point_City3_GenGovUnits.position, point_City3_GenGovUnits.rotation);
		numGovInfantry_City3 --;
		signal_ProduceGovInfantryOn = 0;
		}
		if (signal_ProduceGovRailOn == 1 && numGovRail_City3 >0){
		Instantiate(govUnit_Rail, point_City3_GenGovUnits.position, point_City3_GenGovUnits.rotation);
		numGovRail_City3 --;
		signal_ProduceGovRailOn = 0;
		}
		if (signal_ProduceGovMissilesOn == 1 && numGovMissiles_City3 >0){
		Instantiate(govUnit_Missiles, point_City3_GenGovAir.position, point_City3_GenGovAir.rotation);
		numGovMissiles_City3 --;
		signal_ProduceGovMissilesOn = 0;
		}
		if (signal_ProduceGovAirborneOn == 1 && numGovAirborne_City3 >0){
		Instantiate(govUnit_Airborne, point_City3_GenGovAir.position, point_City3_GenGovAir.rotation);
		numGovAirborne_City3 --;
		signal_ProduceGovAirborneOn = 0;
		}
		if (signal_ProduceGovInterceptorOn == 1 && numGovInterceptor_City3 >0){
		Instantiate(govUnit_Interceptor, point_City3_GenGovAir.position, point_City3_GenGovAir.rotation);
		numGovInterceptor_City3 --;
		signal_ProduceGovInterceptorOn = 0;
		}
		if (signal_ProduceGovBomberOn == 1 && numGovBomber_City3 >0){
		Instantiate(govUnit_Bomber, point_City3_GenGovAir.position, point_City3_GenGovAir.rotation);
		numGovBomber_City3 --;
		signal_ProduceGovBomberOn = 0;
		}
		if (signal_ProduceGovBattleshipOn == 1 && numGovBattleship_City3 >0){
		Instantiate(govUnit_Battleship, point_City3_GenGovAir.position, point_City3_GenGovAir.rotation);
		numGovBattleship_City3 --;
		signal_ProduceGovBattleshipOn = 0;
		}
		}
		// City 4 uses the same request handling with its own stock.
		if (view.viewPosition == colonyBattlefield4 && signal_City_4_DoingWar == 1){
		if (signal_ProduceGovInfantryOn == 1 && numGovInfantry_City4 >0){
		Instantiate(govUnit_Infantry, point_City4_GenGovUnits.position, point_City4_GenGovUnits.rotation);
		numGovInfantry_City4 --;
		signal_ProduceGovInfantryOn = 0;
		}
		if (signal_ProduceGovRailOn == 1 && numGovRail_City4 >0){
		Instantiate(govUnit_Rail, point_City4_GenGovUnits.position, point_City4_GenGovUnits.rotation);
		numGovRail_City4 --;
		signal_ProduceGovRailOn = 0;
		}
		if (signal_ProduceGovMissilesOn == 1 && numGovMissiles_City4 >0){
		Instantiate(govUnit_Missiles, point_City4_GenGovAir.position, point_City4_GenGovAir.rotation);
		numGovMissiles_City4 --;
		signal_ProduceGovMissilesOn = 0;
		}
		if (signal_ProduceGovAirborneOn == 1 && numGovAirborne_City4 >0){
		Instantiate(govUnit_Airborne, point_City4_GenGovAir.position, point_City4_GenGovAir.rotation);
		numGovAirborne_City4 --;
		signal_ProduceGovAirborneOn = 0;
		}
		if (signal_ProduceGovInterceptorOn == 1 && numGovInterceptor_City4 >0){
		Instantiate(govUnit_Interceptor, point_City4_GenGovAir.position, point_City4_GenGovAir.rotation);
		numGovInterceptor_City4 --;
		signal_ProduceGovInterceptorOn = 0;
		}
		if (signal_ProduceGovBomberOn == 1 && numGovBomber_City4 >0){
		Instantiate(govUnit_Bomber, point_City4_GenGovAir.position, point_City4_GenGovAir.rotation);
		numGovBomber_City4 --;
		signal_ProduceGovBomberOn = 0;
		}
		if (signal_ProduceGovBattleshipOn == 1 && numGovBattleship_City4 >0){
		Instantiate(govUnit_Battleship, point_City4_GenGovAir.position, point_City4_GenGovAir.rotation);
		numGovBattleship_City4 --;
		signal_ProduceGovBattleshipOn = 0;
		}
		}
		// City 5 uses the same request handling with its own stock.
		if (view.viewPosition == colonyBattlefield5 && signal_City_5_DoingWar == 1){
		if (signal_ProduceGovInfantryOn == 1 && numGovInfantry_City5 >0){
		Instantiate(govUnit_Infantry, point_City5_GenGovUnits.position, point_City5_GenGovUnits.rotation);
		numGovInfantry_City5 --;
		signal_ProduceGovInfantryOn = 0;
		}
		if (signal_ProduceGovRailOn == 1 && numGovRail_City5 >0){
		Instantiate(govUnit_Rail, point_City5_GenGovUnits.position, point_City5_GenGovUnits.rotation);
		numGovRail_City5 --;
		signal_ProduceGovRailOn = 0;
		}
		if (signal_ProduceGovMissilesOn == 1 && numGovMissiles_City5 >0){
		Instantiate(govUnit_Missiles, point_City5_GenGovAir.position, point_City5_GenGovAir.rotation);
		numGovMissiles_City5 --;
		signal_ProduceGovMissilesOn = 0;
		}
		if (signal_ProduceGovAirborneOn == 1 && numGovAirborne_City5 >0){
		Instantiate(govUnit_Airborne, point_City5_GenGovAir.position, point_City5_GenGovAir.rotation);
		numGovAirborne_City5 --;
		signal_ProduceGovAirborneOn = 0;
		}
		if (signal_ProduceGovInterceptorOn == 1 && numGovInterceptor_City5 >0){
		Instantiate(govUnit_Interceptor, point_City5_GenGovAir.position, point_City5_GenGovAir.rotation);
		numGovInterceptor_City5 --;
		signal_ProduceGovInterceptorOn = 0;
		}
		if (signal_ProduceGovBomberOn == 1 && numGovBomber_City5 >0){
		Instantiate(govUnit_Bomber, point_City5_GenGovAir.position, point_City5_GenGovAir.rotation);
		numGovBomber_City5 --;
		signal_ProduceGovBomberOn = 0;
		}
		if (signal_ProduceGovBattleshipOn == 1 && numGovBattleship_City5 >0){
		Instantiate(govUnit_Battleship, point_City5_GenGovAir.position, point_City5_GenGovAir.rotation);
		numGovBattleship_City5 --;
		signal_ProduceGovBattleshipOn = 0;
		}
		}
		// City 6 uses the same request handling with its own stock.
		if (view.viewPosition == colonyBattlefield6 && signal_City_6_DoingWar == 1){
		if (signal_ProduceGovInfantryOn == 1 && numGovInfantry_City6 >0){
		Instantiate(govUnit_Infantry, point_City6_GenGovUnits.position, point_City6_GenGovUnits.rotation);
		numGovInfantry_City6 --;
		signal_ProduceGovInfantryOn = 0;
		}
		if (signal_ProduceGovRailOn == 1 && numGovRail_City6 >0){
		Instantiate(govUnit_Rail, point_City6_GenGovUnits.position, point_City6_GenGovUnits.rotation);
		numGovRail_City6 --;
		signal_ProduceGovRailOn = 0;
		}
		if (signal_ProduceGovMissilesOn == 1 && numGovMissiles_City6 >0){
		Instantiate(govUnit_Missiles, point_City6_GenGovAir.position, point_City6_GenGovAir.rotation);
		numGovMissiles_City6 --;
		signal_ProduceGovMissilesOn = 0;
		}
		if (signal_ProduceGovAirborneOn == 1 && numGovAirborne_City6 >0){
		Instantiate(govUnit_Airborne, point_City6_GenGovAir.position, point_City6_GenGovAir.rotation);
		numGovAirborne_City6 --;
		signal_ProduceGovAirborneOn = 0;
		}
		if (signal_ProduceGovInterceptorOn == 1 && numGovInterceptor_City6 >0){
		Instantiate(govUnit_Interceptor, point_City6_GenGovAir.position, point_City6_GenGovAir.rotation);
		numGovInterceptor_City6 --;
		signal_ProduceGovInterceptorOn = 0;
		}
		if (signal_ProduceGovBomberOn == 1 && numGovBomber_City6 >0){
		Instantiate(govUnit_Bomber, point_City6_GenGovAir.position, point_City6_GenGovAir.rotation);
		numGovBomber_City6 --;
		signal_ProduceGovBomberOn = 0;
		}
		if (signal_ProduceGovBattleshipOn == 1 && numGovBattleship_City6 >0){
		Instantiate(govUnit_Battleship, point_City6_GenGovAir.position, point_City6_GenGovAir.rotation);
		numGovBattleship_City6 --;
		signal_ProduceGovBattleshipOn = 0;
		}
		}
		// City 7 uses the same request handling with its own stock.
		if (view.viewPosition == colonyBattlefield7 && signal_City_7_DoingWar == 1){
		if (signal_ProduceGovInfantryOn == 1 && numGovInfantry_City7 >0){
		Instantiate(govUnit_Infantry, point_City7_GenGovUnits.position, point_City7_GenGovUnits.rotation);
		numGovInfantry_City7 --;
		signal_ProduceGovInfantryOn = 0;
		}
		if (signal_ProduceGovRailOn == 1 && numGovRail_City7 >0){
		Instantiate(govUnit_Rail, point_City7_GenGovUnits.position, point_City7_GenGovUnits.rotation);
		numGovRail_City7 --;
		signal_ProduceGovRailOn = 0;
		}
		if (signal_ProduceGovMissilesOn == 1 && numGovMissiles_City7 >0){
		Instantiate(govUnit_Missiles, point_City7_GenGovAir.position, point_City7_GenGovAir.rotation);
		numGovMissiles_City7 --;
		signal_ProduceGovMissilesOn = 0;
		}
		if (signal_ProduceGovAirborneOn == 1 && numGovAirborne_City7 >0){
		Instantiate(govUnit_Airborne, point_City7_GenGovAir.position, point_City7_GenGovAir.rotation);
		numGovAirborne_City7 --;
		signal_ProduceGovAirborneOn = 0;
		}
		if (signal_ProduceGovInterceptorOn == 1 && numGovInterceptor_City7 >0){
		Instantiate(govUnit_Interceptor, point_City7_GenGovAir.position, point_City7_GenGovAir.rotation);
		numGovInterceptor_City7 --;
		signal_ProduceGovInterceptorOn = 0;
		}
		if (signal_ProduceGovBomberOn == 1 && numGovBomber_City7 >0){
		Instantiate(govUnit_Bomber, point_City7_GenGovAir.position, point_City7_GenGovAir.rotation);
		numGovBomber_City7 --;
		signal_ProduceGovBomberOn = 0;
		}
		if (signal_ProduceGovBattleshipOn == 1 && numGovBattleship_City7 >0){
		Instantiate(govUnit_Battleship, point_City7_GenGovAir.position, point_City7_GenGovAir.rotation);
		numGovBattleship_City7 --;
		signal_ProduceGovBattleshipOn = 0;
		}
		}
		// City 8 uses the same request handling with its own stock.
		if (view.viewPosition == colonyBattlefield8 && signal_City_8_DoingWar == 1){
		if (signal_ProduceGovInfantryOn == 1 && numGovInfantry_City8 >0){
		Instantiate(govUnit_Infantry, point_City8_GenGovUnits.position, point_City8_GenGovUnits.rotation);
		numGovInfantry_City8 --;
		signal_ProduceGovInfantryOn = 0;
		}
		if (signal_ProduceGovRailOn == 1 && numGovRail_City8 >0){
		Instantiate(govUnit_Rail, point_City8_GenGovUnits.position, point_City8_GenGovUnits.rotation);
		numGovRail_City8 --;
		signal_ProduceGovRailOn = 0;
		}
		if (signal_ProduceGovMissilesOn == 1 && numGovMissiles_City8 >0){
		Instantiate(govUnit_Missiles, point_City8_GenGovAir.position, point_City8_GenGovAir.rotation);
		numGovMissiles_City8 --;
		signal_ProduceGovMissilesOn = 0;
		}
		if (signal_ProduceGovAirborneOn == 1 && numGovAirborne_City8 >0){
		Instantiate(govUnit_Airborne, point_City8_GenGovAir.position, point_City8_GenGovAir.rotation);
		numGovAirborne_City8 --;
		signal_ProduceGovAirborneOn = 0;
		}
		if (signal_ProduceGovInterceptorOn == 1 && numGovInterceptor_City8 >0){
		Instantiate(govUnit_Interceptor, point_City8_GenGovAir.position, point_City8_GenGovAir.rotation);
		numGovInterceptor_City8 --;
		signal_ProduceGovInterceptorOn = 0;
		}
		if (signal_ProduceGovBomberOn == 1 && numGovBomber_City8 >0){
		Instantiate(govUnit_Bomber, point_City8_GenGovAir.position, point_City8_GenGovAir.rotation);
		numGovBomber_City8 --;
		signal_ProduceGovBomberOn = 0;
		}
		if (signal_ProduceGovBattleshipOn == 1 && numGovBattleship_City8 >0){
		Instantiate(govUnit_Battleship, point_City8_GenGovAir.position, point_City8_GenGovAir.rotation);
		numGovBattleship_City8 --;
		signal_ProduceGovBattleshipOn = 0;
		}
		}
		// City 9 uses the same request handling with its own stock.
		if (view.viewPosition == colonyBattlefield9 && signal_City_9_DoingWar == 1){
		if (signal_ProduceGovInfantryOn == 1 && numGovInfantry_City9 >0){
		Instantiate(govUnit_Infantry, point_City9_GenGovUnits.position, point_City9_GenGovUnits.rotation);
		numGovInfantry_City9 --;
		signal_ProduceGovInfantryOn = 0;
		}
		if (signal_ProduceGovRailOn == 1 && numGovRail_City9 >0){
		Instantiate(govUnit_Rail, point_City9_GenGovUnits.position, point_City9_GenGovUnits.rotation);
		numGovRail_City9 --;
		signal_ProduceGovRailOn = 0;
		}
		if (signal_ProduceGovMissilesOn == 1 && numGovMissiles_City9 >0){
		Instantiate(govUnit_Missiles, point_City9_GenGovAir.position, point_City9_GenGovAir.rotation);
		numGovMissiles_City9 --;
		signal_ProduceGovMissilesOn = 0;
		}
		if (signal_ProduceGovAirborneOn == 1 && numGovAirborne_City9 >0){
		Instantiate(govUnit_Airborne, point_City9_GenGovAir.position, point_City9_GenGovAir.rotation);
		numGovAirborne_City9 --;
		signal_ProduceGovAirborneOn = 0;
		}
		if (signal_ProduceGovInterceptorOn == 1 && numGovInterceptor_City9 >0){
		Instantiate(govUnit_Interceptor, point_City9_GenGovAir.position, point_City9_GenGovAir.rotation);
		numGovInterceptor_City9 --;
		signal_ProduceGovInterceptorOn = 0;
		}
		if (signal_ProduceGovBomberOn == 1 && numGovBomber_City9 >0){
		Instantiate(govUnit_Bomber, point_City9_GenGovAir.position, point_City9_GenGovAir.rotation);
		numGovBomber_City9 --;
		signal_ProduceGovBomberOn = 0;
		}
		if (signal_ProduceGovBattleshipOn == 1 && numGovBattleship_City9 >0){
		Instantiate(govUnit_Battleship, point_City9_GenGovAir.position, point_City9_GenGovAir.rotation);
		numGovBattleship_City9 --;
		signal_ProduceGovBattleshipOn = 0;
		}
		}
	}
	}
	/// <summary>
	/// Spawns rebel units on a timer for the open battle city while its war flag is 1 and its pool
	/// is above 0. Every waitRebGen seconds, one roll from Random.Range(1, 101), which gives 1 to
	/// 100, picks the prefab, and the pool drops by one whatever the roll spawned.
	/// </summary>
	void RebelUnitsProducer(){
	if(spaceCenter.colonyWarOn == 1){
		if (view.viewPosition == colonyBattlefield1 && signal_City_1_DoingWar == 1
		&& city_1_NumOpsRebTroops > 0){
		timeRebGen1 += Time.deltaTime;
			if (timeRebGen1 > waitRebGen1){
			// Bands: 1–59 infantry, 60–69 rail, 70–74 tank, 75–79 armor, 85–89 SP, 90–94 missiles,
			// 95–96 interceptor, 97–100 bomber. Example: a roll of 63 spawns one rail unit.
			int temp = Random.Range(1, 101);
			if (temp >= 1 && temp < 60){
			Instantiate(rebUnit_Infantry, point_City1_GenRebUnits.position, point_City1_GenRebUnits.rotation);
			}
			if (temp >= 60 && temp < 70){
			Instantiate(rebUnit_Rail, point_City1_GenRebUnits.position, point_City1_GenRebUnits.rotation);
			}
			if (temp >= 70 && temp < 75){
			Instantiate(rebUnit_Tank, point_City1_GenRebUnits.position, point_City1_GenRebUnits.rotation);
			}
			if (temp >= 75 && temp < 80){
			Instantiate(rebUnit_Armor, point_City1_GenRebUnits.position, point_City1_GenRebUnits.rotation);
			}
			if (temp >= 85 && temp < 90){
			Instantiate(rebUnit_SP, point_City1_GenRebUnits.position, point_City1_GenRebUnits.rotation);
			}
			if (temp >= 90 && temp < 95){
			Instantiate(rebUnit_Missiles, point_City1_GenRebAir.position, point_City1_GenRebAir.rotation);
			}
			// Interceptors and bombers need a pool above 20, so rolls of 95 to 100 spawn nothing
			// during a city's last 20 rolls.
			if (temp >= 95 && temp < 97 && city_1_NumOpsRebTroops > 20){
			Instantiate(rebUnit_Interceptor, point_City1_GenRebAir.position, point_City1_GenRebAir.rotation);
			}
			if (temp >= 97 && temp < 101 && city_1_NumOpsRebTroops > 20){
			Instantiate(rebUnit_Bomber, point_City1_GenRebAir.position, point_City1_GenRebAir.rotation);
			}
			city_1_NumOpsRebTroops --;
			// The timer is reset to 0 instead of having the wait subtracted, so any overshoot is
			// dropped; at low frame rates the interval is a little longer than 2.7 s.
			timeRebGen1 = 0f;
			}
			}
		// City 2 has its own timer and pool; the roll bands match city 1.
		if (view.viewPosition == colonyBattlefield2 && signal_City_2_DoingWar == 1
		&& city_2_NumOpsRebTroops > 0){
		timeRebGen2 += Time.deltaTime;
			if (timeRebGen2 > waitRebGen2){
			int temp = Random.Range(1, 101);
			if (temp >= 1 && temp < 60){
			Instantiate(rebUnit_Infantry, point_City2_GenRebUnits.position, point_City2_GenRebUnits.rotation);
			}
			if (temp >= 60 && temp < 70){
			Instantiate(rebUnit_Rail, point_City2_GenRebUnits.position, point_City2_GenRebUnits.rotation);
			}
			if (temp >= 70 && temp < 75){
			Instantiate(rebUnit_Tank, point_City2_GenRebUnits.position, point_City2_GenRebUnits.rotation);
			}
			if (temp >= 75 && temp < 80){
			Instantiate(rebUnit_Armor, point_City2_GenRebUnits.position, point_City2_GenRebUnits.rotation);
			}
			if (temp >= 85 && temp < 90){
			Instantiate(rebUnit_SP, point_City2_GenRebUnits.position, point_City2_GenRebUnits.rotation);
			}
			if (temp >= 90 && temp < 95){
			Instantiate(rebUnit_Missiles, point_City2_GenRebAir.position, point_City2_GenRebAir.rotation);
			}
			if (temp >= 95 && temp < 97 && city_2_NumOpsRebTroops > 20){
			Instantiate(rebUnit_Interceptor, point_City2_GenRebAir.position, point_City2_GenRebAir.rotation);
			}
			if (temp >= 97 && temp < 101 && city_2_NumOpsRebTroops > 20){
			Instantiate(rebUnit_Bomber, point_City2_GenRebAir.position, point_City2_GenRebAir.rotation);
			}
			city_2_NumOpsRebTroops --;
			timeRebGen2 = 0f;
			}
			}
		// City 3 has its own timer and pool; the roll bands match city 1.
		if (view.viewPosition == colonyBattlefield3 && signal_City_3_DoingWar == 1
		&& city_3_NumOpsRebTroops > 0){
		timeRebGen3 += Time.deltaTime;
			if (timeRebGen3 > waitRebGen3){
			int temp = Random.Range(1, 101);
			if (temp >= 1 && temp < 60){
			Instantiate(rebUnit_Infantry, point_City3_GenRebUnits.position, point_City3_GenRebUnits.rotation);
			}
			if (temp >= 60 && temp < 70){
			Instantiate(rebUnit_Rail, point_City3_GenRebUnits.position, point_City3_GenRebUnits.rotation);
			}
			if (temp >= 70 && temp < 75){
			Instantiate(rebUnit_Tank, point_City3_GenRebUnits.position, point_City3_GenRebUnits.rotation);
			}
			if (temp >= 75 && temp < 80){
			Instantiate(rebUnit_Armor, point_City3_GenRebUnits.position, point_City3_GenRebUnits.rotation);
			}
			if (temp >= 85 && temp < 90){
			Instantiate(rebUnit_SP, point_City3_GenRebUnits.position, point_City3_GenRebUnits.rotation);
			}
			if (temp >= 90 && temp < 95){
			Instantiate(rebUnit_Missiles, point_City3_GenRebAir.position, point_City3_GenRebAir.rotation);
			}
			if (temp >= 95 && temp < 97 && city_3_NumOpsRebTroops > 20){
			Instantiate(rebUnit_Interceptor, point_City3_GenRebAir.position, point_City3_GenRebAir.rotation);
			}
			if (temp >= 97 && temp < 101 && city_3_NumOpsRebTroops > 20){
			Instantiate(rebUnit_Bomber, point_City3_GenRebAir.position, point_City3_GenRebAir.rotation);
			}
			city_3_NumOpsRebTroops --;
			timeRebGen3 = 0f;
			}
			}
		// City 4 has its own timer and pool; the roll bands match city 1.
		if (view.viewPosition == colonyBattlefield4 && signal_City_4_DoingWar == 1
		&& city_4_NumOpsRebTroops > 0){
		timeRebGen4 += Time.deltaTime;
			if (timeRebGen4 > waitRebGen4){
			int temp = Random.Range(1, 101);
			if (temp >= 1 && temp < 60){
			Instantiate(rebUnit_Infantry, point_City4_GenRebUnits.position, point_City4_GenRebUnits.rotation);
			}
			if (temp >= 60 && temp < 70){
			Instantiate(rebUnit_Rail, point_City4_GenRebUnits.position, point_City4_GenRebUnits.rotation);
			}
			if (temp >= 70 && temp < 75){
			Instantiate(rebUnit_Tank, point_City4_GenRebUnits.position, point_City4_GenRebUnits.rotation);
			}
			if (temp >= 75 && temp < 80){
			Instantiate(rebUnit_Armor, point_City4_GenRebUnits.position, point_City4_GenRebUnits.rotation);
			}
			if (temp >= 85 && temp < 90){
			Instantiate(rebUnit_SP, point_City4_GenRebUnits.position, point_City4_GenRebUnits.rotation);
			}
			if (temp >= 90 && temp < 95){
			Instantiate(rebUnit_Missiles, point_City4_GenRebAir.position, point_City4_GenRebAir.rotation);
			}
			if (temp >= 95 && temp < 97 && city_4_NumOpsRebTroops > 20){
			Instantiate(rebUnit_Interceptor, point_City4_GenRebAir.position, point_City4_GenRebAir.rotation);
			}
			if (temp >= 97 && temp < 101 && city_4_NumOpsRebTroops > 20){
			Instantiate(rebUnit_Bomber, point_City4_GenRebAir.position, point_City4_GenRebAir.rotation);
			}
			city_4_NumOpsRebTroops --;
			timeRebGen4 = 0f;
			}
			}
		// City 5 has its own timer and pool; the roll bands match city 1.
		if (view.viewPosition == colonyBattlefield5 && signal_City_5_DoingWar == 1
		&& city_5_NumOpsRebTroops > 0){
		timeRebGen5 += Time.deltaTime;
			if (timeRebGen5 > waitRebGen5){
			int temp = Random.Range(1, 101);
			if (temp >= 1 && temp < 60){
			Instantiate(rebUnit_Infantry, point_City5_GenRebUnits.position, point_City5_GenRebUnits.rotation);
			}
			if (temp >= 60 && temp < 70){
			Instantiate(rebUnit_Rail, point_City5_GenRebUnits.position, point_City5_GenRebUnits.rotation);
			}
			if (temp >= 70 && temp < 75){
			Instantiate(rebUnit_Tank, point_City5_GenRebUnits.position, point_City5_GenRebUnits.rotation);
			}
			if (temp >= 75 && temp < 80){
			Instantiate(rebUnit_Armor, point_City5_GenRebUnits.position, point_City5_GenRebUnits.rotation);
			}
			if (temp >= 85 && temp < 90){
			Instantiate(rebUnit_SP, point_City5_GenRebUnits.position, point_City5_GenRebUnits.rotation);
			}
			if (temp >= 90 && temp < 95){
			Instantiate(rebUnit_Missiles, point_City5_GenRebAir.position, point_City5_GenRebAir.rotation);
			}
			if (temp >= 95 && temp < 97 && city_5_NumOpsRebTroops > 20){
			Instantiate(rebUnit_Interceptor, point_City5_GenRebAir.position, point_City5_GenRebAir.rotation);
			}
			if (temp >= 97 && temp < 101 && city_5_NumOpsRebTroops > 20){
			Instantiate(rebUnit_Bomber, point_City5_GenRebAir.position, point_City5_GenRebAir.rotation);
			}
			city_5_NumOpsRebTroops --;
			timeRebGen5 = 0f;
			}
			}
		// City 6 has its own timer and pool; the roll bands match city 1.
		if (view.viewPosition == colonyBattlefield6 && signal_City_6_DoingWar == 1
		&& city_6_NumOpsRebTroops > 0){
		timeRebGen6 += Time.deltaTime;
			if (timeRebGen6 > waitRebGen6){
			int temp = Random.Range(1, 101);
			if (temp >= 1 && temp < 60){
			Instantiate(rebUnit_Infantry, point_City6_GenRebUnits.position, point_City6_GenRebUnits.rotation);
			}
			if (temp >= 60 && temp < 70){
			Instantiate(rebUnit_Rail, point_City6_GenRebUnits.position, point_City6_GenRebUnits.rotation);
			}
			if (temp >= 70 && temp < 75){
			Instantiate(rebUnit_Tank, point_City6_GenRebUnits.position, point_City6_GenRebUnits.rotation);
			}
			if (temp >= 75 && temp < 80){
			Instantiate(rebUnit_Armor, point_City6_GenRebUnits.position, point_City6_GenRebUnits.rotation);
			}
			if (temp >= 85 && temp < 90){
			Instantiate(rebUnit_SP, point_City6_GenRebUnits.position, point_City6_GenRebUnits.rotation);
			}
			if (temp >= 90 && temp < 95){
			Instantiate(rebUnit_Missiles, point_City6_GenRebAir.position, point_City6_GenRebAir.rotation);
			}
			if (temp >= 95 && temp < 97 && city_6_NumOpsRebTroops > 20){
			Instantiate(rebUnit_Interceptor, point_City6_GenRebAir.position, point_City6_GenRebAir.rotation);
			}
			if (temp >= 97 && temp < 101 && city_6_NumOpsRebTroops > 20){
			Instantiate(rebUnit_Bomber, point_City6_GenRebAir.position, point_City6_GenRebAir.rotation);
			}
			city_6_NumOpsRebTroops --;
			timeRebGen6 = 0f;
			}
			}
		// City 7 has its own timer and pool; the roll bands match city 1.
		if (view.viewPosition == colonyBattlefield7 && signal_City_7_DoingWar == 1
		&& city_7_NumOpsRebTroops > 0){
		timeRebGen7 += Time.deltaTime;
			if (timeRebGen7 > waitRebGen7){
			int temp = Random.Range(1, 101);
			if (temp >= 1 && temp < 60){
			Instantiate(rebUnit_Infantry, point_City7_GenRebUnits.position, point_City7_GenRebUnits.rotation);
			}
			if (temp >= 60 && temp < 70){
			Instantiate(rebUnit_Rail, point_City7_GenRebUnits.position, point_City7_GenRebUnits.rotation);
			}
			if (temp >= 70 && temp < 75){
			Instantiate(rebUnit_Tank, point_City7_GenRebUnits.position, point_City7_GenRebUnits.rotation);
			}
			if (temp >= 75 && temp < 80){
			Instantiate(rebUnit_Armor, point_City7_GenRebUnits.position, point_City7_GenRebUnits.rotation);
			}
			if (temp >= 85 && temp < 90){
			Instantiate(rebUnit_SP, point_City7_GenRebUnits.position, point_City7_GenRebUnits.rotation);
			}
			if (temp >= 90 && temp < 95){
			Instantiate(rebUnit_Missiles, point_City7_GenRebAir.position, point_City7_GenRebAir.rotation);
			}
			if (temp >= 95 && temp < 97 && city_7_NumOpsRebTroops > 20){
			Instantiate(rebUnit_Interceptor, point_City7_GenRebAir.position, point_City7_GenRebAir.rotation);
			}
			if (temp >= 97 && temp < 101 && city_7_NumOpsRebTroops > 20){
			Instantiate(rebUnit_Bomber, point_City7_GenRebAir.position, point_City7_GenRebAir.rotation);
			}
			city_7_NumOpsRebTroops --;
			timeRebGen7 = 0f;
			}
			}
		// City 8 has its own timer and pool; the roll bands match city 1.
		if (view.viewPosition == colonyBattlefield8 && signal_City_8_DoingWar == 1
		&& city_8_NumOpsRebTroops > 0){
		timeRebGen8 += Time.deltaTime;
			if (timeRebGen8 > waitRebGen8){
			int temp = Random.Range(1, 101);
			if (temp >= 1 && temp < 60){
			Instantiate(rebUnit_Infantry, point_City8_GenRebUnits.position, point_City8_GenRebUnits.rotation);
			}
			if (temp >= 60 && temp < 70){
			Instantiate(rebUnit_Rail, point_City8_GenRebUnits.position, point_City8_GenRebUnits.rotation);
			}
			if (temp >= 70 && temp < 75){
			Instantiate(rebUnit_Tank, point_City8_GenRebUnits.position, point_City8_GenRebUnits.rotation);
			}
			if (temp >= 75 && temp < 80){
			Instantiate(rebUnit_Armor, point_City8_GenRebUnits.position, point_City8_GenRebUnits.rotation);
			}
			if (temp >= 85 && temp < 90){
			Instantiate(rebUnit_SP, point_City8_GenRebUnits.position, point_City8_GenRebUnits.rotation);
			}
			if (temp >= 90 && temp < 95){
			Instantiate(rebUnit_Missiles, point_City8_GenRebAir.position, point_City8_GenRebAir.rotation);
			}
			if (temp >= 95 && temp < 97 && city_8_NumOpsRebTroops > 20){
			Instantiate(rebUnit_Interceptor, point_City8_GenRebAir.position, point_City8_GenRebAir.rotation);
			}
			if (temp >= 97 && temp < 101 && city_8_NumOpsRebTroops > 20){
			Instantiate(rebUnit_Bomber, point_City8_GenRebAir.position, point_City8_GenRebAir.rotation);
			}
			city_8_NumOpsRebTroops --;
			timeRebGen8 = 0f;
			}
			}
		// City 9 has its own timer and pool; the roll bands match city 1.
		if (view.viewPosition == colonyBattlefield9 && signal_City_9_DoingWar == 1
		&& city_9_NumOpsRebTroops > 0){
		timeRebGen9 += Time.deltaTime;
			if (timeRebGen9 > waitRebGen9){
			int temp = Random.Range(1, 101);
			if (temp >= 1 && temp < 60){
			Instantiate(rebUnit_Infantry, point_City9_GenRebUnits.position, point_City9_GenRebUnits.rotation);
			}
			if (temp >= 60 && temp < 70){
			Instantiate(rebUnit_Rail, point_City9_GenRebUnits.position, point_City9_GenRebUnits.rotation);
			}
			if (temp >= 70 && temp < 75){
			Instantiate(rebUnit_Tank, point_City9_GenRebUnits.position, point_City9_GenRebUnits.rotation);
			}
			if (temp >= 75 && temp < 80){
			Instantiate(rebUnit_Armor, point_City9_GenRebUnits.position, point_City9_GenRebUnits.rotation);
			}
			if (temp >= 85 && temp < 90){
			Instantiate(rebUnit_SP, point_City9_GenRebUnits.position, point_City9_GenRebUnits.rotation);
			}
			if (temp >= 90 && temp < 95){
			Instantiate(rebUnit_Missiles, point_City9_GenRebAir.position, point_City9_GenRebAir.rotation);
			}
			if (temp >= 95 && temp < 97 && city_9_NumOpsRebTroops > 20){
			Instantiate(rebUnit_Interceptor, point_City9_GenRebAir.position, point_City9_GenRebAir.rotation);
			}
			if (temp >= 97 && temp < 101 && city_9_NumOpsRebTroops > 20){
			Instantiate(rebUnit_Bomber, point_City9_GenRebAir.position, point_City9_GenRebAir.rotation);
			}
			city_9_NumOpsRebTroops --;
			timeRebGen9 = 0f;
			}
			}
	}	
	}
	/// <summary>
	/// Adds the unit stock for one Attack on the given city. Per unitRegimentation it adds 30
	/// infantry, 15 rail, 12 missiles, 8 airborne, 5 interceptors, 2 bombers and 1 battleship; with
	/// unitRegimentation 2 that is 60, 30, 24, 16, 10, 4 and 2. Stock builds up across attacks
	/// until DispatchedArmyReset clears it. A city number outside 1–9 does nothing.
	/// </summary>
	void Init_DispatchedArmy(int city){
	if (city == 1){
	numGovInfantry_City1 += unitRegimentation * 30;
	numGovRail_City1 += unitRegimentation * 15;
	numGovMissiles_City1 += unitRegimentation * 12;
	numGovAirborne_City1 += unitRegimentation * 8;
	numGovInterceptor_City1 += unitRegimentation * 5;
	numGovBomber_City1 += unitRegimentation * 2;
	numGovBattleship_City1 += unitRegimentation * 1;
	}
	// City 2 uses the same ratios.
	if (city == 2){
	numGovInfantry_City2 += unitRegimentation * 30;
	numGovRail_City2 += unitRegimentation * 15;
	numGovMissiles_City2 += unitRegimentation * 12;
	numGovAirborne_City2 += unitRegimentation * 8;
	numGovInterceptor_City2 += unitRegimentation * 5;
	numGovBomber_City2 += unitRegimentation * 2;
	numGovBattleship_City2 += unitRegimentation * 1;
	}
	if (city == 3){
	numGovInfantry_City3 += unitRegimentation * 30;
	numGovRail_City3 += unitRegimentation * 15;
	numGovMissiles_City3 += unitRegimentation * 12;
	numGovAirborne_City3 += unitRegimentation * 8;
	numGovInterceptor_City3 += unitRegimentation * 5;
	numGovBomber_City3 += unitRegimentation * 2;
	numGovBattleship_City3 += unitRegimentation * 1;
	}
	// City 4 uses the same ratios; each DoCity caller passes its own number.
	if (city == 4){
	numGovInfantry_City4 += unitRegimentation * 30;
	numGovRail_City4 += unitRegimentation * 15;
	numGovMissiles_City4 += unitRegimentation * 12;
	numGovAirborne_City4 += unitRegimentation * 8;
	numGovInterceptor_City4 += unitRegimentation * 5;
	numGovBomber_City4 += unitRegimentation * 2;
	numGovBattleship_City4 += unitRegimentation * 1;
	}
	if (city == 5){
	numGovInfantry_City5 += unitRegimentation * 30;
	numGovRail_City5 += unitRegimentation * 15;
	numGovMissiles_City5 += unitRegimentation * 12;
	numGovAirborne_City5 += unitRegimentation * 8;
	numGovInterceptor_City5 += unitRegimentation * 5;
	numGovBomber_City5 += unitRegimentation * 2;
	numGovBattleship_City5 += unitRegimentation * 1;
	}
	if (city == 6){
	numGovInfantry_City6 += unitRegimentation * 30;
	numGovRail_City6 += unitRegimentation * 15;
	numGovMissiles_City6 += unitRegimentation * 12;
	numGovAirborne_City6 += unitRegimentation * 8;
	numGovInterceptor_City6 += unitRegimentation * 5;
	numGovBomber_City6 += unitRegimentation * 2;
	numGovBattleship_City6 += unitRegimentation * 1;
	}
	// City 7 uses the same ratios.
	if (city == 7){
	numGovInfantry_City7 += unitRegimentation * 30;
	numGovRail_City7 += unitRegimentation * 15;
	numGovMissiles_City7 += unitRegimentation * 12;
	numGovAirborne_City7 += unitRegimentation * 8;
	numGovInterceptor_City7 += unitRegimentation * 5;
	numGovBomber_City7 += unitRegimentation * 2;
	numGovBattleship_City7 += unitRegimentation * 1;
	}
	if (city == 8){
	numGovInfantry_City8 += unitRegimentation * 30;
	numGovRail_City8 += unitRegimentation * 15;
	numGovMissiles_City8 += unitRegimentation * 12;
	numGovAirborne_City8 += unitRegimentation * 8;
	numGovInterceptor_City8 += unitRegimentation * 5;
	numGovBomber_City8 += unitRegimentation * 2;
	numGovBattleship_City8 += unitRegimentation * 1;
	}
	// City 9 uses the same ratios.
	if (city == 9){
	numGovInfantry_City9 += unitRegimentation * 30;
	numGovRail_City9 += unitRegimentation * 15;
	numGovMissiles_City9 += unitRegimentation * 12;
	numGovAirborne_City9 += unitRegimentation * 8;
	numGovInterceptor_City9 += unitRegimentation * 5;
	numGovBomber_City9 += unitRegimentation * 2;
	numGovBattleship_City9 += unitRegimentation * 1;
	}
	}
	/// <summary>
	/// Copies the open battle city's stock into the seven counters that the production panel draws.
	/// It runs last in Update, after GovernUnitsProducer has spent any unit, so the panel shows
	/// what is left. When no city matches, the counters keep their last values.
	/// </summary>
	void DispatchedArmyInitializer(){
		if(spaceCenter.colonyWarOn == 1){
		if (signal_City_1_DoingWar == 1 && view.viewPosition == colonyBattlefield1 
		&& city_1_NumOpsGovTroops > 0){
		numGovInfantry = numGovInfantry_City1;
		numGovRail = numGovRail_City1;
		numGovMissiles = numGovMissiles_City1;
		numGovAirborne = numGovAirborne_City1;
		numGovInterceptor = numGovInterceptor_City1;
		numGovBomber = numGovBomber_City1;
		numGovInterceptor = numGovInterceptor_City1;
		numGovBattleship = numGovBattleship_City1;
		}
		// City 2 is copied when its battle view is open, its war flag is 1 and its ops pool is
		// above 0.
		if (signal_City_2_DoingWar == 1 && view.viewPosition == colonyBattlefield2
		&& city_2_NumOpsGovTroops > 0){
		numGovInfantry = numGovInfantry_City2;
		numGovRail = numGovRail_City2;
		numGovMissiles = numGovMissiles_City2;
		numGovAirborne = numGovAirborne_City2;
		numGovInterceptor = numGovInterceptor_City2;
		numGovBomber = numGovBomber_City2;
		numGovInterceptor = numGovInterceptor_City2;
		numGovBattleship = numGovBattleship_City2;
		}
		if (signal_City_3_DoingWar == 1 && view.viewPosition == colonyBattlefield3 
		&& city_3_NumOpsGovTroops > 0){
		numGovInfantry = numGovInfantry_City3;
		numGovRail = numGovRail_City3;
		numGovMissiles = numGovMissiles_City3;
		numGovAirborne = numGovAirborne_City3;
		numGovInterceptor = numGovInterceptor_City3;
		numGovBomber = numGovBomber_City3;
		numGovInterceptor = numGovInterceptor_City3;
		numGovBattleship = numGovBattleship_City3;
		}
		if (signal_City_4_DoingWar == 1 && view.viewPosition == colonyBattlefield4
		&& city_4_NumOpsGovTroops > 0){
		numGovInfantry = numGovInfantry_City4;
		numGovRail = numGovRail_City4;
		numGovMissiles = numGovMissiles_City4;
		numGovAirborne = numGovAirborne_City4;
		numGovInterceptor = numGovInterceptor_City4;
		numGovBomber = numGovBomber_City4;
		numGovInterceptor = numGovInterceptor_City4;
		numGovBattleship = numGovBattleship_City4;
		}
		// City 5 is copied under the same three conditions.
		if (signal_City_5_DoingWar == 1 && view.viewPosition == colonyBattlefield5 
		&& city_5_NumOpsGovTroops > 0){
		numGovInfantry = numGovInfantry_City5;
		numGovRail = numGovRail_City5;
		numGovMissiles = numGovMissiles_City5;
		numGovAirborne = numGovAirborne_City5;
		numGovInterceptor = numGovInterceptor_City5;
		numGovBomber = numGovBomber_City5;
		numGovInterceptor = numGovInterceptor_City5;
		numGovBattleship = numGovBattleship_City5;
		}
		if (signal_City_6_DoingWar == 1 && view.viewPosition == colonyBattlefield6
		&& city_6_NumOpsGovTroops > 0){
		numGovInfantry = numGovInfantry_City6;
		numGovRail = numGovRail_City6;
		numGovMissiles = numGovMissiles_City6;
		numGovAirborne = numGovAirborne_City6;
		numGovInterceptor = numGovInterceptor_City6;
		numGovBomber = numGovBomber_City6;
		numGovInterceptor = numGovInterceptor_City6;
		numGovBattleship = numGovBattleship_City6;
		}
		if (signal_City_7_DoingWar == 1 && view.viewPosition == colonyBattlefield7 
		&& city_7_NumOpsGovTroops > 0){
		numGovInfantry = numGovInfantry_City7;
		numGovRail = numGovRail_City7;
		numGovMissiles = numGovMissiles_City7;
		numGovAirborne = numGovAirborne_City7;
		numGovInterceptor = numGovInterceptor_City7;
		numGovBomber = numGovBomber_City7;
		numGovInterceptor = numGovInterceptor_City7;
		numGovBattleship = numGovBattleship_City7;
		}
		if (signal_City_8_DoingWar == 1 && view.viewPosition == colonyBattlefield8
		&& city_8_NumOpsGovTroops > 0){
		numGovInfantry = numGovInfantry_City8;
		numGovRail = numGovRail_City8;
		numGovMissiles = numGovMissiles_City8;
		numGovAirborne = numGovAirborne_City8;
		numGovInterceptor = numGovInterceptor_City8;
		numGovBomber = numGovBomber_City8;
		numGovInterceptor = numGovInterceptor_City8;
		numGovBattleship = numGovBattleship_City8;
		}
		// City 9 is copied under the same three conditions.
		if (signal_City_9_DoingWar == 1 && view.viewPosition == colonyBattlefield9 
		&& city_9_NumOpsGovTroops > 0){
		numGovInfantry = numGovInfantry_City9;
		numGovRail = numGovRail_City9;
		numGovMissiles = numGovMissiles_City9;
		numGovAirborne = numGovAirborne_City9;
		numGovInterceptor = numGovInterceptor_City9;
		numGovBomber = numGovBomber_City9;
		numGovInterceptor = numGovInterceptor_City9;
		numGovBattleship = numGovBattleship_City9;
		}
	}
	}
	/// <summary>
	/// Zeros one city's government ops pool and its seven stock counters. It leaves
	/// city_N_NumGovTroops unchanged, so the DoCity callers zero that themselves. Being public, it
	/// can also be called from outside this class.
	/// </summary>
	public void DispatchedArmyReset(int city){
	if (city == 1){
	city_1_NumOpsGovTroops = 0;
	numGovInfantry_City1 = 0;
	numGovRail_City1 = 0;
	numGovMissiles_City1 = 0;
	numGovAirborne_City1 = 0;
	numGovInterceptor_City1 = 0;
	numGovBomber_City1 = 0;
	numGovInterceptor_City1 = 0;
	numGovBattleship_City1 = 0;
	}
	// City 2 is cleared the same way.
	if (city == 2){
	city_2_NumOpsGovTroops = 0;
	numGovInfantry_City2 = 0;
	numGovRail_City2 = 0;
	numGovMissiles_City2 = 0;
	numGovAirborne_City2 = 0;
	numGovInterceptor_City2 = 0;
	numGovBomber_City2 = 0;
	numGovInterceptor_City2 = 0;
	numGovBattleship_City2 = 0;
	}
	if (city == 3){
	city_3_NumOpsGovTroops = 0;
	numGovInfantry_City3 = 0;
	numGovRail_City3 = 0;
	numGovMissiles_City3 = 0;
	numGovAirborne_City3 = 0;
	numGovInterceptor_City3 = 0;
	numGovBomber_City3 = 0;
	numGovInterceptor_City3 = 0;
	numGovBattleship_City3 = 0;
	}
	if (city == 4){
	city_4_NumOpsGovTroops = 0;
	numGovInfantry_City4 = 0;
	numGovRail_City4 = 0;
	numGovMissiles_City4 = 0;
	numGovAirborne_City4 = 0;
	numGovInterceptor_City4 = 0;
	numGovBomber_City4 = 0;
	numGovInterceptor_City4 = 0;
	numGovBattleship_City4 = 0;
	}
	// City 5 is cleared the same way.
	if (city == 5){
	city_5_NumOpsGovTroops = 0;
	numGovInfantry_City5 = 0;
	numGovRail_City5 = 0;
	numGovMissiles_City5 = 0;
	numGovAirborne_City5 = 0;
	numGovInterceptor_City5 = 0;
	numGovBomber_City5 = 0;
	numGovInterceptor_City5 = 0;
	numGovBattleship_City5 = 0;
	}
	if (city == 6){
	city_6_NumOpsGovTroops = 0;
	numGovInfantry_City6 = 0;
	numGovRail_City6 = 0;
	numGovMissiles_City6 = 0;
	numGovAirborne_City6 = 0;
	numGovInterceptor_City6 = 0;
	numGovBomber_City6 = 0;
	numGovInterceptor_City6 = 0;
	numGovBattleship_City6 = 0;
	}
	if (city == 7){
	city_7_NumOpsGovTroops = 0;
	numGovInfantry_City7 = 0;
	numGovRail_City7 = 0;
	numGovMissiles_City7 = 0;
	numGovAirborne_City7 = 0;
	numGovInterceptor_City7 = 0;
	numGovBomber_City7 = 0;
	numGovInterceptor_City7 = 0;
	numGovBattleship_City7 = 0;
	}
	if (city == 8){
	city_8_NumOpsGovTroops = 0;
	numGovInfantry_City8 = 0;
	numGovRail_City8 = 0;
	numGovMissiles_City8 = 0;
	numGovAirborne_City8 = 0;
	numGovInterceptor_City8 = 0;
	numGovBomber_City8 = 0;
	numGovInterceptor_City8 = 0;
	numGovBattleship_City8 = 0;
	}
	// City 9 is cleared the same way.
	if (city == 9){
	city_9_NumOpsGovTroops = 0;
	numGovInfantry_City9 = 0;
	numGovRail_City9 = 0;
	numGovMissiles_City9 = 0;
	numGovAirborne_City9 = 0;
	numGovInterceptor_City9 = 0;
	numGovBomber_City9 = 0;
	numGovInterceptor_City9 = 0;
	numGovBattleship_City9 = 0;
	}
	}
	/// <summary>
	/// Zeros troops and ops pools on the government side in all nine cities, but not the per-type
	/// stock, which only DispatchedArmyReset clears.
	/// </summary>
	public void GovArmyReset(){
	city_1_NumGovTroops = 0;
	city_2_NumGovTroops = 0;
	city_3_NumGovTroops = 0;
	city_4_NumGovTroops = 0;
	city_5_NumGovTroops = 0;
	city_6_NumGovTroops = 0;
	city_7_NumGovTroops = 0;
	city_8_NumGovTroops = 0;
	city_9_NumGovTroops = 0;
	city_1_NumOpsGovTroops = 0;
	city_2_NumOpsGovTroops = 0;
	city_3_NumOpsGovTroops = 0;
	city_4_NumOpsGovTroops = 0;
	city_5_NumOpsGovTroops = 0;
	city_6_NumOpsGovTroops = 0;
	city_7_NumOpsGovTroops = 0;
	city_8_NumOpsGovTroops = 0;
	city_9_NumOpsGovTroops = 0;
	}
	public void RebelArmyReset(){
	// Zeros rebel troops and spawn pools in every city. ColonyWarStatusIdentifier calls it when a
	// war ends; ColonyStatusUpdater then finds no rebels and clears the war flags.
	city_1_NumRebTroops = 0;
	city_2_NumRebTroops = 0;
	city_3_NumRebTroops = 0;
	city_4_NumRebTroops = 0;
	city_5_NumRebTroops = 0;
	city_6_NumRebTroops = 0;
	city_7_NumRebTroops = 0;
	city_8_NumRebTroops = 0;
	city_9_NumRebTroops = 0;
	city_1_NumOpsRebTroops = 0;
	city_2_NumOpsRebTroops = 0;
	city_3_NumOpsRebTroops = 0;
	city_4_NumOpsRebTroops = 0;
	city_5_NumOpsRebTroops = 0;
	city_6_NumOpsRebTroops = 0;
	city_7_NumOpsRebTroops = 0;
	city_8_NumOpsRebTroops = 0;
	city_9_NumOpsRebTroops = 0;
	}
	// City Info Updater
	void CityInfoUpdater(){
	// Sums the 0/1 flags into the three map tallies. Example: rebels alone in cities 2, 3 and 4
	// and government troops alone in city 1 give 3 rebel cities, 1 government city and 0 warring.
	// It runs after ColonyStatusUpdater in Update, so the tallies match this frame's flags.
	numGovCities = signal_City1_GovOccupation + signal_City2_GovOccupation +
	signal_City3_GovOccupation + signal_City4_GovOccupation + signal_City5_GovOccupation + 
	signal_City6_GovOccupation + signal_City7_GovOccupation + signal_City8_GovOccupation +
	signal_City9_GovOccupation;
	numRebCities = signal_City1_RebOccupation + signal_City2_RebOccupation +
	signal_City3_RebOccupation + signal_City4_RebOccupation + signal_City5_RebOccupation + 
	signal_City6_RebOccupation + signal_City7_RebOccupation + signal_City8_RebOccupation +
	signal_City9_RebOccupation;
	numWarringCities = signal_City_1_DoingWar + signal_City_2_DoingWar
	+ signal_City_3_DoingWar + signal_City_4_DoingWar + signal_City_5_DoingWar
	+ signal_City_6_DoingWar + signal_City_7_DoingWar + signal_City_8_DoingWar +
	signal_City_9_DoingWar;
	}
	// Button Push
	void DoCity1(){
		// Handles a pick of city 1 from a key, click or touch, and plays the click sound on every
		// pick. The steps run in order and can chain within one call: an open war with no Movement
		// or Fallback armed opens the battle view first, and then the armed mode is applied.
		spaceCenter.ButtonClickSound();
		if (signal_City_1_DoingWar == 1
		&& signal_CityMoveOn != 1 && signal_CityFallbackOn != 1){
		// A city already at war reopens its battle at no cost. currentColonyBattlefield is set to
		// 1, the value the battle panel in OnGUI checks.
		view.viewPosition = colonyBattlefield1;
		spaceCenter.colonyWarOn = 1;
		spaceCenter.currentColonyBattlefield = 1;
		}
		if(signal_CityAttackOn == 1){
			// Attack needs rebels in the city and at least unitRegimentation troops in the Moon
			// pool. If either is missing, only Movement and Fallback are cleared and Attack stays
			// armed.
			if(city_1_NumRebTroops > 0 && moon.sizeOfDispatchedArmy >= unitRegimentation){
			view.viewPosition = colonyBattlefield1;
			spaceCenter.colonyWarOn = 1;
			spaceCenter.currentColonyBattlefield = 1;
			signal_City_1_DoingWar = 1;
			signal_CityAttackOn = 0;
			moon.sizeOfDispatchedArmy -= unitRegimentation;
			city_1_NumGovTroops += unitRegimentation;
			// The pool grows by the city's whole troop count, not just the new troops. From 0
			// troops with unitRegimentation 2, troops and pool both become 2; a second attack of 2
			// makes troops 4 and the pool 2 + 4 = 6.
			city_1_NumOpsGovTroops += city_1_NumGovTroops;
			Init_DispatchedArmy(1);
			}
			signal_CityMoveOn = 0;
			signal_CityFallbackOn = 0;
		}
		if(signal_CityMoveOn == 1){
			if(city_1_NumGovTroops > 0){
			// Movement hands every government troop in the city back to the Moon pool and clears
			// the city's stock. Movement stays armed, so more cities can be emptied one after
			// another.
			moon.sizeOfDispatchedArmy += city_1_NumGovTroops;
			city_1_NumGovTroops = 0;
			DispatchedArmyReset(1);
				if (city_1_NumRebTroops > 0){
				// Rebels left behind get their spawn pool refilled from their troop count.
				city_1_NumOpsRebTroops = city_1_NumRebTroops;
				}
			}
			signal_CityAttackOn = 0;
			signal_CityFallbackOn = 0;
		}
		// Unlike Movement, Fallback does not return troops to sizeOfDispatchedArmy. The city's
		// troops and unit stock are cleared, and LaunchTheTR is called, only where it has troops.
		if(signal_CityFallbackOn == 1){
		if(city_1_NumGovTroops > 0){
		city_1_NumGovTroops = 0;
		DispatchedArmyReset(1);
		moon.LaunchTheTR();
		}
		// Fallback stays armed after the pick; only Movement and Attack are cleared.
		signal_CityMoveOn = 0;
		signal_CityAttackOn = 0;
		}
	}
	/// <summary>
	/// Same steps as DoCity1 for city 2 with battlefield 112; currentColonyBattlefield is set to 1
	/// here as well.
	/// </summary>
	void DoCity2(){
		spaceCenter.ButtonClickSound();
		if (signal_City_2_DoingWar == 1 
		&& signal_CityMoveOn != 1 && signal_CityFallbackOn != 1){
		view.viewPosition = colonyBattlefield2;
		spaceCenter.colonyWarOn = 1;
		spaceCenter.currentColonyBattlefield = 1;
		}
		if(signal_CityAttackOn == 1){
			if(city_2_NumRebTroops > 0 && moon.sizeOfDispatchedArmy >= unitRegimentation){
			view.viewPosition = colonyBattlefield2;
			spaceCenter.colonyWarOn = 1;
			spaceCenter.currentColonyBattlefield = 1;
			signal_City_2_DoingWar = 1;
			signal_CityAttackOn = 0;
			moon.sizeOfDispatchedArmy -= unitRegimentation;
			city_2_NumGovTroops += unitRegimentation;
			// As in city 1, the pool grows by the city's total troop count after the addition.
			city_2_NumOpsGovTroops += city_2_NumGovTroops;
			Init_DispatchedArmy(2);
			}
			signal_CityMoveOn = 0;
			signal_CityFallbackOn = 0;
		}
		if(signal_CityMoveOn == 1){
			if(city_2_NumGovTroops > 0){
			moon.sizeOfDispatchedArmy += city_2_NumGovTroops;
			city_2_NumGovTroops = 0;
			DispatchedArmyReset(2);
				if (city_2_NumRebTroops > 0){
				city_2_NumOpsRebTroops = city_2_NumRebTroops;
				}
			}
			signal_CityAttackOn = 0;
			signal_CityFallbackOn = 0;
		}
		if(signal_CityFallbackOn == 1){
		if(city_2_NumGovTroops > 0){
		city_2_NumGovTroops = 0;
		DispatchedArmyReset(2);
		moon.LaunchTheTR();
		}
		signal_CityMoveOn = 0;
		signal_CityAttackOn = 0;
		}
	}
	/// <summary>
	/// Same steps as DoCity1 for city 3 with battlefield 113.
	/// </summary>
	void DoCity3(){
		spaceCenter.ButtonClickSound();
		if (signal_City_3_DoingWar == 1 
		&& signal_CityMoveOn != 1 && signal_CityFallbackOn != 1){
		view.viewPosition = colonyBattlefield3;
		spaceCenter.colonyWarOn = 1;
		spaceCenter.currentColonyBattlefield = 1;
		}
		if(signal_CityAttackOn == 1){
			if(city_3_NumRebTroops > 0 && moon.sizeOfDispatchedArmy >= unitRegimentation){
			view.viewPosition = colonyBattlefield3;
			spaceCenter.colonyWarOn = 1;
			spaceCenter.currentColonyBattlefield = 1;
			signal_City_3_DoingWar = 1;
			signal_CityAttackOn = 0;
			moon.sizeOfDispatchedArmy -= unitRegimentation;
			city_3_NumGovTroops += unitRegimentation;
			city_3_NumOpsGovTroops += city_3_NumGovTroops;
			Init_DispatchedArmy(3);
			}
			signal_CityMoveOn = 0;
			signal_CityFallbackOn = 0;
		}
		if(signal_CityMoveOn == 1){
			if(city_3_NumGovTroops > 0){
			moon.sizeOfDispatchedArmy += city_3_NumGovTroops;
			city_3_NumGovTroops = 0;
			DispatchedArmyReset(3);
				if (city_3_NumRebTroops > 0){
				// Refills city 3's rebel pool when government troops leave a city the rebels still
				// hold.
				city_3_NumOpsRebTroops = city_3_NumRebTroops;
				}
			}
			signal_CityAttackOn = 0;
			signal_CityFallbackOn = 0;
		}
		if(signal_CityFallbackOn == 1){
		if(city_3_NumGovTroops > 0){
		city_3_NumGovTroops = 0;
		DispatchedArmyReset(3);
		moon.LaunchTheTR();
		}
		signal_CityMoveOn = 0;
		signal_CityAttackOn = 0;
		}
	}
	/// <summary>
	/// Same steps as DoCity1 for city 4 with battlefield 114.
	/// </summary>
	void DoCity4(){
		spaceCenter.ButtonClickSound();
		if (signal_City_4_DoingWar == 1 
		&& signal_CityMoveOn != 1 && signal_CityFallbackOn != 1){
		view.viewPosition = colonyBattlefield4;
		spaceCenter.colonyWarOn = 1;
		spaceCenter.currentColonyBattlefield = 1;
		}
		if(signal_CityAttackOn == 1){
			if(city_4_NumRebTroops > 0 && moon.sizeOfDispatchedArmy >= unitRegimentation){
			view.viewPosition = colonyBattlefield4;
			spaceCenter.colonyWarOn = 1;
			spaceCenter.currentColonyBattlefield = 1;
			signal_City_4_DoingWar = 1;
			signal_CityAttackOn = 0;
			moon.sizeOfDispatchedArmy -= unitRegimentation;
			city_4_NumGovTroops += unitRegimentation;
			city_4_NumOpsGovTroops += city_4_NumGovTroops;
			Init_DispatchedArmy(4);
			}
			signal_CityMoveOn = 0;
			signal_CityFallbackOn = 0;
		}
		if(signal_CityMoveOn == 1){
			if(city_4_NumGovTroops > 0){
			moon.sizeOfDispatchedArmy += city_4_NumGovTroops;
			city_4_NumGovTroops = 0;
			DispatchedArmyReset(4);
				if (city_4_NumRebTroops > 0){
				city_4_NumOpsRebTroops = city_4_NumRebTroops;
				}
			}
			signal_CityAttackOn = 0;
			signal_CityFallbackOn = 0;
		}
		if(signal_CityFallbackOn == 1){
		if(city_4_NumGovTroops > 0){
		city_4_NumGovTroops = 0;
		DispatchedArmyReset(4);
		// Fallback empties city 4 without returning the troops to the pool, then calls
		// LaunchTheTR.
		moon.LaunchTheTR();
		}
		signal_CityMoveOn = 0;
		signal_CityAttackOn = 0;
		}
	}
	/// <summary>
	/// Same steps as DoCity1 for city 5 with battlefield 115.
	/// </summary>
	void DoCity5(){
		spaceCenter.ButtonClickSound();
		if (signal_City_5_DoingWar == 1 
		&& signal_CityMoveOn != 1 && signal_CityFallbackOn != 1){
		view.viewPosition = colonyBattlefield5;
		spaceCenter.colonyWarOn = 1;
		spaceCenter.currentColonyBattlefield = 1;
		}
		if(signal_CityAttackOn == 1){
			if(city_5_NumRebTroops > 0 && moon.sizeOfDispatchedArmy >= unitRegimentation){
			view.viewPosition = colonyBattlefield5;
			spaceCenter.colonyWarOn = 1;
			spaceCenter.currentColonyBattlefield = 1;
			signal_City_5_DoingWar = 1;
			signal_CityAttackOn = 0;
			moon.sizeOfDispatchedArmy -= unitRegimentation;
			city_5_NumGovTroops += unitRegimentation;
			city_5_NumOpsGovTroops += city_5_NumGovTroops;
			Init_DispatchedArmy(5);
			}
			signal_CityMoveOn = 0;
			signal_CityFallbackOn = 0;
		}
		if(signal_CityMoveOn == 1){
			if(city_5_NumGovTroops > 0){
			moon.sizeOfDispatchedArmy += city_5_NumGovTroops;
			city_5_NumGovTroops = 0;
			DispatchedArmyReset(5);
				if (city_5_NumRebTroops > 0){
				city_5_NumOpsRebTroops = city_5_NumRebTroops;
				}
			}
			signal_CityAttackOn = 0;
			signal_CityFallbackOn = 0;
		}
		if(signal_CityFallbackOn == 1){
		if(city_5_NumGovTroops > 0){
		city_5_NumGovTroops = 0;
		DispatchedArmyReset(5);
		moon.LaunchTheTR();
		}
		signal_CityMoveOn = 0;
		signal_CityAttackOn = 0;
		}
	}
	/// <summary>
	/// Same steps as DoCity1 for city 6 with battlefield 116.
	/// </summary>
	void DoCity6(){
	spaceCenter.ButtonClickSound();
		if (signal_City_6_DoingWar == 1 
		&& signal_CityMoveOn != 1 && signal_CityFallbackOn != 1){
		view.viewPosition = colonyBattlefield6;
		spaceCenter.colonyWarOn = 1;
		spaceCenter.currentColonyBattlefield = 1;
		}
		if(signal_CityAttackOn == 1){
			if(city_6_NumRebTroops > 0 && moon.sizeOfDispatchedArmy >= unitRegimentation){
			view.viewPosition = colonyBattlefield6;
			spaceCenter.colonyWarOn = 1;
			spaceCenter.currentColonyBattlefield = 1;
			signal_City_6_DoingWar = 1;
			signal_CityAttackOn = 0;
			moon.sizeOfDispatchedArmy -= unitRegimentation;
			city_6_NumGovTroops += unitRegimentation;
			city_6_NumOpsGovTroops += city_6_NumGovTroops;
			Init_DispatchedArmy(6);
			}
			signal_CityMoveOn = 0;
			signal_CityFallbackOn = 0;
		}
		if(signal_CityMoveOn == 1){
			if(city_6_NumGovTroops > 0){
			moon.sizeOfDispatchedArmy += city_6_NumGovTroops;
			city_6_NumGovTroops = 0;
			DispatchedArmyReset(6);
				if (city_6_NumRebTroops > 0){
				city_6_NumOpsRebTroops = city_6_NumRebTroops;
				}
			}
			signal_CityAttackOn = 0;
			signal_CityFallbackOn = 0;
		}
		if(signal_CityFallbackOn == 1){
		if(city_6_NumGovTroops > 0){
		city_6_NumGovTroops = 0;
		DispatchedArmyReset(6);
		moon.LaunchTheTR();
		}
		signal_CityMoveOn = 0;
		signal_CityAttackOn = 0;
		}
	}
	/// <summary>
	/// Same steps as DoCity1 for city 7 with battlefield 117.
	/// </summary>
	void DoCity7(){
		spaceCenter.ButtonClickSound();
		if (signal_City_7_DoingWar == 1 
		&& signal_CityMoveOn != 1 && signal_CityFallbackOn != 1){
		view.viewPosition = colonyBattlefield7;
		spaceCenter.colonyWarOn = 1;
		spaceCenter.currentColonyBattlefield = 1;
		}
		if(signal_CityAttackOn == 1){
			if(city_7_NumRebTroops > 0 && moon.sizeOfDispatchedArmy >= unitRegimentation){
			view.viewPosition = colonyBattlefield7;
			spaceCenter.colonyWarOn = 1;
			spaceCenter.currentColonyBattlefield = 1;
			signal_City_7_DoingWar = 1;
			signal_CityAttackOn = 0;
			moon.sizeOfDispatchedArmy -= unitRegimentation;
			city_7_NumGovTroops += unitRegimentation;
			city_7_NumOpsGovTroops += city_7_NumGovTroops;
			Init_DispatchedArmy(7);
			}
			signal_CityMoveOn = 0;
			signal_CityFallbackOn = 0;
		}
		if(signal_CityMoveOn == 1){
			if(city_7_NumGovTroops > 0){
			moon.sizeOfDispatchedArmy += city_7_NumGovTroops;
			city_7_NumGovTroops = 0;
			DispatchedArmyReset(7);
				if (city_7_NumRebTroops > 0){
				city_7_NumOpsRebTroops = city_7_NumRebTroops;
				}
			}
			signal_CityAttackOn = 0;
			signal_CityFallbackOn = 0;
		}
		if(signal_CityFallbackOn == 1){
		if(city_7_NumGovTroops > 0){
		city_7_NumGovTroops = 0;
		DispatchedArmyReset(7);
		moon.LaunchTheTR();
		}
		signal_CityMoveOn = 0;
		signal_CityAttackOn = 0;
		}
	}
	/// <summary>
	/// Same steps as DoCity1 for city 8 with battlefield 118.
	/// </summary>
	void DoCity8(){
		spaceCenter.ButtonClickSound();
		if (signal_City_8_DoingWar == 1 
		&& signal_CityMoveOn != 1 && signal_CityFallbackOn != 1){
		view.viewPosition = colonyBattlefield8;
		spaceCenter.colonyWarOn = 1;
		spaceCenter.currentColonyBattlefield = 1;
		}
		if(signal_CityAttackOn == 1){
			if(city_8_NumRebTroops > 0 && moon.sizeOfDispatchedArmy >= unitRegimentation){
			view.viewPosition = colonyBattlefield8;
			spaceCenter.colonyWarOn = 1;
			spaceCenter.currentColonyBattlefield = 1;
			signal_City_8_DoingWar = 1;
			signal_CityAttackOn = 0;
			moon.sizeOfDispatchedArmy -= unitRegimentation;
			city_8_NumGovTroops += unitRegimentation;
			city_8_NumOpsGovTroops += city_8_NumGovTroops;
			Init_DispatchedArmy(8);
			}
			signal_CityMoveOn = 0;
			signal_CityFallbackOn = 0;
		}
		if(signal_CityMoveOn == 1){
			if(city_8_NumGovTroops > 0){
			moon.sizeOfDispatchedArmy += city_8_NumGovTroops;
			city_8_NumGovTroops = 0;
			DispatchedArmyReset(8);
				if (city_8_NumRebTroops > 0){
				city_8_NumOpsRebTroops = city_8_NumRebTroops;
				}
			}
			signal_CityAttackOn = 0;
			signal_CityFallbackOn = 0;
		}
		if(signal_CityFallbackOn == 1){
		if(city_8_NumGovTroops > 0){
		city_8_NumGovTroops = 0;
		DispatchedArmyReset(8);
		moon.LaunchTheTR();
		}
		signal_CityMoveOn = 0;
		signal_CityAttackOn = 0;
		}
	}
	/// <summary>
	/// Same steps as DoCity1 for city 9 with battlefield 119.
	/// </summary>
	void DoCity9(){
		spaceCenter.ButtonClickSound();
		if (signal_City_9_DoingWar == 1 
		&& signal_CityMoveOn != 1 && signal_CityFallbackOn != 1){
		view.viewPosition = colonyBattlefield9;
		spaceCenter.colonyWarOn = 1;
		spaceCenter.currentColonyBattlefield = 1;
		}
		if(signal_CityAttackOn == 1){
			if(city_9_NumRebTroops > 0 && moon.sizeOfDispatchedArmy >= unitRegimentation){
			view.viewPosition = colonyBattlefield9;
			spaceCenter.colonyWarOn = 1;
			spaceCenter.currentColonyBattlefield = 1;
			signal_City_9_DoingWar = 1;
			signal_CityAttackOn = 0;
			moon.sizeOfDispatchedArmy -= unitRegimentation;
			city_9_NumGovTroops += unitRegimentation;
			city_9_NumOpsGovTroops += city_9_NumGovTroops;
			Init_DispatchedArmy(9);
			}
			signal_CityMoveOn = 0;
			signal_CityFallbackOn = 0;
		}
		if(signal_CityMoveOn == 1){
			if(city_9_NumGovTroops > 0){
			moon.sizeOfDispatchedArmy += city_9_NumGovTroops;
			city_9_NumGovTroops = 0;
			DispatchedArmyReset(9);
				if (city_9_NumRebTroops > 0){
				city_9_NumOpsRebTroops = city_9_NumRebTroops;
				}
			}
			signal_CityAttackOn = 0;
			signal_CityFallbackOn = 0;
		}
		if(signal_CityFallbackOn == 1){
		if(city_9_NumGovTroops > 0){
		city_9_NumGovTroops = 0;
		DispatchedArmyReset(9);
		moon.LaunchTheTR();
		}
		signal_CityMoveOn = 0;
		signal_CityAttackOn = 0;
		}
	}
	// Update is called once per frame
	void Update () {
		// Picks are accepted only on the map view. Holding Z and pressing a digit 1–9 picks that
		// city; GetKeyDown fires only on the press frame, so a held digit acts once.
		if (view.viewPosition == 11){
				if(Input.GetKey(KeyCode.Z) && Input.GetKeyDown (KeyCode.Alpha1)){
				DoCity1();				
				}
				if(Input.GetKey(KeyCode.Z) && Input.GetKeyDown (KeyCode.Alpha2)){
				DoCity2();			
				}
				if(Input.GetKey(KeyCode.Z) && Input.GetKeyDown (KeyCode.Alpha3)){
				DoCity3();
				}
				if(Input.GetKey(KeyCode.Z) && Input.GetKeyDown (KeyCode.Alpha4)){
				DoCity4();
				}
				if(Input.GetKey(KeyCode.Z) && Input.GetKeyDown (KeyCode.Alpha5)){
				DoCity5();
				}
				if(Input.GetKey(KeyCode.Z) && Input.GetKeyDown (KeyCode.Alpha6)){
				DoCity6();
				}
				if(Input.GetKey(KeyCode.Z) && Input.GetKeyDown (KeyCode.Alpha7)){
				DoCity7();
				}
				if(Input.GetKey(KeyCode.Z) && Input.GetKeyDown (KeyCode.Alpha8)){
				DoCity8();
				}
				if(Input.GetKey(KeyCode.Z) && Input.GetKeyDown (KeyCode.Alpha9)){
				DoCity9();
				}
		}
	if (Input.GetMouseButtonDown(0)
	&& view.viewPosition == 11){
    // A left click casts a ray from the main camera through the cursor, and the first collider hit
    // decides the city; a miss does nothing.
    Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);
    RaycastHit hit;
    if (Physics.Raycast(ray, out hit)){
        if (hit.collider.gameObject.tag == "City1"){DoCity1();}
        if (hit.collider.gameObject.tag == "City2"){DoCity2();}
        if (hit.collider.gameObject.tag == "City3"){DoCity3();}
        if (hit.collider.gameObject.tag == "City4"){DoCity4();}
        if (hit.collider.gameObject.tag == "City5"){DoCity5();}
        if (hit.collider.gameObject.tag == "City6"){DoCity6();}
        if (hit.collider.gameObject.tag == "City7"){DoCity7();}
        if (hit.collider.gameObject.name == "City8"){DoCity8();}
        if (hit.collider.gameObject.name == "City9"){DoCity9();}
    }
	}
	// This fires only on the frame a touch begins, so a held touch on a city acts once.
	if (Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Began && view.viewPosition == 11) {
	// Only the first touch is used for the ray.
	Ray ray = Camera.main.ScreenPointToRay(Input.GetTouch(0).position);
	RaycastHit hit;
	 	  if (Physics.Raycast(ray, out hit)){
        	if (hit.collider.gameObject.tag == "City1"){DoCity1();}
        	if (hit.collider.gameObject.tag == "City2"){DoCity2();}
        	if (hit.collider.gameObject.tag == "City3"){DoCity3();}
        	if (hit.collider.gameObject.tag == "City4"){DoCity4();}
        	if (hit.collider.gameObject.tag == "City5"){DoCity5();}
        	if (hit.collider.gameObject.tag == "City6"){DoCity6();}
        	if (hit.collider.gameObject.tag == "City7"){DoCity7();}
        	if (hit.collider.gameObject.name == "City8"){DoCity8();}
        	if (hit.collider.gameObject.name == "City9"){DoCity9();}
		}
		}
		// showWin spawns once per V press, and only while a battle view is open (colonyWarOn 1). A
		// press on the map leaves alphaWin at 1 until a battle opens.
		if(spaceCenter.colonyWarOn == 1 && alphaWin == 1){
		Instantiate(showWin, transform.position, transform.rotation);
		alphaWin = 0;
		}
		// The order matters: results are applied before the war-end check and the flag recompute,
		// the tallies follow the flags, and the panel counts are refreshed after the producers
		// spend stock. OnGUI runs after Update and draws this frame's state.
		PlanetInfoPosition();
		MissionStatusUpdater();
		ColonyWarStatusIdentifier();
		ColonyStatusUpdater();
		CityImageConverter();
		CityInfoUpdater();
		GovernUnitsProducer();
		RebelUnitsProducer();
		DispatchedArmyInitializer();
		// F8, or six touches at once, starts a civil war outbreak on cities 1–4 with 990 rebels
		// each, sets the Moon pool to 30 and raises the Moon warning. It does not set
		// signal_ColonyWarStarted. The touch test runs every frame, so it repeats while six
		// touches stay down.
		if(Input.GetKeyDown (KeyCode.F8) || Input.touchCount == 6){
		city_1_NumRebTroops = 990;
		city_1_NumOpsRebTroops = city_1_NumRebTroops;
		city_2_NumRebTroops = 990;
		city_2_NumOpsRebTroops = city_2_NumRebTroops;
		city_3_NumRebTroops = 990;
		city_3_NumOpsRebTroops = city_3_NumRebTroops;
		city_4_NumRebTroops = 990;
		city_4_NumOpsRebTroops = city_4_NumRebTroops;
		moon.sizeOfDispatchedArmy = 30;
		moon.colonyInformation = "Out break of Civil War";
		spaceCenter.signal_WarningOnMoon = 1;
		moon.signal_UEventOvercame = 0;
		}
		if(Input.GetKeyDown (KeyCode.V)){
		// The V key requests the showWin spawn handled above on a later frame.
		alphaWin = 1;
		}
	}
}
