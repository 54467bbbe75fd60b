/*
 * Runs the nine-city civil war layer on Venus. It keeps government and rebel troop counts for each
 * city, draws the city map and the order buttons with immediate-mode GUI while the view is at
 * position 22, and turns a click, a tap or Z plus a digit into DoCity1..9, which dispatch,
 * withdraw or evacuate troops. An attack switches the shared view to that city's battlefield code
 * (221–229) and sets the space center's colonyWarOn flag. The production panel and
 * GovernUnitsProducer then spawn government units from that city's stock, while RebelUnitsProducer
 * spawns random rebel units on a timer. A mission status of 1 or -1 settles a battle through
 * MissionStatusUpdater, and Update then rebuilds the flags from the troop counts before OnGUI
 * draws them.
 */
using UnityEngine;

/// <summary>
/// All state is held in fields numbered 1 to 9 instead of arrays. A change to one city's handling
/// has to be repeated in each numbered block of every method, and the blocks differ almost only in
/// that number and in the battlefield code they compare against.
/// </summary>
public class VenusCity_GR : MonoBehaviour {

	/// <summary>
	/// Set in Start by finding scene objects by name. Update, OnGUI and Init_RebelsOnCities read
	/// them without checks, so those need Start to have run and each named object to carry the
	/// component.
	/// </summary>
	Ctrl_SpaceCenter_GR spaceCenter;
	Ctrl_View_GR view;
	MissionManager_GR missionManager;
	MissionClientUI_GR missionClientUI;
	Ctrl_Venus_GR venus;

	/// <summary>
	/// View position codes of the nine city battlefields. DoCityN writes the matching code into
	/// view.viewPosition to enter a battle. The producers, DispatchedArmyInitializer and
	/// MissionStatusUpdater compare the view against it to tell which city is being fought, so at
	/// most one city block acts per frame.
	/// </summary>
	int colonyBattlefield1=221;
	int colonyBattlefield2=222;
	int colonyBattlefield3=223;
	int colonyBattlefield4=224;
	int colonyBattlefield5=225;
	int colonyBattlefield6=226;
	int colonyBattlefield7=227;
	int colonyBattlefield8=228;
	int colonyBattlefield9=229;

	/// <summary>
	/// City names shown under the icons. Init_GUI measures each one once, so a name changed after
	/// Start keeps its old width in sizeCityNName and is no longer centred.
	/// </summary>
	public string str_City_1;
	public string str_City_2;
	public string str_City_3;
	public string str_City_4;
	public string str_City_5;
	public string str_City_6;
	public string str_City_7;
	public string str_City_8;
	public string str_City_9;

	/// <summary>
	/// World anchors of the cities. OnGUI projects each one through Camera.main on every pass to
	/// place the icon, the name and the markers over it.
	/// </summary>
	public Transform point_City_1;
	public Transform point_City_2;
	public Transform point_City_3;
	public Transform point_City_4;
	public Transform point_City_5;
	public Transform point_City_6;
	public Transform point_City_7;
	public Transform point_City_8;
	public Transform point_City_9;


	Texture image_City_1;
	Texture image_City_2;
	Texture image_City_3;
	Texture image_City_4;
	Texture image_City_5;
	Texture image_City_6;
	Texture image_City_7;
	Texture image_City_8;
	Texture image_City_9;

	/// <summary>
	/// City icon textures picked per city in OnGUI: cities 1 and 7 use the large one, city 2 the
	/// capital one, cities 3, 4 and 8 the middle one, and cities 5, 6 and 9 the small one.
	/// </summary>
	public Texture image_City_Large;
	public Texture image_City_Middle;
	public Texture image_City_Small;
	public Texture image_City_Capital;
	public Texture image_DoingWar;
	public Texture image_UnitIncreasing;
	public Texture image_UnitDecreasing;

	Texture image_City_GovTroops_1;
	Texture image_City_GovTroops_2;
	Texture image_City_GovTroops_3;
	Texture image_City_GovTroops_4;
	Texture image_City_GovTroops_5;
	Texture image_City_GovTroops_6;
	Texture image_City_GovTroops_7;
	Texture image_City_GovTroops_8;
	Texture image_City_GovTroops_9;

	Texture image_City_RebTroops_1;
	Texture image_City_RebTroops_2;
	Texture image_City_RebTroops_3;
	Texture image_City_RebTroops_4;
	Texture image_City_RebTroops_5;
	Texture image_City_RebTroops_6;
	Texture image_City_RebTroops_7;
	Texture image_City_RebTroops_8;
	Texture image_City_RebTroops_9;

	/// <summary>
	/// Markers drawn above a city. The government and rebel markers share one spot and appear only
	/// while the city is not at war. image_DownArrow marks the cities that the armed order can act
	/// on.
	/// </summary>
	public Texture image_GovTroops;
	public Texture image_RebTroops;
	public Texture image_TransparentButton;
	public Texture image_DownArrow;

	/// <summary>
	/// Current face of each order button, reassigned every Update by CityImageConverter. OnGUI
	/// draws whatever was chosen there.
	/// </summary>
	Texture image_ColonyAttack;
	Texture image_ColonyMove;
	Texture image_ColonyFallback;

	/// <summary>
	/// One pair of faces per order button: the General texture while that order is armed, the Small
	/// one otherwise.
	/// </summary>
	public Texture image_ColonyAttackGeneral;
	public Texture image_ColonyMoveGeneral;
	public Texture image_ColonyFallbackGeneral;
	public Texture image_ColonyAttackSmall;
	public Texture image_ColonyMoveSmall;
	public Texture image_ColonyFallbackSmall;



	/// <summary>
	/// Set to 1 while both sides hold troops in the city, otherwise 0. CityInfoUpdater adds the
	/// nine flags into numWarringCities, so they must stay 0 or 1 for the count to be right.
	/// </summary>
	int signal_City_1_DoingWar;
	int signal_City_2_DoingWar;
	int signal_City_3_DoingWar;
	int signal_City_4_DoingWar;
	int signal_City_5_DoingWar;
	int signal_City_6_DoingWar;
	int signal_City_7_DoingWar;
	int signal_City_8_DoingWar;
	int signal_City_9_DoingWar;
	int numWarringCities;

	/// <summary>
	/// Armed map order. The order buttons and DoCityN keep at most one of the three at 1. Attack is
	/// cleared after a successful dispatch, while move and fallback stay armed so they can be
	/// applied to further cities.
	/// </summary>
	int signal_CityAttackOn;
	int signal_CityMoveOn;
	int signal_CityFallbackOn;

	/// <summary>
	/// 1 when only government troops remain in the city. ColonyStatusUpdater recomputes it from the
	/// counts every frame, and CityInfoUpdater sums it into numGovCities.
	/// </summary>
	int signal_City1_GovOccupation;
	int signal_City2_GovOccupation;
	int signal_City3_GovOccupation;
	int signal_City4_GovOccupation;
	int signal_City5_GovOccupation;
	int signal_City6_GovOccupation;
	int signal_City7_GovOccupation;
	int signal_City8_GovOccupation;
	int signal_City9_GovOccupation;
	int numGovCities;

	/// <summary>
	/// 1 when only rebel troops remain in the city, recomputed each frame in the same way and
	/// summed into numRebCities.
	/// </summary>
	int signal_City1_RebOccupation;
	int signal_City2_RebOccupation;
	int signal_City3_RebOccupation;
	int signal_City4_RebOccupation;
	int signal_City5_RebOccupation;
	int signal_City6_RebOccupation;
	int signal_City7_RebOccupation;
	int signal_City8_RebOccupation;
	int signal_City9_RebOccupation;
	int numRebCities;

	/// <summary>
	/// Government troops committed to each city. An attack order takes them from
	/// venus.sizeOfDispatchedArmy in steps of unitRegimentation, and a move order hands them back.
	/// </summary>
	int city_1_NumGovTroops;
	int city_2_NumGovTroops;
	int city_3_NumGovTroops;
	int city_4_NumGovTroops;
	int city_5_NumGovTroops;
	int city_6_NumGovTroops;
	int city_7_NumGovTroops;
	int city_8_NumGovTroops;
	int city_9_NumGovTroops;

	/// <summary>
	/// Government operational count per city. DispatchedArmyInitializer refreshes the shown unit
	/// counts only while it is above zero. DispatchedArmyReset, GovArmyReset and a rebel win set it
	/// to 0.
	/// </summary>
	int city_1_NumOpsGovTroops;
	int city_2_NumOpsGovTroops;
	int city_3_NumOpsGovTroops;
	int city_4_NumOpsGovTroops;
	int city_5_NumOpsGovTroops;
	int city_6_NumOpsGovTroops;
	int city_7_NumOpsGovTroops;
	int city_8_NumOpsGovTroops;
	int city_9_NumOpsGovTroops;

	/// <summary>
	/// Rebel strength per city. It decides occupation and the rebel-side end of the war, while
	/// spawning draws on the separate NumOpsRebTroops budget.
	/// </summary>
	public int city_1_NumRebTroops;
	public int city_2_NumRebTroops;
	public int city_3_NumRebTroops;
	public int city_4_NumRebTroops;
	public int city_5_NumRebTroops;
	public int city_6_NumRebTroops;
	public int city_7_NumRebTroops;
	public int city_8_NumRebTroops;
	public int city_9_NumRebTroops;

	/// <summary>
	/// Rebel spawn budget per city. RebelUnitsProducer spends one per roll and stops at zero, a
	/// move order refills it from NumRebTroops, and a rebel win adds to it. A zero total ends a
	/// civil-war outbreak in ColonyWarStatusIdentifier.
	/// </summary>
	int city_1_NumOpsRebTroops;
	int city_2_NumOpsRebTroops;
	int city_3_NumOpsRebTroops;
	int city_4_NumOpsRebTroops;
	int city_5_NumOpsRebTroops;
	int city_6_NumOpsRebTroops;
	int city_7_NumOpsRebTroops;
	int city_8_NumOpsRebTroops;
	int city_9_NumOpsRebTroops;

	/// <summary>
	/// Battle result per city: 1 hands the city to the government and -1 to the rebels.
	/// MissionStatusUpdater acts only on those two values, keeps applying them until its timer
	/// passes wait_ViewConverting, then sets the field back to 0.
	/// </summary>
	public int signal_city_1_MissionStatus;
	public int signal_city_2_MissionStatus;
	public int signal_city_3_MissionStatus;
	public int signal_city_4_MissionStatus;
	public int signal_city_5_MissionStatus;
	public int signal_city_6_MissionStatus;
	public int signal_city_7_MissionStatus;
	public int signal_city_8_MissionStatus;
	public int signal_city_9_MissionStatus;

	/// <summary>
	/// Faces of the seven production buttons in the battle panel, one per government unit type.
	/// </summary>
	public Texture image_ProduceInfantry;
	public Texture image_ProduceRailgun;
	public Texture image_PruduceMissiles;
	public Texture image_ProduceAirborne;
	public Texture image_ProduceInterceptor;
	public Texture image_ProduceBomber;
	public Texture image_ProduceBattleship;

	/// <summary>
	/// Government prefabs spawned by GovernUnitsProducer. Infantry and railgun units appear at a
	/// city's GenGovUnits point and all the others at its GenGovAir point.
	/// </summary>
	public GameObject govUnit_Infantry; 
	public GameObject govUnit_Rail; 
	public GameObject govUnit_Missiles; 
	public GameObject govUnit_Airborne; 
	public GameObject govUnit_Interceptor; 
	public GameObject govUnit_Bomber; 
	public GameObject govUnit_Battleship; 

	/// <summary>
	/// Rebel prefabs chosen by RebelUnitsProducer's roll. Missiles, interceptors and bombers appear
	/// at the GenRebAir point, the rest at GenRebUnits.
	/// </summary>
	public GameObject rebUnit_Infantry; 
	public GameObject rebUnit_Rail; 
	public GameObject rebUnit_Tank; 
	public GameObject rebUnit_Armor; 
	public GameObject rebUnit_SP; 
	public GameObject rebUnit_Missiles; 
	public GameObject rebUnit_Interceptor; 
	public GameObject rebUnit_Bomber; 

	/// <summary>
	/// Spawn points per city, one ground point and one air point for each side. Only the city whose
	/// battlefield code is the current view uses its points.
	/// </summary>
	public Transform point_City1_GenGovUnits;  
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

	/// <summary>
	/// Regiments committed by one attack order. It starts at 1; the plus button raises it with no
	/// upper limit and the minus button stops at 1. Init_DispatchedArmy also multiplies the unit
	/// stock it grants by this value.
	/// </summary>
	int unitRegimentation=1;

	/// <summary>
	/// Unit counts shown on the production buttons. DispatchedArmyInitializer copies them from the
	/// stock of the city being fought, and they keep their last values when no city qualifies.
	/// </summary>
	int numGovInfantry;
	int numGovRail;
	int numGovMissiles;
	int numGovAirborne;
	int numGovInterceptor;
	int numGovBomber;
	int numGovBattleship;

	/// <summary>
	/// Stock of government units left to spawn in each city. Init_DispatchedArmy fills it,
	/// GovernUnitsProducer spends it one unit at a time, and DispatchedArmyReset clears it.
	/// </summary>
	int numGovInfantry_City1;
	int numGovRail_City1;
	int numGovMissiles_City1;
	int numGovAirborne_City1;
	int numGovInterceptor_City1;
	int numGovBomber_City1;
	int numGovBattleship_City1;

	int numGovInfantry_City2;
	int numGovRail_City2;
	int numGovMissiles_City2;
	int numGovAirborne_City2;
	int numGovInterceptor_City2;
	int numGovBomber_City2;
	int numGovBattleship_City2;

	int numGovInfantry_City3;
	int numGovRail_City3;
	int numGovMissiles_City3;
	int numGovAirborne_City3;
	int numGovInterceptor_City3;
	int numGovBomber_City3;
	int numGovBattleship_City3;

	int numGovInfantry_City4;
	int numGovRail_City4;
	int numGovMissiles_City4;
	int numGovAirborne_City4;
	int numGovInterceptor_City4;
	int numGovBomber_City4;
	int numGovBattleship_City4;

	int numGovInfantry_City5;
	int numGovRail_City5;
	int numGovMissiles_City5;
	int numGovAirborne_City5;
	int numGovInterceptor_City5;
	int numGovBomber_City5;
	int numGovBattleship_City5;

	int numGovInfantry_City6;
	int numGovRail_City6;
	int numGovMissiles_City6;
	int numGovAirborne_City6;
	int numGovInterceptor_City6;
	int numGovBomber_City6;
	int numGovBattleship_City6;

	int numGovInfantry_City7;
	int numGovRail_City7;
	int numGovMissiles_City7;
	int numGovAirborne_City7;
	int numGovInterceptor_City7;
	int numGovBomber_City7;
	int numGovBattleship_City7;

	int numGovInfantry_City8;
	int numGovRail_City8;
	int numGovMissiles_City8;
	int numGovAirborne_City8;
	int numGovInterceptor_City8;
	int numGovBomber_City8;
	int numGovBattleship_City8;

	int numGovInfantry_City9;
	int numGovRail_City9;
	int numGovMissiles_City9;
	int numGovAirborne_City9;
	int numGovInterceptor_City9;
	int numGovBomber_City9;
	int numGovBattleship_City9;

	/// <summary>
	/// Pending production request. Each production button sets its own flag and clears the other
	/// six. GovernUnitsProducer clears the flag once it has spawned one unit of that type.
	/// </summary>
	int signal_ProduceGovInfantryOn;
	int signal_ProduceGovRailOn;
	int signal_ProduceGovMissilesOn;
	int signal_ProduceGovAirborneOn;
	int signal_ProduceGovInterceptorOn;
	int signal_ProduceGovBomberOn;
	int signal_ProduceGovBattleshipOn;

	/// <summary>
	/// Seconds spent applying a battle result. A single timer is shared by all nine city blocks in
	/// MissionStatusUpdater.
	/// </summary>
	float time_ViewConverting;
	/// <summary>
	/// How long a battle result keeps being applied before the view is sent back to the city map.
	/// </summary>
	float wait_ViewConverting=3.0f;

	/// <summary>
	/// Set to 1 by Init_RebelsOnCities. While it is 1, ColonyWarStatusIdentifier checks every frame
	/// whether the war is over and sets it back to 0 when it is.
	/// </summary>
	public int signal_ColonyWarStarted;

	/// <summary>
	/// Per-city timers for rebel spawn rolls, advanced only while that city's battle is in view and
	/// its budget lasts.
	/// </summary>
	float timeRebGen1;
	float timeRebGen2;
	float timeRebGen3;
	float timeRebGen4;
	float timeRebGen5;
	float timeRebGen6;
	float timeRebGen7;
	float timeRebGen8;
	float timeRebGen9;

	/// <summary>
	/// Seconds between rebel spawn rolls in each city.
	/// </summary>
	float waitRebGen1=2.7f;
	float waitRebGen2=2.7f;
	float waitRebGen3=2.7f;
	float waitRebGen4=2.7f;
	float waitRebGen5=2.7f;
	float waitRebGen6=2.7f;
	float waitRebGen7=2.7f;
	float waitRebGen8=2.7f;
	float waitRebGen9=2.7f;

	/// <summary>
	/// Prefab spawned once at this object's transform when alphaWin is 1 during a battle. Update
	/// sets alphaWin back to 0 right after spawning it.
	/// </summary>
	public GameObject showWin;
	public int alphaWin;
	public int alphaDefeat;

	/// <summary>
	/// Side length of a city icon in pixels, a fifteenth of the screen width by integer division in
	/// Start. A width of 1920 gives 128 and a half size of 64.
	/// </summary>
	float sizeCityButton;
	float halfsizeCityButton;

	/// <summary>
	/// Slide-in positions of the info panel and the order-button row, moved by PlanetInfoPosition.
	/// </summary>
	float xPos_Title;
	float xPos_Info;
	float yPos_Buttons;

	/// <summary>
	/// Screen positions of the cities, refreshed on each OnGUI pass. Their y runs upward from the
	/// bottom, so every rect uses Screen.height minus y.
	/// </summary>
	Vector3 pos_City_1;
	Vector3 pos_City_2;
	Vector3 pos_City_3;
	Vector3 pos_City_4;
	Vector3 pos_City_5;
	Vector3 pos_City_6;
	Vector3 pos_City_7;
	Vector3 pos_City_8;
	Vector3 pos_City_9;

	/// <summary>
	/// Styles and measured text sizes built once in Init_GUI. Their font sizes are fractions of the
	/// screen height at that moment and are not recomputed if the screen changes size.
	/// </summary>
	GUIStyle styleCityName;
	Vector2 sizeCity1Name;
	Vector2 sizeCity2Name;
	Vector2 sizeCity3Name;
	Vector2 sizeCity4Name;
	Vector2 sizeCity5Name;
	Vector2 sizeCity6Name;
	Vector2 sizeCity7Name;
	Vector2 sizeCity8Name;
	Vector2 sizeCity9Name;

	GUIStyle styleTitle;
	GUIStyle styleInfo;

	/// <summary>
	/// Caption widths measured in the city-name style and used to centre the captions under the
	/// three order buttons.
	/// </summary>
	Vector2 sizeAttack;
	Vector2 sizeMovement;
	Vector2 sizeFallback;

	// Use this for initialization
	void Start () 
	{
		// Each object is found by its exact name. If one is missing, GameObject.Find returns null
		// and the GetComponent call on it throws, which leaves the later references unset.
		spaceCenter=GameObject.Find("SpaceCenter_GR").GetComponent<Ctrl_SpaceCenter_GR>();
		view=GameObject.Find("MissionView_SC").GetComponent<Ctrl_View_GR>();
		missionManager=GameObject.Find("MissionManager_GR").GetComponent<MissionManager_GR>();
		missionClientUI=GameObject.Find("MissionClientUI_GR").GetComponent<MissionClientUI_GR>();
		venus=GameObject.Find("Venus_GR").GetComponent<Ctrl_Venus_GR>();
		// Init_GUI reads the city names, which by the time Start runs already hold their inspector
		// values.
		Init_GUI();
		// Screen.width/15 is an integer division done before the value is stored as a float, so
		// fractional pixels are dropped.
		sizeCityButton=Screen.width/15;
		halfsizeCityButton=sizeCityButton/2.0f;
	}

	/// <summary>
	/// Slides the info panel in from the left and the order buttons up from below while the city
	/// map view is active, and parks them off screen otherwise. The steps are fixed per frame
	/// rather than per second, so the slide takes longer at lower frame rates.
	/// </summary>
	void PlanetInfoPosition()
	{
		// Parking values: the info column at -0.32 of the width and the buttons at 1.3 of the
		// height, both outside the screen. They are reset on every frame away from view 22, so
		// each return to the map replays the slide.
		if(view.viewPosition!=22)
		{
			xPos_Title=(Screen.width*-0.32f)+(Screen.width/10)-(Screen.width/15);
			xPos_Info=Screen.width*-0.32f;
			yPos_Buttons=Screen.height*1.3f;
		}
		// In view 22 each value moves a fixed step until it passes its target, so the last step
		// can overshoot. For a width of 1500, xPos_Info starts at -480, moves in steps of 35 and
		// stops at 115 after 17 frames, past its target of 100.
		if(view.viewPosition==22)
		{
			if(xPos_Title<Screen.width/10)
			{
				xPos_Title+=35;
			}
			if(xPos_Info<Screen.width/15)
			{
				xPos_Info+=35;
			}
			// The buttons rise 22 pixels a frame until at or above eight tenths of the height. For
			// a height of 1000 they go from 1300 to 794 in 23 frames.
			if(yPos_Buttons>Screen.height*8/10)
			{
				yPos_Buttons-=22;
			}
		}
	}

	/// <summary>
	/// Builds the text styles and measures the nine city names and the three captions once. A
	/// screen height of 1080 gives names at size 24, the title at 72 and the info lines at 43, each
	/// by integer division.
	/// </summary>
	void Init_GUI()
	{
		// Rich text is turned on, so markup inside a city name is interpreted rather than shown as
		// plain text.
		styleCityName=new GUIStyle();
		styleCityName.richText=true;
		styleCityName.fontSize=Screen.height/45;
		styleCityName.fontStyle=FontStyle.Bold;
		styleCityName.normal.textColor=Color.white;
		sizeCity1Name=styleCityName.CalcSize(new GUIContent(str_City_1));
		sizeCity2Name=styleCityName.CalcSize(new GUIContent(str_City_2));
		sizeCity3Name=styleCityName.CalcSize(new GUIContent(str_City_3));
		sizeCity4Name=styleCityName.CalcSize(new GUIContent(str_City_4));
		sizeCity5Name=styleCityName.CalcSize(new GUIContent(str_City_5));
		sizeCity6Name=styleCityName.CalcSize(new GUIContent(str_City_6));
		sizeCity7Name=styleCityName.CalcSize(new GUIContent(str_City_7));
		sizeCity8Name=styleCityName.CalcSize(new GUIContent(str_City_8));
		sizeCity9Name=styleCityName.CalcSize(new GUIContent(str_City_9));

		// The title style is larger and green, and is used only for the "Venus Cities" heading.
		// styleInfo is used for the panel's count lines.
		styleTitle=new GUIStyle();
		styleTitle.richText=true;
		styleTitle.fontSize=Screen.height/15;
		styleTitle.fontStyle=FontStyle.Bold;
		styleTitle.normal.textColor=Color.green;
		styleInfo=new GUIStyle();
		styleInfo.richText=true;
		styleInfo.fontSize=Screen.height/25;
		styleInfo.fontStyle=FontStyle.Bold;
		styleInfo.normal.textColor=Color.white;

		// These captions are measured in the same city-name style they are drawn in, so their
		// widths match the drawn text as long as the strings match.
		GUIContent content1=new GUIContent("Campaigne");
		sizeAttack=styleCityName.CalcSize(content1);
		GUIContent content2=new GUIContent("Movement");
		sizeMovement=styleCityName.CalcSize(content2);
		GUIContent content3=new GUIContent("Fallback");
		sizeFallback=styleCityName.CalcSize(content3);
	}

	/// <summary>
	/// Draws two independent overlays. The city map overlay draws only with the mission not ended,
	/// no battle running, view 22 and venus.signal_HumanLandOnVEN at 1. The production panel draws
	/// during a battle with currentColonyBattlefield at 2. Unity may call OnGUI several times per
	/// frame; state changes here happen only on button clicks.
	/// </summary>
	void OnGUI()
	{
		// All four conditions must hold together. In particular the map disappears as soon as an
		// attack sets colonyWarOn to 1, and it comes back when MissionStatusUpdater clears that
		// flag.
		if(missionManager.missionEnded==0 && spaceCenter.colonyWarOn==0 && view.viewPosition==22 && venus.signal_HumanLandOnVEN==1)
		{
			// Projects every city anchor to screen space on each pass, so the icons follow the
			// camera as it moves.
			pos_City_1=Camera.main.WorldToScreenPoint(point_City_1.position);
			pos_City_2=Camera.main.WorldToScreenPoint(point_City_2.position);
			pos_City_3=Camera.main.WorldToScreenPoint(point_City_3.position);
			pos_City_4=Camera.main.WorldToScreenPoint(point_City_4.position);
			pos_City_5=Camera.main.WorldToScreenPoint(point_City_5.position);
			pos_City_6=Camera.main.WorldToScreenPoint(point_City_6.position);
			pos_City_7=Camera.main.WorldToScreenPoint(point_City_7.position);
			pos_City_8=Camera.main.WorldToScreenPoint(point_City_8.position);
			pos_City_9=Camera.main.WorldToScreenPoint(point_City_9.position);

			// Panel lines sit at twentieths of the screen height starting at 6/20. They all use
			// the sliding xPos_Info, so they enter together with the slide.
			GUI.Label(new Rect(xPos_Info,Screen.height*6/20,Screen.height/10,Screen.height/10),"Venus Cities",styleTitle);
			GUI.Label(new Rect(xPos_Info,Screen.height*8/20,Screen.height/10,Screen.height/10),"Rebels Cities: "+numRebCities.ToString(),styleInfo);
			GUI.Label(new Rect(xPos_Info,Screen.height*9/20,Screen.height/10,Screen.height/10),"Gov. Cities: "+numGovCities.ToString(),styleInfo);
			GUI.Label(new Rect(xPos_Info,Screen.height*10/20,Screen.height/10,Screen.height/10),"Warring Cities: "+numWarringCities.ToString(),styleInfo);
			// Stand-To shows the troops waiting in venus.sizeOfDispatchedArmy. That pool is what
			// an attack draws from and what a move returns to.
			GUI.Label(new Rect(xPos_Info,Screen.height*11/20,Screen.height/10,Screen.height/10),"Stand-To: "+venus.sizeOfDispatchedArmy.ToString(),styleInfo);
			GUI.Label(new Rect(xPos_Info,Screen.height*13/20,Screen.height/10,Screen.height/10),"Ops. Unit: "+unitRegimentation.ToString(),styleInfo);
			// Each press adds one regiment with no upper bound. An attack still needs at least
			// that many troops standing to, so a value above the pool makes DoCityN skip the
			// dispatch and leave attack armed.
			if(GUI.Button(new Rect(xPos_Info,Screen.height*14/20,Screen.width/20,Screen.width/20),new GUIContent(image_UnitIncreasing),new GUIStyle()))
			{
				unitRegimentation+=1;
				spaceCenter.ButtonClickSound();
			}
			// The minus button sits a fifteenth of the width to the right of the plus button, on
			// the same row.
			if(GUI.Button(new Rect(xPos_Info+Screen.width/15,Screen.height*14/20,Screen.width/20,Screen.width/20),new GUIContent(image_UnitDecreasing),new GUIStyle()))
			{
				// Keeps unitRegimentation at 1 or more, so a successful attack always commits at
				// least one troop and grants a non-empty stock.
				if(unitRegimentation>1)
				{
					unitRegimentation-=1;
				}
				spaceCenter.ButtonClickSound();
			}

			// While the client menu is open the icons and markers are hidden, but the panel and
			// the order buttons still draw.
			if(!missionClientUI.menuOn)
			{
				// The icon is centred on the projected point. The name below it is shifted left by
				// half its measured width so it sits centred under the point.
				GUI.Label(new Rect(pos_City_1.x-halfsizeCityButton,Screen.height-pos_City_1.y-halfsizeCityButton,sizeCityButton,sizeCityButton),new GUIContent(image_City_Large),new GUIStyle());
				GUI.Label(new Rect(pos_City_1.x-sizeCity1Name.x/2,Screen.height-pos_City_1.y,sizeCityButton,sizeCityButton),str_City_1,styleCityName);
				// The arrow marks cities the armed order can act on: an attack needs rebels
				// present, and a move or fallback needs government troops there. It does not check
				// the stand-to pool, so an arrow can show on a city where DoCity1 would still skip
				// the attack.
				if(((signal_CityAttackOn==1 && city_1_NumRebTroops>0) || ((signal_CityMoveOn==1 || signal_CityFallbackOn==1) && city_1_NumGovTroops>0)))
				{
					GUI.Label(new Rect(pos_City_1.x-halfsizeCityButton,Screen.height-pos_City_1.y-(Screen.width/40),sizeCityButton,sizeCityButton),new GUIContent(image_DownArrow),new GUIStyle());
				}
				// The government and rebel markers share one spot. Both draw only while the city
				// is not fighting; while it is, the war marker takes that spot instead.
				if(city_1_NumGovTroops>0 && signal_City_1_DoingWar==0)
				{
					GUI.Label(new Rect(pos_City_1.x-halfsizeCityButton,Screen.height-pos_City_1.y-(Screen.width/20),sizeCityButton,sizeCityButton),new GUIContent(image_GovTroops),new GUIStyle());
				}
				if(city_1_NumRebTroops>0 && signal_City_1_DoingWar==0)
				{
					GUI.Label(new Rect(pos_City_1.x-halfsizeCityButton,Screen.height-pos_City_1.y-(Screen.width/20),sizeCityButton,sizeCityButton),new GUIContent(image_RebTroops),new GUIStyle());
				}
				// signal_City_1_DoingWar is rebuilt from the counts each Update by
				// ColonyStatusUpdater, so this marker shows exactly when both sides hold troops.
				if(signal_City_1_DoingWar==1)
				{
					GUI.Label(new Rect(pos_City_1.x-halfsizeCityButton,Screen.height-pos_City_1.y-(Screen.width/20),sizeCityButton,sizeCityButton),new GUIContent(image_DoingWar),new GUIStyle());
				}

				// City 2 is the only city drawn with the capital icon. The rest of its block
				// follows city 1's pattern with city 2's fields.
				GUI.Label(new Rect(pos_City_2.x-halfsizeCityButton,Screen.height-pos_City_2.y-halfsizeCityButton,sizeCityButton,sizeCityButton),new GUIContent(image_City_Capital),new GUIStyle());
				GUI.Label(new Rect(pos_City_2.x-sizeCity2Name.x/2,Screen.height-pos_City_2.y,sizeCityButton,sizeCityButton),str_City_2,styleCityName);
				if(((signal_CityAttackOn==1 && city_2_NumRebTroops>0) || ((signal_CityMoveOn==1 || signal_CityFallbackOn==1) && city_2_NumGovTroops>0)))
				{
					GUI.Label(new Rect(pos_City_2.x-halfsizeCityButton,Screen.height-pos_City_2.y-(Screen.width/40),sizeCityButton,sizeCityButton),new GUIContent(image_DownArrow),new GUIStyle());
				}
				if(city_2_NumGovTroops>0 && signal_City_2_DoingWar==0)
				{
					GUI.Label(new Rect(pos_City_2.x-halfsizeCityButton,Screen.height-pos_City_2.y-(Screen.width/20),sizeCityButton,sizeCityButton),new GUIContent(image_GovTroops),new GUIStyle());
				}
				if(city_2_NumRebTroops>0 && signal_City_2_DoingWar==0)
				{
					GUI.Label(new Rect(pos_City_2.x-halfsizeCityButton,Screen.height-pos_City_2.y-(Screen.width/20),sizeCityButton,sizeCityButton),new GUIContent(image_RebTroops),new GUIStyle());
				}
				if(signal_City_2_DoingWar==1)
				{
					GUI.Label(new Rect(pos_City_2.x-halfsizeCityButton,Screen.height-pos_City_2.y-(Screen.width/20),sizeCityButton,sizeCityButton),new GUIContent(image_DoingWar),new GUIStyle());
				}

				// City 3 uses the middle icon; its markers follow the same rules as city 1.
				GUI.Label(new Rect(pos_City_3.x-halfsizeCityButton,Screen.height-pos_City_3.y-halfsizeCityButton,sizeCityButton,sizeCityButton),new GUIContent(image_City_Middle),new GUIStyle());
				GUI.Label(new Rect(pos_City_3.x-sizeCity3Name.x/2,Screen.height-pos_City_3.y,sizeCityButton,sizeCityButton),str_City_3,styleCityName);
				if(((signal_CityAttackOn==1 && city_3_NumRebTroops>0) || ((signal_CityMoveOn==1 || signal_CityFallbackOn==1) && city_3_NumGovTroops>0)))
				{
					GUI.Label(new Rect(pos_City_3.x-halfsizeCityButton,Screen.height-pos_City_3.y-(Screen.width/40),sizeCityButton,sizeCityButton),new GUIContent(image_DownArrow),new GUIStyle());
				}
				if(city_3_NumGovTroops>0 && signal_City_3_DoingWar==0)
				{
					GUI.Label(new Rect(pos_City_3.x-halfsizeCityButton,Screen.height-pos_City_3.y-(Screen.width/20),sizeCityButton,sizeCityButton),new GUIContent(image_GovTroops),new GUIStyle());
				}
				if(city_3_NumRebTroops>0 && signal_City_3_DoingWar==0)
				{
					GUI.Label(new Rect(pos_City_3.x-halfsizeCityButton,Screen.height-pos_City_3.y-(Screen.width/20),sizeCityButton,sizeCityButton),new GUIContent(image_RebTroops),new GUIStyle());
				}
				if(signal_City_3_DoingWar==1)
				{
					GUI.Label(new Rect(pos_City_3.x-halfsizeCityButton,Screen.height-pos_City_3.y-(Screen.width/20),sizeCityButton,sizeCityButton),new GUIContent(image_DoingWar),new GUIStyle());
				}

				// City 4 also uses the middle icon. It lies in both the first and second rebel
				// zones chosen in Init_RebelsOnCities.
				GUI.Label(new Rect(pos_City_4.x-halfsizeCityButton,Screen.height-pos_City_4.y-halfsizeCityButton,sizeCityButton,sizeCityButton),new GUIContent(image_City_Middle),new GUIStyle());
				GUI.Label(new Rect(pos_City_4.x-sizeCity4Name.x/2,Screen.height-pos_City_4.y,sizeCityButton,sizeCityButton),str_City_4,styleCityName);
				if(((signal_CityAttackOn==1 && city_4_NumRebTroops>0) || ((signal_CityMoveOn==1 || signal_CityFallbackOn==1) && city_4_NumGovTroops>0)))
				{
					GUI.Label(new Rect(pos_City_4.x-halfsizeCityButton,Screen.height-pos_City_4.y-(Screen.width/40),sizeCityButton,sizeCityButton),new GUIContent(image_DownArrow),new GUIStyle());
				}
				if(city_4_NumGovTroops>0 && signal_City_4_DoingWar==0)
				{
					GUI.Label(new Rect(pos_City_4.x-halfsizeCityButton,Screen.height-pos_City_4.y-(Screen.width/20),sizeCityButton,sizeCityButton),new GUIContent(image_GovTroops),new GUIStyle());
				}
				if(city_4_NumRebTroops>0 && signal_City_4_DoingWar==0)
				{
					GUI.Label(new Rect(pos_City_4.x-halfsizeCityButton,Screen.height-pos_City_4.y-(Screen.width/20),sizeCityButton,sizeCityButton),new GUIContent(image_RebTroops),new GUIStyle());
				}
				if(signal_City_4_DoingWar==1)
				{
					GUI.Label(new Rect(pos_City_4.x-halfsizeCityButton,Screen.height-pos_City_4.y-(Screen.width/20),sizeCityButton,sizeCityButton),new GUIContent(image_DoingWar),new GUIStyle());
				}

				// City 5 uses the small icon.
				GUI.Label(new Rect(pos_City_5.x-halfsizeCityButton,Screen.height-pos_City_5.y-halfsizeCityButton,sizeCityButton,sizeCityButton),new GUIContent(image_City_Small),new GUIStyle());
				GUI.Label(new Rect(pos_City_5.x-sizeCity5Name.x/2,Screen.height-pos_City_5.y,sizeCityButton,sizeCityButton),str_City_5,styleCityName);
				if(((signal_CityAttackOn==1 && city_5_NumRebTroops>0) || ((signal_CityMoveOn==1 || signal_CityFallbackOn==1) && city_5_NumGovTroops>0)))
				{
					GUI.Label(new Rect(pos_City_5.x-halfsizeCityButton,Screen.height-pos_City_5.y-(Screen.width/40),sizeCityButton,sizeCityButton),new GUIContent(image_DownArrow),new GUIStyle());
				}
				if(city_5_NumGovTroops>0 && signal_City_5_DoingWar==0)
				{
					GUI.Label(new Rect(pos_City_5.x-halfsizeCityButton,Screen.height-pos_City_5.y-(Screen.width/20),sizeCityButton,sizeCityButton),new GUIContent(image_GovTroops),new GUIStyle());
				}
				if(city_5_NumRebTroops>0 && signal_City_5_DoingWar==0)
				{
					GUI.Label(new Rect(pos_City_5.x-halfsizeCityButton,Screen.height-pos_City_5.y-(Screen.width/20),sizeCityButton,sizeCityButton),new GUIContent(image_RebTroops),new GUIStyle());
				}
				if(signal_City_5_DoingWar==1)
				{
					GUI.Label(new Rect(pos_City_5.x-halfsizeCityButton,Screen.height-pos_City_5.y-(Screen.width/20),sizeCityButton,sizeCityButton),new GUIContent(image_DoingWar),new GUIStyle());
				}

				// City 6 uses the small icon. It lies in both the second and third rebel zones of
				// Init_RebelsOnCities.
				GUI.Label(new Rect(pos_City_6.x-halfsizeCityButton,Screen.height-pos_City_6.y-halfsizeCityButton,sizeCityButton,sizeCityButton),new GUIContent(image_City_Small),new GUIStyle());
				GUI.Label(new Rect(pos_City_6.x-sizeCity6Name.x/2,Screen.height-pos_City_6.y,sizeCityButton,sizeCityButton),str_City_6,styleCityName);
				if(((signal_CityAttackOn==1 && city_6_NumRebTroops>0) || ((signal_CityMoveOn==1 || signal_CityFallbackOn==1) && city_6_NumGovTroops>0)))
				{
					GUI.Label(new Rect(pos_City_6.x-halfsizeCityButton,Screen.height-pos_City_6.y-(Screen.width/40),sizeCityButton,sizeCityButton),new GUIContent(image_DownArrow),new GUIStyle());
				}
				if(city_6_NumGovTroops>0 && signal_City_6_DoingWar==0)
				{
					GUI.Label(new Rect(pos_City_6.x-halfsizeCityButton,Screen.height-pos_City_6.y-(Screen.width/20),sizeCityButton,sizeCityButton),new GUIContent(image_GovTroops),new GUIStyle());
				}
				if(city_6_NumRebTroops>0 && signal_City_6_DoingWar==0)
				{
					GUI.Label(new Rect(pos_City_6.x-halfsizeCityButton,Screen.height-pos_City_6.y-(Screen.width/20),sizeCityButton,sizeCityButton),new GUIContent(image_RebTroops),new GUIStyle());
				}
				if(signal_City_6_DoingWar==1)
				{
					GUI.Label(new Rect(pos_City_6.x-halfsizeCityButton,Screen.height-pos_City_6.y-(Screen.width/20),sizeCityButton,sizeCityButton),new GUIContent(image_DoingWar),new GUIStyle());
				}

				// City 7 is the second city with the large icon and, like city 1, gets 850 rebels
				// in the final-mission setup.
				GUI.Label(new Rect(pos_City_7.x-halfsizeCityButton,Screen.height-pos_City_7.y-halfsizeCityButton,sizeCityButton,sizeCityButton),new GUIContent(image_City_Large),new GUIStyle());
				GUI.Label(new Rect(pos_City_7.x-sizeCity7Name.x/2,Screen.height-pos_City_7.y,sizeCityButton,sizeCityButton),str_City_7,styleCityName);
				if(((signal_CityAttackOn==1 && city_7_NumRebTroops>0) || ((signal_CityMoveOn==1 || signal_CityFallbackOn==1) && city_7_NumGovTroops>0)))
				{
					GUI.Label(new Rect(pos_City_7.x-halfsizeCityButton,Screen.height-pos_City_7.y-(Screen.width/40),sizeCityButton,sizeCityButton),new GUIContent(image_DownArrow),new GUIStyle());
				}
				if(city_7_NumGovTroops>0 && signal_City_7_DoingWar==0)
				{
					GUI.Label(new Rect(pos_City_7.x-halfsizeCityButton,Screen.height-pos_City_7.y-(Screen.width/20),sizeCityButton,sizeCityButton),new GUIContent(image_GovTroops),new GUIStyle());
				}
				if(city_7_NumRebTroops>0 && signal_City_7_DoingWar==0)
				{
					GUI.Label(new Rect(pos_City_7.x-halfsizeCityButton,Screen.height-pos_City_7.y-(Screen.width/20),sizeCityButton,sizeCityButton),new GUIContent(image_RebTroops),new GUIStyle());
				}
				if(signal_City_7_DoingWar==1)
				{
					GUI.Label(new Rect(pos_City_7.x-halfsizeCityButton,Screen.height-pos_City_7.y-(Screen.width/20),sizeCityButton,sizeCityButton),new GUIContent(image_DoingWar),new GUIStyle());
				}

				// City 8 uses the middle icon; clicks on it are matched by object name rather than
				// tag in Update.
				GUI.Label(new Rect(pos_City_8.x-halfsizeCityButton,Screen.height-pos_City_8.y-halfsizeCityButton,sizeCityButton,sizeCityButton),new GUIContent(image_City_Middle),new GUIStyle());
				GUI.Label(new Rect(pos_City_8.x-sizeCity8Name.x/2,Screen.height-pos_City_8.y,sizeCityButton,sizeCityButton),str_City_8,styleCityName);
				if(((signal_CityAttackOn==1 && city_8_NumRebTroops>0) || ((signal_CityMoveOn==1 || signal_CityFallbackOn==1) && city_8_NumGovTroops>0)))
				{
					GUI.Label(new Rect(pos_City_8.x-halfsizeCityButton,Screen.height-pos_City_8.y-(Screen.width/40),sizeCityButton,sizeCityButton),new GUIContent(image_DownArrow),new GUIStyle());
				}
				if(city_8_NumGovTroops>0 && signal_City_8_DoingWar==0)
				{
					GUI.Label(new Rect(pos_City_8.x-halfsizeCityButton,Screen.height-pos_City_8.y-(Screen.width/20),sizeCityButton,sizeCityButton),new GUIContent(image_GovTroops),new GUIStyle());
				}
				if(city_8_NumRebTroops>0 && signal_City_8_DoingWar==0)
				{
					GUI.Label(new Rect(pos_City_8.x-halfsizeCityButton,Screen.height-pos_City_8.y-(Screen.width/20),sizeCityButton,sizeCityButton),new GUIContent(image_RebTroops),new GUIStyle());
				}
				if(signal_City_8_DoingWar==1)
				{
					GUI.Label(new Rect(pos_City_8.x-halfsizeCityButton,Screen.height-pos_City_8.y-(Screen.width/20),sizeCityButton,sizeCityButton),new GUIContent(image_DoingWar),new GUIStyle());
				}

				// City 9 uses the small icon and, like city 8, is picked by object name in Update.
				GUI.Label(new Rect(pos_City_9.x-halfsizeCityButton,Screen.height-pos_City_9.y-halfsizeCityButton,sizeCityButton,sizeCityButton),new GUIContent(image_City_Small),new GUIStyle());
				GUI.Label(new Rect(pos_City_9.x-sizeCity9Name.x/2,Screen.height-pos_City_9.y,sizeCityButton,sizeCityButton),str_City_9,styleCityName);
				if(((signal_CityAttackOn==1 && city_9_NumRebTroops>0) || ((signal_CityMoveOn==1 || signal_CityFallbackOn==1) && city_9_NumGovTroops>0)))
				{
					GUI.Label(new Rect(pos_City_9.x-halfsizeCityButton,Screen.height-pos_City_9.y-(Screen.width/40),sizeCityButton,sizeCityButton),new GUIContent(image_DownArrow),new GUIStyle());
				}
				if(city_9_NumGovTroops>0 && signal_City_9_DoingWar==0)
				{
					GUI.Label(new Rect(pos_City_9.x-halfsizeCityButton,Screen.height-pos_City_9.y-(Screen.width/20),sizeCityButton,sizeCityButton),new GUIContent(image_GovTroops),new GUIStyle());
				}
				if(city_9_NumRebTroops>0 && signal_City_9_DoingWar==0)
				{
					GUI.Label(new Rect(pos_City_9.x-halfsizeCityButton,Screen.height-pos_City_9.y-(Screen.width/20),sizeCityButton,sizeCityButton),new GUIContent(image_RebTroops),new GUIStyle());
				}
				if(signal_City_9_DoingWar==1)
				{
					GUI.Label(new Rect(pos_City_9.x-halfsizeCityButton,Screen.height-pos_City_9.y-(Screen.width/20),sizeCityButton,sizeCityButton),new GUIContent(image_DoingWar),new GUIStyle());
				}

			}//menuON
				
			//kantyaku
			if(GUI.Button(new Rect((Screen.width*4/10)-(Screen.width/20),yPos_Buttons,Screen.width/10,Screen.width/10),new GUIContent(image_ColonyAttack),new GUIStyle()))
			{
				// The click sound plays on every press, even when the press does not arm the
				// order.
				spaceCenter.ButtonClickSound();
				// Arming needs at least one troop standing to. A press while armed, or with an
				// empty pool, leaves attack off. In every case the other two orders are disarmed,
				// so at most one order is armed.
				if(signal_CityAttackOn==0 && venus.sizeOfDispatchedArmy>0)
				{
					signal_CityAttackOn=1;
				}
				else
				{
					signal_CityAttackOn=0;
				}
				signal_CityMoveOn=0;
				signal_CityFallbackOn=0;
			}
			// The caption is centred on the button's 4/10 column using the measured width, a
			// fifteenth of the width below the button's top.
			GUI.Label(new Rect((Screen.width*4/10)-(sizeAttack.x/2),yPos_Buttons+(Screen.width/15),Screen.width/10,Screen.width/10),"Campaign",styleCityName);

			// Toggles the move order with no precondition and disarms the other two. DoCityN keeps
			// move armed after using it, so troops can be pulled from several cities in a row.
			if(GUI.Button(new Rect((Screen.width*5/10)-(Screen.width/20),yPos_Buttons,Screen.width/10,Screen.width/10),new GUIContent(image_ColonyMove),new GUIStyle()))
			{
				//tugaru
				spaceCenter.ButtonClickSound();
				// A second press on an armed move disarms it, which is the only way to drop it
				// short of arming another order.
				if(signal_CityMoveOn==0)
				{
					signal_CityMoveOn=1;
				}
				else
				{
					signal_CityMoveOn=0;
				}
				signal_CityAttackOn=0;
				signal_CityFallbackOn=0;
			}
			GUI.Label(new Rect((Screen.width*5/10)-(sizeMovement.x/2),yPos_Buttons+(Screen.width/15),Screen.width/10,Screen.width/10),"Movement",styleCityName);

			// Toggles fallback, which in DoCityN removes a city's government troops without
			// returning them to the pool and calls venus.LaunchTheTR.
			if(GUI.Button(new Rect((Screen.width*6/10)-(Screen.width/20),yPos_Buttons,Screen.width/10,Screen.width/10),new GUIContent(image_ColonyFallback),new GUIStyle()))
			{
				//dassyutsu
				spaceCenter.ButtonClickSound();
				// Like move, fallback stays armed after DoCityN uses it, so each further city
				// click applies it again until it is toggled off.
				if(signal_CityFallbackOn==0)
				{
					signal_CityFallbackOn=1;
				}
				else
				{
					signal_CityFallbackOn=0;
				}
				signal_CityAttackOn=0;
				signal_CityMoveOn=0;
			}
			GUI.Label(new Rect((Screen.width*6/10)-(sizeFallback.x/2),yPos_Buttons+(Screen.width/15),Screen.width/10,Screen.width/10),"Fallback",styleCityName);

		}

		// Production panel shown during a battle. The buttons only queue a request;
		// GovernUnitsProducer spawns the unit on the next Update if the current city has stock.
		// The number over each button is the copy made by DispatchedArmyInitializer.
		if(missionManager.missionEnded==0 && spaceCenter.colonyWarOn==1 && spaceCenter.currentColonyBattlefield==2)
		{
			// A new style is built on every OnGUI call, so its font size, a 35th of the screen
			// height, follows the current screen size.
			GUIStyle styleNum=new GUIStyle();
			styleNum.richText=true;
			styleNum.fontSize=Screen.height/35;
			styleNum.fontStyle=FontStyle.Bold;
			styleNum.normal.textColor=Color.white;

			// The buttons are a sixteenth of the width square. They sit at 1/15 to 4/15 of the
			// width on the first row and 1/15 to 3/15 on the second row, which is one button
			// height lower.
			if(GUI.Button(new Rect(Screen.width/15,Screen.height/10,Screen.width/16,Screen.width/16),new GUIContent(image_ProduceInfantry),new GUIStyle()))
			{
				spaceCenter.ButtonClickSound();
				// Setting one type and clearing the other six means only the last press before the
				// next Update counts. If that type's stock is zero, the request stays pending
				// until another press replaces it or stock is added.
				signal_ProduceGovInfantryOn=1;
				signal_ProduceGovRailOn=0;
				signal_ProduceGovMissilesOn=0;
				signal_ProduceGovAirborneOn=0;
				signal_ProduceGovInterceptorOn=0;
				signal_ProduceGovBomberOn=0;
				signal_ProduceGovBattleshipOn=0;
			}
			// The count is drawn over the same rect as its button, so it sits at the button's
			// top-left corner.
			GUI.Label(new Rect(Screen.width/15,Screen.height/10,Screen.width/16,Screen.width/16),numGovInfantry.ToString(),styleNum);
			if(GUI.Button(new Rect(Screen.width*2/15,Screen.height/10,Screen.width/16,Screen.width/16),new GUIContent(image_ProduceRailgun),new GUIStyle()))
			{
				spaceCenter.ButtonClickSound();
				signal_ProduceGovInfantryOn=0;
				signal_ProduceGovRailOn=1;
				signal_ProduceGovMissilesOn=0;
				signal_ProduceGovAirborneOn=0;
				signal_ProduceGovInterceptorOn=0;
				signal_ProduceGovBomberOn=0;
				signal_ProduceGovBattleshipOn=0;
			}
			GUI.Label(new Rect(Screen.width*2/15,Screen.height/10,Screen.width/16,Screen.width/16),numGovRail.ToString(),styleNum);

			if(GUI.Button(new Rect(Screen.width*3/15,Screen.height/10,Screen.width/16,Screen.width/16),new GUIContent(image_PruduceMissiles),new GUIStyle()))
			{
				spaceCenter.ButtonClickSound();
				signal_ProduceGovInfantryOn=0;
				signal_ProduceGovRailOn=0;
				signal_ProduceGovMissilesOn=1;
				signal_ProduceGovAirborneOn=0;
				signal_ProduceGovInterceptorOn=0;
				signal_ProduceGovBomberOn=0;
				signal_ProduceGovBattleshipOn=0;
			}
			GUI.Label(new Rect(Screen.width*3/15,Screen.height/10,Screen.width/16,Screen.width/16),numGovMissiles.ToString(),styleNum);

			if(GUI.Button(new Rect(Screen.width*4/15,Screen.height/10,Screen.width/16,Screen.width/16),new GUIContent(image_ProduceAirborne),new GUIStyle()))
			{
				spaceCenter.ButtonClickSound();
				signal_ProduceGovInfantryOn=0;
				signal_ProduceGovRailOn=0;
				signal_ProduceGovMissilesOn=0;
				signal_ProduceGovAirborneOn=1;
				signal_ProduceGovInterceptorOn=0;
				signal_ProduceGovBomberOn=0;
				signal_ProduceGovBattleshipOn=0;
			}
			GUI.Label(new Rect(Screen.width*4/15,Screen.height/10,Screen.width/16,Screen.width/16),numGovAirborne.ToString(),styleNum);

			// Second row: interceptors, bombers and battleships, whose stocks per regiment are the
			// smallest (5, 2 and 1).
			if(GUI.Button(new Rect(Screen.width/15,Screen.height/10+(Screen.width/16),Screen.width/16,Screen.width/16),new GUIContent(image_ProduceInterceptor),new GUIStyle()))
			{
				spaceCenter.ButtonClickSound();
				signal_ProduceGovInfantryOn=0;
				signal_ProduceGovRailOn=0;
				signal_ProduceGovMissilesOn=0;
				signal_ProduceGovAirborneOn=0;
				signal_ProduceGovInterceptorOn=1;
				signal_ProduceGovBomberOn=0;
				signal_ProduceGovBattleshipOn=0;
			}
			GUI.Label(new Rect(Screen.width/15,Screen.height/10+(Screen.width/16),Screen.width/16,Screen.width/16),numGovInterceptor.ToString(),styleNum);

			if(GUI.Button(new Rect(Screen.width*2/15,Screen.height/10+(Screen.width/16),Screen.width/16,Screen.width/16),new GUIContent(image_ProduceBomber),new GUIStyle()))
			{
				spaceCenter.ButtonClickSound();
				signal_ProduceGovInfantryOn=0;
				signal_ProduceGovRailOn=0;
				signal_ProduceGovMissilesOn=0;
				signal_ProduceGovAirborneOn=0;
				signal_ProduceGovInterceptorOn=0;
				signal_ProduceGovBomberOn=1;
				signal_ProduceGovBattleshipOn=0;
			}
			GUI.Label(new Rect(Screen.width*2/15,Screen.height/10+(Screen.width/16),Screen.width/16,Screen.width/16),numGovBomber.ToString(),styleNum);

			if(GUI.Button(new Rect(Screen.width*3/15,Screen.height/10+(Screen.width/16),Screen.width/16,Screen.width/16),new GUIContent(image_ProduceBattleship),new GUIStyle()))
			{
				spaceCenter.ButtonClickSound();
				signal_ProduceGovInfantryOn=0;
				signal_ProduceGovRailOn=0;
				signal_ProduceGovMissilesOn=0;
				signal_ProduceGovAirborneOn=0;
				signal_ProduceGovInterceptorOn=0;
				signal_ProduceGovBomberOn=0;
				signal_ProduceGovBattleshipOn=1;
			}
			GUI.Label(new Rect(Screen.width*3/15,Screen.height/10+(Screen.width/16),Screen.width/16,Screen.width/16),numGovBattleship.ToString(),styleNum);

		}//RealTimeStrategy
	}

	/// <summary>
	/// Checks whether the war is over and, if so, ends it once. Two independent tests run in the
	/// same call, and each one that passes sets colonyInformation to "War Ended", clears the rebels
	/// with RebelArmyReset and drops signal_ColonyWarStarted.
	/// </summary>
	void ColonyWarStatusIdentifier()
	{
		if(signal_ColonyWarStarted==1)
		{
			// The outbreak test needs colonyInformation to equal this text exactly, as the F8
			// shortcut in Update sets it, and every city's spawn budget to be spent. Budgets never
			// go below zero, so a zero sum means every one is empty.
			if(venus.colonyInformation=="Out break of Civil War" && (city_1_NumOpsRebTroops
				+city_1_NumOpsRebTroops
				+city_2_NumOpsRebTroops
				+city_3_NumOpsRebTroops
				+city_4_NumOpsRebTroops
				+city_5_NumOpsRebTroops
				+city_6_NumOpsRebTroops
				+city_7_NumOpsRebTroops
				+city_8_NumOpsRebTroops
				+city_9_NumOpsRebTroops)==0)
			{
				venus.colonyInformation="War Ended";
				venus.signal_UEventOvercame=1;
				RebelArmyReset();
				signal_ColonyWarStarted=0;
			}
			// The rebel-side test looks at rebel strength, not budgets, and ends with
			// venus.SurrenderToGov. It runs even when the first test has just passed in this call;
			// RebelArmyReset has then zeroed these sums, so with signal_IsRebel at 1 both endings
			// happen together.
			if(venus.signal_IsRebel==1 && (city_1_NumRebTroops
				+city_1_NumRebTroops
				+city_2_NumRebTroops
				+city_3_NumRebTroops
				+city_4_NumRebTroops
				+city_5_NumRebTroops
				+city_6_NumRebTroops
				+city_7_NumRebTroops
				+city_8_NumRebTroops
				+city_9_NumRebTroops)==0)
			{
				venus.colonyInformation="War Ended";
				venus.SurrenderToGov();
				RebelArmyReset();
				signal_ColonyWarStarted=0;
			}

		}
	}

	/// <summary>
	/// Derives each city's war and occupation flags from its two troop counts, treating any count
	/// at or below zero as empty. Both sides present means at war, one side means occupied by that
	/// side, and neither means all three flags drop to 0. It runs after MissionStatusUpdater, so
	/// the flags that method writes are rebuilt here from the counts it zeroed.
	/// </summary>
	void ColonyStatusUpdater()
	{
		if(city_1_NumGovTroops<=0 || city_1_NumRebTroops<=0)
		{
			// The two inner tests together clear the war flag whatever colonyWarOn is, so a city
			// stops being at war as soon as either side's count empties.
			if(signal_City_1_DoingWar==1 && spaceCenter.colonyWarOn==1)
			{
				signal_City_1_DoingWar=0;
			}
			if(signal_City_1_DoingWar==1 && spaceCenter.colonyWarOn==0)
			{
				signal_City_1_DoingWar=0;
			}
		}
		// Set again on every frame while both sides hold troops, so the flag always follows the
		// counts.
		if(city_1_NumGovTroops>0 && city_1_NumRebTroops>0)
		{
			signal_City_1_DoingWar=1;
		}
		// Example: 3 government and 0 rebel troops give GovOccupation 1 and RebOccupation 0. With
		// 0 and 0 both flags are 0, so an empty city counts toward neither total.
		if(city_1_NumGovTroops>0 && city_1_NumRebTroops<=0)
		{
			signal_City1_GovOccupation=1;
		}
		else
		{
			signal_City1_GovOccupation=0;
		}
		if(city_1_NumGovTroops<=0 && city_1_NumRebTroops>0)
		{
			signal_City1_RebOccupation=1;
		}
		else
		{
			signal_City1_RebOccupation=0;
		}

		if(city_2_NumGovTroops<=0 || city_2_NumRebTroops<=0)
		{
			if(signal_City_2_DoingWar==1 && spaceCenter.colonyWarOn==1)
			{
				signal_City_2_DoingWar=0;
			}
			if(signal_City_2_DoingWar==1 && spaceCenter.colonyWarOn==0)
			{
				signal_City_2_DoingWar=0;
			}
		}
		if(city_2_NumGovTroops>0 && city_2_NumRebTroops>0)
		{
			signal_City_2_DoingWar=1;
		}
		if(city_2_NumGovTroops>0 && city_2_NumRebTroops<=0)
		{
			signal_City2_GovOccupation=1;
		}
		else
		{
			signal_City2_GovOccupation=0;
		}
		if(city_2_NumGovTroops<=0 && city_2_NumRebTroops>0)
		{
			signal_City2_RebOccupation=1;
		}
		else
		{
			signal_City2_RebOccupation=0;
		}

		if(city_3_NumGovTroops<=0 || city_3_NumRebTroops<=0)
		{
			if(signal_City_3_DoingWar==1 && spaceCenter.colonyWarOn==1)
			{
				signal_City_3_DoingWar=0;
			}
			if(signal_City_3_DoingWar==1 && spaceCenter.colonyWarOn==0)
			{
				signal_City_3_DoingWar=0;
			}
		}
		if(city_3_NumGovTroops>0 && city_3_NumRebTroops>0)
		{
			signal_City_3_DoingWar=1;
		}
		if(city_3_NumGovTroops>0 && city_3_NumRebTroops<=0)
		{
			signal_City3_GovOccupation=1;
		}
		else
		{
			signal_City3_GovOccupation=0;
		}
		if(city_3_NumGovTroops<=0 && city_3_NumRebTroops>0)
		{
			signal_City3_RebOccupation=1;
		}
		else
		{
			signal_City3_RebOccupation=0;
		}

		if(city_4_NumGovTroops<=0 || city_4_NumRebTroops<=0)
		{
			if(signal_City_4_DoingWar==1 && spaceCenter.colonyWarOn==1)
			{
				signal_City_4_DoingWar=0;
			}
			if(signal_City_4_DoingWar==1 && spaceCenter.colonyWarOn==0)
			{
				signal_City_4_DoingWar=0;
			}
		}
		if(city_4_NumGovTroops>0 && city_4_NumRebTroops>0)
		{
			signal_City_4_DoingWar=1;
		}
		if(city_4_NumGovTroops>0 && city_4_NumRebTroops<=0)
		{
			signal_City4_GovOccupation=1;
		}
		else
		{
			signal_City4_GovOccupation=0;
		}
		if(city_4_NumGovTroops<=0 && city_4_NumRebTroops>0)
		{
			signal_City4_RebOccupation=1;
		}
		else
		{
			signal_City4_RebOccupation=0;
		}

		if(city_5_NumGovTroops<=0 || city_5_NumRebTroops<=0)
		{
			if(signal_City_5_DoingWar==1 && spaceCenter.colonyWarOn==1)
			{
				signal_City_5_DoingWar=0;
			}
			if(signal_City_5_DoingWar==1 && spaceCenter.colonyWarOn==0)
			{
				signal_City_5_DoingWar=0;
			}
		}
		if(city_5_NumGovTroops>0 && city_5_NumRebTroops>0)
		{
			signal_City_5_DoingWar=1;
		}
		if(city_5_NumGovTroops>0 && city_5_NumRebTroops<=0)
		{
			signal_City5_GovOccupation=1;
		}
		else
		{
			signal_City5_GovOccupation=0;
		}
		if(city_5_NumGovTroops<=0 && city_5_NumRebTroops>0)
		{
			signal_City5_RebOccupation=1;
		}
		else
		{
			signal_City5_RebOccupation=0;
		}

		if(city_6_NumGovTroops<=0 || city_6_NumRebTroops<=0)
		{
			if(signal_City_6_DoingWar==1 && spaceCenter.colonyWarOn==1)
			{
				signal_City_6_DoingWar=0;
			}
			if(signal_City_6_DoingWar==1 && spaceCenter.colonyWarOn==0)
			{
				signal_City_6_DoingWar=0;
			}
		}
		if(city_6_NumGovTroops>0 && city_6_NumRebTroops>0)
		{
			signal_City_6_DoingWar=1;
		}
		if(city_6_NumGovTroops>0 && city_6_NumRebTroops<=0)
		{
			signal_City6_GovOccupation=1;
		}
		else
		{
			signal_City6_GovOccupation=0;
		}
		if(city_6_NumGovTroops<=0 && city_6_NumRebTroops>0)
		{
			signal_City6_RebOccupation=1;
		}
		else
		{
			signal_City6_RebOccupation=0;
		}

		if(city_7_NumGovTroops<=0 || city_7_NumRebTroops<=0)
		{
			if(signal_City_7_DoingWar==1 && spaceCenter.colonyWarOn==1)
			{
				signal_City_7_DoingWar=0;
			}
			if(signal_City_7_DoingWar==1 && spaceCenter.colonyWarOn==0)
			{
				signal_City_7_DoingWar=0;
			}
		}
		if(city_7_NumGovTroops>0 && city_7_NumRebTroops>0)
		{
			signal_City_7_DoingWar=1;
		}
		if(city_7_NumGovTroops>0 && city_7_NumRebTroops<=0)
		{
			signal_City7_GovOccupation=1;
		}
		else
		{
			signal_City7_GovOccupation=0;
		}
		if(city_7_NumGovTroops<=0 && city_7_NumRebTroops>0)
		{
			signal_City7_RebOccupation=1;
		}
		else
		{
			signal_City7_RebOccupation=0;
		}

		if(city_8_NumGovTroops<=0 || city_8_NumRebTroops<=0)
		{
			if(signal_City_8_DoingWar==1 && spaceCenter.colonyWarOn==1)
			{
				signal_City_8_DoingWar=0;
			}
			if(signal_City_8_DoingWar==1 && spaceCenter.colonyWarOn==0)
			{
				signal_City_8_DoingWar=0;
			}
		}
		if(city_8_NumGovTroops>0 && city_8_NumRebTroops>0)
		{
			signal_City_8_DoingWar=1;
		}
		if(city_8_NumGovTroops>0 && city_8_NumRebTroops<=0)
		{
			signal_City8_GovOccupation=1;
		}
		else
		{
			signal_City8_GovOccupation=0;
		}
		if(city_8_NumGovTroops<=0 && city_8_NumRebTroops>0)
		{
			signal_City8_RebOccupation=1;
		}
		else
		{
			signal_City8_RebOccupation=0;
		}

		if(city_9_NumGovTroops<=0 || city_9_NumRebTroops<=0)
		{
			if(signal_City_9_DoingWar==1 && spaceCenter.colonyWarOn==1)
			{
				signal_City_9_DoingWar=0;
			}
			if(signal_City_9_DoingWar==1 && spaceCenter.colonyWarOn==0)
			{
				signal_City_9_DoingWar=0;
			}
		}
		if(city_9_NumGovTroops>0 && city_9_NumRebTroops>0)
		{
			signal_City_9_DoingWar=1;
		}
		if(city_9_NumGovTroops>0 && city_9_NumRebTroops<=0)
		{
			signal_City9_GovOccupation=1;
		}
		else
		{
			signal_City9_GovOccupation=0;
		}
		if(city_9_NumGovTroops<=0 && city_9_NumRebTroops>0)
		{
			signal_City9_RebOccupation=1;
		}
		else
		{
			signal_City9_RebOccupation=0;
		}
	}

	/// <summary>
	/// Chooses each order button's face from its armed flag. Update runs this before OnGUI, so the
	/// face always matches the flags as they stood after that frame's input.
	/// </summary>
	void CityImageConverter()
	{
		if(signal_CityAttackOn==1)
		{
			image_ColonyAttack=image_ColonyAttackGeneral;
		}
		else
		{
			image_ColonyAttack=image_ColonyAttackSmall;
		}
		if(signal_CityMoveOn==1)
		{
			image_ColonyMove=image_ColonyMoveGeneral;
		}
		else
		{
			image_ColonyMove=image_ColonyMoveSmall;
		}
		if(signal_CityFallbackOn==1)
		{
			image_ColonyFallback=image_ColonyFallbackGeneral;
		}
		else
		{
			image_ColonyFallback=image_ColonyFallbackSmall;
		}
	}

	/// <summary>
	/// Sets all nine battle results back to 0, so MissionStatusUpdater has nothing pending to
	/// apply.
	/// </summary>
	public void Init_MissionStatus()
	{
		signal_city_1_MissionStatus=0;
		signal_city_2_MissionStatus=0;
		signal_city_3_MissionStatus=0;
		signal_city_4_MissionStatus=0;
		signal_city_5_MissionStatus=0;
		signal_city_6_MissionStatus=0;
		signal_city_7_MissionStatus=0;
		signal_city_8_MissionStatus=0;
		signal_city_9_MissionStatus=0;
	}

	/// <summary>
	/// Applies a pending battle result for each city. The winner's occupation flag is set, the
	/// loser's troop and operational counts are zeroed, and the war flag is dropped. This repeats
	/// every frame until the timer passes wait_ViewConverting (3 s). Then, if that city's
	/// battlefield is still in view, the view returns to 22 and colonyWarOn to 0, and the status is
	/// cleared.
	/// </summary>
	public void MissionStatusUpdater()
	{
		if(signal_city_1_MissionStatus==1 || signal_city_1_MissionStatus==-1)
		{
			if(signal_city_1_MissionStatus==1)
			{
				// The occupation guard limits the addition to the first frame of a government win,
				// since the flag is 1 afterwards. For example, 2 troops with an operational count
				// of 2 give 4 on that frame, which then stays.
				if(signal_City1_GovOccupation==0){city_1_NumOpsGovTroops+=city_1_NumGovTroops;}
				signal_City1_GovOccupation=1;
				signal_City1_RebOccupation=0;
				signal_City_1_DoingWar=0;
				city_1_NumRebTroops=0;
				city_1_NumOpsRebTroops=0;
			}
			if(signal_city_1_MissionStatus==-1)
			{
				// A rebel win adds the rebels' strength to their spawn budget once, in the same
				// way. 750 rebels with 700 left in the budget give a budget of 1450.
				if(signal_City1_RebOccupation==0){city_1_NumOpsRebTroops+=city_1_NumRebTroops;}
				signal_City1_GovOccupation=0;
				signal_City1_RebOccupation=1;
				signal_City_1_DoingWar=0;
				city_1_NumGovTroops=0;
				city_1_NumOpsGovTroops=0;
			}
			// The timer is shared by all nine cities. Each city with a pending result adds the
			// frame time, so two results pending together reach the wait sooner. The first to pass
			// it resets the timer, and the other then starts counting again from zero.
			time_ViewConverting+=Time.deltaTime;
			if(time_ViewConverting>wait_ViewConverting)
			{
				// The view is sent back only if this city's battlefield is still being shown.
				// Otherwise just the result is cleared and colonyWarOn is left as it is.
				if(view.viewPosition==colonyBattlefield1)
				{
					view.viewPosition=22;
					spaceCenter.colonyWarOn=0;
				}
				signal_city_1_MissionStatus=0;
				time_ViewConverting=0.0f;
			}
		}
		// Cities 2 to 9 repeat the same steps with their own fields and battlefield codes 222 to
		// 229.
		if(signal_city_2_MissionStatus==1 || signal_city_2_MissionStatus==-1)
		{
			if(signal_city_2_MissionStatus==1)
			{
				if(signal_City2_GovOccupation==0){city_2_NumOpsGovTroops+=city_2_NumGovTroops;}
				signal_City2_GovOccupation=1;
				signal_City2_RebOccupation=0;
				signal_City_2_DoingWar=0;
				city_2_NumRebTroops=0;
				city_2_NumOpsRebTroops=0;
			}
			if(signal_city_2_MissionStatus==-1)
			{
				if(signal_City2_RebOccupation==0){city_2_NumOpsRebTroops+=city_2_NumRebTroops;}
				signal_City2_GovOccupation=0;
				signal_City2_RebOccupation=1;
				signal_City_2_DoingWar=0;
				city_2_NumGovTroops=0;
				city_2_NumOpsGovTroops=0;
			}
			time_ViewConverting+=Time.deltaTime;
			if(time_ViewConverting>wait_ViewConverting)
			{
				if(view.viewPosition==colonyBattlefield2)
				{
					view.viewPosition=22;
					spaceCenter.colonyWarOn=0;
				}
				signal_city_2_MissionStatus=0;
				time_ViewConverting=0.0f;
			}
		}
		if(signal_city_3_MissionStatus==1 || signal_city_3_MissionStatus==-1)
		{
			if(signal_city_3_MissionStatus==1)
			{
				if(signal_City3_GovOccupation==0){city_3_NumOpsGovTroops+=city_3_NumGovTroops;}
				signal_City3_GovOccupation=1;
				signal_City3_RebOccupation=0;
				signal_City_3_DoingWar=0;
				city_3_NumRebTroops=0;
				city_3_NumOpsRebTroops=0;
			}
			if(signal_city_3_MissionStatus==-1)
			{
				if(signal_City3_RebOccupation==0){city_3_NumOpsRebTroops+=city_3_NumRebTroops;}
				signal_City3_GovOccupation=0;
				signal_City3_RebOccupation=1;
				signal_City_3_DoingWar=0;
				city_3_NumGovTroops=0;
				city_3_NumOpsGovTroops=0;
			}
			time_ViewConverting+=Time.deltaTime;
			if(time_ViewConverting>wait_ViewConverting)
			{
				if(view.viewPosition==colonyBattlefield3)
				{
					view.viewPosition=22;
					spaceCenter.colonyWarOn=0;
				}
				signal_city_3_MissionStatus=0;
				time_ViewConverting=0.0f;
			}
		}
		if(signal_city_4_MissionStatus==1 || signal_city_4_MissionStatus==-1)
		{
			if(signal_city_4_MissionStatus==1)
			{
				if(signal_City4_GovOccupation==0){city_4_NumOpsGovTroops+=city_4_NumGovTroops;}
				signal_City4_GovOccupation=1;
				signal_City4_RebOccupation=0;
				signal_City_4_DoingWar=0;
				city_4_NumRebTroops=0;
				city_4_NumOpsRebTroops=0;
			}
			if(signal_city_4_MissionStatus==-1)
			{
				if(signal_City4_RebOccupation==0){city_4_NumOpsRebTroops+=city_4_NumRebTroops;}
				signal_City4_GovOccupation=0;
				signal_City4_RebOccupation=1;
				signal_City_4_DoingWar=0;
				city_4_NumGovTroops=0;
				city_4_NumOpsGovTroops=0;
			}
			time_ViewConverting+=Time.deltaTime;
			if(time_ViewConverting>wait_ViewConverting)
			{
				if(view.viewPosition==colonyBattlefield4)
				{
					view.viewPosition=22;
					spaceCenter.colonyWarOn=0;
				}
				signal_city_4_MissionStatus=0;
				time_ViewConverting=0.0f;
			}
		}
		if(signal_city_5_MissionStatus==1 || signal_city_5_MissionStatus==-1)
		{
			if(signal_city_5_MissionStatus==1)
			{
				if(signal_City5_GovOccupation==0){city_5_NumOpsGovTroops+=city_5_NumGovTroops;}
				signal_City5_GovOccupation=1;
				signal_City5_RebOccupation=0;
				signal_City_5_DoingWar=0;
				city_5_NumRebTroops=0;
				city_5_NumOpsRebTroops=0;
			}
			if(signal_city_5_MissionStatus==-1)
			{
				if(signal_City5_RebOccupation==0){city_5_NumOpsRebTroops+=city_5_NumRebTroops;}
				signal_City5_GovOccupation=0;
				signal_City5_RebOccupation=1;
				signal_City_5_DoingWar=0;
				city_5_NumGovTroops=0;
				city_5_NumOpsGovTroops=0;
			}
			time_ViewConverting+=Time.deltaTime;
			if(time_ViewConverting>wait_ViewConverting)
			{
				if(view.viewPosition==colonyBattlefield5)
				{
					view.viewPosition=22;
					spaceCenter.colonyWarOn=0;
				}
				signal_city_5_MissionStatus=0;
				time_ViewConverting=0.0f;
			}
		}
		if(signal_city_6_MissionStatus==1 || signal_city_6_MissionStatus==-1)
		{
			if(signal_city_6_MissionStatus==1)
			{
				if(signal_City6_GovOccupation==0){city_6_NumOpsGovTroops+=city_6_NumGovTroops;}
				signal_City6_GovOccupation=1;
				signal_City6_RebOccupation=0;
				signal_City_6_DoingWar=0;
				city_6_NumRebTroops=0;
				city_6_NumOpsRebTroops=0;
			}
			if(signal_city_6_MissionStatus==-1)
			{
				if(signal_City6_RebOccupation==0){city_6_NumOpsRebTroops+=city_6_NumRebTroops;}
				signal_City6_GovOccupation=0;
				signal_City6_RebOccupation=1;
				signal_City_6_DoingWar=0;
				city_6_NumGovTroops=0;
				city_6_NumOpsGovTroops=0;
			}
			time_ViewConverting+=Time.deltaTime;
			if(time_ViewConverting>wait_ViewConverting)
			{
				if(view.viewPosition==colonyBattlefield6)
				{
					view.viewPosition=22;
					spaceCenter.colonyWarOn=0;
				}
				signal_city_6_MissionStatus=0;
				time_ViewConverting=0.0f;
			}
		}
		if(signal_city_7_MissionStatus==1 || signal_city_7_MissionStatus==-1)
		{
			if(signal_city_7_MissionStatus==1)
			{
				if(signal_City7_GovOccupation==0){city_7_NumOpsGovTroops+=city_7_NumGovTroops;}
				signal_City7_GovOccupation=1;
				signal_City7_RebOccupation=0;
				signal_City_7_DoingWar=0;
				city_7_NumRebTroops=0;
				city_7_NumOpsRebTroops=0;
			}
			if(signal_city_7_MissionStatus==-1)
			{
				if(signal_City7_RebOccupation==0){city_7_NumOpsRebTroops+=city_7_NumRebTroops;}
				signal_City7_GovOccupation=0;
				signal_City7_RebOccupation=1;
				signal_City_7_DoingWar=0;
				city_7_NumGovTroops=0;
				city_7_NumOpsGovTroops=0;
			}
			time_ViewConverting+=Time.deltaTime;
			if(time_ViewConverting>wait_ViewConverting)
			{
				if(view.viewPosition==colonyBattlefield7)
				{
					view.viewPosition=22;
					spaceCenter.colonyWarOn=0;
				}
				signal_city_7_MissionStatus=0;
				time_ViewConverting=0.0f;
			}
		}
		if(signal_city_8_MissionStatus==1 || signal_city_8_MissionStatus==-1)
		{
			if(signal_city_8_MissionStatus==1)
			{
				if(signal_City8_GovOccupation==0){city_8_NumOpsGovTroops+=city_8_NumGovTroops;}
				signal_City8_GovOccupation=1;
				signal_City8_RebOccupation=0;
				signal_City_8_DoingWar=0;
				city_8_NumRebTroops=0;
				city_8_NumOpsRebTroops=0;
			}
			if(signal_city_8_MissionStatus==-1)
			{
				if(signal_City8_RebOccupation==0){city_8_NumOpsRebTroops+=city_8_NumRebTroops;}
				signal_City8_GovOccupation=0;
				signal_City8_RebOccupation=1;
				signal_City_8_DoingWar=0;
				city_8_NumGovTroops=0;
				city_8_NumOpsGovTroops=0;
			}
			time_ViewConverting+=Time.deltaTime;
			if(time_ViewConverting>wait_ViewConverting)
			{
				if(view.viewPosition==colonyBattlefield8)
				{
					view.viewPosition=22;
					spaceCenter.colonyWarOn=0;
				}
				signal_city_8_MissionStatus=0;
				time_ViewConverting=0.0f;
			}
		}
		if(signal_city_9_MissionStatus==1 || signal_city_9_MissionStatus==-1)
		{
			if(signal_city_9_MissionStatus==1)
			{
				if(signal_City9_GovOccupation==0){city_9_NumOpsGovTroops+=city_9_NumGovTroops;}
				signal_City9_GovOccupation=1;
				signal_City9_RebOccupation=0;
				signal_City_9_DoingWar=0;
				city_9_NumRebTroops=0;
				city_9_NumOpsRebTroops=0;
			}
			if(signal_city_9_MissionStatus==-1)
			{
				if(signal_City9_RebOccupation==0){city_9_NumOpsRebTroops+=city_9_NumRebTroops;}
				signal_City9_GovOccupation=0;
				signal_City9_RebOccupation=1;
				signal_City_9_DoingWar=0;
				city_9_NumGovTroops=0;
				city_9_NumOpsGovTroops=0;
			}
			time_ViewConverting+=Time.deltaTime;
			if(time_ViewConverting>wait_ViewConverting)
			{
				if(view.viewPosition==colonyBattlefield9)
				{
					view.viewPosition=22;
					spaceCenter.colonyWarOn=0;
				}
				signal_city_9_MissionStatus=0;
				time_ViewConverting=0.0f;
			}
		}
	}

	/// <summary>
	/// Seeds rebel troops and starts the war. With signal_IsRebel at 0 and the outbreak text set,
	/// one of three zones is picked at random. With signal_IsRebel at 1, all nine cities are
	/// filled. In both cases the spawn budgets are set equal to the strengths and
	/// signal_ColonyWarStarted becomes 1; if neither condition holds, nothing changes.
	/// </summary>
	public void Init_RebelsOnCities()
	{
		if(venus.signal_IsRebel==0 && venus.colonyInformation=="Out break of Civil War")//Not to be Rebels
		{
			// Random.Range with integer arguments excludes its upper bound, so this gives 1, 2 or
			// 3, each about a third of the time. Zone 3 covers four cities (6 to 9) and the others
			// three each. Zones 1 and 2 share city 4, and zones 2 and 3 share city 6.
			int zoneDeterminer=Random.Range(1,4);
			if(zoneDeterminer==1)//Middle of Venus
			{
				city_2_NumRebTroops=750;
				city_3_NumRebTroops=750;
				city_4_NumRebTroops=750;
				// Only the chosen cities are overwritten; rebel counts in the other cities keep
				// whatever they held before.
				city_2_NumOpsRebTroops=city_2_NumRebTroops;
				city_3_NumOpsRebTroops=city_3_NumRebTroops;
				city_4_NumOpsRebTroops=city_4_NumRebTroops;
			}
			if(zoneDeterminer==2)//North of Venus
			{
				city_4_NumRebTroops=750;
				city_5_NumRebTroops=750;
				city_6_NumRebTroops=750;
				city_4_NumOpsRebTroops=city_4_NumRebTroops;
				city_5_NumOpsRebTroops=city_5_NumRebTroops;
				city_6_NumOpsRebTroops=city_6_NumRebTroops;
			}
			if(zoneDeterminer==3)//South of Venus
			{
				city_6_NumRebTroops=750;
				city_7_NumRebTroops=750;
				city_8_NumRebTroops=750;
				city_9_NumRebTroops=750;
				city_6_NumOpsRebTroops=city_6_NumRebTroops;
				city_7_NumOpsRebTroops=city_7_NumRebTroops;
				city_8_NumOpsRebTroops=city_8_NumRebTroops;
				city_9_NumOpsRebTroops=city_9_NumRebTroops;
			}
			signal_ColonyWarStarted=1;//Start the Civil War
		}

		//---------------------------------FINAL MISSION----------------------------------
		if(venus.signal_IsRebel==1)//To be Rebels
		{
			// The final-mission strengths add up to 7,190: 850 in cities 1 and 7, 990 in city 2
			// and 750 in each of the other six.
			city_1_NumRebTroops=850;
			city_2_NumRebTroops=990;
			city_3_NumRebTroops=750;
			city_4_NumRebTroops=750;
			city_5_NumRebTroops=750;
			city_6_NumRebTroops=750;
			city_7_NumRebTroops=850;
			city_8_NumRebTroops=750;
			city_9_NumRebTroops=750;

			city_1_NumOpsRebTroops=city_1_NumRebTroops;
			city_2_NumOpsRebTroops=city_2_NumRebTroops;
			city_3_NumOpsRebTroops=city_3_NumRebTroops;
			city_4_NumOpsRebTroops=city_4_NumRebTroops;
			city_5_NumOpsRebTroops=city_5_NumRebTroops;
			city_6_NumOpsRebTroops=city_6_NumRebTroops;
			city_7_NumOpsRebTroops=city_7_NumRebTroops;
			city_8_NumOpsRebTroops=city_8_NumRebTroops;
			city_9_NumOpsRebTroops=city_9_NumRebTroops;
			// Every city now holds rebels, so until government troops arrive ColonyStatusUpdater
			// marks all nine as rebel-occupied.
			signal_ColonyWarStarted=1;//Start the Civil War
		}
	}

	/// <summary>
	/// Spawns government units during a battle, only for the city whose battlefield code is the
	/// view and whose war flag is 1. A request is honoured only while that city has stock of the
	/// type. The unit appears at the city's ground or air point, the stock drops by one and the
	/// request is cleared, so each press yields at most one unit.
	/// </summary>
	void GovernUnitsProducer()
	{
		if(spaceCenter.colonyWarOn==1)
		{
			// The view matches at most one battlefield code, so at most one of the nine city
			// blocks runs in a given frame.
			if(view.viewPosition==colonyBattlefield1 && signal_City_1_DoingWar==1)
			{
				if(signal_ProduceGovInfantryOn==1 && numGovInfantry_City1>0)
				{
					// Instantiate clones the prefab at the spawn point's position and rotation.
					// The clone is not kept; nothing in this class refers to it again.
					Instantiate(govUnit_Infantry,point_City1_GenGovUnits.position,point_City1_GenGovUnits.rotation);
					numGovInfantry_City1-=1;
					signal_ProduceGovInfantryOn=0;
				}
				if(signal_ProduceGovRailOn==1 && numGovRail_City1>0)
				{
					Instantiate(govUnit_Rail,point_City1_GenGovUnits.position,point_City1_GenGovUnits.rotation);
					numGovRail_City1-=1;
					signal_ProduceGovRailOn=0;
				}
				if(signal_ProduceGovMissilesOn==1 && numGovMissiles_City1>0)
				{
					// From missiles on, units spawn at the GenGovAir point; only infantry and
					// railguns use the ground point.
					Instantiate(govUnit_Missiles,point_City1_GenGovAir.position,point_City1_GenGovAir.rotation);
					numGovMissiles_City1-=1;
					signal_ProduceGovMissilesOn=0;
				}
				if(signal_ProduceGovAirborneOn==1 && numGovAirborne_City1>0)
				{
					Instantiate(govUnit_Airborne,point_City1_GenGovAir.position,point_City1_GenGovAir.rotation);
					numGovAirborne_City1-=1;
					signal_ProduceGovAirborneOn=0;
				}
				if(signal_ProduceGovInterceptorOn==1 && numGovInterceptor_City1>0)
				{
					Instantiate(govUnit_Interceptor,point_City1_GenGovAir.position,point_City1_GenGovAir.rotation);
					numGovInterceptor_City1-=1;
					signal_ProduceGovInterceptorOn=0;
				}
				if(signal_ProduceGovBomberOn==1 && numGovBomber_City1>0)
				{
					Instantiate(govUnit_Bomber,point_City1_GenGovAir.position,point_City1_GenGovAir.rotation);
					numGovBomber_City1-=1;
					signal_ProduceGovBomberOn=0;
				}
				if(signal_ProduceGovBattleshipOn==1 && numGovBattleship_City1>0)
				{
					Instantiate(govUnit_Battleship,point_City1_GenGovAir.position,point_City1_GenGovAir.rotation);
					numGovBattleship_City1-=1;
					signal_ProduceGovBattleshipOn=0;
				}
			}
			// Cities 2 to 9 repeat the same seven checks with their own stock and spawn points.
			if(view.viewPosition==colonyBattlefield2 && signal_City_2_DoingWar==1)
			{
				if(signal_ProduceGovInfantryOn==1 && numGovInfantry_City2>0)
				{
					Instantiate(govUnit_Infantry,point_City2_GenGovUnits.position,point_City2_GenGovUnits.rotation);
					numGovInfantry_City2-=1;
					signal_ProduceGovInfantryOn=0;
				}
				if(signal_ProduceGovRailOn==1 && numGovRail_City2>0)
				{
					Instantiate(govUnit_Rail,point_City2_GenGovUnits.position,point_City2_GenGovUnits.rotation);
					numGovRail_City2-=1;
					signal_ProduceGovRailOn=0;
				}
				if(signal_ProduceGovMissilesOn==1 && numGovMissiles_City2>0)
				{
					Instantiate(govUnit_Missiles,point_City2_GenGovAir.position,point_City2_GenGovAir.rotation);
					numGovMissiles_City2-=1;
					signal_ProduceGovMissilesOn=0;
				}
				if(signal_ProduceGovAirborneOn==1 && numGovAirborne_City2>0)
				{
					Instantiate(govUnit_Airborne,point_City2_GenGovAir.position,point_City2_GenGovAir.rotation);
					numGovAirborne_City2-=1;
					signal_ProduceGovAirborneOn=0;
				}
				if(signal_ProduceGovInterceptorOn==1 && numGovInterceptor_City2>0)
				{
					Instantiate(govUnit_Interceptor,point_City2_GenGovAir.position,point_City2_GenGovAir.rotation);
					numGovInterceptor_City2-=1;
					signal_ProduceGovInterceptorOn=0;
				}
				if(signal_ProduceGovBomberOn==1 && numGovBomber_City2>0)
				{
					Instantiate(govUnit_Bomber,point_City2_GenGovAir.position,point_City2_GenGovAir.rotation);
					numGovBomber_City2-=1;
					signal_ProduceGovBomberOn=0;
				}
				if(signal_ProduceGovBattleshipOn==1 && numGovBattleship_City2>0)
				{
					Instantiate(govUnit_Battleship,point_City2_GenGovAir.position,point_City2_GenGovAir.rotation);
					numGovBattleship_City2-=1;
					signal_ProduceGovBattleshipOn=0;
				}
			}
			if(view.viewPosition==colonyBattlefield3 && signal_City_3_DoingWar==1)
			{
				if(signal_ProduceGovInfantryOn==1 && numGovInfantry_City3>0)
				{
					Instantiate(govUnit_Infantry,point_City3_GenGovUnits.position,point_City3_GenGovUnits.rotation);
					numGovInfantry_City3-=1;
					signal_ProduceGovInfantryOn=0;
				}
				if(signal_ProduceGovRailOn==1 && numGovRail_City3>0)
				{
					Instantiate(govUnit_Rail,point_City3_GenGovUnits.position,point_City3_GenGovUnits.rotation);
					numGovRail_City3-=1;
					signal_ProduceGovRailOn=0;
				}
				if(signal_ProduceGovMissilesOn==1 && numGovMissiles_City3>0)
				{
					Instantiate(govUnit_Missiles,point_City3_GenGovAir.position,point_City3_GenGovAir.rotation);
					numGovMissiles_City3-=1;
					signal_ProduceGovMissilesOn=0;
				}
				if(signal_ProduceGovAirborneOn==1 && numGovAirborne_City3>0)
				{
					Instantiate(govUnit_Airborne,point_City3_GenGovAir.position,point_City3_GenGovAir.rotation);
					numGovAirborne_City3-=1;
					signal_ProduceGovAirborneOn=0;
				}
				if(signal_ProduceGovInterceptorOn==1 && numGovInterceptor_City3>0)
				{
					Instantiate(govUnit_Interceptor,point_City3_GenGovAir.position,point_City3_GenGovAir.rotation);
					numGovInterceptor_City3-=1;
					signal_ProduceGovInterceptorOn=0;
				}
				if(signal_ProduceGovBomberOn==1 && numGovBomber_City3>0)
				{
					Instantiate(govUnit_Bomber,point_City3_GenGovAir.position,point_City3_GenGovAir.rotation);
					numGovBomber_City3-=1;
					signal_ProduceGovBomberOn=0;
				}
				if(signal_ProduceGovBattleshipOn==1 && numGovBattleship_City3>0)
				{
					Instantiate(govUnit_Battleship,point_City3_GenGovAir.position,point_City3_GenGovAir.rotation);
					numGovBattleship_City3-=1;
					signal_ProduceGovBattleshipOn=0;
				}
			}
			if(view.viewPosition==colonyBattlefield4 && signal_City_4_DoingWar==1)
			{
				if(signal_ProduceGovInfantryOn==1 && numGovInfantry_City4>0)
				{
					Instantiate(govUnit_Infantry,point_City4_GenGovUnits.position,point_City4_GenGovUnits.rotation);
					numGovInfantry_City4-=1;
					signal_ProduceGovInfantryOn=0;
				}
				if(signal_ProduceGovRailOn==1 && numGovRail_City4>0)
				{
					Instantiate(govUnit_Rail,point_City4_GenGovUnits.position,point_City4_GenGovUnits.rotation);
					numGovRail_City4-=1;
					signal_ProduceGovRailOn=0;
				}
				if(signal_ProduceGovMissilesOn==1 && numGovMissiles_City4>0)
				{
					Instantiate(govUnit_Missiles,point_City4_GenGovAir.position,point_City4_GenGovAir.rotation);
					numGovMissiles_City4-=1;
					signal_ProduceGovMissilesOn=0;
				}
				if(signal_ProduceGovAirborneOn==1 && numGovAirborne_City4>0)
				{
					Instantiate(govUnit_Airborne,point_City4_GenGovAir.position,point_City4_GenGovAir.rotation);
					numGovAirborne_City4-=1;
					signal_ProduceGovAirborneOn=0;
				}
				if(signal_ProduceGovInterceptorOn==1 && numGovInterceptor_City4>0)
				{
					Instantiate(govUnit_Interceptor,point_City4_GenGovAir.position,point_City4_GenGovAir.rotation);
					numGovInterceptor_City4-=1;
					signal_ProduceGovInterceptorOn=0;
				}
				if(signal_ProduceGovBomberOn==1 && numGovBomber_City4>0)
				{
					Instantiate(govUnit_Bomber,point_City4_GenGovAir.position,point_City4_GenGovAir.rotation);
					numGovBomber_City4-=1;
					signal_ProduceGovBomberOn=0;
				}
				if(signal_ProduceGovBattleshipOn==1 && numGovBattleship_City4>0)
				{
					Instantiate(govUnit_Battleship,point_City4_GenGovAir.position,point_City4_GenGovAir.rotation);
					numGovBattleship_City4-=1;
					signal_ProduceGovBattleshipOn=0;
				}
			}
			if(view.viewPosition==colonyBattlefield5 && signal_City_5_DoingWar==1)
			{
				if(signal_ProduceGovInfantryOn==1 && numGovInfantry_City5>0)
				{
					Instantiate(govUnit_Infantry,point_City5_GenGovUnits.position,point_City5_GenGovUnits.rotation);
					numGovInfantry_City5-=1;
					signal_ProduceGovInfantryOn=0;
				}
				if(signal_ProduceGovRailOn==1 && numGovRail_City5>0)
				{
					Instantiate(govUnit_Rail,point_City5_GenGovUnits.position,point_City5_GenGovUnits.rotation);
					numGovRail_City5-=1;
					signal_ProduceGovRailOn=0;
				}
				if(signal_ProduceGovMissilesOn==1 && numGovMissiles_City5>0)
				{
					Instantiate(govUnit_Missiles,point_City5_GenGovAir.position,point_City5_GenGovAir.rotation);
					numGovMissiles_City5-=1;
					signal_ProduceGovMissilesOn=0;
				}
				if(signal_ProduceGovAirborneOn==1 && numGovAirborne_City5>0)
				{
					Instantiate(govUnit_Airborne,point_City5_GenGovAir.position,point_City5_GenGovAir.rotation);
					numGovAirborne_City5-=1;
					signal_ProduceGovAirborneOn=0;
				}
				if(signal_ProduceGovInterceptorOn==1 && numGovInterceptor_City5>0)
				{
					Instantiate(govUnit_Interceptor,point_City5_GenGovAir.position,point_City5_GenGovAir.rotation);
					numGovInterceptor_City5-=1;
					signal_ProduceGovInterceptorOn=0;
				}
				if(signal_ProduceGovBomberOn==1 && numGovBomber_City5>0)
				{
					Instantiate(govUnit_Bomber,point_City5_GenGovAir.position,point_City5_GenGovAir.rotation);
					numGovBomber_City5-=1;
					signal_ProduceGovBomberOn=0;
				}
				if(signal_ProduceGovBattleshipOn==1 && numGovBattleship_City5>0)
				{
					Instantiate(govUnit_Battleship,point_City5_GenGovAir.position,point_City5_GenGovAir.rotation);
					numGovBattleship_City5-=1;
					signal_ProduceGovBattleshipOn=0;
				}
			}
			if(view.viewPosition==colonyBattlefield6 && signal_City_6_DoingWar==1)
			{
				if(signal_ProduceGovInfantryOn==1 && numGovInfantry_City6>0)
				{
					Instantiate(govUnit_Infantry,point_City6_GenGovUnits.position,point_City6_GenGovUnits.rotation);
					numGovInfantry_City6-=1;
					signal_ProduceGovInfantryOn=0;
				}
				if(signal_ProduceGovRailOn==1 && numGovRail_City6>0)
				{
					Instantiate(govUnit_Rail,point_City6_GenGovUnits.position,point_City6_GenGovUnits.rotation);
					numGovRail_City6-=1;
					signal_ProduceGovRailOn=0;
				}
				if(signal_ProduceGovMissilesOn==1 && numGovMissiles_City6>0)
				{
					Instantiate(govUnit_Missiles,point_City6_GenGovAir.position,point_City6_GenGovAir.rotation);
					numGovMissiles_City6-=1;
					signal_ProduceGovMissilesOn=0;
				}
				if(signal_ProduceGovAirborneOn==1 && numGovAirborne_City6>0)
				{
					Instantiate(govUnit_Airborne,point_City6_GenGovAir.position,point_City6_GenGovAir.rotation);
					numGovAirborne_City6-=1;
					signal_ProduceGovAirborneOn=0;
				}
				if(signal_ProduceGovInterceptorOn==1 && numGovInterceptor_City6>0)
				{
					Instantiate(govUnit_Interceptor,point_City6_GenGovAir.position,point_City6_GenGovAir.rotation);
					numGovInterceptor_City6-=1;
					signal_ProduceGovInterceptorOn=0;
				}
				if(signal_ProduceGovBomberOn==1 && numGovBomber_City6>0)
				{
					Instantiate(govUnit_Bomber,point_City6_GenGovAir.position,point_City6_GenGovAir.rotation);
					numGovBomber_City6-=1;
					signal_ProduceGovBomberOn=0;
				}
				if(signal_ProduceGovBattleshipOn==1 && numGovBattleship_City6>0)
				{
					Instantiate(govUnit_Battleship,point_City6_GenGovAir.position,point_City6_GenGovAir.rotation);
					numGovBattleship_City6-=1;
					signal_ProduceGovBattleshipOn=0;
				}
			}
			if(view.viewPosition==colonyBattlefield7 && signal_City_7_DoingWar==1)
			{
				if(signal_ProduceGovInfantryOn==1 && numGovInfantry_City7>0)
				{
					Instantiate(govUnit_Infantry,point_City7_GenGovUnits.position,point_City7_GenGovUnits.rotation);
					numGovInfantry_City7-=1;
					signal_ProduceGovInfantryOn=0;
				}
				if(signal_ProduceGovRailOn==1 && numGovRail_City7>0)
				{
					Instantiate(govUnit_Rail,point_City7_GenGovUnits.position,point_City7_GenGovUnits.rotation);
					numGovRail_City7-=1;
					signal_ProduceGovRailOn=0;
				}
				if(signal_ProduceGovMissilesOn==1 && numGovMissiles_City7>0)
				{
					Instantiate(govUnit_Missiles,point_City7_GenGovAir.position,point_City7_GenGovAir.rotation);
					numGovMissiles_City7-=1;
					signal_ProduceGovMissilesOn=0;
				}
				if(signal_ProduceGovAirborneOn==1 && numGovAirborne_City7>0)
				{
					Instantiate(govUnit_Airborne,point_City7_GenGovAir.position,point_City7_GenGovAir.rotation);
					numGovAirborne_City7-=1;
					signal_ProduceGovAirborneOn=0;
				}
				if(signal_ProduceGovInterceptorOn==1 && numGovInterceptor_City7>0)
				{
					Instantiate(govUnit_Interceptor,point_City7_GenGovAir.position,point_City7_GenGovAir.rotation);
					numGovInterceptor_City7-=1;
					signal_ProduceGovInterceptorOn=0;
				}
				if(signal_ProduceGovBomberOn==1 && numGovBomber_City7>0)
				{
					Instantiate(govUnit_Bomber,point_City7_GenGovAir.position,point_City7_GenGovAir.rotation);
					numGovBomber_City7-=1;
					signal_ProduceGovBomberOn=0;
				}
				if(signal_ProduceGovBattleshipOn==1 && numGovBattleship_City7>0)
				{
					Instantiate(govUnit_Battleship,point_City7_GenGovAir.position,point_City7_GenGovAir.rotation);
					numGovBattleship_City7-=1;
					signal_ProduceGovBattleshipOn=0;
				}
			}
			if(view.viewPosition==colonyBattlefield8 && signal_City_8_DoingWar==1)
			{
				if(signal_ProduceGovInfantryOn==1 && numGovInfantry_City8>0)
				{
					Instantiate(govUnit_Infantry,point_City8_GenGovUnits.position,point_City8_GenGovUnits.rotation);
					numGovInfantry_City8-=1;
					signal_ProduceGovInfantryOn=0;
				}
				if(signal_ProduceGovRailOn==1 && numGovRail_City8>0)
				{
					Instantiate(govUnit_Rail,point_City8_GenGovUnits.position,point_City8_GenGovUnits.rotation);
					numGovRail_City8-=1;
					signal_ProduceGovRailOn=0;
				}
				if(signal_ProduceGovMissilesOn==1 && numGovMissiles_City8>0)
				{
					Instantiate(govUnit_Missiles,point_City8_GenGovAir.position,point_City8_GenGovAir.rotation);
					numGovMissiles_City8-=1;
					signal_ProduceGovMissilesOn=0;
				}
				if(signal_ProduceGovAirborneOn==1 && numGovAirborne_City8>0)
				{
					Instantiate(govUnit_Airborne,point_City8_GenGovAir.position,point_City8_GenGovAir.rotation);
					numGovAirborne_City8-=1;
					signal_ProduceGovAirborneOn=0;
				}
				if(signal_ProduceGovInterceptorOn==1 && numGovInterceptor_City8>0)
				{
					Instantiate(govUnit_Interceptor,point_City8_GenGovAir.position,point_City8_GenGovAir.rotation);
					numGovInterceptor_City8-=1;
					signal_ProduceGovInterceptorOn=0;
				}
				if(signal_ProduceGovBomberOn==1 && numGovBomber_City8>0)
				{
					Instantiate(govUnit_Bomber,point_City8_GenGovAir.position,point_City8_GenGovAir.rotation);
					numGovBomber_City8-=1;
					signal_ProduceGovBomberOn=0;
				}
				if(signal_ProduceGovBattleshipOn==1 && numGovBattleship_City8>0)
				{
					Instantiate(govUnit_Battleship,point_City8_GenGovAir.position,point_City8_GenGovAir.rotation);
					numGovBattleship_City8-=1;
					signal_ProduceGovBattleshipOn=0;
				}
			}
			if(view.viewPosition==colonyBattlefield9 && signal_City_9_DoingWar==1)
			{
				if(signal_ProduceGovInfantryOn==1 && numGovInfantry_City9>0)
				{
					Instantiate(govUnit_Infantry,point_City9_GenGovUnits.position,point_City9_GenGovUnits.rotation);
					numGovInfantry_City9-=1;
					signal_ProduceGovInfantryOn=0;
				}
				if(signal_ProduceGovRailOn==1 && numGovRail_City9>0)
				{
					Instantiate(govUnit_Rail,point_City9_GenGovUnits.position,point_City9_GenGovUnits.rotation);
					numGovRail_City9-=1;
					signal_ProduceGovRailOn=0;
				}
				if(signal_ProduceGovMissilesOn==1 && numGovMissiles_City9>0)
				{
					Instantiate(govUnit_Missiles,point_City9_GenGovAir.position,point_City9_GenGovAir.rotation);
					numGovMissiles_City9-=1;
					signal_ProduceGovMissilesOn=0;
				}
				if(signal_ProduceGovAirborneOn==1 && numGovAirborne_City9>0)
				{
					Instantiate(govUnit_Airborne,point_City9_GenGovAir.position,point_City9_GenGovAir.rotation);
					numGovAirborne_City9-=1;
					signal_ProduceGovAirborneOn=0;
				}
				if(signal_ProduceGovInterceptorOn==1 && numGovInterceptor_City9>0)
				{
					Instantiate(govUnit_Interceptor,point_City9_GenGovAir.position,point_City9_GenGovAir.rotation);
					numGovInterceptor_City9-=1;
					signal_ProduceGovInterceptorOn=0;
				}
				if(signal_ProduceGovBomberOn==1 && numGovBomber_City9>0)
				{
					Instantiate(govUnit_Bomber,point_City9_GenGovAir.position,point_City9_GenGovAir.rotation);
					numGovBomber_City9-=1;
					signal_ProduceGovBomberOn=0;
				}
				if(signal_ProduceGovBattleshipOn==1 && numGovBattleship_City9>0)
				{
					Instantiate(govUnit_Battleship,point_City9_GenGovAir.position,point_City9_GenGovAir.rotation);
					numGovBattleship_City9-=1;
					signal_ProduceGovBattleshipOn=0;
				}
			}

		}
	}

	/// <summary>
	/// While a city's battle is in view and its budget lasts, rolls a random rebel unit every
	/// waitRebGen seconds and spends one from the budget per roll. After a roll the timer is reset
	/// to 0 rather than reduced by the wait, so each interval is the wait plus part of a frame.
	/// </summary>
	void RebelUnitsProducer()
	{
		if(spaceCenter.colonyWarOn==1)
		{
			// Spawning needs the war flag too, so once either side's count empties and
			// ColonyStatusUpdater clears the flag, rebel spawns stop even with budget left.
			if(view.viewPosition==colonyBattlefield1 && signal_City_1_DoingWar==1 && city_1_NumOpsRebTroops>0)
			{
				timeRebGen1+=Time.deltaTime;
				if(timeRebGen1>waitRebGen1)
				{
					// The roll is 1 to 100. Bands: 1–59 infantry, 60–69 railgun, 70–74 tank, 75–79
					// armour, 85–89 SP, 90–94 missiles, 95–96 interceptor and 97–100 bomber; 80–84
					// spawns nothing. Interceptors and bombers also need a budget above 20, so in
					// a city's last 20 rolls those bands spawn nothing either.
					int col=Random.Range(1,101);
					if(col>=1 && col<60){Instantiate(rebUnit_Infantry,point_City1_GenRebUnits.position,point_City1_GenRebUnits.rotation);}
					if(col>=60 && col<70){Instantiate(rebUnit_Rail,point_City1_GenRebUnits.position,point_City1_GenRebUnits.rotation);}
					if(col>=70 && col<75){Instantiate(rebUnit_Tank,point_City1_GenRebUnits.position,point_City1_GenRebUnits.rotation);}
					if(col>=75 && col<80){Instantiate(rebUnit_Armor,point_City1_GenRebUnits.position,point_City1_GenRebUnits.rotation);}
					if(col>=85 && col<90){Instantiate(rebUnit_SP,point_City1_GenRebUnits.position,point_City1_GenRebUnits.rotation);}
					if(col>=90 && col<95){Instantiate(rebUnit_Missiles,point_City1_GenRebAir.position,point_City1_GenRebAir.rotation);}
					if(col>=95 && col<97 && city_1_NumOpsRebTroops>20){Instantiate(rebUnit_Interceptor,point_City1_GenRebAir.position,point_City1_GenRebAir.rotation);}
					if(col>=97 && col<101 && city_1_NumOpsRebTroops>20){Instantiate(rebUnit_Bomber,point_City1_GenRebAir.position,point_City1_GenRebAir.rotation);}
					// The budget drops by one on every roll, whether or not a unit was spawned.
					city_1_NumOpsRebTroops-=1;
					// Resetting here makes the next roll wait a full interval, so the timer never
					// fires twice in a row after a long frame.
					timeRebGen1=0.0f;
				}
			}
			// Cities 2 to 9 use identical bands and rules with their own timers, budgets and spawn
			// points.
			if(view.viewPosition==colonyBattlefield2 && signal_City_2_DoingWar==1 && city_2_NumOpsRebTroops>0)
			{
				timeRebGen2+=Time.deltaTime;
				if(timeRebGen2>waitRebGen2)
				{
					int col=Random.Range(1,101);
					if(col>=1 && col<60){Instantiate(rebUnit_Infantry,point_City2_GenRebUnits.position,point_City2_GenRebUnits.rotation);}
					if(col>=60 && col<70){Instantiate(rebUnit_Rail,point_City2_GenRebUnits.position,point_City2_GenRebUnits.rotation);}
					if(col>=70 && col<75){Instantiate(rebUnit_Tank,point_City2_GenRebUnits.position,point_City2_GenRebUnits.rotation);}
					if(col>=75 && col<80){Instantiate(rebUnit_Armor,point_City2_GenRebUnits.position,point_City2_GenRebUnits.rotation);}
					if(col>=85 && col<90){Instantiate(rebUnit_SP,point_City2_GenRebUnits.position,point_City2_GenRebUnits.rotation);}
					if(col>=90 && col<95){Instantiate(rebUnit_Missiles,point_City2_GenRebAir.position,point_City2_GenRebAir.rotation);}
					if(col>=95 && col<97 && city_2_NumOpsRebTroops>20){Instantiate(rebUnit_Interceptor,point_City2_GenRebAir.position,point_City2_GenRebAir.rotation);}
					if(col>=97 && col<101 && city_2_NumOpsRebTroops>20){Instantiate(rebUnit_Bomber,point_City2_GenRebAir.position,point_City2_GenRebAir.rotation);}
					city_2_NumOpsRebTroops-=1;
					timeRebGen2=0.0f;
				}
			}
			if(view.viewPosition==colonyBattlefield3 && signal_City_3_DoingWar==1 && city_3_NumOpsRebTroops>0)
			{
				timeRebGen3+=Time.deltaTime;
				if(timeRebGen3>waitRebGen3)
				{
					int col=Random.Range(1,101);
					if(col>=1 && col<60){Instantiate(rebUnit_Infantry,point_City3_GenRebUnits.position,point_City3_GenRebUnits.rotation);}
					if(col>=60 && col<70){Instantiate(rebUnit_Rail,point_City3_GenRebUnits.position,point_City3_GenRebUnits.rotation);}
					if(col>=70 && col<75){Instantiate(rebUnit_Tank,point_City3_GenRebUnits.position,point_City3_GenRebUnits.rotation);}
					if(col>=75 && col<80){Instantiate(rebUnit_Armor,point_City3_GenRebUnits.position,point_City3_GenRebUnits.rotation);}
					if(col>=85 && col<90){Instantiate(rebUnit_SP,point_City3_GenRebUnits.position,point_City3_GenRebUnits.rotation);}
					if(col>=90 && col<95){Instantiate(rebUnit_Missiles,point_City3_GenRebAir.position,point_City3_GenRebAir.rotation);}
					if(col>=95 && col<97 && city_3_NumOpsRebTroops>20){Instantiate(rebUnit_Interceptor,point_City3_GenRebAir.position,point_City3_GenRebAir.rotation);}
					if(col>=97 && col<101 && city_3_NumOpsRebTroops>20){Instantiate(rebUnit_Bomber,point_City3_GenRebAir.position,point_City3_GenRebAir.rotation);}
					city_3_NumOpsRebTroops-=1;
					timeRebGen3=0.0f;
				}
			}
			if(view.viewPosition==colonyBattlefield4 && signal_City_4_DoingWar==1 && city_4_NumOpsRebTroops>0)
			{
				timeRebGen4+=Time.deltaTime;
				if(timeRebGen4>waitRebGen4)
				{
					int col=Random.Range(1,101);
					if(col>=1 && col<60){Instantiate(rebUnit_Infantry,point_City4_GenRebUnits.position,point_City4_GenRebUnits.rotation);}
					if(col>=60 && col<70){Instantiate(rebUnit_Rail,point_City4_GenRebUnits.position,point_City4_GenRebUnits.rotation);}
					if(col>=70 && col<75){Instantiate(rebUnit_Tank,point_City4_GenRebUnits.position,point_City4_GenRebUnits.rotation);}
					if(col>=75 && col<80){Instantiate(rebUnit_Armor,point_City4_GenRebUnits.position,point_City4_GenRebUnits.rotation);}
					if(col>=85 && col<90){Instantiate(rebUnit_SP,point_City4_GenRebUnits.position,point_City4_GenRebUnits.rotation);}
					if(col>=90 && col<95){Instantiate(rebUnit_Missiles,point_City4_GenRebAir.position,point_City4_GenRebAir.rotation);}
					if(col>=95 && col<97 && city_4_NumOpsRebTroops>20){Instantiate(rebUnit_Interceptor,point_City4_GenRebAir.position,point_City4_GenRebAir.rotation);}
					if(col>=97 && col<101 && city_4_NumOpsRebTroops>20){Instantiate(rebUnit_Bomber,point_City4_GenRebAir.position,point_City4_GenRebAir.rotation);}
					city_4_NumOpsRebTroops-=1;
					timeRebGen4=0.0f;
				}
			}
			if(view.viewPosition==colonyBattlefield5 && signal_City_5_DoingWar==1 && city_5_NumOpsRebTroops>0)
			{
				timeRebGen5+=Time.deltaTime;
				if(timeRebGen5>waitRebGen5)
				{
					int col=Random.Range(1,101);
					if(col>=1 && col<60){Instantiate(rebUnit_Infantry,point_City5_GenRebUnits.position,point_City5_GenRebUnits.rotation);}
					if(col>=60 && col<70){Instantiate(rebUnit_Rail,point_City5_GenRebUnits.position,point_City5_GenRebUnits.rotation);}
					if(col>=70 && col<75){Instantiate(rebUnit_Tank,point_City5_GenRebUnits.position,point_City5_GenRebUnits.rotation);}
					if(col>=75 && col<80){Instantiate(rebUnit_Armor,point_City5_GenRebUnits.position,point_City5_GenRebUnits.rotation);}
					if(col>=85 && col<90){Instantiate(rebUnit_SP,point_City5_GenRebUnits.position,point_City5_GenRebUnits.rotation);}
					if(col>=90 && col<95){Instantiate(rebUnit_Missiles,point_City5_GenRebAir.position,point_City5_GenRebAir.rotation);}
					if(col>=95 && col<97 && city_5_NumOpsRebTroops>20){Instantiate(rebUnit_Interceptor,point_City5_GenRebAir.position,point_City5_GenRebAir.rotation);}
					if(col>=97 && col<101 && city_5_NumOpsRebTroops>20){Instantiate(rebUnit_Bomber,point_City5_GenRebAir.position,point_City5_GenRebAir.rotation);}
					city_5_NumOpsRebTroops-=1;
					timeRebGen5=0.0f;
				}
			}
			if(view.viewPosition==colonyBattlefield6 && signal_City_6_DoingWar==1 && city_6_NumOpsRebTroops>0)
			{
				timeRebGen6+=Time.deltaTime;
				if(timeRebGen6>waitRebGen6)
				{
					int col=Random.Range(1,101);
					if(col>=1 && col<60){Instantiate(rebUnit_Infantry,point_City6_GenRebUnits.position,point_City6_GenRebUnits.rotation);}
					if(col>=60 && col<70){Instantiate(rebUnit_Rail,point_City6_GenRebUnits.position,point_City6_GenRebUnits.rotation);}
					if(col>=70 && col<75){Instantiate(rebUnit_Tank,point_City6_GenRebUnits.position,point_City6_GenRebUnits.rotation);}
					if(col>=75 && col<80){Instantiate(rebUnit_Armor,point_City6_GenRebUnits.position,point_City6_GenRebUnits.rotation);}
					if(col>=85 && col<90){Instantiate(rebUnit_SP,point_City6_GenRebUnits.position,point_City6_GenRebUnits.rotation);}
					if(col>=90 && col<95){Instantiate(rebUnit_Missiles,point_City6_GenRebAir.position,point_City6_GenRebAir.rotation);}
					if(col>=95 && col<97 && city_6_NumOpsRebTroops>20){Instantiate(rebUnit_Interceptor,point_City6_GenRebAir.position,point_City6_GenRebAir.rotation);}
					if(col>=97 && col<101 && city_6_NumOpsRebTroops>20){Instantiate(rebUnit_Bomber,point_City6_GenRebAir.position,point_City6_GenRebAir.rotation);}
					city_6_NumOpsRebTroops-=1;
					timeRebGen6=0.0f;
				}
			}
			if(view.viewPosition==colonyBattlefield7 && signal_City_7_DoingWar==1 && city_7_NumOpsRebTroops>0)
			{
				timeRebGen7+=Time.deltaTime;
				if(timeRebGen7>waitRebGen7)
				{
					int col=Random.Range(1,101);
					if(col>=1 && col<60){Instantiate(rebUnit_Infantry,point_City7_GenRebUnits.position,point_City7_GenRebUnits.rotation);}
					if(col>=60 && col<70){Instantiate(rebUnit_Rail,point_City7_GenRebUnits.position,point_City7_GenRebUnits.rotation);}
					if(col>=70 && col<75){Instantiate(rebUnit_Tank,point_City7_GenRebUnits.position,point_City7_GenRebUnits.rotation);}
					if(col>=75 && col<80){Instantiate(rebUnit_Armor,point_City7_GenRebUnits.position,point_City7_GenRebUnits.rotation);}
					if(col>=85 && col<90){Instantiate(rebUnit_SP,point_City7_GenRebUnits.position,point_City7_GenRebUnits.rotation);}
					if(col>=90 && col<95){Instantiate(rebUnit_Missiles,point_City7_GenRebAir.position,point_City7_GenRebAir.rotation);}
					if(col>=95 && col<97 && city_7_NumOpsRebTroops>20){Instantiate(rebUnit_Interceptor,point_City7_GenRebAir.position,point_City7_GenRebAir.rotation);}
					if(col>=97 && col<101 && city_7_NumOpsRebTroops>20){Instantiate(rebUnit_Bomber,point_City7_GenRebAir.position,point_City7_GenRebAir.rotation);}
					city_7_NumOpsRebTroops-=1;
					timeRebGen7=0.0f;
				}
			}
			if(view.viewPosition==colonyBattlefield8 && signal_City_8_DoingWar==1 && city_8_NumOpsRebTroops>0)
			{
				timeRebGen8+=Time.deltaTime;
				if(timeRebGen8>waitRebGen8)
				{
					int col=Random.Range(1,101);
					if(col>=1 && col<60){Instantiate(rebUnit_Infantry,point_City8_GenRebUnits.position,point_City8_GenRebUnits.rotation);}
					if(col>=60 && col<70){Instantiate(rebUnit_Rail,point_City8_GenRebUnits.position,point_City8_GenRebUnits.rotation);}
					if(col>=70 && col<75){Instantiate(rebUnit_Tank,point_City8_GenRebUnits.position,point_City8_GenRebUnits.rotation);}
					if(col>=75 && col<80){Instantiate(rebUnit_Armor,point_City8_GenRebUnits.position,point_City8_GenRebUnits.rotation);}
					if(col>=85 && col<90){Instantiate(rebUnit_SP,point_City8_GenRebUnits.position,point_City8_GenRebUnits.rotation);}
					if(col>=90 && col<95){Instantiate(rebUnit_Missiles,point_City8_GenRebAir.position,point_City8_GenRebAir.rotation);}
					if(col>=95 && col<97 && city_8_NumOpsRebTroops>20){Instantiate(rebUnit_Interceptor,point_City8_GenRebAir.position,point_City8_GenRebAir.rotation);}
					if(col>=97 && col<101 && city_8_NumOpsRebTroops>20){Instantiate(rebUnit_Bomber,point_City8_GenRebAir.position,point_City8_GenRebAir.rotation);}
					city_8_NumOpsRebTroops-=1;
					timeRebGen8=0.0f;
				}
			}
			if(view.viewPosition==colonyBattlefield9 && signal_City_9_DoingWar==1 && city_9_NumOpsRebTroops>0)
			{
				timeRebGen9+=Time.deltaTime;
				if(timeRebGen9>waitRebGen9)
				{
					int col=Random.Range(1,101);
					if(col>=1 && col<60){Instantiate(rebUnit_Infantry,point_City9_GenRebUnits.position,point_City9_GenRebUnits.rotation);}
					if(col>=60 && col<70){Instantiate(rebUnit_Rail,point_City9_GenRebUnits.position,point_City9_GenRebUnits.rotation);}
					if(col>=70 && col<75){Instantiate(rebUnit_Tank,point_City9_GenRebUnits.position,point_City9_GenRebUnits.rotation);}
					if(col>=75 && col<80){Instantiate(rebUnit_Armor,point_City9_GenRebUnits.position,point_City9_GenRebUnits.rotation);}
					if(col>=85 && col<90){Instantiate(rebUnit_SP,point_City9_GenRebUnits.position,point_City9_GenRebUnits.rotation);}
					if(col>=90 && col<95){Instantiate(rebUnit_Missiles,point_City9_GenRebAir.position,point_City9_GenRebAir.rotation);}
					if(col>=95 && col<97 && city_9_NumOpsRebTroops>20){Instantiate(rebUnit_Interceptor,point_City9_GenRebAir.position,point_City9_GenRebAir.rotation);}
					if(col>=97 && col<101 && city_9_NumOpsRebTroops>20){Instantiate(rebUnit_Bomber,point_City9_GenRebAir.position,point_City9_GenRebAir.rotation);}
					city_9_NumOpsRebTroops-=1;
					timeRebGen9=0.0f;
				}
			}
		}
	}

	/// <summary>
	/// Adds unit stock to the given city in fixed amounts per regiment: 30 infantry, 15 railguns,
	/// 12 missiles, 8 airborne, 5 interceptors, 2 bombers and 1 battleship. With unitRegimentation
	/// at 2 that is 60, 30, 24, 16, 10, 4 and 2. The stock adds to what the city already holds, and
	/// a city number outside 1–9 does nothing.
	/// </summary>
	void Init_DispatchedArmy(int city)
	{
		if(city==1)
		{
			numGovInfantry_City1+=unitRegimentation*30;
			numGovRail_City1+=unitRegimentation*15;
			numGovMissiles_City1+=unitRegimentation*12;
			numGovAirborne_City1+=unitRegimentation*8;
			numGovInterceptor_City1+=unitRegimentation*5;
			numGovBomber_City1+=unitRegimentation*2;
			numGovBattleship_City1+=unitRegimentation*1;
		}
		if(city==2)
		{
			numGovInfantry_City2+=unitRegimentation*30;
			numGovRail_City2+=unitRegimentation*15;
			numGovMissiles_City2+=unitRegimentation*12;
			numGovAirborne_City2+=unitRegimentation*8;
			numGovInterceptor_City2+=unitRegimentation*5;
			numGovBomber_City2+=unitRegimentation*2;
			numGovBattleship_City2+=unitRegimentation*1;
		}
		if(city==3)
		{
			numGovInfantry_City3+=unitRegimentation*30;
			numGovRail_City3+=unitRegimentation*15;
			numGovMissiles_City3+=unitRegimentation*12;
			numGovAirborne_City3+=unitRegimentation*8;
			numGovInterceptor_City3+=unitRegimentation*5;
			numGovBomber_City3+=unitRegimentation*2;
			numGovBattleship_City3+=unitRegimentation*1;
		}
		if(city==4)
		{
			numGovInfantry_City4+=unitRegimentation*30;
			numGovRail_City4+=unitRegimentation*15;
			numGovMissiles_City4+=unitRegimentation*12;
			numGovAirborne_City4+=unitRegimentation*8;
			numGovInterceptor_City4+=unitRegimentation*5;
			numGovBomber_City4+=unitRegimentation*2;
			numGovBattleship_City4+=unitRegimentation*1;
		}
		if(city==5)
		{
			numGovInfantry_City5+=unitRegimentation*30;
			numGovRail_City5+=unitRegimentation*15;
			numGovMissiles_City5+=unitRegimentation*12;
			numGovAirborne_City5+=unitRegimentation*8;
			numGovInterceptor_City5+=unitRegimentation*5;
			numGovBomber_City5+=unitRegimentation*2;
			numGovBattleship_City5+=unitRegimentation*1;
		}
		if(city==6)
		{
			numGovInfantry_City6+=unitRegimentation*30;
			numGovRail_City6+=unitRegimentation*15;
			numGovMissiles_City6+=unitRegimentation*12;
			numGovAirborne_City6+=unitRegimentation*8;
			numGovInterceptor_City6+=unitRegimentation*5;
			numGovBomber_City6+=unitRegimentation*2;
			numGovBattleship_City6+=unitRegimentation*1;
		}
		if(city==7)
		{
			numGovInfantry_City7+=unitRegimentation*30;
			numGovRail_City7+=unitRegimentation*15;
			numGovMissiles_City7+=unitRegimentation*12;
			numGovAirborne_City7+=unitRegimentation*8;
			numGovInterceptor_City7+=unitRegimentation*5;
			numGovBomber_City7+=unitRegimentation*2;
			numGovBattleship_City7+=unitRegimentation*1;
		}
		if(city==8)
		{
			numGovInfantry_City8+=unitRegimentation*30;
			numGovRail_City8+=unitRegimentation*15;
			numGovMissiles_City8+=unitRegimentation*12;
			numGovAirborne_City8+=unitRegimentation*8;
			numGovInterceptor_City8+=unitRegimentation*5;
			numGovBomber_City8+=unitRegimentation*2;
			numGovBattleship_City8+=unitRegimentation*1;
		}
		if(city==9)
		{
			numGovInfantry_City9+=unitRegimentation*30;
			numGovRail_City9+=unitRegimentation*15;
			numGovMissiles_City9+=unitRegimentation*12;
			numGovAirborne_City9+=unitRegimentation*8;
			numGovInterceptor_City9+=unitRegimentation*5;
			numGovBomber_City9+=unitRegimentation*2;
			numGovBattleship_City9+=unitRegimentation*1;
		}
	}

	/// <summary>
	/// Copies the stock of the city being fought into the counters shown on the production buttons.
	/// The city must have its war flag at 1, its battlefield in view and an operational count above
	/// zero. It runs after GovernUnitsProducer, so OnGUI shows the stock left after this frame's
	/// spawn.
	/// </summary>
	void DispatchedArmyInitializer()
	{
		if(spaceCenter.colonyWarOn==1)
		{
			// When the operational count is zero the copy is skipped, and the panel keeps showing
			// the last copied numbers.
			if(signal_City_1_DoingWar==1 && view.viewPosition==colonyBattlefield1 && city_1_NumOpsGovTroops>0)
			{
				numGovInfantry=numGovInfantry_City1;
				numGovRail=numGovRail_City1;
				numGovMissiles=numGovMissiles_City1;
				numGovAirborne=numGovAirborne_City1;
				numGovInterceptor=numGovInterceptor_City1;
				numGovBomber=numGovBomber_City1;
				numGovInterceptor=numGovInterceptor_City1;
				numGovBattleship=numGovBattleship_City1;
			}
			if(signal_City_2_DoingWar==1 && view.viewPosition==colonyBattlefield2 && city_2_NumOpsGovTroops>0)
			{
				numGovInfantry=numGovInfantry_City2;
				numGovRail=numGovRail_City2;
				numGovMissiles=numGovMissiles_City2;
				numGovAirborne=numGovAirborne_City2;
				numGovInterceptor=numGovInterceptor_City2;
				numGovBomber=numGovBomber_City2;
				numGovInterceptor=numGovInterceptor_City2;
				numGovBattleship=numGovBattleship_City2;
			}
			if(signal_City_3_DoingWar==1 && view.viewPosition==colonyBattlefield3 && city_3_NumOpsGovTroops>0)
			{
				numGovInfantry=numGovInfantry_City3;
				numGovRail=numGovRail_City3;
				numGovMissiles=numGovMissiles_City3;
				numGovAirborne=numGovAirborne_City3;
				numGovInterceptor=numGovInterceptor_City3;
				numGovBomber=numGovBomber_City3;
				numGovInterceptor=numGovInterceptor_City3;
				numGovBattleship=numGovBattleship_City3;
			}
			if(signal_City_4_DoingWar==1 && view.viewPosition==colonyBattlefield4 && city_4_NumOpsGovTroops>0)
			{
				numGovInfantry=numGovInfantry_City4;
				numGovRail=numGovRail_City4;
				numGovMissiles=numGovMissiles_City4;
				numGovAirborne=numGovAirborne_City4;
				numGovInterceptor=numGovInterceptor_City4;
				numGovBomber=numGovBomber_City4;
				numGovInterceptor=numGovInterceptor_City4;
				numGovBattleship=numGovBattleship_City4;
			}
			if(signal_City_5_DoingWar==1 && view.viewPosition==colonyBattlefield5 && city_5_NumOpsGovTroops>0)
			{
				numGovInfantry=numGovInfantry_City5;
				numGovRail=numGovRail_City5;
				numGovMissiles=numGovMissiles_City5;
				numGovAirborne=numGovAirborne_City5;
				numGovInterceptor=numGovInterceptor_City5;
				numGovBomber=numGovBomber_City5;
				numGovInterceptor=numGovInterceptor_City5;
				numGovBattleship=numGovBattleship_City5;
			}
			if(signal_City_6_DoingWar==1 && view.viewPosition==colonyBattlefield6 && city_6_NumOpsGovTroops>0)
			{
				numGovInfantry=numGovInfantry_City6;
				numGovRail=numGovRail_City6;
				numGovMissiles=numGovMissiles_City6;
				numGovAirborne=numGovAirborne_City6;
				numGovInterceptor=numGovInterceptor_City6;
				numGovBomber=numGovBomber_City6;
				numGovInterceptor=numGovInterceptor_City6;
				numGovBattleship=numGovBattleship_City6;
			}
			if(signal_City_7_DoingWar==1 && view.viewPosition==colonyBattlefield7 && city_7_NumOpsGovTroops>0)
			{
				numGovInfantry=numGovInfantry_City7;
				numGovRail=numGovRail_City7;
				numGovMissiles=numGovMissiles_City7;
				numGovAirborne=numGovAirborne_City7;
				numGovInterceptor=numGovInterceptor_City7;
				numGovBomber=numGovBomber_City7;
				numGovInterceptor=numGovInterceptor_City7;
				numGovBattleship=numGovBattleship_City7;
			}
			if(signal_City_8_DoingWar==1 && view.viewPosition==colonyBattlefield8 && city_8_NumOpsGovTroops>0)
			{
				numGovInfantry=numGovInfantry_City8;
				numGovRail=numGovRail_City8;
				numGovMissiles=numGovMissiles_City8;
				numGovAirborne=numGovAirborne_City8;
				numGovInterceptor=numGovInterceptor_City8;
				numGovBomber=numGovBomber_City8;
				numGovInterceptor=numGovInterceptor_City8;
				numGovBattleship=numGovBattleship_City8;
			}
			if(signal_City_9_DoingWar==1 && view.viewPosition==colonyBattlefield9 && city_9_NumOpsGovTroops>0)
			{
				numGovInfantry=numGovInfantry_City9;
				numGovRail=numGovRail_City9;
				numGovMissiles=numGovMissiles_City9;
				numGovAirborne=numGovAirborne_City9;
				numGovInterceptor=numGovInterceptor_City9;
				numGovBomber=numGovBomber_City9;
				numGovInterceptor=numGovInterceptor_City9;
				numGovBattleship=numGovBattleship_City9;
			}
		}
	}

	/// <summary>
	/// Empties the given city's unit stock and government operational count, leaving NumGovTroops
	/// to the caller. DoCityN zeroes that count itself just before calling this, and a city number
	/// outside 1–9 does nothing.
	/// </summary>
	public void DispatchedArmyReset(int city)
	{
		if(city==1)
		{
			city_1_NumOpsGovTroops=0;
			numGovInfantry_City1=0;
			numGovRail_City1=0;
			numGovMissiles_City1=0;
			numGovAirborne_City1=0;
			numGovInterceptor_City1=0;
			numGovBomber_City1=0;
			numGovInterceptor_City1=0;
			numGovBattleship_City1=0;
		}
		if(city==2)
		{
			city_2_NumOpsGovTroops=0;
			numGovInfantry_City2=0;
			numGovRail_City2=0;
			numGovMissiles_City2=0;
			numGovAirborne_City2=0;
			numGovInterceptor_City2=0;
			numGovBomber_City2=0;
			numGovInterceptor_City2=0;
			numGovBattleship_City2=0;
		}
		if(city==3)
		{
			city_3_NumOpsGovTroops=0;
			numGovInfantry_City3=0;
			numGovRail_City3=0;
			numGovMissiles_City3=0;
			numGovAirborne_City3=0;
			numGovInterceptor_City3=0;
			numGovBomber_City3=0;
			numGovInterceptor_City3=0;
			numGovBattleship_City3=0;
		}
		if(city==4)
		{
			city_4_NumOpsGovTroops=0;
			numGovInfantry_City4=0;
			numGovRail_City4=0;
			numGovMissiles_City4=0;
			numGovAirborne_City4=0;
			numGovInterceptor_City4=0;
			numGovBomber_City4=0;
			numGovInterceptor_City4=0;
			numGovBattleship_City4=0;
		}
		if(city==5)
		{
			city_5_NumOpsGovTroops=0;
			numGovInfantry_City5=0;
			numGovRail_City5=0;
			numGovMissiles_City5=0;
			numGovAirborne_City5=0;
			numGovInterceptor_City5=0;
			numGovBomber_City5=0;
			numGovInterceptor_City5=0;
			numGovBattleship_City5=0;
		}
		if(city==6)
		{
			city_6_NumOpsGovTroops=0;
			numGovInfantry_City6=0;
			numGovRail_City6=0;
			numGovMissiles_City6=0;
			numGovAirborne_City6=0;
			numGovInterceptor_City6=0;
			numGovBomber_City6=0;
			numGovInterceptor_City6=0;
			numGovBattleship_City6=0;
		}
		if(city==7)
		{
			city_7_NumOpsGovTroops=0;
			numGovInfantry_City7=0;
			numGovRail_City7=0;
			numGovMissiles_City7=0;
			numGovAirborne_City7=0;
			numGovInterceptor_City7=0;
			numGovBomber_City7=0;
			numGovInterceptor_City7=0;
			numGovBattleship_City7=0;
		}
		if(city==8)
		{
			city_8_NumOpsGovTroops=0;
			numGovInfantry_City8=0;
			numGovRail_City8=0;
			numGovMissiles_City8=0;
			numGovAirborne_City8=0;
			numGovInterceptor_City8=0;
			numGovBomber_City8=0;
			numGovInterceptor_City8=0;
			numGovBattleship_City8=0;
		}
		if(city==9)
		{
			city_9_NumOpsGovTroops=0;
			numGovInfantry_City9=0;
			numGovRail_City9=0;
			numGovMissiles_City9=0;
			numGovAirborne_City9=0;
			numGovInterceptor_City9=0;
			numGovBomber_City9=0;
			numGovInterceptor_City9=0;
			numGovBattleship_City9=0;
		}
	}

	/// <summary>
	/// Zeroes government strength and operational counts in every city but leaves the per-type unit
	/// stocks; DispatchedArmyReset is the method that clears those.
	/// </summary>
	public void GovArmyReset()
	{
		city_1_NumGovTroops=0;
		city_2_NumGovTroops=0;
		city_3_NumGovTroops=0;
		city_4_NumGovTroops=0;
		city_5_NumGovTroops=0;
		city_6_NumGovTroops=0;
		city_7_NumGovTroops=0;
		city_8_NumGovTroops=0;
		city_9_NumGovTroops=0;
		city_1_NumOpsGovTroops=0;
		city_2_NumOpsGovTroops=0;
		city_3_NumOpsGovTroops=0;
		city_4_NumOpsGovTroops=0;
		city_5_NumOpsGovTroops=0;
		city_6_NumOpsGovTroops=0;
		city_7_NumOpsGovTroops=0;
		city_8_NumOpsGovTroops=0;
		city_9_NumOpsGovTroops=0;
	}

	/// <summary>
	/// Zeroes rebel strength and spawn budgets in every city. When ColonyWarStatusIdentifier calls
	/// it, the ColonyStatusUpdater pass later in the same Update rebuilds the occupation and war
	/// flags from these zeros.
	/// </summary>
	public void RebelArmyReset()
	{
		city_1_NumRebTroops=0;
		city_2_NumRebTroops=0;
		city_3_NumRebTroops=0;
		city_4_NumRebTroops=0;
		city_5_NumRebTroops=0;
		city_6_NumRebTroops=0;
		city_7_NumRebTroops=0;
		city_8_NumRebTroops=0;
		city_9_NumRebTroops=0;
		city_1_NumOpsRebTroops=0;
		city_2_NumOpsRebTroops=0;
		city_3_NumOpsRebTroops=0;
		city_4_NumOpsRebTroops=0;
		city_5_NumOpsRebTroops=0;
		city_6_NumOpsRebTroops=0;
		city_7_NumOpsRebTroops=0;
		city_8_NumOpsRebTroops=0;
		city_9_NumOpsRebTroops=0;
	}

	/// <summary>
	/// Counts cities by adding the nine 0/1 flags of each kind, giving 0 to 9. An empty city adds
	/// to none, so the three totals need not sum to nine. For example, 2 warring, 3 government and
	/// 1 rebel leave 3 empty cities.
	/// </summary>
	void CityInfoUpdater()
	{
		numGovCities=signal_City1_GovOccupation+signal_City2_GovOccupation+signal_City3_GovOccupation+signal_City4_GovOccupation+signal_City5_GovOccupation+signal_City6_GovOccupation+signal_City7_GovOccupation+signal_City8_GovOccupation+signal_City9_GovOccupation;
		numRebCities=signal_City1_RebOccupation+signal_City2_RebOccupation+signal_City3_RebOccupation+signal_City4_RebOccupation+signal_City5_RebOccupation+signal_City6_RebOccupation+signal_City7_RebOccupation+signal_City8_RebOccupation+signal_City9_RebOccupation;
		numWarringCities=signal_City_1_DoingWar+signal_City_2_DoingWar+signal_City_3_DoingWar+signal_City_4_DoingWar+signal_City_5_DoingWar+signal_City_6_DoingWar+signal_City_7_DoingWar+signal_City_8_DoingWar+signal_City_9_DoingWar;
	}

	/// <summary>
	/// Applies the armed order to city 1. Update calls it for a click or tap on the city, or for
	/// Z+1, only in view 22. The steps run in sequence, not as alternatives: opening an ongoing
	/// battle, then attack, move and fallback. The click sound plays even when nothing changes.
	/// </summary>
	void DoCity1()
	{
		spaceCenter.ButtonClickSound();
		// Entering an ongoing battle needs no armed order, so a plain click on a warring city
		// opens it. With attack armed this runs as well, and the attack block below then
		// reinforces the city.
		if(signal_City_1_DoingWar==1 && signal_CityMoveOn!=1 && signal_CityFallbackOn!=1)
		{
			view.viewPosition= colonyBattlefield1;
			spaceCenter.colonyWarOn=1;
			// currentColonyBattlefield 2 is the value OnGUI checks before drawing the production
			// panel.
			spaceCenter.currentColonyBattlefield=2;
		}
		if(signal_CityAttackOn==1)
		{
			// Attack is disarmed only when the dispatch succeeds. With no rebels in the city or
			// too few troops standing to, it stays armed for another city.
			if(city_1_NumRebTroops>0 && venus.sizeOfDispatchedArmy>=unitRegimentation)
			{
				view.viewPosition=colonyBattlefield1;
				spaceCenter.colonyWarOn=1;
				spaceCenter.currentColonyBattlefield=2;
				signal_City_1_DoingWar=1;
				signal_CityAttackOn=0;
				venus.sizeOfDispatchedArmy-=unitRegimentation;
				city_1_NumGovTroops+=unitRegimentation;
				// The operational count grows by the city's whole new total. From 0 with 2
				// regiments, both counts become 2. A city holding 2 with an operational count of
				// 2, reinforced by 1, ends with 3 troops and an operational count of 5.
				city_1_NumOpsGovTroops+=city_1_NumGovTroops;
				// The stock is added after the counts change, so a reinforcement stacks a new
				// regiment-sized stock on whatever was left.
				Init_DispatchedArmy(1);
			}
			signal_CityMoveOn=0;
			signal_CityFallbackOn=0;
		}
		if(signal_CityMoveOn==1)
		{
			if(city_1_NumGovTroops>0)
			{
				// The returned troops go back to the stand-to pool and the city's unit stock is
				// dropped. A later attack here gets a fresh stock from Init_DispatchedArmy.
				venus.sizeOfDispatchedArmy+=city_1_NumGovTroops;
				city_1_NumGovTroops=0;
				DispatchedArmyReset(1);
				if(city_1_NumRebTroops>0)
				{
					// Refilling the budget from the rebel strength gives the rebels their full
					// spawn count again for the next battle in this city.
					city_1_NumOpsRebTroops=city_1_NumRebTroops;
				}
			}
			signal_CityAttackOn=0;
			signal_CityFallbackOn=0;
		}
		if(signal_CityFallbackOn==1)
		{
			if(city_1_NumGovTroops>0)
			{
				// Unlike a move, fallback does not return the troops to the pool; the count is
				// simply zeroed.
				city_1_NumGovTroops=0;
				DispatchedArmyReset(1);
				// LaunchTheTR is called only when troops were actually removed, so a fallback
				// click on an empty city has no effect beyond the click sound.
				venus.LaunchTheTR();
			}
			signal_CityMoveOn=0;
			signal_CityAttackOn=0;
		}
	}

	/// <summary>
	/// Same steps as DoCity1 for city 2, using battlefield code 222 and city 2's counts and stock.
	/// </summary>
	void DoCity2()
	{
		spaceCenter.ButtonClickSound();
		if(signal_City_2_DoingWar==1 && signal_CityMoveOn!=1 && signal_CityFallbackOn!=1)
		{
			view.viewPosition= colonyBattlefield2;
			spaceCenter.colonyWarOn=1;
			spaceCenter.currentColonyBattlefield=2;
		}
		if(signal_CityAttackOn==1)
		{
			if(city_2_NumRebTroops>0 && venus.sizeOfDispatchedArmy>=unitRegimentation)
			{
				view.viewPosition=colonyBattlefield2;
				spaceCenter.colonyWarOn=1;
				spaceCenter.currentColonyBattlefield=2;
				signal_City_2_DoingWar=1;
				signal_CityAttackOn=0;
				venus.sizeOfDispatchedArmy-=unitRegimentation;
				city_2_NumGovTroops+=unitRegimentation;
				city_2_NumOpsGovTroops+=city_2_NumGovTroops;
				Init_DispatchedArmy(2);
			}
			signal_CityMoveOn=0;
			signal_CityFallbackOn=0;
		}
		if(signal_CityMoveOn==1)
		{
			if(city_2_NumGovTroops>0)
			{
				venus.sizeOfDispatchedArmy+=city_2_NumGovTroops;
				city_2_NumGovTroops=0;
				DispatchedArmyReset(2);
				if(city_2_NumRebTroops>0)
				{
					city_2_NumOpsRebTroops=city_2_NumRebTroops;
				}
			}
			signal_CityAttackOn=0;
			signal_CityFallbackOn=0;
		}
		if(signal_CityFallbackOn==1)
		{
			if(city_2_NumGovTroops>0)
			{
				city_2_NumGovTroops=0;
				DispatchedArmyReset(2);
				venus.LaunchTheTR();
			}
			signal_CityMoveOn=0;
			signal_CityAttackOn=0;
		}
	}

	/// <summary>
	/// Same steps as DoCity1 for city 3, using battlefield code 223.
	/// </summary>
	void DoCity3()
	{
		spaceCenter.ButtonClickSound();
		if(signal_City_3_DoingWar==1 && signal_CityMoveOn!=1 && signal_CityFallbackOn!=1)
		{
			view.viewPosition= colonyBattlefield3;
			spaceCenter.colonyWarOn=1;
			spaceCenter.currentColonyBattlefield=2;
		}
		if(signal_CityAttackOn==1)
		{
			if(city_3_NumRebTroops>0 && venus.sizeOfDispatchedArmy>=unitRegimentation)
			{
				view.viewPosition=colonyBattlefield3;
				spaceCenter.colonyWarOn=1;
				spaceCenter.currentColonyBattlefield=2;
				signal_City_3_DoingWar=1;
				signal_CityAttackOn=0;
				venus.sizeOfDispatchedArmy-=unitRegimentation;
				city_3_NumGovTroops+=unitRegimentation;
				city_3_NumOpsGovTroops+=city_3_NumGovTroops;
				Init_DispatchedArmy(3);
			}
			signal_CityMoveOn=0;
			signal_CityFallbackOn=0;
		}
		if(signal_CityMoveOn==1)
		{
			if(city_3_NumGovTroops>0)
			{
				venus.sizeOfDispatchedArmy+=city_3_NumGovTroops;
				city_3_NumGovTroops=0;
				DispatchedArmyReset(3);
				if(city_3_NumRebTroops>0)
				{
					city_3_NumOpsRebTroops=city_3_NumRebTroops;
				}
			}
			signal_CityAttackOn=0;
			signal_CityFallbackOn=0;
		}
		if(signal_CityFallbackOn==1)
		{
			if(city_3_NumGovTroops>0)
			{
				city_3_NumGovTroops=0;
				DispatchedArmyReset(3);
				venus.LaunchTheTR();
			}
			signal_CityMoveOn=0;
			signal_CityAttackOn=0;
		}
	}

	/// <summary>
	/// Same steps as DoCity1 for city 4, using battlefield code 224.
	/// </summary>
	void DoCity4()
	{
		spaceCenter.ButtonClickSound();
		if(signal_City_4_DoingWar==1 && signal_CityMoveOn!=1 && signal_CityFallbackOn!=1)
		{
			view.viewPosition= colonyBattlefield4;
			spaceCenter.colonyWarOn=1;
			spaceCenter.currentColonyBattlefield=2;
		}
		if(signal_CityAttackOn==1)
		{
			if(city_4_NumRebTroops>0 && venus.sizeOfDispatchedArmy>=unitRegimentation)
			{
				view.viewPosition=colonyBattlefield4;
				spaceCenter.colonyWarOn=1;
				spaceCenter.currentColonyBattlefield=2;
				signal_City_4_DoingWar=1;
				signal_CityAttackOn=0;
				venus.sizeOfDispatchedArmy-=unitRegimentation;
				city_4_NumGovTroops+=unitRegimentation;
				city_4_NumOpsGovTroops+=city_4_NumGovTroops;
				Init_DispatchedArmy(4);
			}
			signal_CityMoveOn=0;
			signal_CityFallbackOn=0;
		}
		if(signal_CityMoveOn==1)
		{
			if(city_4_NumGovTroops>0)
			{
				venus.sizeOfDispatchedArmy+=city_4_NumGovTroops;
				city_4_NumGovTroops=0;
				DispatchedArmyReset(4);
				if(city_4_NumRebTroops>0)
				{
					city_4_NumOpsRebTroops=city_4_NumRebTroops;
				}
			}
			signal_CityAttackOn=0;
			signal_CityFallbackOn=0;
		}
		if(signal_CityFallbackOn==1)
		{
			if(city_4_NumGovTroops>0)
			{
				city_4_NumGovTroops=0;
				DispatchedArmyReset(4);
				venus.LaunchTheTR();
			}
			signal_CityMoveOn=0;
			signal_CityAttackOn=0;
		}
	}

	/// <summary>
	/// Same steps as DoCity1 for city 5, using battlefield code 225.
	/// </summary>
	void DoCity5()
	{
		spaceCenter.ButtonClickSound();
		if(signal_City_5_DoingWar==1 && signal_CityMoveOn!=1 && signal_CityFallbackOn!=1)
		{
			view.viewPosition= colonyBattlefield5;
			spaceCenter.colonyWarOn=1;
			spaceCenter.currentColonyBattlefield=2;
		}
		if(signal_CityAttackOn==1)
		{
			if(city_5_NumRebTroops>0 && venus.sizeOfDispatchedArmy>=unitRegimentation)
			{
				view.viewPosition=colonyBattlefield5;
				spaceCenter.colonyWarOn=1;
				spaceCenter.currentColonyBattlefield=2;
				signal_City_5_DoingWar=1;
				signal_CityAttackOn=0;
				venus.sizeOfDispatchedArmy-=unitRegimentation;
				city_5_NumGovTroops+=unitRegimentation;
				city_5_NumOpsGovTroops+=city_5_NumGovTroops;
				Init_DispatchedArmy(5);
			}
			signal_CityMoveOn=0;
			signal_CityFallbackOn=0;
		}
		if(signal_CityMoveOn==1)
		{
			if(city_5_NumGovTroops>0)
			{
				venus.sizeOfDispatchedArmy+=city_5_NumGovTroops;
				city_5_NumGovTroops=0;
				DispatchedArmyReset(5);
				if(city_5_NumRebTroops>0)
				{
					city_5_NumOpsRebTroops=city_5_NumRebTroops;
				}
			}
			signal_CityAttackOn=0;
			signal_CityFallbackOn=0;
		}
		if(signal_CityFallbackOn==1)
		{
			if(city_5_NumGovTroops>0)
			{
				city_5_NumGovTroops=0;
				DispatchedArmyReset(5);
				venus.LaunchTheTR();
			}
			signal_CityMoveOn=0;
			signal_CityAttackOn=0;
		}
	}

	/// <summary>
	/// Same steps as DoCity1 for city 6, using battlefield code 226.
	/// </summary>
	void DoCity6()
	{
		spaceCenter.ButtonClickSound();
		if(signal_City_6_DoingWar==1 && signal_CityMoveOn!=1 && signal_CityFallbackOn!=1)
		{
			view.viewPosition=colonyBattlefield6;
			spaceCenter.colonyWarOn=1;
			spaceCenter.currentColonyBattlefield=2;
		}
		if(signal_CityAttackOn==1)
		{
			if(city_6_NumRebTroops>0 && venus.sizeOfDispatchedArmy>=unitRegimentation)
			{
				view.viewPosition=colonyBattlefield6;
				spaceCenter.colonyWarOn=1;
				spaceCenter.currentColonyBattlefield=2;
				signal_City_6_DoingWar=1;
				signal_CityAttackOn=0;
				venus.sizeOfDispatchedArmy-=unitRegimentation;
				city_6_NumGovTroops+=unitRegimentation;
				city_6_NumOpsGovTroops+=city_6_NumGovTroops;
				Init_DispatchedArmy(6);
			}
			signal_CityMoveOn=0;
			signal_CityFallbackOn=0;
		}
		if(signal_CityMoveOn==1)
		{
			if(city_6_NumGovTroops>0)
			{
				venus.sizeOfDispatchedArmy+=city_6_NumGovTroops;
				city_6_NumGovTroops=0;
				DispatchedArmyReset(6);
				if(city_6_NumRebTroops>0)
				{
					city_6_NumOpsRebTroops=city_6_NumRebTroops;
				}
			}
			signal_CityAttackOn=0;
			signal_CityFallbackOn=0;
		}
		if(signal_CityFallbackOn==1)
		{
			if(city_6_NumGovTroops>0)
			{
				city_6_NumGovTroops=0;
				DispatchedArmyReset(6);
				venus.LaunchTheTR();
			}
			signal_CityMoveOn=0;
			signal_CityAttackOn=0;
		}
	}

	/// <summary>
	/// Same steps as DoCity1 for city 7, using battlefield code 227.
	/// </summary>
	void DoCity7()
	{
		spaceCenter.ButtonClickSound();
		if(signal_City_7_DoingWar==1 && signal_CityMoveOn!=1 && signal_CityFallbackOn!=1)
		{
			view.viewPosition= colonyBattlefield7;
			spaceCenter.colonyWarOn=1;
			spaceCenter.currentColonyBattlefield=2;
		}
		if(signal_CityAttackOn==1)
		{
			if(city_7_NumRebTroops>0 && venus.sizeOfDispatchedArmy>=unitRegimentation)
			{
				view.viewPosition=colonyBattlefield7;
				spaceCenter.colonyWarOn=1;
				spaceCenter.currentColonyBattlefield=2;
				signal_City_7_DoingWar=1;
				signal_CityAttackOn=0;
				venus.sizeOfDispatchedArmy-=unitRegimentation;
				city_7_NumGovTroops+=unitRegimentation;
				city_7_NumOpsGovTroops+=city_7_NumGovTroops;
				Init_DispatchedArmy(7);
			}
			signal_CityMoveOn=0;
			signal_CityFallbackOn=0;
		}
		if(signal_CityMoveOn==1)
		{
			if(city_7_NumGovTroops>0)
			{
				venus.sizeOfDispatchedArmy+=city_7_NumGovTroops;
				city_7_NumGovTroops=0;
				DispatchedArmyReset(7);
				if(city_7_NumRebTroops>0)
				{
					city_7_NumOpsRebTroops=city_7_NumRebTroops;
				}
			}
			signal_CityAttackOn=0;
			signal_CityFallbackOn=0;
		}
		if(signal_CityFallbackOn==1)
		{
			if(city_7_NumGovTroops>0)
			{
				city_7_NumGovTroops=0;
				DispatchedArmyReset(7);
				venus.LaunchTheTR();
			}
			signal_CityMoveOn=0;
			signal_CityAttackOn=0;
		}
	}

	/// <summary>
	/// Same steps as DoCity1 for city 8, using battlefield code 228.
	/// </summary>
	void DoCity8()
	{
		spaceCenter.ButtonClickSound();
		if(signal_City_8_DoingWar==1 && signal_CityMoveOn!=1 && signal_CityFallbackOn!=1)
		{
			view.viewPosition= colonyBattlefield8;
			spaceCenter.colonyWarOn=1;
			spaceCenter.currentColonyBattlefield=2;
		}
		if(signal_CityAttackOn==1)
		{
			if(city_8_NumRebTroops>0 && venus.sizeOfDispatchedArmy>=unitRegimentation)
			{
				view.viewPosition=colonyBattlefield8;
				spaceCenter.colonyWarOn=1;
				spaceCenter.currentColonyBattlefield=2;
				signal_City_8_DoingWar=1;
				signal_CityAttackOn=0;
				venus.sizeOfDispatchedArmy-=unitRegimentation;
				city_8_NumGovTroops+=unitRegimentation;
				city_8_NumOpsGovTroops+=city_8_NumGovTroops;
				Init_DispatchedArmy(8);
			}
			signal_CityMoveOn=0;
			signal_CityFallbackOn=0;
		}
		if(signal_CityMoveOn==1)
		{
			if(city_8_NumGovTroops>0)
			{
				venus.sizeOfDispatchedArmy+=city_8_NumGovTroops;
				city_8_NumGovTroops=0;
				DispatchedArmyReset(8);
				if(city_8_NumRebTroops>0)
				{
					city_8_NumOpsRebTroops=city_8_NumRebTroops;
				}
			}
			signal_CityAttackOn=0;
			signal_CityFallbackOn=0;
		}
		if(signal_CityFallbackOn==1)
		{
			if(city_8_NumGovTroops>0)
			{
				city_8_NumGovTroops=0;
				DispatchedArmyReset(8);
				venus.LaunchTheTR();
			}
			signal_CityMoveOn=0;
			signal_CityAttackOn=0;
		}
	}

	/// <summary>
	/// Same steps as DoCity1 for city 9, using battlefield code 229.
	/// </summary>
	void DoCity9()
	{
		spaceCenter.ButtonClickSound();
		if(signal_City_9_DoingWar==1 && signal_CityMoveOn!=1 && signal_CityFallbackOn!=1)
		{
			view.viewPosition= colonyBattlefield9;
			spaceCenter.colonyWarOn=1;
			spaceCenter.currentColonyBattlefield=2;
		}
		if(signal_CityAttackOn==1)
		{
			if(city_9_NumRebTroops>0 && venus.sizeOfDispatchedArmy>=unitRegimentation)
			{
				view.viewPosition=colonyBattlefield9;
				spaceCenter.colonyWarOn=1;
				spaceCenter.currentColonyBattlefield=2;
				signal_City_9_DoingWar=1;
				signal_CityAttackOn=0;
				venus.sizeOfDispatchedArmy-=unitRegimentation;
				city_9_NumGovTroops+=unitRegimentation;
				city_9_NumOpsGovTroops+=city_9_NumGovTroops;
				Init_DispatchedArmy(9);
			}
			signal_CityMoveOn=0;
			signal_CityFallbackOn=0;
		}
		if(signal_CityMoveOn==1)
		{
			if(city_9_NumGovTroops>0)
			{
				venus.sizeOfDispatchedArmy+=city_9_NumGovTroops;
				city_9_NumGovTroops=0;
				DispatchedArmyReset(9);
				if(city_9_NumRebTroops>0)
				{
					city_9_NumOpsRebTroops=city_9_NumRebTroops;
				}
			}
			signal_CityAttackOn=0;
			signal_CityFallbackOn=0;
		}
		if(signal_CityFallbackOn==1)
		{
			if(city_9_NumGovTroops>0)
			{
				city_9_NumGovTroops=0;
				DispatchedArmyReset(9);
				venus.LaunchTheTR();
			}
			signal_CityMoveOn=0;
			signal_CityAttackOn=0;
		}
	}

	// Update is called once per frame
	void Update () 
	{
		// Holding Z and pressing a digit from 1 to 9 picks a city from the keyboard. GetKeyDown
		// makes each digit press act once, even while Z stays held.
		if(view.viewPosition==22)
		{
			if(Input.GetKey(KeyCode.Z) && Input.GetKeyDown(KeyCode.Alpha1))
			{
				DoCity1();
			}
			if(Input.GetKey(KeyCode.Z) && Input.GetKeyDown(KeyCode.Alpha2))
			{
				DoCity2();
			}
			if(Input.GetKey(KeyCode.Z) && Input.GetKeyDown(KeyCode.Alpha3))
			{
				DoCity3();
			}
			if(Input.GetKey(KeyCode.Z) && Input.GetKeyDown(KeyCode.Alpha4))
			{
				DoCity4();
			}
			if(Input.GetKey(KeyCode.Z) && Input.GetKeyDown(KeyCode.Alpha5))
			{
				DoCity5();
			}
			if(Input.GetKey(KeyCode.Z) && Input.GetKeyDown(KeyCode.Alpha6))
			{
				DoCity6();
			}
			if(Input.GetKey(KeyCode.Z) && Input.GetKeyDown(KeyCode.Alpha7))
			{
				DoCity7();
			}
			if(Input.GetKey(KeyCode.Z) && Input.GetKeyDown(KeyCode.Alpha8))
			{
				DoCity8();
			}
			if(Input.GetKey(KeyCode.Z) && Input.GetKeyDown(KeyCode.Alpha9))
			{
				DoCity9();
			}

		}

		// A left click becomes a ray from the main camera, and the first collider it hits decides
		// the city. All of this happens only in view 22, the same view in which OnGUI draws the
		// map.
		if(Input.GetMouseButtonDown(0) && view.viewPosition==22)
		{
			Ray longLay=Camera.main.ScreenPointToRay(Input.mousePosition);
			RaycastHit rh;
			// Cities 1 to 7 are matched by the hit object's tag, but cities 8 and 9 by its name,
			// so their colliders need those names.
			if(Physics.Raycast(longLay,out rh))
			{
				if(rh.collider.gameObject.tag=="City1")
				{
					DoCity1();
				}
				if(rh.collider.gameObject.tag=="City2")
				{
					DoCity2();
				}
				if(rh.collider.gameObject.tag=="City3")
				{
					DoCity3();
				}
				if(rh.collider.gameObject.tag=="City4")
				{
					DoCity4();
				}
				if(rh.collider.gameObject.tag=="City5")
				{
					DoCity5();
				}
				if(rh.collider.gameObject.tag=="City6")
				{
					DoCity6();
				}
				if(rh.collider.gameObject.tag=="City7")
				{
					DoCity7();
				}
				// This test reads gameObject.name rather than tag; the object's name must be
				// exactly "City8" for the city to be picked.
				if(rh.collider.gameObject.name=="City8")
				{
					DoCity8();
				}
				if(rh.collider.gameObject.name=="City9")
				{
					DoCity9();
				}
			}
		}
		// Touches are checked only on the frame a finger first touches, so a held touch applies
		// an order once.
		if(Input.touchCount>0 && Input.GetTouch(0).phase==TouchPhase.Began && view.viewPosition==22)
		{
			// Only the first touch is used to aim the ray, and the matching rules are the same as
			// for the mouse.
			Ray longLay=Camera.main.ScreenPointToRay(Input.GetTouch(0).position);
			RaycastHit rh;
			if(Physics.Raycast(longLay,out rh))
			{
				if(rh.collider.gameObject.tag=="City1")
				{
					DoCity1();
				}
				if(rh.collider.gameObject.tag=="City2")
				{
					DoCity2();
				}
				if(rh.collider.gameObject.tag=="City3")
				{
					DoCity3();
				}
				if(rh.collider.gameObject.tag=="City4")
				{
					DoCity4();
				}
				if(rh.collider.gameObject.tag=="City5")
				{
					DoCity5();
				}
				if(rh.collider.gameObject.tag=="City6")
				{
					DoCity6();
				}
				if(rh.collider.gameObject.tag=="City7")
				{
					DoCity7();
				}
				if(rh.collider.gameObject.name=="City8")
				{
					DoCity8();
				}
				if(rh.collider.gameObject.name=="City9")
				{
					DoCity9();
				}
			}
		}

		// alphaWin is public and is also set by the V key below. It spawns showWin once, and only
		// during a battle; at other times it stays at 1 until a battle starts.
		if(spaceCenter.colonyWarOn==1 && alphaWin==1)
		{
			Instantiate(showWin,transform.position,transform.rotation);
			alphaWin=0;
		}

		// Order matters here. Results are applied first, then the end-of-war check, then the flags
		// are rebuilt from the counts and summed. The button faces are chosen from this frame's
		// order flags, so OnGUI draws matching state.
		PlanetInfoPosition();
		MissionStatusUpdater();
		ColonyWarStatusIdentifier();
		ColonyStatusUpdater();
		CityImageConverter();
		CityInfoUpdater();

		// Spawning and the stock copy run after the flags are rebuilt, so a city that stopped
		// fighting this frame neither spawns nor updates the panel numbers.
		GovernUnitsProducer();
		RebelUnitsProducer();
		DispatchedArmyInitializer();

		// F8, or exactly six touches on the screen, sets up a civil-war outbreak at once: 990
		// rebels with full budgets in cities 1 to 4, 30 troops standing to, the outbreak text and
		// the Venus warning flag, with the overcome flag cleared. Holding six touches reapplies it
		// every frame. It does not set signal_ColonyWarStarted, so the end-of-war check waits for
		// Init_RebelsOnCities.
		if(Input.GetKeyDown(KeyCode.F8) || Input.touchCount==6)
		{
			city_1_NumRebTroops=990;
			city_1_NumOpsRebTroops=city_1_NumRebTroops;
			city_2_NumRebTroops=990;
			city_2_NumOpsRebTroops=city_2_NumRebTroops;
			city_3_NumRebTroops=990;
			city_3_NumOpsRebTroops=city_3_NumRebTroops;
			city_4_NumRebTroops=990;
			city_4_NumOpsRebTroops=city_4_NumRebTroops;
			// This overwrites the stand-to pool rather than adding to it, so troops already
			// standing to are replaced by 30.
			venus.sizeOfDispatchedArmy=30;
			venus.colonyInformation="Out break of Civil War";
			spaceCenter.signal_WarningOnVenus=1;//警告文のフラグを立てます
			venus.signal_UEventOvercame=0;
		}

		// V raises alphaWin, so the win display appears on the first frame in which a battle is
		// running.
		if(Input.GetKeyDown(KeyCode.V))
		{
			alphaWin=1;
		}

	}//void Update()
}
