/*
 * Runs Earth as the home planet of the mission: it orbits a target transform, holds Earth's
 * population and funds, and draws an immediate-mode GUI for buying units and researching upgrades.
 * Start caches sibling controllers found by scene object name, seeds a random population and
 * funds, and builds the GUI styles, so those named objects must exist before the first frame. Each
 * Update checks for failure, counts colonies from the Mercury, Venus, Moon and Mars controllers,
 * then calls DevelopementAndInflation to grow funds and prices on a timer and
 * UnitsUpgradingManager to advance running research. OnGUI shares those fields: purchases deduct
 * numSDF_EAR and increment counters on the space-center controller, while research clicks raise
 * the flag pair that UnitsUpgradingManager consumes. OnTriggerEnter lowers population on hits, and
 * a population at or below zero makes Update call MissionFail and spawn explosions.
 */
using UnityEngine;
using UnityEngine.UI;

public class Ctrl_Earth_GR : MonoBehaviour
{
	/// <summary>
	/// Centre point of the orbit applied in FixedUpdate. It is not looked up in Start, so it must
	/// be assigned in the inspector; if it is left null, the first FixedUpdate throws.
	/// </summary>
	public Transform target;
	/// <summary>
	/// Orbit speed in degrees per second, because FixedUpdate scales it by Time.deltaTime. The same
	/// value also drives the counter-spin that keeps Earth's own facing almost fixed.
	/// </summary>
	public float rotationVelocity;
	MissionManager_GR missionManager;
	MissionClientUI_GR missionClientUI;
	Ctrl_View_GR view;
	LanguageManager_GR lang;
	Ctrl_SpaceCenter_GR spaceCenter;
	Tutorial_GR tutorial;
	/// <summary>
	/// Start hides groups two and three. Update shows them again once missionManager.updatedYear
	/// reaches particular values, so the satellite ring grows as the mission clock advances.
	/// </summary>
	public GameObject satelliteGroup1, satelliteGroup2, satelliteGroup3;
	/// <summary>
	/// Prefabs spawned at Earth's position with a random rotation on every Update in which
	/// missionManager.missionFail equals 1.
	/// </summary>
	public GameObject explosionEarth1, explosionEarth2;
	/// <summary>
	/// Scene objects that Update deactivates when the mission fails, which removes Earth and the
	/// four inner bodies together.
	/// </summary>
	public GameObject setActiveFalseEAR, setActiveFalseMOO, setActiveFalseVEN, setActiveFalseMER, setActiveFalseMAR;
	Ctrl_Mercury_GR mercury;
	Ctrl_Venus_GR venus;
	Ctrl_Moon_GR moon;
	Ctrl_Mars_GR mars;
	int signal_Explosion = 0;
	
	/// <summary>
	/// Effect prefab spawned at Earth's position for each damaging trigger hit in OnTriggerEnter.
	/// </summary>
	public GameObject criticalDamage;

	public Texture image_GravityRange;

	/// <summary>
	/// Earth's population. OnGUI shows it as a number and as a green bar whose width is
	/// Screen.height/8 times population/100, so 100 fills the bar and larger values overflow it.
	/// When it reaches zero or below, Update fails the mission.
	/// </summary>
	public float population_EAR;
	/// <summary>
	/// Gravity and radius are public tuning values that this class never reads itself.
	/// </summary>
	public float gravity, radius;

	public int earthAttacked = 0;
	
	/// <summary>
	/// Unit prices, charged from numSDF_EAR on each purchase click in OnGUI. Every 30-second tick
	/// of DevelopementAndInflation raises them, but only for units whose availability flag on
	/// spaceCenter is set.
	/// </summary>
	int priceSatelite = 50;
	int priceNuclear = 85;
	int priceDetector = 125;
	int priceTransporter = 135;
	int priceMultiple = 150;
	int priceDispersion = 165;
	int priceLaserGun = 185;
	int priceSpaceFleet = 2500;
	int priceSpaceBattleship = 5500;

	/// <summary>
	/// Research prices, paid once when an upgrade starts. Each completed upgrade raises its own
	/// price by 5%, truncated to an int; for example, 500 becomes 525 and then 551.
	/// </summary>
	int priceFuelIncreasing = 500;	
	int priceSolarPowerTech = 750;
	int priceDetectorUpgrading = 810;
	int priceTransporterArming = 830;
	int priceGuideTech = 850;
	int priceMultipleRocketUpgrading = 890;
	int priceDPUpgrading = 905;
	int priceLaserGunUpgrading = 955;
	int priceSpaceFleetUpgrading = 1250;
	int priceSpaceBattleshipUpgrading = 1550;
	
	/// <summary>
	/// Each time/wait pair drives one research track. time accumulates Time.deltaTime, and each
	/// time it passes wait, progress rises by one percent and the timer restarts at zero. With
	/// waitFuel at 0.3, a fuel upgrade needs 101 steps, which comes to at least about 30 seconds.
	/// </summary>
	float timeFuel = 0;
	float waitFuel = 0.3f;
	float timeSolar = 0;
	float waitSolar = 0.35f;
	float timeDetector = 0;
	float waitDetector = 0.37f;
	float timeTransporter = 0;
	float waitTransporter = 0.4f;
	float timeGuideTech = 0;
	float waitGuideTech = 0.42f;
	float timeMultiple = 0;
	float waitMultiple = 0.45f;
	float timeDP = 0;
	float waitDP = 0.45f;
	float timeLaserGun = 0;
	float waitLaserGun = 0.5f;
	float timeSpaceFleet = 0;
	float waitSpaceFleet = 0.62f;
	float timeSpaceBattleship = 0;
	float waitSpaceBattleship = 0.72f;
	
	
	
	/// <summary>
	/// Fully transparent texture for the click area at screen centre that opens Earth's panel while
	/// the panel is closed.
	/// </summary>
	public Texture image_TransparentButton;

	/// <summary>
	/// Per-frame slots that OnGUI fills with either the coloured or the gray texture of each unit,
	/// depending on spaceCenter's availability flags, before drawing the deployment buttons.
	/// </summary>
	Texture image_NCMButton, image_DTTButton, image_TPTButton, image_MTPButton, image_DPPButton, image_LGButton, image_SFButton, image_SBButton;

	public Texture image_SatelliteRocketButton;
	public Texture image_NuclearMissileButton;
	public Texture image_NuclearMissileGrayButton;
	public Texture image_DetectorButton;
	public Texture image_DetectorGrayButton;
	public Texture image_TransporterButton;
	public Texture image_TransporterGrayButton;
	public Texture image_MultipleRocketButton;
	public Texture image_MultipleRocketGrayButton;
	public Texture image_DispersionProjectileButton;
	public Texture image_DispersionProjectileGrayButton;
	public Texture image_LaserGunButton;
	public Texture image_LaserGunGrayButton;
	public Texture image_SpaceFleetButton;
	public Texture image_SpaceFleetGrayButton;
	public Texture image_SpaceBattleshipButton;
	public Texture image_SpaceBattleshipGrayButton;

	public Texture image_FuelIncreasingButton;	
	public Texture image_SolarPowerTechButton;
	public Texture image_DetectorUpgradingButton;
	public Texture image_TransporterArmingButton;
	public Texture image_GuideTechButton;
	public Texture image_MultipleRocketUpgradingButton;
	public Texture image_DPUpgradingButton;
	public Texture image_LaserGunUpgradingButton;
	public Texture image_SpaceFleetUpgradingButton;
	public Texture image_SpaceBattleshipUpgradingButton;

	/// <summary>
	/// The three tab textures actually drawn. OnGUI assigns them after it draws each tab button, so
	/// a selection change shows up on the next GUI pass, and they are unassigned until the first
	/// pass runs.
	/// </summary>
	Texture image_UnitsDeploymentSelected, image_UnitsUpgradingSelected, image_OperationsBoardSelected;
	public Texture image_UnitsDeployment, image_UnitsUpgrading, image_OperationsBoard;
	public Texture image_UnitsDeploymentSmall, image_UnitsUpgradingSmall, image_OperationsBoardSmall;


	/// <summary>
	/// Integer 0/1 switches read by OnGUI and PlanetInfoPosition. signal_RocketProductionOn opens
	/// Earth's panel, and the deployment and upgrading flags choose which button grid is shown.
	/// Only one of those two grids is set at a time by the tab buttons.
	/// </summary>
	public int signal_RocketProductionOn = 0;
	public int signal_UnitsDeploymentOn = 0;
	public int signal_UnitsUpgradingOn = 0;
	public int signal_ColoniesInformationOn = 0;

	/// <summary>
	/// Funds shown as "SD Funds" in OnGUI, where the value is truncated to an int for display. It
	/// is a float because DevelopementAndInflation adds 3% interest every tick.
	/// </summary>
	public float numSDF_EAR;
	/// <summary>
	/// numCOL_EAR is recomputed in every Update as the sum of the four neighbour controllers'
	/// signal_BeColony values, so any value assigned elsewhere is overwritten on the next frame.
	/// </summary>
	public int numSAT_EAR, numCOL_EAR;
	
	/// <summary>
	/// Research progress counters. They run from 0 up to the completion threshold while the
	/// matching signal_DoingUpgrade flag is 1. OnGUI shows them in place of the price while
	/// research is running.
	/// </summary>
	float percentFuelIncreasing, percentSolarPowerTech, percentDetectorUpgrading, percentTransporterArming, percentGuideTech
			, percentMultipleRocketUpgrading, percentDPUpgrading, percentLaserGunUpgrading, percentSpaceFleetUpgrading, percentSpaceBattleshipUpgrading;
	
	/// <summary>
	/// Research levels. Start sets each one to 1, and every completed upgrade adds 1.
	/// UnitsUpgradingManager treats any level above 5 as maxed.
	/// </summary>
	public int levelFuelIncreasing, levelSolarPowerTech, levelDetectorUpgrading, levelTransporterArming, levelGuideTech
			, levelMultipleRocketUpgrading, levelDPUpgrading, levelLaserGunUpgrading, levelSpaceFleetUpgrading, levelSpaceBattleshipUpgrading;
	
	/// <summary>
	/// Set to 1 by UnitsUpgradingManager once the matching level exceeds 5. This class only ever
	/// sets them to 1, and a set flag removes that research button from the upgrading grid.
	/// </summary>
	public int isMaxLevelFuel, isMaxLevelSolar, isMaxLevelDetector, isMaxLevelTransporter, isMaxLevelGuide
			, isMaxLevelMultiple, isMaxLevelDP, isMaxLevelLaser, isMaxLevelFleet, isMaxLevelArmada;
	
	/// <summary>
	/// Request flags, set together with the signal_DoingUpgrade flags when a paid research click
	/// succeeds. UnitsUpgradingManager advances a track only while both flags of its pair are 1,
	/// and it clears both on completion.
	/// </summary>
	int signal_UpgradeFuelIncreasing = 0;
	int signal_UpgradeSolarPowerTech = 0;
	int signal_UpgradeDetector = 0;
	int signal_UpgradeTransporterArming = 0;
	int signal_UpgradeGuideTech = 0;
	int signal_UpgradeMultipleRocket = 0;
	int signal_UpgradeDP = 0;
	int signal_UpgradeLaserGun = 0;
	int signal_UpgradeSpaceFleet = 0;
	int signal_UpgradeSpaceBattleship = 0;
	
	/// <summary>
	/// While one of these flags is 1, further clicks on that research button charge nothing. The
	/// price label then shows percent progress instead of the cost.
	/// </summary>
	int signal_DoingUpgradeFuelIncreasing = 0;
	int signal_DoingUpgradeSolarPowerTech = 0;
	int signal_DoingUpgradeDetector = 0;
	int signal_DoingUpgradeTransporterArming = 0;
	int signal_DoingUpgradeGuideTech = 0;
	int signal_DoingUpgradeMultipleRocket = 0;
	int signal_DoingUpgradeDP = 0;
	int signal_DoingUpgradeLaserGun = 0;
	int signal_DoingUpgradeSpaceFleet = 0;
	int signal_DoingUpgradeSpaceBattleship = 0;

	
	
	/// <summary>
	/// Accumulator for DevelopementAndInflation. One growth tick fires when it exceeds
	/// wait_Inflation, which is 30 seconds.
	/// </summary>
	float time_Inflation = 0;
	float wait_Inflation = 30;
	/// <summary>
	/// Alpha of the red message that reports a shortfall of funds. A click sets it to 1, and each
	/// OnGUI pass lowers it by 0.01 until it reaches 0.
	/// </summary>
	float alpha_AnnouncementNOTENOUGH = 0;
	
	/// <summary>
	/// Layout values. sizeUnitsButton is fixed in Start, while the three positions are animated by
	/// PlanetInfoPosition on every OnGUI pass.
	/// </summary>
	float sizeUnitsButton;
	float xPos_Title;
	float xPos_Info; 
	float yPos_Buttons;
	GUIStyle styleAnnouncement, styleAnnouncementNOTENOUGH;
	GUIStyle styleTitle, styleInfo, stylePrice, styleUpgradingPrice, styleUnitsInfo, stylePlanetName, stylePlanetTag
			, styleUnitsDeployment, styleUnitsUpgrading, styleOperationsBoard;
	string str_UnitsDeployment = "Deployment";
	string str_UnitsUpgrading = "Upgrading";
	string str_OperationsBoard = "Ops. Board";
	Vector2 sizeUnitsDeployment, sizeUnitsUpgrading, sizeOperationsBoard;
	/// <summary>
	/// One message string shared by both announcement labels. It is drawn through two styles with
	/// separate alphas, so a message stays visible while either alpha is above zero.
	/// </summary>
	string str_Announcement = string.Empty;
	
	GUIStyle  styleUnitsNum;
	
	public float alphaPlanetTag = 1;

	/// <summary>
	/// Alpha of the red message for locked units. A click sets it to 1, and OnGUI fades it by 0.01
	/// per pass.
	/// </summary>
	float alpha_Announcement;
	
	/// <summary>
	/// Earth's screen position, refreshed each OnGUI pass and clamped to the screen border when
	/// Earth is off-screen.
	/// </summary>
	Vector3 pos_PlanetImage;
	public Texture image_Planet;
	public Texture greenBar;
	
	Rect rect_EdgeImage, rect_WorldView;

	/// <summary>
	/// Caption naming the last clicked unit or research. alphaUnitsInfo fades it by 0.005 per pass,
	/// half the speed of the announcements.
	/// </summary>
	string unitsName = string.Empty;
	float alphaUnitsInfo;
	
	/// <summary>
	/// Caches the controllers this class reads and writes, then seeds Earth's starting state.
	/// GameObject.Find returns null for a missing name, so a renamed scene object makes
	/// GetComponent throw here.
	/// </summary>
	void Start ()
	{
		missionManager = GameObject.Find("MissionManager_GR").GetComponent<MissionManager_GR>();
		missionClientUI = GameObject.Find("MissionClientUI_GR").GetComponent<MissionClientUI_GR>();
		view = GameObject.Find("MissionView_SC").GetComponent<Ctrl_View_GR>();
		lang = GameObject.Find("LanguageManager_GR").GetComponent<LanguageManager_GR>();
		
		spaceCenter = GameObject.Find("SpaceCenter_GR").GetComponent<Ctrl_SpaceCenter_GR>();
		
		tutorial = GameObject.Find("Tutorial_GR").GetComponent<Tutorial_GR>();

		// Groups two and three start hidden, and Update reveals them by mission year.
		satelliteGroup2.SetActive(false);
		satelliteGroup3.SetActive(false);
		mercury = GameObject.Find("Mercury_GR").GetComponent<Ctrl_Mercury_GR>();
		venus = GameObject.Find("Venus_GR").GetComponent<Ctrl_Venus_GR>();
		moon = GameObject.Find("Moon_GR").GetComponent<Ctrl_Moon_GR>();
		mars = GameObject.Find("Mars_GR").GetComponent<Ctrl_Mars_GR>();
		
		earthAttacked = 0;
		
		signal_RocketProductionOn = 0;
		signal_ColoniesInformationOn = 0;
		
		
		//Earth Info
		
		population_EAR = Random.Range(81, 99);
		// The integer overloads of Random.Range exclude the upper bound. Population therefore
		// starts between 81 and 98, and funds between 98 and 106.
		numSDF_EAR = Random.Range(98, 107);
		numSAT_EAR = 4;
		numCOL_EAR = 0;
		
		levelFuelIncreasing = 1;
		levelSolarPowerTech = 1;
		levelDetectorUpgrading = 1;
		levelTransporterArming = 1;
		levelGuideTech = 1;
		levelMultipleRocketUpgrading = 1;
		levelDPUpgrading = 1;
		levelLaserGunUpgrading = 1;
		levelSpaceFleetUpgrading = 1;
		levelSpaceBattleshipUpgrading = 1;
		
		// Screen.width / 15 is integer division before the float conversion. On a 1000-pixel-wide
		// screen, 1000/15 gives 66, so buttons are 66 pixels square.
		sizeUnitsButton = Screen.width / 15;
		
		// The styles must exist before the first OnGUI pass, and OnGUI runs only after Start.
		Init_GUI();
		

	}
	
	/// <summary>
	/// Animates the panel layout. While the panel is hidden, it parks the title and info text off
	/// the left edge and the tab buttons below the screen. While the panel is open, it slides them
	/// in by fixed pixel steps. The steps are taken per OnGUI call, which can happen more than once
	/// per frame, so the slide speed depends on GUI events rather than on time.
	/// </summary>
	void PlanetInfoPosition()
	{

		if(view.viewPosition != 0 || signal_RocketProductionOn == 0)
		{
			// Parks the title at -0.32W + W/8 - W/9 and the info column at -0.32W. On a
			// 1000-pixel-wide screen, that is about -316 and -320, both off the left edge.
			xPos_Title = Screen.width * (-0.32f) + Screen.width / 8 - Screen.width / 9;
			xPos_Info = Screen.width * (-0.32f);
		}
		if((view.viewPosition != 0 && view.viewPosition != CameraView.WorldView) || signal_RocketProductionOn == 0)
		{
			// 13/10f is 1.3, so the tab buttons sit 30% of a screen height below the bottom edge
			// while hidden.
			yPos_Buttons = Screen.height * (13 / 10f);
		}



		// While the panel is open in the zero view position, the title and info move right 32
		// pixels per pass until they pass W/8.5 and W/9.5, and the buttons rise 22 pixels per
		// pass. On a 1000-pixel screen, the info column needs about 14 passes to travel from -320
		// to past 105.
		if(view.viewPosition == 0 && signal_RocketProductionOn == 1)
		{
			if(xPos_Title < Screen.width / 8.5f )
			{
				xPos_Title += 2 * 16;
				
			}
			if(xPos_Info < Screen.width / 9.5f )
			{
				xPos_Info += 2 * 16;
				
			}
			if(yPos_Buttons > Screen.height * 8 / 10)
			{
				yPos_Buttons -= 11 * 2;
			}
		}
		// In WorldView, the tab buttons also rise into place even when the panel was never opened.
		// The title and info stay parked.
		if(view.viewPosition == CameraView.WorldView)
		{
			if(yPos_Buttons > Screen.height * 8 / 10)
			{
				yPos_Buttons -= 11 * 2;
			}
		}
	}
	
	/// <summary>
	/// Builds every GUIStyle once, using font sizes proportional to Screen.height. The tab label
	/// widths are measured here with CalcSize so OnGUI can centre them. Because these values are
	/// not recomputed, a later change of resolution keeps the old sizes.
	/// </summary>
	void Init_GUI()
	{
		styleAnnouncement = new GUIStyle();
		styleAnnouncement.richText = true;
		styleAnnouncement.fontSize = Screen.height / 25;
		styleAnnouncement.fontStyle = FontStyle.Bold;
		
		styleAnnouncementNOTENOUGH = new GUIStyle();
		styleAnnouncementNOTENOUGH.richText = true;
		styleAnnouncementNOTENOUGH.fontSize = Screen.height / 25;
		styleAnnouncementNOTENOUGH.fontStyle = FontStyle.Bold;
		
		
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
		
		stylePrice = new GUIStyle();
		stylePrice.richText = true;
		stylePrice.fontSize = Screen.height / 40;
		stylePrice.fontStyle = FontStyle.Bold;
		
		styleUpgradingPrice = new GUIStyle();
		styleUpgradingPrice.richText = true;
		styleUpgradingPrice.fontSize = Screen.height / 45;
		styleUpgradingPrice.fontStyle = FontStyle.Bold;
		
		styleUnitsInfo = new GUIStyle();
		styleUnitsInfo.richText = true;
		styleUnitsInfo.fontSize = Screen.height / 30;
		styleUnitsInfo.fontStyle = FontStyle.Bold;
		
		stylePlanetName = new GUIStyle();
		stylePlanetName.richText = true;
		stylePlanetName.fontSize = Screen.height / 25;
		stylePlanetName.fontStyle = FontStyle.Bold;
		stylePlanetName.normal.textColor = Color.white;
		
		stylePlanetTag = new GUIStyle();
		stylePlanetTag.richText = true;
		stylePlanetTag.fontSize = Screen.height / 55;
		stylePlanetTag.fontStyle = FontStyle.Bold;
		stylePlanetTag.normal.textColor = Color.green;

		styleUnitsDeployment = new GUIStyle();
		styleUnitsDeployment.richText = true;
		styleUnitsDeployment.fontSize = Screen.height / 40;
		styleUnitsDeployment.fontStyle = FontStyle.Bold;
		styleUnitsDeployment.normal.textColor = Color.green;
		GUIContent gc = new GUIContent(str_UnitsDeployment);
		// The measured width lets OnGUI centre the caption under its button by subtracting half of
		// it.
		sizeUnitsDeployment = styleUnitsDeployment.CalcSize(gc);	
		
		styleUnitsUpgrading = new GUIStyle();
		styleUnitsUpgrading.richText = true;
		styleUnitsUpgrading.fontSize = Screen.height / 40;
		styleUnitsUpgrading.fontStyle = FontStyle.Bold;
		styleUnitsUpgrading.normal.textColor = Color.green;
		GUIContent gc2 = new GUIContent(str_UnitsUpgrading);
		sizeUnitsUpgrading = styleUnitsUpgrading.CalcSize(gc2);	
		
		styleOperationsBoard = new GUIStyle();
		styleOperationsBoard.richText = true;
		styleOperationsBoard.fontSize = Screen.height / 40;
		styleOperationsBoard.fontStyle = FontStyle.Bold;
		styleOperationsBoard.normal.textColor = Color.green;
		GUIContent gc3 = new GUIContent(str_OperationsBoard);
		sizeOperationsBoard = styleOperationsBoard.CalcSize(gc3);
		
		styleUnitsNum = new GUIStyle();
		styleUnitsNum.richText = true;
		styleUnitsNum.fontSize = Screen.height / 47;
		styleUnitsNum.fontStyle = FontStyle.Bold;
		styleUnitsNum.normal.textColor = Color.white;
	}
	
	/// <summary>
	/// Draws Earth's whole interface and applies its click results immediately. It shows the
	/// announcements, an edge marker or name tag, the three tabs, and the unit or research grid.
	/// Each branch both renders and mutates funds, flags and spaceCenter counters, so a purchase
	/// takes effect in the same GUI event as the click.
	/// </summary>
	void OnGUI()
	{
		// Layout positions are updated before anything is drawn, so this pass already uses the new
		// positions.
		PlanetInfoPosition();
		
		// The alpha used here is the one from the previous pass, and it is decremented afterwards.
		// A message set to 1 is therefore drawn fully opaque once before it starts to fade.
		styleAnnouncement.normal.textColor = new Color(255, 0, 0, alpha_Announcement);
		GUIContent gc = new GUIContent(str_Announcement);
		Vector2 size_Announcement = styleAnnouncement.CalcSize(gc);
		
		if(alpha_Announcement > 0)
		{
			alpha_Announcement -= 0.01f;
		}
		else
		{
			alpha_Announcement = 0;
		}
		
		GUI.Label(new Rect(Screen.width/2 - size_Announcement.x / 2, Screen.height * 2 / 10, 200, 100), str_Announcement, styleAnnouncement);
		
		//NOTENOUGH
		
		styleAnnouncementNOTENOUGH.normal.textColor = new Color(255, 0, 0, alpha_AnnouncementNOTENOUGH);
		// The second label draws the same str_Announcement through the shortfall style, at the
		// same rectangle, with its own alpha.
		GUIContent gc2 = new GUIContent(str_Announcement);
		Vector2 size_Announcement2 = styleAnnouncementNOTENOUGH.CalcSize(gc2);
		
		if(alpha_AnnouncementNOTENOUGH > 0)
		{
			alpha_AnnouncementNOTENOUGH -= 0.01f;
		}
		else
		{
			alpha_AnnouncementNOTENOUGH = 0;
		}
		
		GUI.Label(new Rect(Screen.width/2 - size_Announcement2.x / 2, Screen.height * 2 / 10, 200, 100), str_Announcement, styleAnnouncementNOTENOUGH);
		
		
		// Price and research labels are kept fully opaque. Only the unit caption follows
		// alphaUnitsInfo.
		stylePrice.normal.textColor = new Color(255, 255, 255, 1);
		
		styleUpgradingPrice.normal.textColor = new Color(255, 255, 255, 1);
		styleUnitsInfo.normal.textColor = new Color(255, 255, 255, alphaUnitsInfo);
		
		GUIContent gc3 = new GUIContent(unitsName);
		Vector2 size_UnitsName = styleUnitsInfo.CalcSize(gc3);

		// Nothing below is drawn after the mission ends or while spaceCenter reports colonyWarOn.
		// Only the announcements above stay visible.
		if(missionManager.missionEnded == 0 && spaceCenter.colonyWarOn == 0)
		{
			
			// WorldToScreenPoint measures y from the bottom of the screen, while GUI rectangles
			// measure y from the top. That is why the rectangles below use Screen.height - y.
			pos_PlanetImage = Camera.main.WorldToScreenPoint(transform.position);
			// When Earth is off-screen, a small planet icon is pinned to the screen border along
			// the line from the screen centre toward Earth's projected point. Each edge case
			// replaces one coordinate with the border value and solves the other from that line's
			// slope.
			if(pos_PlanetImage.x < 0 || pos_PlanetImage.x > Screen.width || pos_PlanetImage.y < 0 || pos_PlanetImage.y > Screen.height)
			{
				
				if(pos_PlanetImage.x < 0)
				{
					pos_PlanetImage.x = 0;
					// For example, on a 1000x600 screen with Earth projected at (-200, 400), the
					// slope is (400-300)/(-200-500) ≈ -0.143. Multiplying by -500 gives about 71,
					// and adding 300 plus the 24-pixel icon size (600/25) puts the icon at x = 0,
					// y ≈ 395.
					pos_PlanetImage.y = ((Camera.main.WorldToScreenPoint (transform.position).y - Screen.height/2)/(Camera.main.WorldToScreenPoint (transform.position).x - Screen.width/2))*(0-(Screen.width/2))+Screen.height/2 + Screen.height/25;
				}
				if(pos_PlanetImage.x > Screen.width - Screen.height/25)
				{
					pos_PlanetImage.x = Screen.width - Screen.height/25;
					pos_PlanetImage.y = ((Camera.main.WorldToScreenPoint (transform.position).y - Screen.height/2)/(Camera.main.WorldToScreenPoint (transform.position).x - Screen.width/2))*(Screen.width-Screen.width/2)+Screen.height/2 + Screen.height/25;
				}
				// For the top and bottom cases, the line is solved for x instead. The bottom case
				// then clamps x back inside the screen, because a steep line can land beyond a
				// corner.
				if(pos_PlanetImage.y < Screen.height/25)
				{
					pos_PlanetImage.y = Screen.height/25;
					pos_PlanetImage.x = ((Camera.main.WorldToScreenPoint (transform.position).x - Screen.width/2)/(Camera.main.WorldToScreenPoint (transform.position).y - Screen.height/2))*(Screen.height/25-Screen.height/2)+Screen.width/2 - Screen.height/25;;
				}
				if(pos_PlanetImage.y > Screen.height)
				{
					pos_PlanetImage.y = Screen.height;
					pos_PlanetImage.x = ((Camera.main.WorldToScreenPoint (transform.position).x - Screen.width/2)/(Camera.main.WorldToScreenPoint (transform.position).y - Screen.height/2))*(Screen.height-Screen.height/2)+Screen.width/2 - Screen.height/25;
					if(pos_PlanetImage.x < 0)
					{
						pos_PlanetImage.x = 0;
					}
					if(pos_PlanetImage.x > Screen.width - Screen.height/25)
					{
						pos_PlanetImage.x = Screen.width - Screen.height/25;
					}
				}
				
				// The icon is Screen.height/25 pixels square. Its y is flipped into GUI
				// coordinates.
				rect_EdgeImage = new Rect(pos_PlanetImage.x, Screen.height - pos_PlanetImage.y, Screen.height/25, Screen.height/25);
				GUI.DrawTexture(rect_EdgeImage, image_Planet);
			}
			else
			{
				
				// In the Dcs view, an on-screen Earth gets a name label and a population bar just
				// above it. The bar width is population_EAR / 100 of Screen.height/8.
				if(view.viewPosition == CameraView.Dcs)
				{
					GUI.Label(new Rect(pos_PlanetImage.x - Screen.height/20, Screen.height - pos_PlanetImage.y - Screen.height/10, Screen.height/20, Screen.height/20), "EARTH", stylePlanetName);
					GUI.Label(new Rect(pos_PlanetImage.x - Screen.height/20, Screen.height - pos_PlanetImage.y - Screen.height/10 + Screen.height*2/50, Screen.height/8 * (population_EAR / 100), Screen.height/50), greenBar);
				}
			}
			
			// WorldView draws a map marker, a gravity-range ring and a small tag, all centred on
			// Earth's screen point. For example, the ring is Screen.height/12 wide and offset by
			// half of that.
			if(view.viewPosition == CameraView.WorldView)
			{
				rect_WorldView = new Rect(pos_PlanetImage.x - Screen.height/80, Screen.height - pos_PlanetImage.y - Screen.height/80, Screen.height/40, Screen.height/40);
				GUI.Label(rect_WorldView, image_Planet);
				GUI.Label( new Rect(pos_PlanetImage.x - Screen.height/24, Screen.height - pos_PlanetImage.y - Screen.height/24, Screen.height/12, Screen.height/12), image_GravityRange);
				GUI.Label(new Rect(pos_PlanetImage.x - Screen.height/56, Screen.height - pos_PlanetImage.y - Screen.height/20, Screen.height/20, Screen.height/20), "EARTH", stylePlanetTag);
			}
			
			// The three tabs appear only while the panel is open and missionClientUI's menu is
			// closed. They sit at 40%, 50% and 60% of the screen width, and each button is
			// Screen.width/13 wide and centred by subtracting half of that width.
			if(view.viewPosition == 0 || view.viewPosition == CameraView.WorldView)
			{
				if(signal_RocketProductionOn == 1 && !missionClientUI.menuOn)
				{
					if(GUI.Button(new Rect(Screen.width * 4/10 - Screen.width/26, yPos_Buttons, Screen.width/13, Screen.width/13), image_UnitsDeploymentSelected, new GUIStyle()))
					{
						signal_UnitsDeploymentOn = 1;
						signal_UnitsUpgradingOn = 0;
						spaceCenter.ButtonClickSound();
						view.viewPosition = 0;
					}
					// The texture is swapped after the button has been drawn, so the enlarged or
					// small icon takes effect on the following pass.
					if(signal_UnitsDeploymentOn == 1)
					{
						image_UnitsDeploymentSelected = image_UnitsDeployment;
					}
					else
					{
						image_UnitsDeploymentSelected = image_UnitsDeploymentSmall;
					}
					GUI.Label(new Rect(Screen.width * 4/10 - sizeUnitsDeployment.x / 2, yPos_Buttons + Screen.height/10, Screen.width/4, Screen.width/4), str_UnitsDeployment, styleUnitsDeployment);
					
					if(GUI.Button(new Rect(Screen.width * 5/10 - Screen.width/26, yPos_Buttons, Screen.width/13, Screen.width/13), image_UnitsUpgradingSelected, new GUIStyle()))
					{
						signal_UnitsDeploymentOn = 0;
						signal_UnitsUpgradingOn = 1;
						spaceCenter.ButtonClickSound();
						view.viewPosition = 0;
					}
					if(signal_UnitsUpgradingOn == 1)
					{
						image_UnitsUpgradingSelected = image_UnitsUpgrading;
					}
					else
					{
						image_UnitsUpgradingSelected = image_UnitsUpgradingSmall;
					}
					GUI.Label(new Rect(Screen.width * 5/10 - sizeUnitsUpgrading.x / 2, yPos_Buttons + Screen.height/10, Screen.width/4, Screen.width/4), str_UnitsUpgrading, styleUnitsUpgrading);
					
					// The Operations Board tab toggles between WorldView and the zero view
					// position. Entering WorldView clears every unit selection on spaceCenter,
					// along with its launch and out-of-range flags, so no launch stays armed on
					// the map board.
					if(GUI.Button(new Rect(Screen.width * 6/10 - Screen.width/26, yPos_Buttons, Screen.width/13, Screen.width/13), image_OperationsBoardSelected, new GUIStyle()))
					{
						signal_UnitsDeploymentOn = 0;
						signal_UnitsUpgradingOn = 0;
						if(view.viewPosition != CameraView.WorldView)
						{
							view.viewPosition = CameraView.WorldView;
							spaceCenter.signal_SatelliteOn = 0;
							spaceCenter.signal_NuclearMissileOn = 0;
							spaceCenter.signal_DetectorOn = 0;
							spaceCenter.signal_TransporterOn = 0;
							spaceCenter.signal_MultipleRocketOn = 0;
							spaceCenter.signal_DispersionProjectileOn = 0;
							spaceCenter.signal_LaserGunOn = 0;
							spaceCenter.signal_SpaceFleetOn = 0;
							spaceCenter.signal_SpaceBattleshipOn = 0;
							
							spaceCenter.signal_RocketLaunchOn = 0;
							spaceCenter.signal_OOR = 0;
						}
						else
						{
							view.viewPosition = 0;
						}
						spaceCenter.ButtonClickSound();
					}
					// This tab's highlight follows the camera view instead of a flag of its own,
					// so it stays correct even when the view is changed elsewhere.
					if(view.viewPosition == CameraView.WorldView)
					{
						image_OperationsBoardSelected = image_OperationsBoard;
					}
					else
					{
						image_OperationsBoardSelected = image_OperationsBoardSmall;
					}
					GUI.Label(new Rect(Screen.width * 6/10 - sizeOperationsBoard.x / 2, yPos_Buttons + Screen.height/10, Screen.width/4, Screen.width/4), str_OperationsBoard, styleOperationsBoard);
					
					
				}
				
			}
			

				// Earth's panel is handled only in the zero view position while missionClientUI's
				// menu is closed.
				if(view.viewPosition == 0 && !missionClientUI.menuOn)
				{
					if(signal_RocketProductionOn == 0)
					{
						// While the panel is closed, an invisible button of Screen.height/8 square
						// at screen centre opens it. If the tutorial is at step 4, the click
						// advances it to step 5.
						if(GUI.Button(new Rect(Screen.width*5/10 - Screen.height/16, Screen.height*5/10 - Screen.height/16, Screen.height/8, Screen.height/8), image_TransparentButton, new GUIStyle()))
						{
							signal_RocketProductionOn = 1;
							spaceCenter.ButtonClickSound();
							if(tutorial.tutorialProcess == 4)
							{
								tutorial.tutorialProcess = 5;
							}
						}
					}
					
					if(signal_RocketProductionOn == 1)
					{
						// The title and info labels use the x positions animated by
						// PlanetInfoPosition, so they slide in from the left after the panel
						// opens.
						GUI.Label(new Rect(xPos_Title, Screen.height * 6/20 + 5, Screen.height * 0.1f, Screen.height * 0.1f), "EARTH", styleTitle);
		
						GUI.Label(new Rect(xPos_Info, Screen.height * 8/20 + 5, Screen.height * 0.1f, Screen.height * 0.1f), "Population:  " + population_EAR.ToString() + "HM", styleInfo);
						
						GUI.Label(new Rect(xPos_Info, Screen.height * 9/20 + 5, Screen.height * 0.1f, Screen.height * 0.1f), "SD Funds:  $" + ((int)numSDF_EAR).ToString() + "M", styleInfo);
		
						GUI.Label(new Rect(xPos_Info, Screen.height * 10/20 + 5, Screen.height * 0.1f, Screen.height * 0.1f), "Space Stations:  " + numSAT_EAR.ToString(), styleInfo);
		
						// The colonies entry is drawn as a button, but a click on it does nothing
						// here.
						if(GUI.Button(new Rect(xPos_Info, Screen.height * 11/20 + 5, Screen.height * 0.1f, Screen.height * 0.1f), "Colonies:  " + numCOL_EAR.ToString(), styleInfo))
						{ 
						}
					
					
						// The research grid has two rows of five cells. Columns sit at 0.3W plus 1
						// to 5 times W/15, and the second row is W/15 lower. A cell appears only
						// when its unit is available on spaceCenter and its isMaxLevel flag is
						// still 0.
						if(signal_UnitsUpgradingOn == 1)
						{
							if(spaceCenter.signal_NuclearMissileIsAvailable == 1 && isMaxLevelFuel == 0)
							{
								if(GUI.Button(new Rect(Screen.width * 3/10 + Screen.width/15, Screen.height*4/10, sizeUnitsButton, sizeUnitsButton), image_FuelIncreasingButton, new GUIStyle()))
								{
									// A click while this research is running charges nothing and
									// changes no flags. The caption and click sound still play.
									if(signal_DoingUpgradeFuelIncreasing == 0)
									{
										// Starting research charges the full price once. With 520
										// funds and a price of 500, funds drop to 20 and both
										// research flags become 1. With 499 funds, only the red
										// shortfall message appears.
										if(numSDF_EAR >= priceFuelIncreasing)
										{
											signal_UpgradeFuelIncreasing = 1;
											signal_DoingUpgradeFuelIncreasing = 1;
											numSDF_EAR -= priceFuelIncreasing;
										}
										else
										{
											alpha_AnnouncementNOTENOUGH = 1;
											str_Announcement = lang.selStr_NotEnoughSDFUND;
										}
									}
									unitsName = "Increasing Fuel of the Rockets";
									alphaUnitsInfo = 1;
									spaceCenter.ButtonClickSound();
								}
								
								// The cell shows the cost while idle and the running percent while
								// research is active. The level label sits Screen.height/15 below
								// it.
								string str_PrieFuelIncreasing = "$"+priceFuelIncreasing.ToString() + "M";
								if(signal_DoingUpgradeFuelIncreasing == 0)
								{
									str_PrieFuelIncreasing = "$"+priceFuelIncreasing.ToString()+"M";
								}
								else
								{
									str_PrieFuelIncreasing = percentFuelIncreasing.ToString()+"%";
								}
								
								GUI.Label(new Rect(Screen.width * 3/10 + Screen.width/15, Screen.height*4/10, sizeUnitsButton, sizeUnitsButton), str_PrieFuelIncreasing, styleUpgradingPrice);
								GUI.Label(new Rect(Screen.width * 3/10 + Screen.width/15, Screen.height*4/10 + Screen.height/15, sizeUnitsButton, sizeUnitsButton), "Lv"+levelFuelIncreasing.ToString(), styleUpgradingPrice);
							}
							
							if(spaceCenter.signal_SolarPowerIsAvailble == 1 && isMaxLevelSolar == 0)
							{
								if(GUI.Button(new Rect(Screen.width * 3/10 + Screen.width*2/15, Screen.height*4/10, sizeUnitsButton, sizeUnitsButton), image_SolarPowerTechButton, new GUIStyle()))
								{
									if(signal_DoingUpgradeSolarPowerTech == 0)
									{
										if(numSDF_EAR >= priceSolarPowerTech)
										{
											signal_UpgradeSolarPowerTech = 1;
											signal_DoingUpgradeSolarPowerTech = 1;
											numSDF_EAR -= priceSolarPowerTech;
										}
										else
										{
											alpha_AnnouncementNOTENOUGH = 1;
											str_Announcement = lang.selStr_NotEnoughSDFUND;
										}
									}
									unitsName = "Increasing Efficiency of Solar Power";
									alphaUnitsInfo = 1;
									spaceCenter.ButtonClickSound();
								}
								
								string str_PriceSolarPowerTech = "$"+priceSolarPowerTech.ToString() + "M";
								if(signal_DoingUpgradeSolarPowerTech == 0)
								{
									str_PriceSolarPowerTech = "$"+priceSolarPowerTech.ToString()+"M";
								}
								else
								{
									str_PriceSolarPowerTech = percentSolarPowerTech.ToString()+"%";
								}
								
								GUI.Label(new Rect(Screen.width * 3/10 + Screen.width*2/15, Screen.height*4/10, sizeUnitsButton, sizeUnitsButton), str_PriceSolarPowerTech, styleUpgradingPrice);
								GUI.Label(new Rect(Screen.width * 3/10 + Screen.width*2/15, Screen.height*4/10 + Screen.height/15, sizeUnitsButton, sizeUnitsButton), "Lv"+levelSolarPowerTech.ToString(), styleUpgradingPrice);
							}
							
							if(spaceCenter.signal_DetectorIsAvailable == 1 && isMaxLevelDetector == 0)
							{
								if(GUI.Button(new Rect(Screen.width * 3/10 + Screen.width*3/15, Screen.height*4/10, sizeUnitsButton, sizeUnitsButton), image_DetectorUpgradingButton, new GUIStyle()))
								{
									
									if(signal_DoingUpgradeDetector == 0)
									{
										if(numSDF_EAR >= priceDetectorUpgrading)
										{
											signal_UpgradeDetector = 1;
											signal_DoingUpgradeDetector = 1;
											numSDF_EAR -= priceDetectorUpgrading;
										}
										else
										{
											alpha_AnnouncementNOTENOUGH = 1;
											str_Announcement = lang.selStr_NotEnoughSDFUND;
										}
									}
									unitsName = "Upgrading Detecting Distance and Equipping the Weapon";
									alphaUnitsInfo = 1;
									spaceCenter.ButtonClickSound();
								}
								
								string str_PriceDetectorUpgrading = "$"+priceDetectorUpgrading.ToString() + "M";
								if(signal_DoingUpgradeDetector == 0)
								{
									str_PriceDetectorUpgrading = "$"+priceDetectorUpgrading.ToString()+"M";
								}
								else
								{
									str_PriceDetectorUpgrading = percentDetectorUpgrading.ToString()+"%";
								}
								GUI.Label(new Rect(Screen.width * 3/10 + Screen.width*3/15, Screen.height*4/10, sizeUnitsButton, sizeUnitsButton), str_PriceDetectorUpgrading, styleUpgradingPrice);
								GUI.Label(new Rect(Screen.width * 3/10 + Screen.width*3/15, Screen.height*4/10 + Screen.height/15, sizeUnitsButton, sizeUnitsButton), "Lv"+levelDetectorUpgrading.ToString(), styleUpgradingPrice);
							}
							
							if(spaceCenter.signal_TransporterIsAvailable == 1 && isMaxLevelTransporter == 0)
							{
								if(GUI.Button(new Rect(Screen.width * 3/10 + Screen.width*4/15, Screen.height*4/10, sizeUnitsButton, sizeUnitsButton), image_TransporterArmingButton, new GUIStyle()))
								{
									if(signal_DoingUpgradeTransporterArming == 0)
									{
										if(numSDF_EAR >= priceTransporterArming)
										{
											signal_UpgradeTransporterArming = 1;
											signal_DoingUpgradeTransporterArming = 1;
											numSDF_EAR -= priceTransporterArming;
										}
										else
										{
											alpha_AnnouncementNOTENOUGH = 1;
											str_Announcement = lang.selStr_NotEnoughSDFUND;
										}
									}
									
									unitsName = "Upgrading Transporter and Equipping the Weapons";
									alphaUnitsInfo = 1;
									spaceCenter.ButtonClickSound();
								}
								
								string str_PriceTransporterArming = "$"+priceTransporterArming.ToString() + "M";
								if(signal_DoingUpgradeTransporterArming == 0)
								{
									str_PriceTransporterArming = "$"+priceTransporterArming.ToString()+"M";
								}
								else
								{
									str_PriceTransporterArming = percentTransporterArming.ToString()+"%";
								}
								GUI.Label(new Rect(Screen.width * 3/10 + Screen.width*4/15, Screen.height*4/10, sizeUnitsButton, sizeUnitsButton), str_PriceTransporterArming, styleUpgradingPrice);
								GUI.Label(new Rect(Screen.width * 3/10 + Screen.width*4/15, Screen.height*4/10 + Screen.height/15, sizeUnitsButton, sizeUnitsButton), "Lv"+levelTransporterArming.ToString(), styleUpgradingPrice);
							}
							
							// The guiding-system research needs three spaceCenter flags at once:
							// nuclear missile, detector and transporter availability.
							if(spaceCenter.signal_NuclearMissileIsAvailable == 1 && spaceCenter.signal_DetectorIsAvailable == 1 
								&& spaceCenter.signal_TransporterIsAvailable == 1 && isMaxLevelGuide == 0)
							{
								if(GUI.Button(new Rect(Screen.width * 3/10 + Screen.width*5/15, Screen.height*4/10, sizeUnitsButton, sizeUnitsButton), image_GuideTechButton, new GUIStyle()))
								{
									if(signal_DoingUpgradeGuideTech == 0)
									{
										if(numSDF_EAR >= priceGuideTech)
										{
											signal_UpgradeGuideTech = 1;
											signal_DoingUpgradeGuideTech = 1;
											numSDF_EAR -= priceGuideTech;
										}
										else
										{
											alpha_AnnouncementNOTENOUGH = 1;
											str_Announcement = lang.selStr_NotEnoughSDFUND;
										}
									}
									
									unitsName = "Upgrading Guiding System";
									alphaUnitsInfo = 1;
									spaceCenter.ButtonClickSound();
								}
								
								string str_PriceGuideTech = "$"+priceGuideTech.ToString() + "M";
								if(signal_DoingUpgradeGuideTech == 0)
								{
									str_PriceGuideTech = "$"+priceGuideTech.ToString()+"M";
								}
								else
								{
									str_PriceGuideTech = percentGuideTech.ToString()+"%";
								}
								GUI.Label(new Rect(Screen.width * 3/10 + Screen.width*5/15, Screen.height*4/10, sizeUnitsButton, sizeUnitsButton), str_PriceGuideTech, styleUpgradingPrice);
								GUI.Label(new Rect(Screen.width * 3/10 + Screen.width*5/15, Screen.height*4/10 + Screen.height/15, sizeUnitsButton, sizeUnitsButton), "Lv"+levelGuideTech.ToString(), styleUpgradingPrice);
							}
							
							if(spaceCenter.signal_MultipleRocketIsAvailable == 1 && isMaxLevelMultiple == 0)
							{
								// The second row's vertical offset is Screen.width/15, a
								// width-based value. Row spacing therefore matches the column
								// spacing rather than the screen height.
								if(GUI.Button(new Rect(Screen.width * 3/10 + Screen.width/15, Screen.height*4/10 + Screen.width/15, sizeUnitsButton, sizeUnitsButton), image_MultipleRocketUpgradingButton, new GUIStyle()))
								{
									if(signal_DoingUpgradeMultipleRocket == 0)
									{
										if(numSDF_EAR >= priceMultipleRocketUpgrading)
										{
											signal_UpgradeMultipleRocket = 1;
											signal_DoingUpgradeMultipleRocket = 1;
											numSDF_EAR -= priceMultipleRocketUpgrading;
										}
										else
										{
											alpha_AnnouncementNOTENOUGH = 1;
											str_Announcement = lang.selStr_NotEnoughSDFUND;
										}
									}
									
									unitsName = "Upgrading Striking Power of Multiple Rocket";
									alphaUnitsInfo = 1;
									spaceCenter.ButtonClickSound();
								}
								
								string str_PriceMultipleRocketUpgrading = "$"+priceMultipleRocketUpgrading.ToString() + "M";
								if(signal_DoingUpgradeMultipleRocket == 0)
								{
									str_PriceMultipleRocketUpgrading = "$"+priceMultipleRocketUpgrading.ToString()+"M";
								}
								else
								{
									str_PriceMultipleRocketUpgrading = percentMultipleRocketUpgrading.ToString()+"%";
								}
								
								GUI.Label(new Rect(Screen.width * 3/10 + Screen.width/15, Screen.height*4/10 + Screen.width/15, sizeUnitsButton, sizeUnitsButton), str_PriceMultipleRocketUpgrading, styleUpgradingPrice);
								GUI.Label(new Rect(Screen.width * 3/10 + Screen.width/15, Screen.height*4/10 + Screen.width/15 + Screen.height/15, sizeUnitsButton, sizeUnitsButton), "Lv"+levelMultipleRocketUpgrading.ToString(), styleUpgradingPrice);
							}
							
							if(spaceCenter.signal_JUPAvail == 1 && isMaxLevelDP == 0)
							{
								if(GUI.Button(new Rect(Screen.width * 3/10 + Screen.width*2/15, Screen.height*4/10 + Screen.width/15, sizeUnitsButton, sizeUnitsButton), image_DPUpgradingButton, new GUIStyle()))
								{
									if(signal_DoingUpgradeDP == 0)
									{
										if(numSDF_EAR >= priceDPUpgrading)
										{
											signal_UpgradeDP = 1;
											signal_DoingUpgradeDP = 1;
											numSDF_EAR -= priceDPUpgrading;
										}
										else
										{
											alpha_AnnouncementNOTENOUGH = 1;
											str_Announcement = lang.selStr_NotEnoughSDFUND;
										}
									}
									
									unitsName = "Upgrading Striking Power of Dispersion Projectile";
									alphaUnitsInfo = 1;
									spaceCenter.ButtonClickSound();
								}
								
								string str_PriceDPUpgrading = "$"+priceDPUpgrading.ToString() + "M";
								if(signal_DoingUpgradeDP == 0)
								{
									str_PriceDPUpgrading = "$"+priceDPUpgrading.ToString()+"M";
								}
								else
								{
									str_PriceDPUpgrading = percentDPUpgrading.ToString()+"%";
								}
								GUI.Label(new Rect(Screen.width * 3/10 + Screen.width*2/15, Screen.height*4/10 + Screen.width/15, sizeUnitsButton, sizeUnitsButton), str_PriceDPUpgrading, styleUpgradingPrice);
								GUI.Label(new Rect(Screen.width * 3/10 + Screen.width*2/15, Screen.height*4/10 + Screen.width/15 + Screen.height/15, sizeUnitsButton, sizeUnitsButton), "Lv"+levelDPUpgrading.ToString(), styleUpgradingPrice);
							}
							
							if(spaceCenter.signal_SATAvail == 1 && isMaxLevelLaser == 0)
							{
								if(GUI.Button(new Rect(Screen.width * 3/10 + Screen.width*3/15, Screen.height*4/10 + Screen.width/15, sizeUnitsButton, sizeUnitsButton), image_LaserGunUpgradingButton, new GUIStyle()))
								{
									if(signal_DoingUpgradeLaserGun == 0)
									{
										if(numSDF_EAR >= priceLaserGunUpgrading)
										{
											signal_UpgradeLaserGun = 1;
											signal_DoingUpgradeLaserGun = 1;
											numSDF_EAR -= priceLaserGunUpgrading;
										}
										else
										{
											alpha_AnnouncementNOTENOUGH = 1;
											str_Announcement = lang.selStr_NotEnoughSDFUND;
										}
									}
									
									unitsName = "Upgrading Laser Gun Power";
									alphaUnitsInfo = 1;
									spaceCenter.ButtonClickSound();
								}
								
								string str_PriceLaserGunUpgrading = "$"+priceLaserGunUpgrading.ToString() + "M";
								if(signal_DoingUpgradeLaserGun == 0)
								{
									str_PriceLaserGunUpgrading = "$"+priceLaserGunUpgrading.ToString()+"M";
								}
								else
								{
									str_PriceLaserGunUpgrading = percentLaserGunUpgrading.ToString()+"%";
								}
								GUI.Label(new Rect(Screen.width * 3/10 + Screen.width*3/15, Screen.height*4/10 + Screen.width/15, sizeUnitsButton, sizeUnitsButton), str_PriceLaserGunUpgrading, styleUpgradingPrice);
								GUI.Label(new Rect(Screen.width * 3/10 + Screen.width*3/15, Screen.height*4/10 + Screen.width/15 + Screen.height/15, sizeUnitsButton, sizeUnitsButton), "Lv"+levelLaserGunUpgrading.ToString(), styleUpgradingPrice);
							}
							
							if(spaceCenter.signal_SpaceFleetIsAvailable == 1 && isMaxLevelFleet == 0)
							{
								if(GUI.Button(new Rect(Screen.width * 3/10 + Screen.width*4/15, Screen.height*4/10 + Screen.width/15, sizeUnitsButton, sizeUnitsButton), image_SpaceFleetUpgradingButton, new GUIStyle()))
								{
									if(signal_DoingUpgradeSpaceFleet == 0)
									{
										if(numSDF_EAR >= priceSpaceFleetUpgrading)
										{
											signal_UpgradeSpaceFleet = 1;
											signal_DoingUpgradeSpaceFleet = 1;
											numSDF_EAR -= priceSpaceFleetUpgrading;
										}
										else
										{
											alpha_AnnouncementNOTENOUGH = 1;
											str_Announcement = lang.selStr_NotEnoughSDFUND;
										}
									}
									
									unitsName = "Upgrading Space Interceptor";
									alphaUnitsInfo = 1;
									spaceCenter.ButtonClickSound();
								}
								
								string str_PriceSpaceFleetUpgrading = "$"+priceSpaceFleetUpgrading.ToString() + "M";
								if(signal_DoingUpgradeSpaceFleet == 0)
								{
									str_PriceSpaceFleetUpgrading = "$"+priceSpaceFleetUpgrading.ToString()+"M";
								}
								else
								{
									str_PriceSpaceFleetUpgrading = percentSpaceFleetUpgrading.ToString()+"%";
								}
								GUI.Label(new Rect(Screen.width * 3/10 + Screen.width*4/15, Screen.height*4/10 + Screen.width/15, sizeUnitsButton, sizeUnitsButton), str_PriceSpaceFleetUpgrading, styleUpgradingPrice);
								GUI.Label(new Rect(Screen.width * 3/10 + Screen.width*4/15, Screen.height*4/10 + Screen.width/15 + Screen.height/15, sizeUnitsButton, sizeUnitsButton), "Lv"+levelSpaceFleetUpgrading.ToString(), styleUpgradingPrice);
							}
							
							if(spaceCenter.signal_SpaceBattleshipIsAvailable == 1 && isMaxLevelArmada == 0)
							{
								if(GUI.Button(new Rect(Screen.width * 3/10 + Screen.width*5/15, Screen.height*4/10 + Screen.width/15, sizeUnitsButton, sizeUnitsButton), image_SpaceBattleshipUpgradingButton, new GUIStyle()))
								{
									if(signal_DoingUpgradeSpaceBattleship == 0)
									{
										if(numSDF_EAR >= priceSpaceBattleshipUpgrading)
										{
											signal_UpgradeSpaceBattleship = 1;
											signal_DoingUpgradeSpaceBattleship = 1;
											numSDF_EAR -= priceSpaceBattleshipUpgrading;
										}
										else
										{
											alpha_AnnouncementNOTENOUGH = 1;
											str_Announcement = lang.selStr_NotEnoughSDFUND;
										}
									}
									
									unitsName = "Upgrading Space Battleship";
									alphaUnitsInfo = 1;
									spaceCenter.ButtonClickSound();
								}
								
								string str_PriceSpaceBattleshipUpgrading = "$"+priceSpaceBattleshipUpgrading.ToString() + "M";
								if(signal_DoingUpgradeSpaceBattleship == 0)
								{
									str_PriceSpaceBattleshipUpgrading = "$"+priceSpaceBattleshipUpgrading.ToString()+"M";
								}
								else
								{
									str_PriceSpaceBattleshipUpgrading = percentSpaceBattleshipUpgrading.ToString()+"%";
								}
								GUI.Label(new Rect(Screen.width * 3/10 + Screen.width*5/15, Screen.height*4/10 + Screen.width/15, sizeUnitsButton, sizeUnitsButton), str_PriceSpaceBattleshipUpgrading, styleUpgradingPrice);
								GUI.Label(new Rect(Screen.width * 3/10 + Screen.width*5/15, Screen.height*4/10 + Screen.width/15 + Screen.height/15, sizeUnitsButton, sizeUnitsButton), "Lv"+levelSpaceBattleshipUpgrading.ToString(), styleUpgradingPrice);
							}
							
							
						}
						
						// The caption is centred using the width measured at the top of OnGUI. It
						// fades by 0.005 per pass after any click sets its alpha to 1.
						GUI.Label(new Rect(Screen.width * 5/10 - size_UnitsName.x / 2, Screen.height * 7/10 - Screen.width / 20, Screen.width/15, Screen.width/15), unitsName , styleUnitsInfo);
						
						if(alphaUnitsInfo > 0)
						{
							alphaUnitsInfo -= 0.005f;
						}
						else
						{
							alphaUnitsInfo = 0;
						}
						
						// The deployment grid uses the same cell layout as the research grid. Each
						// cell draws a price label over its button and the unit count from
						// spaceCenter Screen.width/22 below it.
						if(signal_UnitsDeploymentOn == 1)
						{
							// The satellite rocket has no availability check. It can always be
							// bought while funds cover its price.
							if(GUI.Button(new Rect(Screen.width * 3/10 + Screen.width/15, Screen.height*4/10, sizeUnitsButton, sizeUnitsButton), image_SatelliteRocketButton, new GUIStyle()))
							{
								// A purchase moves money from Earth to the space centre's stock.
								// For example, 120 funds and a satellite price of 50 leave 70, and
								// spaceCenter.numSatellite rises by one.
								if(numSDF_EAR >= priceSatelite)
								{
									numSDF_EAR -= priceSatelite;
									spaceCenter.numSatellite++;
								}
								else
								{
									alpha_AnnouncementNOTENOUGH = 1;
									str_Announcement = lang.selStr_NotEnoughSDFUND;
								}
								
								unitsName = "Satellite Rocket";
								alphaUnitsInfo = 1;
								spaceCenter.ButtonClickSound();
							}
							GUI.Label(new Rect(Screen.width * 3/10 + Screen.width/15, Screen.height*4/10, sizeUnitsButton, sizeUnitsButton), "$"+priceSatelite.ToString()+"M", stylePrice);
							GUI.Label(new Rect(Screen.width * 3/10 + Screen.width/15, Screen.height*4/10 + Screen.width/22, sizeUnitsButton, sizeUnitsButton), spaceCenter.numSatellite.ToString(), styleUnitsNum);



							//Satellite Rocket ended..


							//Nuclear Missile

							if(spaceCenter.signal_NuclearMissileIsAvailable == 1)
							{
								// Locked units still get a clickable button, drawn with the gray
								// texture. Price and count labels are drawn only when the unit is
								// available.
								image_NCMButton = image_NuclearMissileButton;
							}
							else
							{
								image_NCMButton = image_NuclearMissileGrayButton;
							}

							if(GUI.Button(new Rect(Screen.width * 3/10 + Screen.width*2/15, Screen.height*4/10, sizeUnitsButton, sizeUnitsButton), image_NCMButton, new GUIStyle()))
							{

								if(spaceCenter.signal_NuclearMissileIsAvailable == 1)
								{
									if(numSDF_EAR >= priceNuclear)
									{
										numSDF_EAR -= priceNuclear;
										spaceCenter.numNuclearMissile++;
									}
									else
									{
										alpha_AnnouncementNOTENOUGH = 1;
										str_Announcement = lang.selStr_NotEnoughSDFUND;
									}
								}
								else
								{
									// A click on a locked unit uses the other announcement alpha.
									// The message then shows in the red locked style instead of
									// the shortfall style.
									alpha_Announcement = 1;
									str_Announcement = "Make a SPACE STATION at the Moon";
								}								

								unitsName = "Nuclear Missile";
								alphaUnitsInfo = 1;
								spaceCenter.ButtonClickSound();
							}
							if(spaceCenter.signal_NuclearMissileIsAvailable == 1)
							{
								GUI.Label(new Rect(Screen.width * 3/10 + Screen.width*2/15, Screen.height*4/10, sizeUnitsButton, sizeUnitsButton), "$"+priceNuclear.ToString()+"M", stylePrice);
								GUI.Label(new Rect(Screen.width * 3/10 + Screen.width*2/15, Screen.height*4/10 + Screen.width/22, sizeUnitsButton, sizeUnitsButton), spaceCenter.numNuclearMissile.ToString(), styleUnitsNum);
							}




							//Nuclear Missile ended..


							//Detector

							if(spaceCenter.signal_DetectorIsAvailable == 1)
							{
								image_DTTButton = image_DetectorButton;
							}
							else
							{
								image_DTTButton = image_DetectorGrayButton;
							}
							if(GUI.Button(new Rect(Screen.width * 3/10 + Screen.width*3/15, Screen.height*4/10, sizeUnitsButton, sizeUnitsButton), image_DTTButton, new GUIStyle()))
							{
								if(spaceCenter.signal_DetectorIsAvailable == 1)
								{
									if(numSDF_EAR >= priceDetector)
									{
										numSDF_EAR -= priceDetector;
										spaceCenter.numDetector++;
									}
									else
									{
										alpha_AnnouncementNOTENOUGH = 1;
										str_Announcement = lang.selStr_NotEnoughSDFUND;
									}
								}
								else
								{
									alpha_Announcement = 1;
									
									str_Announcement = "Make a SPACE STATION at the Venus";
								}
								
								unitsName = "Multipurpose Detector";
								alphaUnitsInfo = 1;
								spaceCenter.ButtonClickSound();
							}
							if(spaceCenter.signal_DetectorIsAvailable == 1)
							{
								GUI.Label(new Rect(Screen.width * 3/10 + Screen.width*3/15, Screen.height*4/10, sizeUnitsButton, sizeUnitsButton), "$"+priceDetector.ToString()+"M", stylePrice);
								GUI.Label(new Rect(Screen.width * 3/10 + Screen.width*3/15, Screen.height*4/10 + Screen.width/22, sizeUnitsButton, sizeUnitsButton), spaceCenter.numDetector.ToString(), styleUnitsNum);
							}





							//Detector ended..

							//Transporter

							if(spaceCenter.signal_TransporterIsAvailable == 1)
							{
								image_TPTButton = image_TransporterButton;
							}
							else
							{
								image_TPTButton = image_TransporterGrayButton;
							}
							if(GUI.Button(new Rect(Screen.width * 3/10 + Screen.width*4/15, Screen.height*4/10, sizeUnitsButton, sizeUnitsButton), image_TPTButton, new GUIStyle()))
							{
								if(spaceCenter.signal_TransporterIsAvailable == 1)
								{
									if(numSDF_EAR >= priceTransporter)
									{
										numSDF_EAR -= priceTransporter;
										spaceCenter.numTransporter++;
									}
									else
									{
										alpha_AnnouncementNOTENOUGH = 1;
										str_Announcement = lang.selStr_NotEnoughSDFUND;
									}
								}
								else
								{
									alpha_Announcement = 1;
									
									str_Announcement = "Make a SPACE STATION at the Mars";
								}
								
								unitsName = "Multipurpose Transport Rocket";
								alphaUnitsInfo = 1;
								spaceCenter.ButtonClickSound();
							}
							
							if(spaceCenter.signal_TransporterIsAvailable == 1)
							{
								GUI.Label(new Rect(Screen.width * 3/10 + Screen.width*4/15, Screen.height*4/10, sizeUnitsButton, sizeUnitsButton), "$"+priceTransporter.ToString()+"M", stylePrice);
								GUI.Label(new Rect(Screen.width * 3/10 + Screen.width*4/15, Screen.height*4/10 + Screen.width/22, sizeUnitsButton, sizeUnitsButton), spaceCenter.numTransporter.ToString(), styleUnitsNum);
							}




							//Transporter ended..


							//Multiple Rocket

							if(spaceCenter.signal_MultipleRocketIsAvailable == 1)
							{
								image_MTPButton = image_MultipleRocketButton;
							}
							else
							{
								image_MTPButton = image_MultipleRocketGrayButton;
							}
							if(GUI.Button(new Rect(Screen.width * 3/10 + Screen.width/15, Screen.height*4/10 + Screen.width/15, sizeUnitsButton, sizeUnitsButton), image_MTPButton, new GUIStyle()))
							{
								if(spaceCenter.signal_MultipleRocketIsAvailable == 1)
								{
									if(numSDF_EAR >= priceMultiple)
									{
										numSDF_EAR -= priceMultiple;
										spaceCenter.numMultipleRocket++;
									}
									else
									{
										alpha_AnnouncementNOTENOUGH = 1;
										str_Announcement = lang.selStr_NotEnoughSDFUND;
									}
								}
								else
								{
									alpha_Announcement = 1;
									
									str_Announcement = "Make a SPACE STATION at Mercury";
								}
								
								unitsName = "Multiple Rocket";
								alphaUnitsInfo = 1;
								spaceCenter.ButtonClickSound();
							}
							if(spaceCenter.signal_MultipleRocketIsAvailable == 1)
							{
								GUI.Label(new Rect(Screen.width * 3/10 + Screen.width/15, Screen.height*4/10 + Screen.width/15, sizeUnitsButton, sizeUnitsButton), "$"+priceMultiple.ToString()+"M", stylePrice);
								GUI.Label(new Rect(Screen.width * 3/10 + Screen.width/15, Screen.height*4/10 + Screen.width/15 + Screen.width/22, sizeUnitsButton, sizeUnitsButton), spaceCenter.numMultipleRocket.ToString(), styleUnitsNum);
							}




							//Multiple Rocket ended..


							//Dispersion Projectile

							if(spaceCenter.signal_JUPAvail == 1)
							{
								image_DPPButton = image_DispersionProjectileButton;
							}
							else
							{
								image_DPPButton = image_DispersionProjectileGrayButton;
							}
							if(GUI.Button(new Rect(Screen.width * 3/10 + Screen.width*2/15, Screen.height*4/10 + Screen.width/15, sizeUnitsButton, sizeUnitsButton), image_DPPButton, new GUIStyle()))
							{
								if(spaceCenter.signal_JUPAvail == 1)
								{
									if(numSDF_EAR >= priceDispersion)
									{
										numSDF_EAR -= priceDispersion;
										spaceCenter.numDispersionProjectile++;
									}
									else
									{
										alpha_AnnouncementNOTENOUGH = 1;
										str_Announcement = lang.selStr_NotEnoughSDFUND;
									}
								}
								else
								{
									alpha_Announcement = 1;
									
									str_Announcement = "Make a SPACE STATION at the Jupiter";
								}
								
								unitsName = "Dispersion Projectile of Railgun";
								alphaUnitsInfo = 1;
								spaceCenter.ButtonClickSound();
							}
							if(spaceCenter.signal_JUPAvail == 1)
							{
								GUI.Label(new Rect(Screen.width * 3/10 + Screen.width*2/15, Screen.height*4/10 + Screen.width/15, sizeUnitsButton, sizeUnitsButton), "$"+priceDispersion.ToString()+"M", stylePrice);
								GUI.Label(new Rect(Screen.width * 3/10 + Screen.width*2/15, Screen.height*4/10 + Screen.width/15 + Screen.width/22, sizeUnitsButton, sizeUnitsButton), spaceCenter.numDispersionProjectile.ToString(), styleUnitsNum);
							}




							//Dispersion Projectile ended..


							//Laser Gun

							if(spaceCenter.signal_SATAvail == 1)
							{
								image_LGButton = image_LaserGunButton;
							}
							else
							{
								image_LGButton = image_LaserGunGrayButton;
							}
							if(GUI.Button(new Rect(Screen.width * 3/10 + Screen.width*3/15, Screen.height*4/10 + Screen.width/15, sizeUnitsButton, sizeUnitsButton), image_LGButton, new GUIStyle()))
							{
								if(spaceCenter.signal_SATAvail == 1)
								{
									if(numSDF_EAR >= priceLaserGun)
									{
										numSDF_EAR -= priceLaserGun;
										spaceCenter.numLaserGun++;
									}
									else
									{
										alpha_AnnouncementNOTENOUGH = 1;
										str_Announcement = lang.selStr_NotEnoughSDFUND;
									}
								}
								else
								{
									alpha_Announcement = 1;
									
									str_Announcement = "Make a SPACE STATION at the Saturn";
								}
								
								unitsName = "Laser Gun";
								alphaUnitsInfo = 1;
								spaceCenter.ButtonClickSound();
							}
							if(spaceCenter.signal_SATAvail == 1)
							{
								GUI.Label(new Rect(Screen.width * 3/10 + Screen.width*3/15, Screen.height*4/10 + Screen.width/15, sizeUnitsButton, sizeUnitsButton), "$"+priceLaserGun.ToString()+"M", stylePrice);
								GUI.Label(new Rect(Screen.width * 3/10 + Screen.width*3/15, Screen.height*4/10 + Screen.width/15 + Screen.width/22, sizeUnitsButton, sizeUnitsButton), spaceCenter.numLaserGun.ToString(), styleUnitsNum);
							}




							//Laser Gun ended..


							//Space Fleet

							if(spaceCenter.signal_NuclearMissileIsAvailable == 1 && spaceCenter.signal_DetectorIsAvailable == 1 
								&& spaceCenter.signal_TransporterIsAvailable == 1 && spaceCenter.signal_JUPAvail == 1 && spaceCenter.signal_SATAvail == 1 
								&& spaceCenter.signal_URAAvail == 1 && spaceCenter.signal_NEPAvail == 1)
							{
								image_SFButton = image_SpaceFleetButton;
							}
							else
							{
								image_SFButton = image_SpaceFleetGrayButton;
							}

							// The colour of this button and the visibility of its price and count
							// labels depend on several spaceCenter availability flags. A click
							// that passes the purchase check charges priceSpaceFleet and adds one
							// to spaceCenter.numSpaceFleet; any other click shows the space
							// stations message.
							if(GUI.Button(new Rect(Screen.width * 3/10 + Screen.width*4/15, Screen.height*4/10 + Screen.width/15, sizeUnitsButton, sizeUnitsButton), image_SFButton, new GUIStyle()))
							{
								if(spaceCenter.signal_NuclearMissileIsAvailable == 1 && spaceCenter.signal_DetectorIsAvailable == 1 
								&& spaceCenter.signal_TransporterIsAvailable == 1 && spaceCenter.signal_JUPAvail == 1 && spaceCenter.signal_SATAvail == 1)
								{
									if(numSDF_EAR >= priceSpaceFleet)
									{
										numSDF_EAR -= priceSpaceFleet;
										spaceCenter.numSpaceFleet++;
									}
									else
									{
										alpha_AnnouncementNOTENOUGH = 1;
										str_Announcement = lang.selStr_NotEnoughSDFUND;
									}
								}
								else
								{
									alpha_Announcement = 1;
									
									str_Announcement = "Make the SPACE STATIONS at All the planets";
								}
								
								unitsName = "Space Interceptor";
								alphaUnitsInfo = 1;
								spaceCenter.ButtonClickSound();
							}
							if(spaceCenter.signal_NuclearMissileIsAvailable == 1 && spaceCenter.signal_DetectorIsAvailable == 1 
								&& spaceCenter.signal_TransporterIsAvailable == 1 && spaceCenter.signal_JUPAvail == 1 && spaceCenter.signal_SATAvail == 1 
								&& spaceCenter.signal_URAAvail == 1 && spaceCenter.signal_NEPAvail == 1)
							{
								GUI.Label(new Rect(Screen.width * 3/10 + Screen.width*4/15, Screen.height*4/10 + Screen.width/15, sizeUnitsButton, sizeUnitsButton), "$"+priceSpaceFleet.ToString()+"M", stylePrice);
								GUI.Label(new Rect(Screen.width * 3/10 + Screen.width*4/15, Screen.height*4/10 + Screen.width/15 + Screen.width/22, sizeUnitsButton, sizeUnitsButton), spaceCenter.numSpaceFleet.ToString(), styleUnitsNum);
							}



							//Space Fleet ended..




							//Space Battleship

							if(spaceCenter.signal_NuclearMissileIsAvailable == 1 && spaceCenter.signal_DetectorIsAvailable == 1 
								&& spaceCenter.signal_TransporterIsAvailable == 1 && spaceCenter.signal_JUPAvail == 1 && spaceCenter.signal_SATAvail == 1 
								&& moon.signal_HumanLandOnMOO == 1 && venus.signal_HumanLandOnVEN == 1 && mars.signal_HumanLandOnMAR == 1 && mercury.signal_HumanLandOnMER == 1
								&& spaceCenter.signal_SpaceFleetIsAvailable == 1)
							{
								image_SBButton = image_SpaceBattleshipButton;
							}
							else
							{
								image_SBButton = image_SpaceBattleshipGrayButton;
							}
							// The Space Battleship also needs humans landed on the Moon, Venus,
							// Mars and Mercury, read from each planet controller's
							// signal_HumanLandOn flag, on top of the space-center flags.
							if(GUI.Button(new Rect(Screen.width * 3/10 + Screen.width*5/15, Screen.height*4/10 + Screen.width/15, sizeUnitsButton, sizeUnitsButton), image_SBButton, new GUIStyle()))
							{
								if(spaceCenter.signal_NuclearMissileIsAvailable == 1 && spaceCenter.signal_DetectorIsAvailable == 1 
								&& spaceCenter.signal_TransporterIsAvailable == 1 && spaceCenter.signal_JUPAvail == 1 && spaceCenter.signal_SATAvail == 1 
								&& moon.signal_HumanLandOnMOO == 1 && venus.signal_HumanLandOnVEN == 1 && mars.signal_HumanLandOnMAR == 1 && mercury.signal_HumanLandOnMER == 1)
								{
									if(numSDF_EAR >= priceSpaceBattleship)
									{
										numSDF_EAR -= priceSpaceBattleship;
										spaceCenter.numSpaceBattleship++;
									}
									else
									{
										alpha_AnnouncementNOTENOUGH = 1;
										str_Announcement = lang.selStr_NotEnoughSDFUND;
									}
								}
								else
								{
									alpha_Announcement = 1;
									
									str_Announcement = "Make the SPACE COLONIES at All the planets";
								}
								
								unitsName = "Space Battleship";
								alphaUnitsInfo = 1;
								spaceCenter.ButtonClickSound();
							}
							if(spaceCenter.signal_NuclearMissileIsAvailable == 1 && spaceCenter.signal_DetectorIsAvailable == 1 
								&& spaceCenter.signal_TransporterIsAvailable == 1 && spaceCenter.signal_JUPAvail == 1 && spaceCenter.signal_SATAvail == 1 
								&& moon.signal_HumanLandOnMOO == 1 && venus.signal_HumanLandOnVEN == 1 && mars.signal_HumanLandOnMAR == 1 && mercury.signal_HumanLandOnMER == 1
								&& spaceCenter.signal_SpaceFleetIsAvailable == 1)
							{
								GUI.Label(new Rect(Screen.width * 3/10 + Screen.width*5/15, Screen.height*4/10 + Screen.width/15, sizeUnitsButton, sizeUnitsButton), "$"+priceSpaceBattleship.ToString()+"M", stylePrice);
								GUI.Label(new Rect(Screen.width * 3/10 + Screen.width*5/15, Screen.height*4/10 + Screen.width/15 + Screen.width/22, sizeUnitsButton, sizeUnitsButton), spaceCenter.numSpaceBattleship.ToString(), styleUnitsNum);
							}
						}
					}
				}
		}

	}
	
	/// <summary>
	/// Called from Update every frame. It does work only when more than 30 seconds have
	/// accumulated. Each tick grows population and funds and inflates the prices of units that are
	/// currently available, so prices of locked units stay frozen until unlocked.
	/// </summary>
	public void DevelopementAndInflation()
	{
		time_Inflation += Time.deltaTime;
		if(time_Inflation > wait_Inflation)
		{
			
			// Random.Range(1, 4) with ints adds 1 to 3 population per tick.
			population_EAR += Random.Range(1, 4);
			// Funds gain a flat 50 to 59 plus 3% of the current balance. For example, 100 funds
			// become 100 + 55 + 3 = 158.
			numSDF_EAR += Random.Range(50, 60) + numSDF_EAR * 0.03f;
			
			
			// The increase is truncated to an int. 50 × 0.015 = 0.75 truncates to 0, so the
			// satellite price stays at 50, while the nuclear price goes from 85 to 86 because
			// 1.275 truncates to 1.
			priceSatelite += (int)(priceSatelite * 0.015f);
			
			if(spaceCenter.signal_NuclearMissileIsAvailable == 1)
			{
				priceNuclear += (int)(priceNuclear * 0.015f);
			}
			if(spaceCenter.signal_DetectorIsAvailable == 1)
			{
				// Detector, transporter and other mid-tier units inflate by 2%. For example, the
				// detector goes from 125 to 127, since 2.5 truncates to 2.
				priceDetector += (int)(priceDetector * 0.02f);
			}
			if(spaceCenter.signal_TransporterIsAvailable == 1)
			{
				priceTransporter += (int)(priceTransporter * 0.02f);
				
			}
			if(spaceCenter.signal_MultipleRocketIsAvailable == 1)
			{
				priceMultiple += (int)(priceMultiple * 0.02f);
				
			}
			if(spaceCenter.signal_JUPAvail == 1)
			{
				priceDispersion += (int)(priceDispersion * 0.02f);
			}
			if(spaceCenter.signal_SATAvail == 1)
			{
				priceLaserGun += (int)(priceLaserGun * 0.02f);
				
			}
			// The fleet price rises by a random 30 to 44 per tick. This requires Jupiter and
			// Saturn both activated plus at least one of Mars, Moon, Mercury or Venus.
			if(spaceCenter.signal_isActivatedJupiter == 1 && spaceCenter.signal_isActivatedSaturn == 1)
			{
				if(spaceCenter.signal_isActivatedMars == 1 || spaceCenter.signal_isActivatedMoon == 1 || spaceCenter.signal_isActivatedMercury == 1 
				|| spaceCenter.signal_isActivatedVenus == 1)
				{
					priceSpaceFleet += Random.Range(30, 45);
				}
				
							
			}
			// The battleship price rises by 90 to 119 per tick. This happens only once Uranus and
			// Neptune are activated and humans have landed on all four inner bodies.
			if(spaceCenter.signal_isActivatedUranus == 1 && spaceCenter.signal_isActivatedNeptune == 1
				&& moon.signal_HumanLandOnMOO == 1 && venus.signal_HumanLandOnVEN == 1 && mars.signal_HumanLandOnMAR == 1 && mercury.signal_HumanLandOnMER == 1)
			{
				priceSpaceBattleship += Random.Range(90, 120);			
			}
			
			// The timer restarts at zero, not at the overshoot, so each tick takes at least 30
			// seconds of accumulated frame time.
			time_Inflation = 0;
		}
	}
	
	/// <summary>
	/// Advances every running research track by one percent each time its own wait elapses. On
	/// completion, it clears that track's flags, raises its level and its price, and then marks
	/// levels above 5 as maxed. OnGUI starts the tracks, and this method finishes them, so both
	/// rely on the same flag pairs.
	/// </summary>
	void UnitsUpgradingManager()
	{
		if(signal_UpgradeFuelIncreasing == 1)
		{
			if(signal_DoingUpgradeFuelIncreasing == 1)
			{
				timeFuel += Time.deltaTime;
				// Progress comes in whole steps. With waitFuel at 0.3 and 60 frames per second,
				// the timer first exceeds 0.3 after 19 frames, so each step takes about 0.32
				// seconds and leftover time is dropped.
				if(timeFuel > waitFuel)
				{
					percentFuelIncreasing++;
					// Completion fires on the step that takes the counter past 100, which is the
					// 101st step. Progress resets to 0 for the next level.
					if(percentFuelIncreasing > 100)
					{
						percentFuelIncreasing = 0;
						signal_DoingUpgradeFuelIncreasing = 0;
						levelFuelIncreasing++;
						signal_UpgradeFuelIncreasing = 0;
						priceFuelIncreasing += (int)(priceFuelIncreasing * 0.05f);
					}
					timeFuel = 0;
				}
			}
		}
		
		// Levels start at 1, so five completed upgrades reach 6 and set the max flag. That flag
		// hides the button in OnGUI.
		if(levelFuelIncreasing > 5)
		{
			isMaxLevelFuel = 1;
		}
		
		
		//SolarPower
		
		
		if(signal_UpgradeSolarPowerTech == 1)
		{
			if(signal_DoingUpgradeSolarPowerTech == 1)
			{
				timeSolar += Time.deltaTime;
				if(timeSolar > waitSolar)
				{
					percentSolarPowerTech++;
					if(percentSolarPowerTech > 100)
					{
						percentSolarPowerTech = 0;
						signal_DoingUpgradeSolarPowerTech = 0;
						levelSolarPowerTech++;
						signal_UpgradeSolarPowerTech = 0;
						priceSolarPowerTech += (int)(priceSolarPowerTech * 0.05f);
					}
					timeSolar = 0;
				}
			}
		}
		
		if(levelSolarPowerTech > 5)
		{
			isMaxLevelSolar = 1;
		}
		
		
		//Detector
		if(signal_UpgradeDetector == 1)
		{
			if(signal_DoingUpgradeDetector == 1)
			{
				timeDetector += Time.deltaTime;
				if(timeDetector > waitDetector)
				{
					percentDetectorUpgrading++;
					if(percentDetectorUpgrading > 100)
					{
						percentDetectorUpgrading = 0;
						signal_DoingUpgradeDetector = 0;
						levelDetectorUpgrading++;
						signal_UpgradeDetector = 0;
						priceDetectorUpgrading += (int)(priceDetectorUpgrading * 0.05f);
					}
					timeDetector = 0;
				}
			}
		}
		
		if(levelDetectorUpgrading > 5)
		{
			isMaxLevelDetector = 1;
		}
		
		
		//Transporter
		if(signal_UpgradeTransporterArming == 1)
		{
			if(signal_DoingUpgradeTransporterArming == 1)
			{
				timeTransporter += Time.deltaTime;
				if(timeTransporter > waitTransporter)
				{
					percentTransporterArming++;
					if(percentTransporterArming > 100)
					{
						percentTransporterArming = 0;
						signal_DoingUpgradeTransporterArming = 0;
						levelTransporterArming++;
						signal_UpgradeTransporterArming = 0;
						priceTransporterArming += (int)(priceTransporterArming * 0.05f);
					}
					timeTransporter = 0;
				}
			}
		}
		
		if(levelTransporterArming > 5)
		{
			isMaxLevelTransporter = 1;
		}
		
		
		//GuideTech
		if(signal_UpgradeGuideTech == 1)
		{
			if(signal_DoingUpgradeGuideTech == 1)
			{
				timeGuideTech += Time.deltaTime;
				if(timeGuideTech > waitGuideTech)
				{
					percentGuideTech++;
					if(percentGuideTech > 100)
					{
						percentGuideTech = 0;
						signal_DoingUpgradeGuideTech = 0;
						levelGuideTech++;
						signal_UpgradeGuideTech = 0;
						priceGuideTech += (int)(priceGuideTech * 0.05f);
					}
					timeGuideTech = 0;
				}
			}
		}
		
		if(levelGuideTech > 5)
		{
			isMaxLevelGuide = 1;
		}
		
		
		//MultipleRocket
		if(signal_UpgradeMultipleRocket == 1)
		{
			if(signal_DoingUpgradeMultipleRocket == 1)
			{
				timeMultiple += Time.deltaTime;
				if(timeMultiple > waitMultiple)
				{
					percentMultipleRocketUpgrading++;
					// This track completes when the counter reaches 100, which is one step earlier
					// than the others.
					if(percentMultipleRocketUpgrading >= 100)
					{
						percentMultipleRocketUpgrading = 0;
						signal_DoingUpgradeMultipleRocket = 0;
						levelMultipleRocketUpgrading++;
						signal_UpgradeMultipleRocket = 0;
						priceMultipleRocketUpgrading += (int)(priceMultipleRocketUpgrading * 0.05f);
					}
					timeMultiple = 0;
				}
			}
		}
		
		if(levelMultipleRocketUpgrading > 5)
		{
			isMaxLevelMultiple = 1;
		}
		
		
		//DP
		if(signal_UpgradeDP == 1)
		{
			if(signal_DoingUpgradeDP == 1)
			{
				timeDP += Time.deltaTime;
				if(timeDP > waitDP)
				{
					percentDPUpgrading++;
					if(percentDPUpgrading > 100)
					{
						percentDPUpgrading = 0;
						signal_DoingUpgradeDP = 0;
						levelDPUpgrading++;
						signal_UpgradeDP = 0;
						priceDPUpgrading += (int)(priceDPUpgrading * 0.05f);
					}
					timeDP = 0;
				}
			}
		}
		
		if(levelDPUpgrading > 5)
		{
			isMaxLevelDP = 1;
		}
		
		
		//LaserGun
		if(signal_UpgradeLaserGun == 1)
		{
			if(signal_DoingUpgradeLaserGun == 1)
			{
				timeLaserGun += Time.deltaTime;
				if(timeLaserGun > waitLaserGun)
				{
					percentLaserGunUpgrading++;
					if(percentLaserGunUpgrading > 100)
					{
						percentLaserGunUpgrading = 0;
						signal_DoingUpgradeLaserGun = 0;
						levelLaserGunUpgrading++;
						signal_UpgradeLaserGun = 0;
						priceLaserGunUpgrading += (int)(priceLaserGunUpgrading * 0.05f);
					}
					timeLaserGun = 0;
				}
			}
		}
		
		if(levelLaserGunUpgrading > 5)
		{
			isMaxLevelLaser = 1;
		}
		
		
		//SpaceFleet
		if(signal_UpgradeSpaceFleet == 1)
		{
			if(signal_DoingUpgradeSpaceFleet == 1)
			{
				timeSpaceFleet += Time.deltaTime;
				if(timeSpaceFleet > waitSpaceFleet)
				{
					percentSpaceFleetUpgrading++;
					if(percentSpaceFleetUpgrading > 100)
					{
						percentSpaceFleetUpgrading = 0;
						signal_DoingUpgradeSpaceFleet = 0;
						levelSpaceFleetUpgrading++;
						signal_UpgradeSpaceFleet = 0;
						priceSpaceFleetUpgrading += (int)(priceSpaceFleetUpgrading * 0.05f);
					}
					timeSpaceFleet = 0;
				}
			}
		}
		
		if(levelSpaceFleetUpgrading > 5)
		{
			isMaxLevelFleet = 1;
		}
		
		
		//SpaceBattleship
		if(signal_UpgradeSpaceBattleship == 1)
		{
			if(signal_DoingUpgradeSpaceBattleship == 1)
			{
				timeSpaceBattleship += Time.deltaTime;
				if(timeSpaceBattleship > waitSpaceBattleship)
				{
					percentSpaceBattleshipUpgrading++;
					if(percentSpaceBattleshipUpgrading > 100)
					{
						percentSpaceBattleshipUpgrading = 0;
						signal_DoingUpgradeSpaceBattleship = 0;
						levelSpaceBattleshipUpgrading++;
						signal_UpgradeSpaceBattleship = 0;
						priceSpaceBattleshipUpgrading += (int)(priceSpaceBattleshipUpgrading * 0.05f);
					}
					timeSpaceBattleship = 0;
				}
			}
		}
		
		if(levelSpaceBattleshipUpgrading > 5)
		{
			isMaxLevelArmada = 1;
		}
	}
	
	
	
	/// <summary>
	/// Applies damage from trigger contacts by tag. Several hits leave the failure to Update's
	/// population check instead of failing the mission here.
	/// </summary>
	void OnTriggerEnter (Collider other)
	{
		if(other.gameObject.tag == "Asteroid")
		{
			// An asteroid removes 100 population when any remains, enough to empty a starting
			// population of 81 to 98. For example, 90 becomes -10, and Update then clamps it to 0
			// and calls MissionFail. A hit at 0 population calls MissionFail directly.
			if(population_EAR > 0)
			{
				float asteroidDamage = 100;
				Instantiate(criticalDamage, transform.position, transform.rotation);
				population_EAR -= asteroidDamage;
			}
			else
			{
				population_EAR = 0;
				missionManager.MissionFail();
			}
		}
		
		if(other.gameObject.tag == "Alien")
		{
			// Alien damage is a random 1 to 3 from the int overload. Unlike the other tags, it is
			// applied even at zero population and checks for failure immediately.
			float alienDamage = Random.Range(1, 4);
			population_EAR -= alienDamage;
			Instantiate(criticalDamage, transform.position, transform.rotation);
			if(population_EAR <= 0)
			{
				population_EAR = 0;
				missionManager.MissionFail();
			}

		}
		
		// Enemy ships remove one population per contact, and only while population is still
		// positive.
		if(other.gameObject.tag == "Enemy")
		{
			if(population_EAR > 0)
			{
				population_EAR--;
				Instantiate(criticalDamage, transform.position, transform.rotation);
			}
		}
		
		if(other.gameObject.tag == "MoonArmy")
		{
			// A colony's army damages Earth only while that colony's controller reports
			// signal_IsRebel as 1. Contacts from loyal armies are ignored.
			if(moon.signal_IsRebel == 1)
			{
				if(population_EAR > 0)
				{
					population_EAR--;
					Instantiate(criticalDamage, transform.position, transform.rotation);
				}
			}
		}
		if(other.gameObject.tag == "VenusArmy")
		{
			if(venus.signal_IsRebel == 1)
			{
				if(population_EAR > 0)
				{
					population_EAR--;
					Instantiate(criticalDamage, transform.position, transform.rotation);
				}
			}
		}
		if(other.gameObject.tag == "MarsArmy")
		{
			if(mars.signal_IsRebel == 1)
			{
				if(population_EAR > 0)
				{
					population_EAR--;
					Instantiate(criticalDamage, transform.position, transform.rotation);
				}
			}
		}
		if(other.gameObject.tag == "MercuryArmy")
		{
			if(mercury.signal_IsRebel == 1)
			{
				if(population_EAR > 0)
				{
					population_EAR--;
					Instantiate(criticalDamage, transform.position, transform.rotation);
				}
			}
		}
		
	}
	
	/// <summary>
	/// Orbits target around the world Z axis while the mission is running. Time.deltaTime inside
	/// FixedUpdate is the fixed timestep, so the orbit speed does not depend on frame rate.
	/// </summary>
	void FixedUpdate () 
	{
		if(missionManager.missionEnded == 0)
		{
			transform.RotateAround(target.position, Vector3.forward, Time.deltaTime * rotationVelocity);
			// RotateAround also turns Earth's own orientation. Spinning back by 1.05 times the
			// same angle leaves a slow net reverse spin; with rotationVelocity at 10, that is -0.5
			// degrees per second.
			transform.Rotate(0, 0, Time.deltaTime * rotationVelocity * -1.05f);
		}
	}
	
	/// <summary>
	/// Runs the per-frame rules: satellite reveals by year, the failure check and its effects, the
	/// colony count, economy ticks, research progress, and the keyboard and touch shortcuts.
	/// </summary>
	void Update () 
	{
		// These checks test for equality every frame, so a group appears only if updatedYear is
		// observed at exactly that value.
		if(missionManager.updatedYear == 2068)
		{
			satelliteGroup2.SetActive(true);
		}
		
		if(missionManager.updatedYear == 2089)
		{
			satelliteGroup3.SetActive(true);
		}
		if(missionManager.updatedYear == 2100)
		{
			satelliteGroup3.SetActive(true);
		}

		// This check repeats every frame. While population stays at 0, MissionFail is called again
		// on each frame.
		if(population_EAR <= 0)
		{
			population_EAR = 0;
			missionManager.MissionFail();

		}
		// While missionFail is 1, each frame closes Earth's panel, spawns both explosion prefabs
		// again, and deactivates Earth and the four inner bodies.
		if(missionManager.missionFail == 1)
		{
			if(signal_Explosion == 0)
			{
				signal_Explosion = 1;
			}
			signal_RocketProductionOn = 0;
			Instantiate(explosionEarth1 , transform.position, Random.rotation);
			Instantiate(explosionEarth2 , transform.position, Random.rotation);
			setActiveFalseEAR.SetActive(false);
			setActiveFalseMOO.SetActive(false);
			setActiveFalseVEN.SetActive(false);
			setActiveFalseMER.SetActive(false);
			setActiveFalseMAR.SetActive(false);
		}
		
		// The sum of four colony flags gives the number of Earth's colonies shown in the panel.
		// For example, a colony on Mars and one on the Moon give 2.
		numCOL_EAR = mercury.signal_BeColony
			+ venus.signal_BeColony
			+ moon.signal_BeColony
			+ mars.signal_BeColony;

		
		// The economy tick runs before research progress. Both run every frame regardless of
		// whether the mission has failed.
		DevelopementAndInflation();
		UnitsUpgradingManager();

		
		
		// Pressing 9, or having exactly seven touches on screen, sets funds to 999999. Seven
		// touches also satisfy the next check in the same frame.
		if(Input.GetKeyDown(KeyCode.Alpha9) || Input.touchCount == 7)
		{
			numSDF_EAR = 999999;
		}

		// Pressing U, or seven touches, sets every research level to 6. On this frame's
		// already-finished UnitsUpgradingManager call nothing changes, but the next call marks
		// every track as maxed and the grid empties.
		if(Input.GetKeyDown(KeyCode.U) || Input.touchCount == 7)
		{
		    levelFuelIncreasing = 6;
		    levelSolarPowerTech = 6;
			levelDetectorUpgrading = 6;
			levelTransporterArming = 6;
			levelGuideTech = 6;
			levelMultipleRocketUpgrading = 6;
			levelDPUpgrading  = 6;
			levelLaserGunUpgrading = 6;
			levelSpaceFleetUpgrading = 6;
			levelSpaceBattleshipUpgrading = 6;
		}
		
		// Pressing T opens Earth's panel without the central click, so the tutorial step is not
		// advanced.
		if(Input.GetKeyDown(KeyCode.T))
		{
			signal_RocketProductionOn = 1;
		}
		
	}
}
