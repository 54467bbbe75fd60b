/*
 * Runs the space-center screen of the game. Each Update turns a pending launch request into
 * spawned unit prefabs, feeds multi-frame rocket and laser bursts, swaps button textures to match
 * selection and planet state, times the one-shot unlock notices and polls keyboard and debug
 * input. Each OnGUI call slides the unit panel in and, while the mission runs, draws fading
 * warnings, the aim marker, the home button, the unit grid with its destination and cargo pickers,
 * and the planet buttons. The two paths share integer 0/1 signal fields: GUI clicks and keys write
 * selection, destination and launch flags, and Update reads them to decide what to spawn and
 * where. Planet controllers, the mission manager, view, language and tutorial objects are found by
 * name in Start and must exist before it runs, and a 501-slot ID table decides which unit viewNum
 * points at.
 */
using System;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;


public class Ctrl_SpaceCenter_GR : MonoBehaviour
{
 
 // Important Game Objects
 public Transform launcher;
 /// <summary>
 /// Launch points. launcher, launcherL and launcherR are overwritten in Start by scene objects
 /// found by name. launcher gives the spawn position for single launches and the rotation for every
 /// launch; launcherLL and launcherRR are the extra Multiple Rocket spawn positions, the five
 /// raser* points are Laser Gun spawn positions, and launcherSpace is where Space Interceptors and
 /// Battleships appear on a normal launch.
 /// </summary>
 public Transform launcherL;
 public Transform launcherR;
 public Transform launcherLL;
 public Transform launcherRR;
 public Transform raserLauncher;
 public Transform raserLauncherL;
 public Transform raserLauncherR;
 public Transform raserLauncherLL;
 public Transform raserLauncherRR;
 public Transform launcherMR;
 public Transform launcherSpace;
 /// <summary>
 /// Prefabs spawned by LaunchRocket_Signal and the burst launchers. A GuidedTo* variant is picked
 /// when its destination flag is 1 at launch time; otherwise the plain nuclearmissile or
 /// transporter prefab is used.
 /// </summary>
 public GameObject satellite;
 public GameObject nuclearmissile;
 public GameObject nuclearmissileGuidedToMoon;
 public GameObject nuclearmissileGuidedToMercury;
 public GameObject nuclearmissileGuidedToMars;
 public GameObject nuclearmissileGuidedToVenus;
 public GameObject detector;
 public GameObject transporter;
 public GameObject transporterGuidedToMoon;
 public GameObject transporterGuidedToMercury;
 public GameObject transporterGuidedToMars;
 public GameObject transporterGuidedToVenus;
 public GameObject multipleRocket;
 public GameObject dispersionProjectile;
 public GameObject raserGun;
 public GameObject spaceFleet;
 public GameObject spaceBattleship;

 																									
 // Interprent Planet Informations
 Ctrl_Mercury_GR mercury;
 /// <summary>
 /// Planet controllers found by name in Start. This class reads their human-landing, rebel and
 /// independence flags and adds population from the debug key, and it resets sub-planet selections
 /// on Jupiter through Neptune when their buttons are clicked.
 /// </summary>
 Ctrl_Venus_GR venus;
 Ctrl_Earth_GR earth;
 Ctrl_Moon_GR moon;
 Ctrl_Mars_GR mars;
 Ctrl_Jupiter_GR jupiter;
 Ctrl_Saturn_GR saturn;
 Ctrl_Uranus_GR uranus;
 Ctrl_Neptune_GR neptune;
 /// <summary>
 /// Overlay drawn on a planet button while that planet is activated and has a warning pending; the
 /// four inner bodies also need a human landing.
 /// </summary>
 public Texture planetWarning;
 
 // OOR(Out of Range)
 public GameObject isActivated_OOR_Sun;
 /// <summary>
 /// All nine out-of-range objects are hidden in Start and then switched together on every Update.
 /// They are shown only while signal_OOR is 1 and the mission has not ended.
 /// </summary>
 public GameObject isActivated_OOR_Moon;
 public GameObject isActivated_OOR_Venus;
 public GameObject isActivated_OOR_Mars;
 public GameObject isActivated_OOR_Mercury;
 public GameObject isActivated_OOR_Jupiter;
 public GameObject isActivated_OOR_Saturn;
 public GameObject isActivated_OOR_Uranus;
 public GameObject isActivated_OOR_Neptune;
 
 // Mission Manager
 MissionManager_GR missionManager;
 /// <summary>
 /// missionManager.missionEnded gates nearly all GUI drawing, missionClientUI.menuOn hides the
 /// interactive buttons, view.viewPosition selects which panels draw, and tutorial.tutorialProcess
 /// is stepped forward by presses handled here.
 /// </summary>
 MissionClientUI_GR missionClientUI;
 Tutorial_GR tutorial;
 Ctrl_View_GR view;
 LanguageManager_GR lang;
 
 public int rocketLevel;

 																									
 // GUI Textures
 public Texture image_TransparentButton;
 /// <summary>
 /// Texture the star (home) button draws. It starts as the pressed image from Start, then OnGUI
 /// sets it to image_HomeButton in view 0 and to the pressed image in any other view.
 /// </summary>
 Texture image_HomeButtonSelected;
 public Texture image_HomeButton;
 public Texture image_HomeButtonPressed;
 public Texture image_TurnLeftButton;
 public Texture image_TurnRightButton;
 public Texture image_GoldStar;

 /// <summary>
 /// Textures the unit buttons actually draw. ButtonImageConverter reassigns them every Update: the
 /// General image for the selected unit and the Small image for all others.
 /// </summary>
 Texture image_SatelliteButton;
 Texture image_NuclearMissileButton;
 Texture image_DetectorButton;
 Texture image_TransporterButton;
 Texture image_MultipleRocketButton;
 Texture image_DispersionProjectileButton;
 Texture image_LaserGunButton;
 Texture image_SpaceFleetButton;
 Texture image_SpaceBattleshipButton;
 
 public Texture image_SatelliteButtonGeneral;
 public Texture image_NuclearMissileButtonGeneral;
 public Texture image_DetectorButtonGeneral;
 public Texture image_TransporterButtonGeneral;
 public Texture image_MultipleRocketButtonGeneral;
 public Texture image_DispersionProjectileButtonGeneral;
 public Texture image_LaserGunButtonGeneral;
 public Texture image_SpaceFleetButtonGeneral;
 public Texture image_SpaceBattleshipButtonGeneral;
 
 public Texture image_SatelliteButtonSmall;
 public Texture image_NuclearMissileButtonSmall;
 public Texture image_DetectorButtonSmall;
 public Texture image_TransporterButtonSmall;
 public Texture image_MultipleRocketButtonSmall;
 public Texture image_DispersionProjectileButtonSmall;
 public Texture image_LaserGunButtonSmall;
 public Texture image_SpaceFleetButtonSmall;
 public Texture image_SpaceBattleshipButtonSmall;

 /// <summary>
 /// Planet button textures, reassigned every Update by ButtonImageConverter from the plain, C and M
 /// sets below, depending on colony or build state and on whether that planet is the current view.
 /// </summary>
 Texture image_MoonButton;
 Texture image_VenusButton;
 Texture image_MarsButton;
 Texture image_MercuryButton;
 Texture image_JupiterButton;
 Texture image_SaturnButton;
 Texture image_UranusButton;
 Texture image_NeptuneButton;
 
 public Texture image_MoonGeneral;
 public Texture image_VenusGeneral;
 public Texture image_MarsGeneral;
 public Texture image_MercuryGeneral;
 public Texture image_JupiterGeneral;
 public Texture image_SaturnGeneral;
 public Texture image_UranusGeneral;
 public Texture image_NeptuneGeneral;
 
 public Texture image_MoonGeneralSmall;
 public Texture image_VenusGeneralSmall;
 public Texture image_MarsGeneralSmall;
 public Texture image_MercuryGeneralSmall;
 public Texture image_JupiterGeneralSmall;
 public Texture image_SaturnGeneralSmall;
 public Texture image_UranusGeneralSmall;
 public Texture image_NeptuneGeneralSmall;
 
 /// <summary>
 /// C variants replace the plain images once humans have landed on that body. They are also the
 /// icons for the colony notices in ShowUnitAddingEvents.
 /// </summary>
 public Texture image_MoonGeneralC;
 public Texture image_VenusGeneralC;
 public Texture image_MarsGeneralC;
 public Texture image_MercuryGeneralC;
 
 public Texture image_MoonGeneralCSmall;
 public Texture image_VenusGeneralCSmall;
 public Texture image_MarsGeneralCSmall;
 public Texture image_MercuryGeneralCSmall;
 
 /// <summary>
 /// M variants replace the plain images for the outer planets once the matching built flag below is
 /// nonzero.
 /// </summary>
 public Texture image_JupiterGeneralM;
 public Texture image_SaturnGeneralM;
 public Texture image_UranusGeneralM;
 public Texture image_NeptuneGeneralM;
 
 public Texture image_JupiterGeneralMSmall;
 public Texture image_SaturnGeneralMSmall;
 public Texture image_UranusGeneralMSmall;
 public Texture image_NeptuneGeneralMSmall;

 public Texture image_SolarPowerStation;
 
 /// <summary>
 /// Only compared with 0 in this class, so any nonzero value switches that outer planet's button to
 /// its M texture.
 /// </summary>
 public int signal_JUPBuilt = 0;
 public int signal_SATBuilt = 0;
 public int signal_URABuilt = 0;
 public int signal_NEPBuilt = 0;
 
 // Moon Destination
 public Texture image_MoonDestination;
 /// <summary>
 /// image_MoonDestination is the texture the Moon destination button draws. After each click check
 /// it is set to _NotSelected when off, or to the selected image of the picker that owns the
 /// button: plain _Selected for the nuclear missile, T for the transporter, F for the interceptor
 /// and B for the battleship. Venus, Mars and Mercury below follow the same pattern.
 /// </summary>
 public Texture image_MoonDestination_Selected;
 public Texture image_MoonDestination_NotSelected;
 public Texture image_MoonDestinationT_Selected;
 public Texture image_MoonDestinationF_Selected;
 public Texture image_MoonDestinationB_Selected;
 
 // Venus Destination
 public Texture image_VenusDestination;
 public Texture image_VenusDestination_Selected;
 public Texture image_VenusDestination_NotSelected;
 public Texture image_VenusDestinationT_Selected;
 public Texture image_VenusDestinationF_Selected;
 public Texture image_VenusDestinationB_Selected;
 
 // Mars Destination
 public Texture image_MarsDestination;
 public Texture image_MarsDestination_Selected;
 public Texture image_MarsDestination_NotSelected;
 public Texture image_MarsDestinationT_Selected;
 public Texture image_MarsDestinationF_Selected;
 public Texture image_MarsDestinationB_Selected;
 
 // Mercury Destination
 public Texture image_MercuryDestination;
 public Texture image_MercuryDestination_Selected;
 public Texture image_MercuryDestination_NotSelected;
 public Texture image_MercuryDestinationT_Selected;
 public Texture image_MercuryDestinationF_Selected;
 public Texture image_MercuryDestinationB_Selected;
 
 /// <summary>
 /// Destination choice shared by the nuclear missile, transporter, interceptor and battleship
 /// pickers. The pickers keep at most one flag at 1, and a click on any of those four unit buttons
 /// resets all of them. LaunchRocket_Signal reads them to choose a guided prefab for nuclear
 /// missiles and transporters.
 /// </summary>
 public int signal_MoonDestinationSelected = 0;
 public int signal_VenusDestinationSelected = 0;
 public int signal_MarsDestinationSelected = 0;
 public int signal_MercuryDestinationSelected = 0;
 
 // Transport Cargo
 public Texture image_TransportHuman;
 /// <summary>
 /// The five image_Transport* fields are what the cargo buttons draw. Each transporter picker call
 /// reassigns them from the Selected or NotSelected sets below.
 /// </summary>
 public Texture image_TransportRations;
 public Texture image_TransportMinerals;
 public Texture image_TransportEnergyDrum;
 public Texture image_TransportSpaceMarine;
 
 public Texture image_TransportHumanSelected;
 public Texture image_TransportRationsSelected;
 public Texture image_TransportMineralsSelected;
 public Texture image_TransportEnergyDrumSelected;
 public Texture image_TransportSpaceMarineSelected;
 
 public Texture image_TransportHumanNotSelected;
 public Texture image_TransportRationsNotSelected;
 public Texture image_TransportMineralsNotSelected;
 public Texture image_TransportEnergyDrumNotSelected;
 public Texture image_TransportSpaceMarineNotSelected;
 
 /// <summary>
 /// Cargo choice: the picker sets one flag to 1 and the rest to 0. Clicking the chosen cargo again
 /// leaves it chosen, so once any cargo is picked exactly one stays selected.
 /// </summary>
 public int signal_TransportHumanSelected = 0;
 public int signal_TransportRationsSelected = 0;
 public int signal_TransportMineralsSelected = 0;
 public int signal_TransportEnergyDrumSelected = 0;
 public int signal_TransportSpaceMarineSelected = 0;

 // Planet isActivated signal
 public int signal_isActivatedMoon = 0;
 /// <summary>
 /// Per-planet activation flags. A planet's warning overlay is drawn only when its flag is 1; in
 /// this class only the debug key sets them, for the four inner bodies.
 /// </summary>
 public int signal_isActivatedVenus = 0;
 public int signal_isActivatedMars = 0;
 public int signal_isActivatedMercury = 0;
 public int signal_isActivatedJupiter = 0;
 public int signal_isActivatedSaturn = 0;
 public int signal_isActivatedUranus = 0;
 public int signal_isActivatedNeptune = 0;
 
 // Unit manangemnt number													
 public int signal_RocketLaunchOn;
 /// <summary>
 /// signal_RocketLaunchOn above is the launch request. At 1 it asks LaunchRocket_Signal to spawn
 /// the selected unit, and each successful spawn sets it back to 0. From here the *On flags hold
 /// the unit selection: a unit button raises its own flag only while stock remains and clears all
 /// the others.
 /// </summary>
 public int signal_SatelliteOn = 0;
 public int signal_NuclearMissileOn = 0;
 public int signal_DetectorOn = 0;
 public int signal_TransporterOn = 0;
 public int signal_MultipleRocketOn = 0;
 public int signal_DispersionProjectileOn = 0;
 public int signal_LaserGunOn = 0;
 public int signal_SpaceFleetOn = 0;
 public int signal_SpaceBattleshipOn = 0;

 /// <summary>
 /// Remaining stock per unit type. Start gives 3 satellites and 0 of everything else, each launch
 /// or burst takes one, and the count labels turn red at 0.
 /// </summary>
 public int numSatellite;					
 public int numNuclearMissile = 0;
 public int numDetector = 0;
 public int numTransporter = 0;
 public int numMultipleRocket = 0;
 public int numDispersionProjectile = 0;
 public int numLaserGun = 0;
 public int numSpaceFleet = 0;
 public int numSpaceBattleship = 0;
 
 /// <summary>
 /// Unlock flags that decide which unit and planet buttons appear and that trigger the one-shot
 /// notices in UnitAddingEvent. Apart from the debug key, the only ones this class sets are
 /// signal_SpaceFleetIsAvailable and signal_SpaceBattleshipIsAvailable, and it raises those while
 /// drawing their buttons.
 /// </summary>
 public int signal_NuclearMissileIsAvailable = 0;
 public int signal_DetectorIsAvailable = 0;
 public int signal_TransporterIsAvailable = 0;
 public int signal_MultipleRocketIsAvailable = 0;
 public int signal_DispersionProjectileIsAvailable = 0;
 public int signal_LaserGunIsAvailable = 0;
 public int signal_SpaceFleetIsAvailable = 0;
 public int signal_SpaceBattleshipIsAvailable = 0;
 
 /// <summary>
 /// Outer-planet unlocks. signal_JUPAvail also gates the Dispersion Projectile button and
 /// signal_SATAvail the Laser Gun button, and all four are required for the Space Interceptor and
 /// the Space Battleship.
 /// </summary>
 public int signal_JUPAvail = 0;
 public int signal_SATAvail = 0;
 public int signal_URAAvail = 0;
 public int signal_NEPAvail = 0;
 
 /// <summary>
 /// Starts the Solar Power notice in UnitAddingEvent; in this class only the debug key sets it.
 /// </summary>
 public int signal_SolarPowerIsAvailble = 0;
 
 public int signal_SelectedPlanet = 0;
 public int numSatelliteOnMoon = 0;
 public int numSatelliteOnVenus = 0;
 public int numSatelliteOnMars = 0;
 public int numSatelliteOnMercury = 0;
 public int numSatelliteOnJupiter = 0;
 public int numSatelliteOnSaturn = 0;
 public int numSatelliteOnUranus = 0;
 public int numSatelliteOnNeptune = 0;
 
 public float numPopulationOnMoon = 0f;
 public float numPopulationOnVenus = 0f;
 public float numPopulationOnMars = 0f;
 public float numPopulationOnMercury = 0f;
 public float numPopulationOnJupiter = 0f;
 public float numPopulationOnSaturn = 0f;
 public float numPopulationOnUranus = 0f;
 public float numPopulationOnNeptune = 0f;
 
 public float standardGravityRange_Earth;
 public float standardGravityRange_Moon;
 public float standardGravityRange_Venus;
 public float standardGravityRange_Mars;
 public float standardGravityRange_Mercury;
 public float standardGravityRange_Jupiter;
 public float standardGravityRange_Saturn;
 public float standardGravityRange_Uranus;
 public float standardGravityRange_Neptune;
 
 /// <summary>
 /// signal_LaunchButtonPressed is raised by every launch request and used up by Update to advance
 /// the tutorial. signal_BoosterButtonPressed follows the on-screen booster button and the V key.
 /// </summary>
 public int signal_LaunchButtonPressed = 0;
 public int signal_BoosterButtonPressed = 0;
 public int signal_TurnLeftButtonPressed = 0;
 public int signal_TurnRightButtonPressed = 0;
 /// <summary>
 /// At 1 the nine out-of-range objects are shown. Only the Satellite button sets it; the other unit
 /// buttons and every planet button clear it.
 /// </summary>
 public int signal_OOR = 0;
 
 // Developing
 public int numMinerals = 0;
 
 // Aim
 Vector2 pos_AimPoint;
 /// <summary>
 /// Screen position of aimPoint. It is recomputed on each GUI call in view 0 to place
 /// image_AimPoint.
 /// </summary>
 public Texture image_AimPoint;
 public Transform aimPoint;		
 
 // Planet Warning
 public int signal_WarningOnMoon = 0;
 /// <summary>
 /// Per-planet warning flags. The overlay needs the flag set, and a click on that planet's button
 /// clears it.
 /// </summary>
 public int signal_WarningOnVenus = 0;
 public int signal_WarningOnMars = 0;
 public int signal_WarningOnMercury = 0;
 public int signal_WarningOnJupiter = 0;
 public int signal_WarningOnSaturn = 0;
 public int signal_WarningOnUranus = 0;
 public int signal_WarningOnNeptune = 0;
 
 // Warning Signal
 public int signal_IncomingAsteroids = 0;
 /// <summary>
 /// One-shot warning requests that WarningSignals uses up. Each call sets them back to 0, whether
 /// or not they started a fade.
 /// </summary>
 public int signal_AlienInvasion = 0;
 public int signal_WarningNuclear = 0;
 public int signal_ColonyRuin = 0;
 
 /// <summary>
 /// Fade levels of the warning texts: 1 when shown, lowered by 0.002 per GUI call, and drawn while
 /// above 0.
 /// </summary>
 public float alphaIncoming = 0f;
 public float alphaAlienInvasion = 0f;
 public float alphaNuclear = 0f;
 public float alphaColonyRuin = 0f;
 
 public GameObject rangeSUN;
 /// <summary>
 /// Range objects that the home button and the H key reactivate all together. This class never
 /// deactivates them.
 /// </summary>
 public GameObject rangeMER;
 public GameObject rangeVEN;
 public GameObject rangeEAR;
 public GameObject rangeMOO;
 public GameObject rangeMAR;
 public GameObject rangeJUP;
 public GameObject rangeSAT;
 public GameObject rangeURA;
 public GameObject rangeNEP;
 
 /// <summary>
 /// Unit ID chosen by RegisteredNumber and FindNextUnit, used as an index into unitSI. Start sets
 /// it to 1.
 /// </summary>
 public int viewNum;
 
 // For showing registered units
 string targetPlanet = "None";
 /// <summary>
 /// Labels shown above and below the pickers. They start as literal placeholders and take localized
 /// strings from lang once a unit or picker button is used.
 /// </summary>
 string entryPlanet = "None";
 string transportArticle = "Empty!";
 
 // For sound play
 public AudioClip clickSoundClip;
 /// <summary>
 /// The audio sources are created at runtime in Start, one for each clip.
 /// </summary>
 AudioSource clickSoundSource;
 public AudioClip boosterSoundClip;
 AudioSource boosterSoundSource;

 // For planet warning
 public int warringPlanets = 0;

 // For alien colony
 public int colonyWarOn;
 /// <summary>
 /// colonyWarOn above hides the star button while it is nonzero. Every planet button click and the
 /// star button set it to 0.
 /// </summary>
 public int currentColonyBattlefield;

 // For gui size
 float sizeUnitsButton;
 /// <summary>
 /// Layout sizes and panel offsets. The sizes are fixed in Start, while xPos_Units and yPos_Buttons
 /// are moved on every GUI call by PlanetInfoPosition.
 /// </summary>
 float sizeShowUnits;
 float sizePlanetButton;
 float xPos_Units;
 float yPos_Buttons;

 // GUI
 GUIStyle styleIncoming;												
 /// <summary>
 /// Styles built once by Init_GUI. Their font sizes follow Screen.height at that moment, so later
 /// resolution changes are not picked up.
 /// </summary>
 GUIStyle styleAlien;
 GUIStyle styleNuclear;
 GUIStyle styleColonyRuin;
 GUIStyle styleUnitName;
 GUIStyle styleUnitNamePrepared;
 GUIStyle styleUnitInfo;
 GUIStyle styleAddEvent;
 public string str_ColonyRuin;
 GUIStyle styleSatellite;
 GUIStyle styleNuclearMissile;
 GUIStyle styleDetector;
 GUIStyle styleTransporter;
 GUIStyle styleMultipleRocket;
 GUIStyle styleDispersionProjectile;
 GUIStyle styleLaserGun;
 GUIStyle styleSpaceFleet;
 GUIStyle styleSpaceBattleship;
 GUIStyle styleMoon;
 GUIStyle styleVenus;
 GUIStyle styleMars;
 GUIStyle styleMercury;
 GUIStyle styleJupiter;
 GUIStyle styleSaturn;
 GUIStyle styleUranus;
 GUIStyle styleNeptune;
 GUIStyle styleInfo;

 /// <summary>
 /// preparedUnitName is set by the unit grid to an English "prepared" string for the selected unit.
 /// It is cleared only while it still holds that same unit's string.
 /// </summary>
 public string unitName = string.Empty;
 public string preparedUnitName = string.Empty;

 /// <summary>
 /// Fade level of the colony notice drawn by ColonyAssert. While it is nonzero, neither the nuclear
 /// warning nor the incoming-asteroid warning can start.
 /// </summary>
 public float alphaColonyAssert = 0f;
 GUIStyle styleColonyAssert;
 public string str_ColonyAssert = string.Empty;
 
 /// <summary>
 /// Unit ID table with 501 slots, so valid IDs run from 0 to 500, and unitSI[i] is 1 while ID i is
 /// in use. The ID helpers never hand out or search slot 0.
 /// </summary>
 public int[] unitSN = new int[501];					
 public int[] unitSI = new int[501];					
 
 public Texture yellowPoint;
 public Texture redPoint;

 /// <summary>
 /// Shown in km/s under the unit name in the Dcs view.
 /// </summary>
 public int unitVelocity = 0;
 
 // For Show Unit Adding Events
 int signal_AddNuclearEvent = 1;
 /// <summary>
 /// Arming flags for the one-shot notices. Each starts at 1, and UnitAddingEvent drops it to 0 the
 /// first time the matching unlock is seen, so each notice fires once per component lifetime.
 /// </summary>
 int signal_AddDetectorEvent = 1;
 int signal_AddTransporterEvent = 1;
 int signal_AddMultipleEvent = 1;
 int signal_AddDispersionEvent = 1;
 int signal_AddLaserEvent = 1;
 int signal_AddInterceptorEvent = 1;
 int signal_AddBattleshipEvent = 1;
 int signal_AddMoonColonyEvent = 1;
 int signal_AddVenusColonyEvent = 1;
 int signal_AddMarsColonyEvent = 1;
 int signal_AddMercuryColonyEvent = 1;
 int signal_AddSolarPowerEvent = 1;
 
 int signal_ShowNuclearEvent = 0;
 /// <summary>
 /// Visibility flags for the notices, set by UnitAddingEvent and read by ShowUnitAddingEvents.
 /// </summary>
 int signal_ShowDetectorEvent = 0;
 int signal_ShowTransporterEvent = 0;
 int signal_ShowMultipleEvent = 0;
 int signal_ShowDispersionEvent = 0;
 int signal_ShowLaserEvent = 0;
 int signal_ShowInterceptorEvent = 0;
 int signal_ShowBattleshipEvent = 0;
 int signal_ShowMoonColonyEvent = 0;
 int signal_ShowVenusColonyEvent = 0;
 int signal_ShowMarsColonyEvent = 0;
 int signal_ShowMercuryColonyEvent = 0;
 int signal_ShowSolarPowerEvent = 0;
 
 float timeAddNuclear = 0f;
 /// <summary>
 /// Seconds each visible notice has been up, accumulated from Time.deltaTime. The matching wait of
 /// 4.8 seconds below is how long it stays, after which its timer returns to 0.
 /// </summary>
 float timeAddDetector = 0f;
 float timeAddTransporter = 0f;
 float timeAddMultiple = 0f;
 float timeAddDispersion = 0f;
 float timeAddLaser = 0f;
 float timeAddInterceptor = 0f;
 float timeAddBattleship = 0f;
 float timeAddMoonColony = 0f;
 float timeAddVenusColony = 0f;
 float timeAddMarsColony = 0f;
 float timeAddMercuryColony = 0f;
 float timeAddSolarPower = 0f;
 float waitAddNuclear = 4.8f;
 float waitAddDetector = 4.8f;
 float waitAddTransporter = 4.8f;
 float waitAddMultiple = 4.8f;
 float waitAddDispersion = 4.8f;
 float waitAddLaser = 4.8f;
 float waitAddInterceptor = 4.8f;
 float waitAddBattleship = 4.8f;
 float waitAddMoonColony = 4.8f;
 float waitAddVenusColony = 4.8f;
 float waitAddMarsColony = 4.8f;
 float waitAddMercuryColony = 4.8f;
 float waitAddSolarPower = 4.8f;
 
 string str_AddEventNuclear = string.Empty;
 /// <summary>
 /// Localized notice texts, copied from lang at the start of every OnGUI call. str_AddEventSelected
 /// holds the one most recently drawn.
 /// </summary>
 string str_AddEventDetector = string.Empty;
 string str_AddEventTransporter = string.Empty;
 string str_AddEventMultiple = string.Empty;
 string str_AddEventDispersion = string.Empty;
 string str_AddEventLaser = string.Empty;
 string str_AddEventInterceptor = string.Empty;
 string str_AddEventBattleship = string.Empty;
 string str_AddEventMoonColony = string.Empty;
 string str_AddEventVenusColony = string.Empty;
 string str_AddEventMarsColony = string.Empty;
 string str_AddEventMercuryColony = string.Empty;
 string str_AddEventSolarPower = string.Empty;
 string str_AddEventSelected;
 
 /// <summary>
 /// Multiple Rocket burst state. signal_LaunchMR is 1 while a burst runs, countMR counts rockets
 /// spawned so far, countMultiple is the base burst size and ranPosMR holds the last random spawn
 /// slot.
 /// </summary>
 int signal_LaunchMR = 0;
 int countMR = 0;
 int countMultiple = 5;
 int ranPosMR = 0;
 
 /// <summary>
 /// Laser Gun burst state, laid out like the Multiple Rocket fields, with a base size of 8 shots.
 /// </summary>
 int signal_LaunchLG = 0;
 int countLG = 0;
 int countLaser = 8;
 int ranPosLG = 0;
 
 /// <summary>
 /// Last ID returned by UnregisteredNumber. It is kept between calls, so a call that finds no free
 /// slot returns the previous value.
 /// </summary>
 public int returnUnregistered;
 /// <summary>
 /// Set by FindNextUnit when the forward search finds a unit, so the wrap-around search runs only
 /// on a miss.
 /// </summary>
 int signal_FNUSucess;
 
 /// <summary>
 /// Wires up the scene before the first frame. GameObject.Find returns null for a name that is
 /// missing or inactive, so each lookup here needs its object present and active, or GetComponent
 /// throws. Inspector values for the launchers, unit stocks and selection flags are overwritten,
 /// and the ID table is wiped so that every slot starts free.
 /// </summary>
 void Start ()
 {
  missionManager = GameObject.Find ("MissionManager_GR").GetComponent <MissionManager_GR>();
  missionClientUI = GameObject.Find ("MissionClientUI_GR").GetComponent <MissionClientUI_GR>();
  view = GameObject.Find ("MissionView_SC").GetComponent <Ctrl_View_GR> ();
  lang = GameObject.Find ("LanguageManager_GR").GetComponent <LanguageManager_GR> ();
  tutorial = GameObject.Find ("Tutorial_GR").GetComponent <Tutorial_GR> ();
  launcher = GameObject.Find ("SCLauncher").GetComponent <Transform>();
  launcherL = GameObject.Find ("SCLauncherL").GetComponent <Transform> ();
  launcherR = GameObject.Find ("SCLauncherR").GetComponent <Transform> ();

  // The launch request starts pending with nothing selected, so it launches nothing. The first
  // unit button click clears it.
  signal_RocketLaunchOn = 1;
  signal_SatelliteOn = 0;
  signal_NuclearMissileOn = 0;
  signal_DetectorOn = 0;
  numSatellite = 3;
  numNuclearMissile = 0;
  numDetector = 0;
  numTransporter = 0;
  numMultipleRocket = 0;
  numDispersionProjectile = 0;
  numLaserGun = 0;
  numSpaceFleet = 0;
  numSpaceBattleship = 0;
  
  mercury = GameObject.Find ("Mercury_GR").GetComponent <Ctrl_Mercury_GR> ();
  venus = GameObject.Find ("Venus_GR").GetComponent <Ctrl_Venus_GR> ();
  earth = GameObject.Find ("Earth_GR").GetComponent <Ctrl_Earth_GR> ();
  moon = GameObject.Find ("Moon_GR").GetComponent <Ctrl_Moon_GR> ();
  mars = GameObject.Find ("Mars_GR").GetComponent <Ctrl_Mars_GR> ();
  jupiter = GameObject.Find ("Jupiter_GR").GetComponent <Ctrl_Jupiter_GR> ();
  saturn = GameObject.Find ("Saturn_GR").GetComponent <Ctrl_Saturn_GR> ();
  uranus = GameObject.Find ("Uranus_GR").GetComponent <Ctrl_Uranus_GR> ();
  neptune = GameObject.Find ("Neptune_GR").GetComponent <Ctrl_Neptune_GR> ();
  
  // OOR
  isActivated_OOR_Sun.SetActive(false);		
  // The markers start hidden, and Update controls them from the first frame on.
  isActivated_OOR_Moon.SetActive(false);
  isActivated_OOR_Venus.SetActive(false);
  isActivated_OOR_Mars.SetActive(false);
  isActivated_OOR_Mercury.SetActive(false);
  isActivated_OOR_Jupiter.SetActive(false);
  isActivated_OOR_Saturn.SetActive(false);
  isActivated_OOR_Uranus.SetActive(false);
  isActivated_OOR_Neptune.SetActive(false);

  // Every slot starts at 0, which also discards any values set in the inspector.
  for (int u = 0; u < unitSN.Length; u++)
  {
   unitSN[u] = 0;
   unitSI[u] = 0;
  }
  
  viewNum = 1;														
  
  // For click sound
  clickSoundSource = gameObject.AddComponent<AudioSource>();
  // The click plays at 0.22 volume and the booster at full volume.
  clickSoundSource.clip = clickSoundClip;
  clickSoundSource.volume = 0.22f;

  boosterSoundSource = gameObject.AddComponent<AudioSource>();
  boosterSoundSource.clip = boosterSoundClip;
  boosterSoundSource.volume = 1.0f;

  warringPlanets = 0;

  // The styles must exist before OnGUI runs, and Start runs before the first OnGUI call.
  Init_GUI();

  // For colony war
  colonyWarOn = 0;
  
  // For initial HomeButton
  image_HomeButtonSelected = image_HomeButtonPressed;
  
  // For gui size
  sizeUnitsButton = Screen.width / 15;
  // Integer division before conversion to float: a 1920-pixel-wide screen gives 128 for both unit
  // sizes and 96 for the planet buttons.
  sizeShowUnits = Screen.width / 15;
  sizePlanetButton = Screen.width / 20;
 }

 /// <summary>
 /// Slide-in animation for the unit panel, run at the start of every OnGUI call. Outside view 0, or
 /// while Earth rocket production is on, the offsets snap back off-screen. In view 0 with
 /// production off, x moves right by 35 and y by 28 per call until each passes 0. On a 1920x1080
 /// screen, x starts at -960 and stops at 20 after 28 steps, and y starts at 1404 and stops at -24
 /// after 51 steps. OnGUI runs several times per frame, so the speed depends on the GUI event
 /// count, not on time.
 /// </summary>
 void PlanetInfoPosition ()
 {
  if (view.viewPosition != 0 || earth.signal_RocketProductionOn == 1)
  {
   xPos_Units = Screen.width * -0.5f;
   yPos_Buttons = Screen.height * 1.3f;
  }
  
  if (view.viewPosition == 0 && earth.signal_RocketProductionOn == 0)
  {	
   if (xPos_Units < 0)
   {
    xPos_Units = xPos_Units + 35;
   }
   
   if (yPos_Buttons > 0)
   {
    yPos_Buttons = yPos_Buttons - 28;
   }
  }
 }
 
 /// <summary>
 /// Builds every cached GUIStyle once. Sizes scale with Screen.height by integer division; at 1080
 /// pixels, the warning, colony, unit name and unit info styles get 33, the unit count labels 30,
 /// and the notice and planet styles 27. The warning and count styles get no colour here, because
 /// WarningSignals and the unit grid recolour them on every call.
 /// </summary>
 void Init_GUI ()
 {
  // Information GUISkin
  styleInfo = new GUIStyle();
  styleInfo.richText = true;
  styleInfo.fontSize = Screen.height / 32;
  styleInfo.fontStyle = FontStyle.Bold;
  styleInfo.normal.textColor = Color.green;
  
  // Warning GUISkin
  styleIncoming = new GUIStyle();
  styleIncoming.richText = true;
  styleIncoming.fontSize = Screen.height / 32;
  styleIncoming.fontStyle = FontStyle.Bold;
  
  styleAlien = new GUIStyle();
  styleAlien.richText = true;
  styleAlien.fontSize = Screen.height / 32;
  styleAlien.fontStyle = FontStyle.Bold;
  
  styleNuclear = new GUIStyle();
  styleNuclear.richText = true;
  styleNuclear.fontSize = Screen.height / 32;
  styleNuclear.fontStyle = FontStyle.Bold;
  
  styleColonyRuin = new GUIStyle();
  styleColonyRuin.richText = true;
  styleColonyRuin.fontSize = Screen.height / 32;
  styleColonyRuin.fontStyle = FontStyle.Bold;
  
  // Colony Assert
  styleColonyAssert = new GUIStyle();
  styleColonyAssert.richText = true;
  styleColonyAssert.fontSize = Screen.height / 32;
  styleColonyAssert.fontStyle = FontStyle.Bold;
  
  // Units selection GUIStyle
  styleUnitName = new GUIStyle();
  styleUnitName.richText = true;
  styleUnitName.fontSize = Screen.height / 32;
  styleUnitName.fontStyle = FontStyle.Bold;
  styleUnitName.normal.textColor = Color.white;
  
  styleUnitNamePrepared = new GUIStyle();
  styleUnitNamePrepared.richText = true;
  styleUnitNamePrepared.fontSize = Screen.height / 32;
  styleUnitNamePrepared.fontStyle = FontStyle.Bold;
  styleUnitNamePrepared.normal.textColor = Color.white;
  
  styleUnitInfo = new GUIStyle();									
  styleUnitInfo.richText = true;
  styleUnitInfo.fontSize = Screen.height / 32;
  styleUnitInfo.fontStyle = FontStyle.Bold;
  styleUnitInfo.normal.textColor = Color.white;
  
  // Add Unit GUIStyle
  styleAddEvent = new GUIStyle();
  styleAddEvent.richText = true;
  styleAddEvent.fontSize = Screen.height / 40;
  styleAddEvent.fontStyle = FontStyle.Bold;
  styleAddEvent.normal.textColor = Color.green;
  
  styleSatellite = new GUIStyle();									
  styleSatellite.richText = true;
  styleSatellite.fontSize = Screen.height / 35;
  styleSatellite.fontStyle = FontStyle.BoldAndItalic;
  
  styleNuclearMissile = new GUIStyle();
  styleNuclearMissile.richText = true;
  styleNuclearMissile.fontSize = Screen.height / 35;
  styleNuclearMissile.fontStyle = FontStyle.BoldAndItalic;
  
  styleDetector = new GUIStyle ();
  styleDetector.richText = true;
  styleDetector.fontSize = Screen.height / 35;
  styleDetector.fontStyle = FontStyle.BoldAndItalic;
  
  styleTransporter = new GUIStyle ();
  styleTransporter.richText = true;
  styleTransporter.fontSize = Screen.height / 35;
  styleTransporter.fontStyle = FontStyle.BoldAndItalic;
  
  styleMultipleRocket = new GUIStyle ();
  styleMultipleRocket.richText = true;
  styleMultipleRocket.fontSize = Screen.height / 35;
  styleMultipleRocket.fontStyle = FontStyle.BoldAndItalic;
  
  styleDispersionProjectile = new GUIStyle ();
  styleDispersionProjectile.richText = true;
  styleDispersionProjectile.fontSize = Screen.height / 35;
  styleDispersionProjectile.fontStyle = FontStyle.BoldAndItalic;
  
  styleLaserGun = new GUIStyle ();
  styleLaserGun.richText = true;
  styleLaserGun.fontSize = Screen.height / 35;
  styleLaserGun.fontStyle = FontStyle.BoldAndItalic;
  
  styleSpaceFleet = new GUIStyle ();
  styleSpaceFleet.richText = true;
  styleSpaceFleet.fontSize = Screen.height / 35;
  styleSpaceFleet.fontStyle = FontStyle.BoldAndItalic;
  
  styleSpaceBattleship = new GUIStyle();
  styleSpaceBattleship.richText = true;
  styleSpaceBattleship.fontSize = Screen.height / 35;
  styleSpaceBattleship.fontStyle = FontStyle.BoldAndItalic;
  
  styleMoon = new GUIStyle();
  styleMoon.richText = true;
  styleMoon.fontSize = Screen.height / 40;
  styleMoon.fontStyle = FontStyle.BoldAndItalic;
  styleMoon.normal.textColor = Color.white;
  
  styleVenus = new GUIStyle();
  styleVenus.richText = true;
  styleVenus.fontSize = Screen.height / 40;
  styleVenus.fontStyle = FontStyle.BoldAndItalic;
  styleVenus.normal.textColor = Color.white;
  
  styleMars = new GUIStyle();
  styleMars.richText = true;
  styleMars.fontSize = Screen.height / 40;
  styleMars.fontStyle = FontStyle.BoldAndItalic;
  styleMars.normal.textColor = Color.white;
  
  styleMercury = new GUIStyle();
  styleMercury.richText = true;
  styleMercury.fontSize = Screen.height / 40;
  styleMercury.fontStyle = FontStyle.BoldAndItalic;
  styleMercury.normal.textColor = Color.white;
  
  styleJupiter = new GUIStyle();
  styleJupiter.richText = true;
  styleJupiter.fontSize = Screen.height / 40;
  styleJupiter.fontStyle = FontStyle.BoldAndItalic;
  styleJupiter.normal.textColor = Color.white;
  
  styleSaturn = new GUIStyle();
  styleSaturn.richText = true;
  styleSaturn.fontSize = Screen.height / 40;
  styleSaturn.fontStyle = FontStyle.BoldAndItalic;
  styleSaturn.normal.textColor = Color.white;
  
  styleUranus = new GUIStyle();
  styleUranus.richText = true;
  styleUranus.fontSize = Screen.height / 40;
  styleUranus.fontStyle = FontStyle.BoldAndItalic;
  styleUranus.normal.textColor = Color.white;
  
  styleNeptune = new GUIStyle();
  styleNeptune.richText = true;
  styleNeptune.fontSize = Screen.height / 40;
  styleNeptune.fontStyle = FontStyle.BoldAndItalic;
  styleNeptune.normal.textColor = Color.white;
 }

 /// <summary>
 /// Draws up to four fading red warning texts. A request sets its alpha to 1, the alpha then falls
 /// by 0.002 per GUI call, about 500 calls from full to gone, and the text is drawn while it stays
 /// above 0. Requests also cancel other fades: the alien invasion clears all three others, the
 /// nuclear warning clears incoming and colony ruin, and colony ruin clears nuclear and incoming.
 /// Incoming and nuclear cannot start while the colony notice fades, and incoming also waits for
 /// the nuclear fade to end.
 /// </summary>
 void WarningSignals ()
 {
  // The colour is rebuilt from the alpha before this call updates it, so each label draws at the
  // level reached on the previous call. A new request therefore becomes visible on the next call.
  styleIncoming.normal.textColor = new Color (255, 0, 0, alphaIncoming);
  GUIContent textSizeIncomingAsteroid = new GUIContent(lang.selStr_IncomingAsteroid);
  Vector2 textSizeIncoming = styleIncoming.CalcSize(textSizeIncomingAsteroid);
  
  // Skipped while a nuclear warning is still visible or the colony notice alpha is nonzero.
  if (signal_IncomingAsteroids == 1 && alphaNuclear <= 0 && alphaColonyAssert == 0)
  {
   alphaIncoming = 1f;
  }
  
  if (alphaIncoming > 0)
  {
   alphaIncoming -= 0.002f;
   // The request is cleared on both paths, so a request blocked by another fade is dropped rather
   // than queued.
   signal_IncomingAsteroids = 0;
  }
  
  else
  {
   signal_IncomingAsteroids = 0;
  }
  
  if (alphaIncoming > 0)
  {
   // Centred horizontally from the measured text width, at 4/10 of the screen height. For example,
   // 400 pixels of text on a 1920-pixel screen starts at x 760.
   GUI.Label (new Rect (Screen.width / 2 - textSizeIncoming.x / 2, Screen.height * 4 / 10, 200, 100), lang.selStr_IncomingAsteroid, styleIncoming);
  }
  
  styleAlien.normal.textColor = new Color (255, 0, 0, alphaAlienInvasion);
  GUIContent textSizeAlienInvasion = new GUIContent(lang.selStr_AlienInvasion);
  Vector2 textSizeAlien = styleIncoming.CalcSize(textSizeAlienInvasion);

  // The alien invasion has top priority: it always restarts and clears the other three fades, even
  // in the middle of a fade.
  if (signal_AlienInvasion == 1)
  {
   alphaAlienInvasion = 1f;
   alphaNuclear = 0f;
   alphaIncoming = 0f;
   alphaColonyRuin = 0f;
  }
  
  if (alphaAlienInvasion > 0)
  {
   alphaAlienInvasion -= 0.002f;
   signal_AlienInvasion = 0;
  }
  
  else
  {
   signal_AlienInvasion = 0;
  }
  
  if (alphaAlienInvasion > 0)
  {
   GUI.Label (new Rect (Screen.width / 2 - textSizeAlien.x / 2, Screen.height * 4 / 10, 200, 100), lang.selStr_AlienInvasion, styleAlien);
  }
  
  styleNuclear.normal.textColor = new Color (255, 0, 0, alphaNuclear);
  GUIContent textSizeWarningEnemyAttack = new GUIContent(lang.selStr_WarningEnemyAttack);
  Vector2 textSizeNuclear = styleNuclear.CalcSize(textSizeWarningEnemyAttack);
  
  // Blocked only by the colony notice. It restarts a running nuclear fade and clears the incoming
  // and colony ruin fades.
  if (signal_WarningNuclear == 1 && alphaColonyAssert == 0)
  {
   alphaNuclear = 1f;
   alphaIncoming = 0f;
   alphaColonyRuin = 0f;
  }
  
  if (alphaNuclear > 0)
  {	
   alphaNuclear -= 0.002f;
   signal_WarningNuclear = 0;
  }
  
  else
  {
   signal_WarningNuclear = 0;
  }
  
  if (alphaNuclear > 0)
  {
   // Drawn higher, at 3/10 of the height, sharing that row with the colony ruin text, while the
   // incoming and alien texts use 4/10.
   GUI.Label (new Rect (Screen.width / 2 - textSizeNuclear.x / 2, Screen.height * 3 / 10, 200, 100), lang.selStr_WarningEnemyAttack, styleNuclear);
  }
  
  styleColonyRuin.normal.textColor = new Color (255, 0, 0, alphaColonyRuin);
  // str_ColonyRuin is a public field that this class never assigns, so the text is whatever value
  // it last received.
  GUIContent textSizeColonyRuin = new GUIContent(str_ColonyRuin);
  Vector2 textSizeColoy = styleColonyRuin.CalcSize(textSizeColonyRuin);
  
  // Unlike the other requests, this one cannot restart its own fade, so a second request while the
  // text is visible is dropped.
  if (signal_ColonyRuin == 1 && alphaColonyRuin <= 0)
  {
   alphaColonyRuin = 1f;
   alphaNuclear = 0f;
   alphaIncoming = 0f;
  }
  
  if (alphaColonyRuin > 0)
  {
   alphaColonyRuin -= 0.002f;
   signal_ColonyRuin = 0;
  }
  
  else
  {
   signal_ColonyRuin = 0;
  }
  
  if (alphaColonyRuin > 0)
  {
   GUI.Label (new Rect (Screen.width / 2 - textSizeColoy.x / 2, Screen.height * 3 / 10, 200, 100), str_ColonyRuin, styleColonyRuin);
  }
 }

 /// <summary>
 /// Fades the colony notice by 0.002 per GUI call while the mission runs. It has no request flag:
 /// assigning alphaColonyAssert and str_ColonyAssert starts the fade, and the label is drawn on
 /// every call, fully transparent once the alpha reaches 0. The alpha is clamped to exactly 0
 /// because WarningSignals tests it with == 0 before starting the incoming and nuclear warnings,
 /// and a float stepping down by 0.002 can pass slightly below 0.
 /// </summary>
 void ColonyAssert ()
 {
  styleColonyAssert.normal.textColor = new Color (255, 0, 0, alphaColonyAssert);
  GUIContent textSizeColonyAssert = new GUIContent(str_ColonyAssert);
  Vector2 textSizeColoyAssert = styleColonyAssert.CalcSize(textSizeColonyAssert);
  if (missionManager.missionEnded == 0)
  {
   if (alphaColonyAssert > 0)
   {
    alphaColonyAssert -= 0.002f;
   }
   else
   {
    alphaColonyAssert = 0f;
   }
   GUI.Label (new Rect (Screen.width / 2 - textSizeColoyAssert.x / 2, Screen.height * 4 / 10, Screen.width / 3, Screen.height / 10), str_ColonyAssert, styleColonyAssert); 
  }
 }

 // Warning Based Function
 void OnGUI ()
 {
  // For appearing animation
  PlanetInfoPosition ();
  
  // For warning part
  str_AddEventNuclear = lang.str_AddEventNuclear;
  // Localized notice strings are copied from lang on every call, so a language switch shows on the
  // next GUI event. The slide offsets were advanced just above, before anything that uses them is
  // drawn.
  str_AddEventDetector = lang.str_AddEventDetector;
  str_AddEventTransporter = lang.str_AddEventTransporter;
  str_AddEventMultiple = lang.str_AddEventMultiple;
  str_AddEventDispersion = lang.str_AddEventDispersion;
  str_AddEventLaser = lang.str_AddEventLaser;
  str_AddEventInterceptor = lang.str_AddEventInterceptor;
  str_AddEventBattleship = lang.str_AddEventBattleship;
  str_AddEventMoonColony = lang.str_AddEventMoonColony;
  str_AddEventVenusColony = lang.str_AddEventVenusColony;
  str_AddEventMarsColony = lang.str_AddEventMarsColony;
  str_AddEventMercuryColony = lang.str_AddEventMercuryColony;
  str_AddEventSolarPower = lang.str_AddEventSolarPower;

  // Measured on every call, even when the labels are not drawn, to centre the unit name and
  // velocity shown in the Dcs view.
  GUIContent textSizeUnitSelectButton = new GUIContent (unitName);
  Vector2 textSizeUnits = styleUnitName.CalcSize (textSizeUnitSelectButton);
  
  GUIContent textSizeUnitVelo = new GUIContent (unitVelocity.ToString () + "km/s");
  Vector2 textSizeUVelo = styleUnitInfo.CalcSize (textSizeUnitVelo);
  
  // Everything below draws only while the mission runs. At mission end the HUD, warnings and
  // buttons all disappear, although the slide offsets above keep updating.
  if (missionManager.missionEnded == 0)
  {
   // For aim point position
   if (view.viewPosition == 0 && !missionClientUI.menuOn)
   {	
    // WorldToScreenPoint measures y from the bottom, while GUI rects measure from the top, hence
    // Screen.height - y. Subtracting height/70 centres the height/35 marker; at 1080 pixels the
    // marker is 30 wide and offset by 15.
    pos_AimPoint = Camera.main.WorldToScreenPoint (aimPoint.position);
    GUI.DrawTexture ( new Rect (pos_AimPoint.x - Screen.height/70, Screen.height - pos_AimPoint.y - Screen.height/70, Screen.height/35, Screen.height/35), image_AimPoint, ScaleMode.StretchToFill, true, 0);
   }
   
   // Show Warning Signal
   WarningSignals ();
   
   // Show Alpha Colony Signals
   ColonyAssert ();
   
   // Send adding events to showing part
   ShowUnitAddingEvents ();
   
   // Notice
   if (tutorial.tutorialProcess == 4 && view.viewPosition == 0)
   {
    // Tutorial step 4 hint: a gold star in the middle of the screen in view 0.
    GUI.Label (new Rect (Screen.width * 5 / 10, Screen.height * 4 / 10, Screen.height / 9, Screen.height / 9), image_GoldStar);
   }
   
   // Home button change
   if (view.viewPosition == 0)
   {
    image_HomeButtonSelected = image_HomeButton;
   }
   
   else
   {
    image_HomeButtonSelected = image_HomeButtonPressed;
   }
   
   // Show Star button
   if (colonyWarOn == 0)
   {
    // Star (home) button, hidden during a colony war. From any other view it returns to view 0.
    // From view 0 with production off it enters the Dcs view, and RegisteredNumber points viewNum
    // at the lowest registered unit ID. From view 0 with production on it stays in view 0.
    // Production is then switched off and every range object reactivated, and a click at tutorial
    // step 3 advances it to 4. The H key in Update repeats this logic.
    if (GUI.Button (new Rect (Screen.width * 8 / 10 + Screen.height / 24, Screen.height * 6 / 10 - 2, Screen.height / 9, Screen.height / 9), image_HomeButtonSelected, new GUIStyle()))
    { 
     colonyWarOn = 0;
     
     if (view.viewPosition != 0)
     {
      view.viewPosition = 0;
     }
     
     else if (view.viewPosition == 0 && earth.signal_RocketProductionOn == 0)
     {
      view.viewPosition = CameraView.Dcs;
      RegisteredNumber ();
     }
     
     else if (earth.signal_RocketProductionOn == 1)
     {
      view.viewPosition = 0;
     }
     
     else
     {
      view.viewPosition = CameraView.Dcs;
     }

     // Cleared only after the branch above, so the branch sees production as it was before the
     // click.
     earth.signal_RocketProductionOn = 0;
     
     rangeSUN.SetActive (true);
     rangeMER.SetActive (true);
     rangeVEN.SetActive (true);
     rangeEAR.SetActive (true);
     rangeMOO.SetActive (true);
     rangeMAR.SetActive (true);
     rangeJUP.SetActive (true);
     rangeSAT.SetActive (true);
     rangeURA.SetActive (true);
     rangeNEP.SetActive (true);
     
     if (tutorial.tutorialProcess == 3)
     {
      tutorial.tutorialProcess = 4;
     }
    }
    
    // Notice
    if (tutorial.tutorialProcess == 3 && view.viewPosition == 1)
    {
     // Step 3 hint over the star button, drawn only while view.viewPosition is 1.
     GUI.Label (new Rect (Screen.width * 8 / 10 + Screen.height / 24, Screen.height * 6 / 10 - 2, Screen.height / 9, Screen.height / 9), image_GoldStar);
    }
   }
   
   // Show Unit Name
   if (view.viewPosition == CameraView.Dcs)
   {
    // The Dcs view shows unitName and the speed near the top of the screen, at 4/20 and 5/20 of
    // the height.
    GUI.Label (new Rect (Screen.width / 2 - textSizeUnits.x / 2, Screen.height * 4 / 20, Screen.width / 15, Screen.height/10), unitName, styleUnitName);
    GUI.Label (new Rect (Screen.width / 2 - textSizeUVelo.x / 2, Screen.height * 5 / 20, Screen.width / 15, Screen.height/10), unitVelocity.ToString () + " km/s", styleUnitInfo);
   }
   
   // Show Unit Selection Button
   UnitsSelectButtonClick ();
   
   // Show Planet Buttons
   PlanetButtonClick ();
  }
 }
 
 ///////////////////
 // Single Events //
 ///////////////////
 void UnitsSelectButtonClick ()
 {
  // Unit panel: it runs in view 0 and the Dcs view, but draws only in view 0 with production off,
  // and its buttons also need the menu closed. Every unit button follows one pattern: a click
  // selects that unit only if stock remains, always clears all other selections and the launch
  // request, and plays the click. Its count label is then red at 0 stock, green when selected and
  // white otherwise. Buttons sit on a grid of width/15 cells plus one pixel per column or row,
  // offset by the sliding xPos_Units.
  if (view.viewPosition == 0 || view.viewPosition == CameraView.Dcs)
  {
   if (earth.signal_RocketProductionOn == 0)
   {
    // This style is rebuilt on every call and sized at height/20 for the heading readout.
    GUIStyle styleRemain = new GUIStyle ();
    styleRemain.richText = true;
    styleRemain.fontSize = Screen.height / 20;
    styleRemain.fontStyle = FontStyle.Bold;
    styleRemain.normal.textColor = Color.white;
    if (view.viewPosition == 0)
    {
     // Launcher heading readout: 360 minus the truncated z rotation. For example, eulerAngles.z of
     // 30.7 shows 330, and a z of 0 shows 360.
     GUI.Label (new Rect (Screen.width * 8 / 10 + Screen.height / 35, Screen.height * 29 / 40, Screen.height / 15, Screen.height / 15), (360 - (int)launcher.eulerAngles.z).ToString (), styleRemain);
    
     GUIContent textSizeUnitPrepared = new GUIContent (preparedUnitName);
     Vector2 textSizeUnitsPrepared = styleUnitNamePrepared.CalcSize (textSizeUnitPrepared);
     GUI.Label (new Rect (Screen.width / 2 - textSizeUnitsPrepared.x / 2, Screen.height * 4 / 20, Screen.width / 15, Screen.height/10), preparedUnitName, styleUnitNamePrepared);
    }
   }
   
   if (view.viewPosition == 0 && !missionClientUI.menuOn && earth.signal_RocketProductionOn == 0)
   { 
    // Satellite
    if (GUI.Button (new Rect (xPos_Units + Screen.width / 15 + 1, Screen.height / 10, sizeUnitsButton, sizeUnitsButton), image_SatelliteButton, new GUIStyle()))
    {
     // A click with zero stock still clears every other selection and the pending launch, so
     // nothing stays armed. The Satellite is the only unit that turns the out-of-range markers on,
     // and its click moves the tutorial from step 0 to 1.
     if (numSatellite > 0)
     {
      signal_SatelliteOn = 1;
     }
     signal_NuclearMissileOn = 0;
     signal_DetectorOn = 0;
     signal_TransporterOn = 0;   
     signal_MultipleRocketOn = 0;
     signal_DispersionProjectileOn = 0;
     signal_LaserGunOn = 0;
     signal_SpaceFleetOn = 0;
     signal_SpaceBattleshipOn = 0;
     
     signal_RocketLaunchOn = 0;
     signal_OOR = 1;
     
     ButtonClickSound ();
     
     // Notice
     if (tutorial.tutorialProcess == 0)
     {
      tutorial.tutorialProcess = 1;
     }
    }
    
    // Notice
    if (tutorial.tutorialProcess == 0)
    {
     // Tutorial step 0 hint: a gold star over the Satellite button.
     GUI.Label (new Rect (xPos_Units + Screen.width / 15 + 1, Screen.height / 10, sizeUnitsButton, sizeUnitsButton), image_GoldStar);
    }
    
    if (numSatellite == 0)
    {
     styleSatellite.normal.textColor = Color.red;
     // preparedUnitName is cleared only if it still names this unit, so drawing one unit's label
     // never wipes another unit's text. The same check repeats for every unit below.
     if (preparedUnitName == "Satellite Rocket prepared")
     {
      preparedUnitName = string.Empty;
     }
    }
    
    if (numSatellite > 0)
    {
     if (signal_SatelliteOn == 1)
     {
      styleSatellite.normal.textColor = Color.green;
      preparedUnitName = "Satellite Rocket prepared";
     }
     
     else
     {
      styleSatellite.normal.textColor = Color.white;
      if (preparedUnitName == "Satellite Rocket prepared")
      {
       preparedUnitName = string.Empty;
      }
     }
    }
    
    // Stock count drawn over the button in the colour chosen above. For example, the starting 3
    // satellites show a white 3 that turns green once selected.
    GUI.Label (new Rect (xPos_Units + Screen.width / 15 + 1, Screen.height / 10, sizeUnitsButton, sizeUnitsButton), numSatellite.ToString (), styleSatellite);
    
    // Nuclear Missile
    if (signal_NuclearMissileIsAvailable == 1)	
    {
     if (GUI.Button(new Rect (xPos_Units + Screen.width * 2 / 15 + 2, Screen.height / 10, sizeUnitsButton, sizeUnitsButton),image_NuclearMissileButton, new GUIStyle()))
     {
      if (numNuclearMissile > 0)
      {
       signal_NuclearMissileOn = 1;
      }
      signal_SatelliteOn = 0;
      signal_DetectorOn = 0;
      signal_TransporterOn = 0;
      signal_MultipleRocketOn = 0;
      signal_DispersionProjectileOn = 0;
      signal_LaserGunOn = 0;
      signal_SpaceFleetOn = 0;
      signal_SpaceBattleshipOn = 0;
      
      signal_RocketLaunchOn = 0;
      signal_OOR = 0;
      
      // Unlike the Satellite, this click also clears the destination choice and resets the target
      // label. A new nuclear launch therefore uses the unguided prefab until a destination is
      // picked again.
      signal_MoonDestinationSelected = 0;
      signal_VenusDestinationSelected = 0;
      signal_MarsDestinationSelected = 0;
      signal_MercuryDestinationSelected = 0;
      targetPlanet = lang.selStr_SpecialOps;
      
      ButtonClickSound ();
     }
     
     if (numNuclearMissile == 0)
     {
      styleNuclearMissile.normal.textColor = Color.red;
      if (preparedUnitName == "Nuclear Missile prepared")
      {
       preparedUnitName = string.Empty;
      }
     }
     
     if (numNuclearMissile > 0)
     {
      if (signal_NuclearMissileOn == 1)
      {
       styleNuclearMissile.normal.textColor = Color.green;
       preparedUnitName = "Nuclear Missile prepared";
      }
      
      else
      {
       styleNuclearMissile.normal.textColor = Color.white;
       if (preparedUnitName == "Nuclear Missile prepared")
       {
        preparedUnitName = string.Empty;
       }
      }
     }
     GUI.Label (new Rect (xPos_Units + Screen.width * 2 / 15 + 2, Screen.height / 10, sizeUnitsButton, sizeUnitsButton), numNuclearMissile.ToString (), styleNuclearMissile);
    }
    
    // Space Detector
    if (signal_DetectorIsAvailable == 1)	
    {
     if (GUI.Button (new Rect (xPos_Units + Screen.width * 3 / 15 + 3, Screen.height / 10, sizeUnitsButton, sizeUnitsButton),image_DetectorButton, new GUIStyle()))
     {
      if (numDetector > 0)
      {
       signal_DetectorOn = 1;
      }
      signal_NuclearMissileOn = 0;
      signal_SatelliteOn = 0;
      signal_TransporterOn = 0;
      signal_MultipleRocketOn = 0;
      signal_DispersionProjectileOn = 0;
      signal_LaserGunOn = 0;
      signal_SpaceFleetOn = 0;
      signal_SpaceBattleshipOn = 0;
      
      // Detector launches ignore destinations, so this click leaves the destination flags alone.
      signal_RocketLaunchOn = 0;
      signal_OOR = 0;
      
      ButtonClickSound ();
     }
     
     if (numDetector == 0)
     {
      styleDetector.normal.textColor = Color.red;
      if (preparedUnitName == "Space Detector prepared")
      {
       preparedUnitName = string.Empty;
      }
     }
     
     if (numDetector > 0)
     {
      if (signal_DetectorOn == 1)
      {
       styleDetector.normal.textColor = Color.green;
       preparedUnitName = "Space Detector prepared"; 
      }
      
      else
      {
       styleDetector.normal.textColor = Color.white;
       if (preparedUnitName == "Space Detector prepared")
       {
        preparedUnitName = string.Empty;
       }
      }
     }
     
     GUI.Label (new Rect (xPos_Units + Screen.width * 3 / 15 + 3, Screen.height / 10, sizeUnitsButton, sizeUnitsButton), numDetector.ToString (), styleDetector);
    }
    
    // Cargo Transporter
    if (signal_TransporterIsAvailable == 1)	
    {
     if (GUI.Button (new Rect (xPos_Units + Screen.width * 4 / 15 + 4, Screen.height / 10, sizeUnitsButton, sizeUnitsButton),image_TransporterButton, new GUIStyle()))
     {
      if (numTransporter > 0)
      {
       signal_TransporterOn = 1;
      }
      signal_DetectorOn = 0;
      signal_NuclearMissileOn = 0;
      signal_SatelliteOn = 0;
      signal_MultipleRocketOn = 0;
      signal_DispersionProjectileOn = 0;
      signal_LaserGunOn = 0;
      signal_SpaceFleetOn = 0;
      signal_SpaceBattleshipOn = 0;
      
      signal_RocketLaunchOn = 0;
      signal_OOR = 0;
      
      // The transporter resets its entry label and the destinations but keeps the cargo choice
      // from earlier use.
      entryPlanet = lang.selStr_SpecialOps;
      signal_MoonDestinationSelected = 0;
      signal_VenusDestinationSelected = 0;
      signal_MarsDestinationSelected = 0;
      signal_MercuryDestinationSelected = 0;
      
      ButtonClickSound ();
     }
     
     if (numTransporter == 0)
     {
      styleTransporter.normal.textColor = Color.red;
      if (preparedUnitName == "Transport Cargo Rocket prepared")
      {
       preparedUnitName = string.Empty;
      }
     }
     
     if (numTransporter > 0)
     {
      if (signal_TransporterOn == 1)
      {
       styleTransporter.normal.textColor = Color.green;
       preparedUnitName = "Transport Cargo Rocket prepared";
      }
      
      else
      {
       styleTransporter.normal.textColor = Color.white;
       if (preparedUnitName == "Transport Cargo Rocket prepared")
       {
        preparedUnitName = string.Empty;
       }
      }
     }
     
     GUI.Label (new Rect (xPos_Units + Screen.width * 4 / 15 + 4, Screen.height / 10, sizeUnitsButton, sizeUnitsButton), numTransporter.ToString (), styleTransporter);
    }
    
    // Multiple Rocket
    if (signal_MultipleRocketIsAvailable == 1)	
    {
     // Second row, first column: y is height/10 plus one cell of width/15 + 1, so 108 + 129 = 237
     // on a 1920x1080 screen.
     if (GUI.Button (new Rect (xPos_Units + Screen.width / 15 + 1, Screen.height / 10 + Screen.width / 15 + 1, sizeUnitsButton, sizeUnitsButton),image_MultipleRocketButton, new GUIStyle()))
     {
      if (numMultipleRocket > 0)
      {
       signal_MultipleRocketOn = 1;
      }
      signal_DispersionProjectileOn = 0;
      signal_LaserGunOn = 0;
      signal_SpaceFleetOn = 0;
      signal_SpaceBattleshipOn = 0;
      signal_TransporterOn = 0;
      signal_DetectorOn = 0;
      signal_NuclearMissileOn = 0;
      signal_SatelliteOn = 0;
      
      signal_RocketLaunchOn = 0;
      signal_OOR = 0;
      
      ButtonClickSound ();
     }
     
     if (numMultipleRocket == 0)
     {
      styleMultipleRocket.normal.textColor = Color.red;
      if (preparedUnitName == "Multiple Rocket prepared")
      {
       preparedUnitName = string.Empty;
      }
     }
     
     if (numMultipleRocket > 0)
     {
      if (signal_MultipleRocketOn == 1)
      {
       styleMultipleRocket.normal.textColor = Color.green;
       preparedUnitName = "Multiple Rocket prepared";
      }
      
      else
      {
       styleMultipleRocket.normal.textColor = Color.white;
       if (preparedUnitName == "Multiple Rocket prepared")
       {
        preparedUnitName = string.Empty;
       }
      }
     } 
     
     GUI.Label (new Rect (xPos_Units + Screen.width / 15 + 1, Screen.height / 10 + Screen.width / 15 + 1, sizeUnitsButton, sizeUnitsButton), numMultipleRocket.ToString (), styleMultipleRocket);
    }
    
    // Dispersion Projectile
    if (signal_JUPAvail == 1)	
    {
     // Shown once signal_JUPAvail is 1; signal_DispersionProjectileIsAvailable is not checked
     // here.
     if (GUI.Button (new Rect (xPos_Units + Screen.width * 2 / 15 + 2, Screen.height / 10 + Screen.width / 15 + 1, sizeUnitsButton, sizeUnitsButton),image_DispersionProjectileButton, new GUIStyle()))
     {
      if (numDispersionProjectile > 0)
      {
       signal_DispersionProjectileOn = 1;
      }
      signal_MultipleRocketOn = 0;
      signal_LaserGunOn = 0;
      signal_SpaceFleetOn = 0;
      signal_SpaceBattleshipOn = 0;
      signal_TransporterOn = 0;
      signal_DetectorOn = 0;
      signal_NuclearMissileOn = 0;
      signal_SatelliteOn = 0;
      
      signal_RocketLaunchOn = 0;
      signal_OOR = 0;
      
      ButtonClickSound ();
     }
     
     if (numDispersionProjectile == 0)
     {
      styleDispersionProjectile.normal.textColor = Color.red;
      if (preparedUnitName == "Dispersion Projectile prepared")
      {
       preparedUnitName = string.Empty;
      }
     }
     
     if (numDispersionProjectile > 0)
     {
      if (signal_DispersionProjectileOn == 1)
      {
       styleDispersionProjectile.normal.textColor = Color.green;
       preparedUnitName = "Dispersion Projectile prepared";
      }
      
      else
      {
       styleDispersionProjectile.normal.textColor = Color.white;
       if (preparedUnitName == "Dispersion Projectile prepared")
       {
        preparedUnitName = string.Empty;
       }
      }
     }
     
     GUI.Label (new Rect (xPos_Units + Screen.width * 2 / 15 + 2, Screen.height / 10 + Screen.width / 15 + 1, sizeUnitsButton, sizeUnitsButton), numDispersionProjectile.ToString (), styleDispersionProjectile);
    }
    
    // Laser Gun
    if (signal_SATAvail == 1)	
    {
     // Shown once signal_SATAvail is 1; signal_LaserGunIsAvailable is not checked here.
     if (GUI.Button (new Rect (xPos_Units + Screen.width * 3 / 15 + 3, Screen.height / 10 + Screen.width / 15 + 1, sizeUnitsButton, sizeUnitsButton),image_LaserGunButton, new GUIStyle()))
     {
      if (numLaserGun > 0)
      {
       signal_LaserGunOn = 1;
      }
      signal_MultipleRocketOn = 0;
      signal_DispersionProjectileOn = 0;
      signal_SpaceFleetOn = 0;
      signal_SpaceBattleshipOn = 0;
      signal_TransporterOn = 0;
      signal_DetectorOn = 0;
      signal_NuclearMissileOn = 0;
      signal_SatelliteOn = 0;
      
      signal_RocketLaunchOn = 0;
      signal_OOR = 0;
      
      ButtonClickSound ();
     }
     
     if (numLaserGun == 0)
     {
      styleLaserGun.normal.textColor = Color.red;
      if (preparedUnitName == "Laser Gun prepared")
      {
       preparedUnitName = string.Empty;
      }
     }
     
     if (numLaserGun > 0)
     {
      if (signal_LaserGunOn == 1)
      {
       styleLaserGun.normal.textColor = Color.green;
       preparedUnitName = "Laser Gun prepared";
      }
      
      else
      {
       styleLaserGun.normal.textColor = Color.white;
       if (preparedUnitName == "Laser Gun prepared")
       {
        preparedUnitName = string.Empty;
       }
      }
     }
     
     GUI.Label (new Rect (xPos_Units + Screen.width * 3 / 15 + 3, Screen.height / 10 + Screen.width / 15 + 1, sizeUnitsButton, sizeUnitsButton), numLaserGun.ToString (), styleLaserGun);
    }
    
    // Space Interceptor
    if (signal_NuclearMissileIsAvailable == 1 && signal_DetectorIsAvailable == 1 && signal_TransporterIsAvailable == 1 && signal_JUPAvail == 1 && signal_SATAvail == 1 && signal_URAAvail == 1  && signal_NEPAvail == 1)	
    {
     // Drawing this button is what marks the Space Interceptor as available, which lets
     // UnitAddingEvent show its notice. The flag is never cleared here, even if a prerequisite
     // later drops to 0.
     signal_SpaceFleetIsAvailable = 1;
     if (GUI.Button (new Rect (xPos_Units + Screen.width / 15 + 1, Screen.height / 10 + Screen.width * 2 / 15 + 2, sizeUnitsButton, sizeUnitsButton),image_SpaceFleetButton, new GUIStyle()))
     {
      if (numSpaceFleet > 0)
      {
       signal_SpaceFleetOn = 1;
      }
      signal_SpaceBattleshipOn = 0;  
      signal_MultipleRocketOn = 0;
      signal_DispersionProjectileOn = 0;
      signal_LaserGunOn = 0;
      signal_TransporterOn = 0;
      signal_DetectorOn = 0;
      signal_NuclearMissileOn = 0;
      signal_SatelliteOn = 0;
      
      signal_RocketLaunchOn = 0;
      signal_OOR = 0;
      
      // Like the nuclear missile, an interceptor click resets the destinations and the target
      // label.
      signal_MoonDestinationSelected = 0;
      signal_VenusDestinationSelected = 0;
      signal_MarsDestinationSelected = 0;
      signal_MercuryDestinationSelected = 0;
      targetPlanet = lang.selStr_SpecialOps;

       
      ButtonClickSound ();
     }
     
     if (numSpaceFleet == 0)
     {
      styleSpaceFleet.normal.textColor = Color.red;
      if (preparedUnitName == "Space Interceptor prepared")
      {
       preparedUnitName = string.Empty;
      }
     }
     
     if (numSpaceFleet > 0)
     {
      if (signal_SpaceFleetOn == 1)
      {
       styleSpaceFleet.normal.textColor = Color.green;
       preparedUnitName = "Space Interceptor prepared";
      }
      
      else
      {
       styleSpaceFleet.normal.textColor = Color.white;
       if (preparedUnitName == "Space Interceptor prepared")
       {
        preparedUnitName = string.Empty;
       }
      }
     }
     
     GUI.Label (new Rect (xPos_Units + Screen.width / 15 + 1, Screen.height / 10 + Screen.width * 2 / 15 + 2, sizeUnitsButton, sizeUnitsButton), numSpaceFleet.ToString (), styleSpaceFleet);
    }
    
    // Space Battleship
    if (signal_NuclearMissileIsAvailable == 1 && signal_DetectorIsAvailable == 1 && signal_TransporterIsAvailable == 1 && signal_JUPAvail == 1 && signal_SATAvail == 1 && signal_URAAvail == 1 && signal_NEPAvail == 1 && moon.signal_HumanLandOnMOO == 1 && venus.signal_HumanLandOnVEN == 1 && mars.signal_HumanLandOnMAR == 1 && mercury.signal_HumanLandOnMER == 1)		
    {
     // The battleship also needs humans on all four inner bodies. Drawing its button marks it
     // available, just as the interceptor's does.
     signal_SpaceBattleshipIsAvailable = 1;
     if (GUI.Button (new Rect (xPos_Units + Screen.width * 2 / 15 + 2, Screen.height / 10 + Screen.width * 2 / 15 + 2, sizeUnitsButton, sizeUnitsButton),image_SpaceBattleshipButton, new GUIStyle()))
     {
      if (numSpaceBattleship > 0)
      {
       signal_SpaceBattleshipOn = 1;
      }
      signal_SpaceFleetOn = 0;
      signal_MultipleRocketOn = 0;
      signal_DispersionProjectileOn = 0;
      signal_LaserGunOn = 0;
      signal_TransporterOn = 0;
      signal_DetectorOn = 0;
      signal_NuclearMissileOn = 0;
      signal_SatelliteOn = 0;
      
      signal_RocketLaunchOn = 0;
      signal_OOR = 0;
      
      signal_MoonDestinationSelected = 0;
      signal_VenusDestinationSelected = 0;
      signal_MarsDestinationSelected = 0;
      signal_MercuryDestinationSelected = 0;
      targetPlanet = lang.selStr_SpecialOps;
      
      ButtonClickSound ();
     }
     
     if (numSpaceBattleship == 0)
     {
      styleSpaceBattleship.normal.textColor = Color.red;
      if (preparedUnitName == "Space Battleship prepared")
      {
       preparedUnitName = string.Empty;
      }
     }
     
     if (numSpaceBattleship > 0)
     {
      if (signal_SpaceBattleshipOn == 1)
      {
       styleSpaceBattleship.normal.textColor = Color.green;
       preparedUnitName = "Space Battleship prepared";
      }
      
      else
      {
       styleSpaceBattleship.normal.textColor = Color.white;
       if (preparedUnitName == "Space Battleship prepared")
       {
        preparedUnitName = string.Empty;
       }
      }
     }
     
     GUI.Label (new Rect (xPos_Units + Screen.width * 2 / 15 + 2, Screen.height / 10 + Screen.width * 2 / 15 + 2, sizeUnitsButton, sizeUnitsButton), numSpaceBattleship.ToString (), styleSpaceBattleship);
    }
    
    // Planet Selection
    if (earth.signal_RocketProductionOn == 0)
    {
     // Nuclear Missile
     if (signal_NuclearMissileOn == 1 && earth.levelGuideTech >= 2)
     {
      // Destination picker for the nuclear missile, shown only at guide tech 2 or higher. It has
      // four toggle buttons in one row of width/20 cells. Clicking an unselected body selects it
      // alone and names it in the target label; clicking the selected one clears all four and
      // restores the default label. The texture is chosen after each button draws, so a click
      // shows its new image on the next GUI call.
      GUIStyle styleRemain = new GUIStyle ();
      styleRemain.richText = true;
      styleRemain.fontSize = Screen.height / 35;
      styleRemain.fontStyle = FontStyle.Bold;
      styleRemain.normal.textColor = Color.white;
      // The label sits width/42 above the buttons, which is 45 pixels on a 1920-pixel-wide screen.
      GUI.Label (new Rect (xPos_Units + Screen.width / 20, Screen.height * 5 / 10 - Screen.width/42, Screen.width / 20, Screen.width / 20), targetPlanet, styleRemain);
      if (GUI.Button (new Rect (xPos_Units + Screen.width / 20, Screen.height * 5 / 10, Screen.width / 20, Screen.width / 20), image_MoonDestination, new GUIStyle()))
      {
       if (signal_MoonDestinationSelected == 0)
       {
        signal_MoonDestinationSelected = 1;
        targetPlanet = lang.selStr_OpsToMoon;
        signal_VenusDestinationSelected = 0;
        signal_MarsDestinationSelected = 0;
        signal_MercuryDestinationSelected = 0;
       }

       else
       {
        signal_MoonDestinationSelected = 0;
        targetPlanet = lang.selStr_SpecialOps;
        signal_VenusDestinationSelected = 0;
        signal_MarsDestinationSelected = 0;
        signal_MercuryDestinationSelected = 0;
       }
       ButtonClickSound ();
      }
      
      if (signal_MoonDestinationSelected == 1)
      {
       image_MoonDestination = image_MoonDestination_Selected;
      }
      
      else
      {
       image_MoonDestination = image_MoonDestination_NotSelected;
      }
      
      if (GUI.Button (new Rect (xPos_Units + Screen.width / 20 + Screen.width / 20, Screen.height * 5 / 10, Screen.width / 20, Screen.width / 20), image_VenusDestination, new GUIStyle()))
      {
       if (signal_VenusDestinationSelected == 0)
       {
        signal_MoonDestinationSelected = 0;
        signal_VenusDestinationSelected = 1;
        targetPlanet = lang.selStr_OpsToVenus;
        signal_MarsDestinationSelected = 0;
        signal_MercuryDestinationSelected = 0;
       }

       else
       {
        signal_MoonDestinationSelected = 0;
        signal_VenusDestinationSelected = 0;
        targetPlanet = lang.selStr_SpecialOps;
        signal_MarsDestinationSelected = 0;
        signal_MercuryDestinationSelected = 0;
       }
       ButtonClickSound ();
      }
      
      if (signal_VenusDestinationSelected == 1)
      {
       image_VenusDestination = image_VenusDestination_Selected;
      }
      
      else
      {
       image_VenusDestination = image_VenusDestination_NotSelected;
      }
      
      // Mars is the third cell, offset by width/20 + 2*width/20 from xPos_Units, which is 96 + 192
      // = 288 pixels at 1920 wide.
      if (GUI.Button (new Rect (xPos_Units + Screen.width / 20 + Screen.width*2 / 20, Screen.height * 5 / 10, Screen.width / 20, Screen.width / 20), image_MarsDestination, new GUIStyle()))
      {
       if (signal_MarsDestinationSelected == 0)
       {
        signal_MoonDestinationSelected = 0;
        signal_VenusDestinationSelected = 0;
        signal_MarsDestinationSelected = 1;
        targetPlanet = lang.selStr_OpsToMars;
        signal_MercuryDestinationSelected = 0;
       }

       else
       {
        signal_MoonDestinationSelected = 0;
        signal_VenusDestinationSelected = 0;
        signal_MarsDestinationSelected = 0;
        targetPlanet = lang.selStr_SpecialOps;
        signal_MercuryDestinationSelected = 0;
       }
       ButtonClickSound ();
      }
      
      if (signal_MarsDestinationSelected == 1)
      {
       image_MarsDestination = image_MarsDestination_Selected;
      }
      
      else
      {
       image_MarsDestination = image_MarsDestination_NotSelected;
      }
      
      if (GUI.Button (new Rect (xPos_Units + Screen.width / 20 + Screen.width*3 / 20, Screen.height * 5 / 10, Screen.width / 20, Screen.width / 20), image_MercuryDestination, new GUIStyle()))
      {
       if (signal_MercuryDestinationSelected == 0)
       {
        signal_MoonDestinationSelected = 0;
        signal_VenusDestinationSelected = 0;
        signal_MarsDestinationSelected = 0;
        signal_MercuryDestinationSelected = 1;
        targetPlanet = lang.selStr_OpsToMercury;
       }

       else
       {
        signal_MoonDestinationSelected = 0;
        signal_VenusDestinationSelected = 0;
        signal_MarsDestinationSelected = 0;
        signal_MercuryDestinationSelected = 0;
        targetPlanet = lang.selStr_SpecialOps;
       }
       ButtonClickSound ();
      }
      
      if (signal_MercuryDestinationSelected == 1)
      {
       image_MercuryDestination = image_MercuryDestination_Selected;
      }
      
      else
      {
       image_MercuryDestination = image_MercuryDestination_NotSelected;
      }
     }
     
     // Cargo Trasporter
     if (signal_TransporterOn == 1)
     {
      // Transporter picker, with no guide tech requirement. It reuses the destination row and
      // flags with the T textures and adds a cargo row one cell below 6/10 of the height.
      // entryPlanet labels the destination and transportArticle the cargo.
      GUIStyle styleRemain01 = new GUIStyle ();
      styleRemain01.richText = true;
      styleRemain01.fontSize = Screen.height / 35;
      styleRemain01.fontStyle = FontStyle.Bold;
      styleRemain01.normal.textColor = Color.white;
      GUI.Label (new Rect (xPos_Units + Screen.width / 20, Screen.height * 5 / 10 - Screen.width/42, Screen.width / 20, Screen.width / 20), entryPlanet, styleRemain01);
      
      GUIStyle styleRemain02 = new GUIStyle ();
      styleRemain02.richText = true;
      styleRemain02.fontSize = Screen.height / 35;
      styleRemain02.fontStyle = FontStyle.Bold;
      styleRemain02.normal.textColor = Color.white;
      GUI.Label (new Rect (xPos_Units + Screen.width / 20, Screen.height * 6 / 10 + Screen.width/20 - Screen.width/42, Screen.width / 20, Screen.width / 20), transportArticle, styleRemain02);
      
      if (GUI.Button (new Rect (xPos_Units + Screen.width / 20, Screen.height * 5 / 10, Screen.width / 20, Screen.width / 20), image_MoonDestination, new GUIStyle()))
      {
       if (signal_MoonDestinationSelected == 0)
       {
        signal_MoonDestinationSelected = 1;
        entryPlanet = lang.selStr_EntryMoon;
        signal_VenusDestinationSelected = 0;
        signal_MarsDestinationSelected = 0;
        signal_MercuryDestinationSelected = 0;
       }

       else
       {
        signal_MoonDestinationSelected = 0;
        entryPlanet = lang.selStr_SpecialOps;
        signal_VenusDestinationSelected = 0;
        signal_MarsDestinationSelected = 0;
        signal_MercuryDestinationSelected = 0;
       }
       ButtonClickSound ();
      }
      
      if (signal_MoonDestinationSelected == 1)
      {
       image_MoonDestination = image_MoonDestinationT_Selected;
      }
      
      else
      {
       image_MoonDestination = image_MoonDestination_NotSelected;
      }
      
      if (GUI.Button (new Rect (xPos_Units + Screen.width / 20 + Screen.width / 20, Screen.height * 5 / 10, Screen.width / 20, Screen.width / 20), image_VenusDestination, new GUIStyle()))
      {
       if (signal_VenusDestinationSelected == 0)
       {
        signal_MoonDestinationSelected = 0;
        signal_VenusDestinationSelected = 1;
        entryPlanet = lang.selStr_EntryVenus;
        signal_MarsDestinationSelected = 0;
        signal_MercuryDestinationSelected = 0;
       }

       else
       {
        signal_MoonDestinationSelected = 0;
        signal_VenusDestinationSelected = 0;
        entryPlanet = lang.selStr_SpecialOps;
        signal_MarsDestinationSelected = 0;
        signal_MercuryDestinationSelected = 0;
       }
       ButtonClickSound ();
      }
      
      if (signal_VenusDestinationSelected == 1)
      {
       image_VenusDestination = image_VenusDestinationT_Selected;
      }
      
      else
      {
       image_VenusDestination = image_VenusDestination_NotSelected;
      }

      if (GUI.Button (new Rect (xPos_Units + Screen.width / 20 + Screen.width*2 / 20, Screen.height * 5 / 10, Screen.width / 20, Screen.width / 20), image_MarsDestination, new GUIStyle()))
      {
       if (signal_MarsDestinationSelected == 0)
       {
        signal_MoonDestinationSelected = 0;
        signal_VenusDestinationSelected = 0;
        signal_MarsDestinationSelected = 1;
        entryPlanet = lang.selStr_EntryMars;
        signal_MercuryDestinationSelected = 0;
       }

       else
       {
        signal_MoonDestinationSelected = 0;
        signal_VenusDestinationSelected = 0;
        signal_MarsDestinationSelected = 0;
        entryPlanet = lang.selStr_SpecialOps;
        signal_MercuryDestinationSelected = 0;
       }
       ButtonClickSound ();
      }
      if (signal_MarsDestinationSelected == 1)
      {
       image_MarsDestination = image_MarsDestinationT_Selected;
      }
      
      else
      {
       image_MarsDestination = image_MarsDestination_NotSelected;
      }
      
      if (GUI.Button (new Rect (xPos_Units + Screen.width / 20 + Screen.width*3 / 20, Screen.height * 5 / 10, Screen.width / 20, Screen.width / 20), image_MercuryDestination, new GUIStyle()))
      {
       if (signal_MercuryDestinationSelected == 0)
       {
        signal_MoonDestinationSelected = 0;
        signal_VenusDestinationSelected = 0;
        signal_MarsDestinationSelected = 0;
        signal_MercuryDestinationSelected = 1;
        entryPlanet = lang.selStr_EntryMercury;
       }

       else
       {
        signal_MoonDestinationSelected = 0;
        signal_VenusDestinationSelected = 0;
        signal_MarsDestinationSelected = 0;
        signal_MercuryDestinationSelected = 0;
        entryPlanet = lang.selStr_SpecialOps;
       }
       ButtonClickSound ();
      }
      
      if (signal_MercuryDestinationSelected == 1)
      {
       image_MercuryDestination = image_MercuryDestinationT_Selected;
      }
      
      else
      {
       image_MercuryDestination = image_MercuryDestination_NotSelected;
      }
      
      // For transport cargo array
      if (GUI.Button (new Rect (xPos_Units + Screen.width / 20, Screen.height * 6 / 10 + Screen.width/20, Screen.width / 20, Screen.width / 20), image_TransportHuman, new GUIStyle()))
      {
       // Cargo buttons only select: clicking the chosen cargo again keeps it, so the row never
       // returns to having no cargo once used. The click sound plays either way.
       if (signal_TransportHumanSelected == 0)
       {
        signal_TransportHumanSelected = 1;
        transportArticle = lang.selStr_TransHuman;
        signal_TransportRationsSelected = 0;
        signal_TransportMineralsSelected = 0;
        signal_TransportEnergyDrumSelected = 0;
        signal_TransportSpaceMarineSelected = 0;
       }
       ButtonClickSound ();
      }
      
      if (signal_TransportHumanSelected == 1)
      {
       image_TransportHuman = image_TransportHumanSelected;
      }
      
      else
      {
       image_TransportHuman = image_TransportHumanNotSelected;
      }
      
      if (GUI.Button (new Rect (xPos_Units + Screen.width / 20 + Screen.width / 20, Screen.height * 6 / 10 + Screen.width/20, Screen.width / 20, Screen.width / 20), image_TransportRations, new GUIStyle()))
      {
       if (signal_TransportRationsSelected == 0)
       {
        signal_TransportHumanSelected = 0;
        transportArticle = lang.selStr_TransRations;
        signal_TransportRationsSelected = 1;
        signal_TransportMineralsSelected = 0;
        signal_TransportEnergyDrumSelected = 0;
        signal_TransportSpaceMarineSelected = 0;
       }
       ButtonClickSound ();
      }
      
      if (signal_TransportRationsSelected == 1)
      {
       image_TransportRations = image_TransportRationsSelected;
      }
      
      else
      {
       image_TransportRations = image_TransportRationsNotSelected;
      }
      
      if (GUI.Button (new Rect (xPos_Units + Screen.width / 20 + Screen.width*2 / 20, Screen.height * 6 / 10 + Screen.width/20, Screen.width / 20, Screen.width / 20), image_TransportMinerals, new GUIStyle()))
      {
       if (signal_TransportMineralsSelected == 0)
       {
        signal_TransportHumanSelected = 0;
        transportArticle = lang.selStr_TransMinerals;
        signal_TransportRationsSelected = 0;
        signal_TransportMineralsSelected = 1;
        signal_TransportEnergyDrumSelected = 0;
        signal_TransportSpaceMarineSelected = 0;
       }
       ButtonClickSound ();
      }
      
      if (signal_TransportMineralsSelected == 1)
      {
       image_TransportMinerals = image_TransportMineralsSelected;
      }
      
      else
      {
       image_TransportMinerals = image_TransportMineralsNotSelected;
      }
      
      if (GUI.Button (new Rect (xPos_Units + Screen.width / 20 + Screen.width*3 / 20, Screen.height * 6 / 10 + Screen.width/20, Screen.width / 20, Screen.width / 20), image_TransportEnergyDrum, new GUIStyle()))
      {
       if (signal_TransportEnergyDrumSelected == 0)
       {
        signal_TransportHumanSelected = 0;
        transportArticle = lang.selStr_TransEnergyDrums;
        signal_TransportRationsSelected = 0;
        signal_TransportMineralsSelected = 0;
        signal_TransportEnergyDrumSelected = 1;
        signal_TransportSpaceMarineSelected = 0;
       }
       ButtonClickSound ();
      }
      
      if (signal_TransportEnergyDrumSelected == 1)
      {
       image_TransportEnergyDrum = image_TransportEnergyDrumSelected;
      }
      
      else
      {
       image_TransportEnergyDrum = image_TransportEnergyDrumNotSelected;
      }
      
      // The fifth cargo button extends the row one cell past the four destination columns.
      if (GUI.Button (new Rect (xPos_Units + Screen.width / 20 + Screen.width*4 / 20, Screen.height * 6 / 10 + Screen.width/20, Screen.width / 20, Screen.width / 20), image_TransportSpaceMarine, new GUIStyle()))
      {
       if (signal_TransportSpaceMarineSelected == 0)
       {
        signal_TransportHumanSelected = 0;
        transportArticle = lang.selStr_TransSpaceMarines;
        signal_TransportRationsSelected = 0;
        signal_TransportMineralsSelected = 0;
        signal_TransportEnergyDrumSelected = 0;
        signal_TransportSpaceMarineSelected = 1;
       }
       ButtonClickSound ();
      }
      
      if (signal_TransportSpaceMarineSelected == 1)
      {
       image_TransportSpaceMarine = image_TransportSpaceMarineSelected;
      }
      
      else
      {
       image_TransportSpaceMarine = image_TransportSpaceMarineNotSelected;
      }
     }
     
     // Space Interceptor
     if (signal_SpaceFleetOn == 1 && earth.levelGuideTech >= 3)
     {
      // Interceptor picker, shown only at guide tech 3 or higher. It has the same toggle logic and
      // target label as the nuclear picker but uses the F textures.
      GUIStyle styleRemain = new GUIStyle ();
      styleRemain.richText = true;
      styleRemain.fontSize = Screen.height / 35;
      styleRemain.fontStyle = FontStyle.Bold;
      styleRemain.normal.textColor = Color.white;
      
      GUI.Label (new Rect (xPos_Units + Screen.width / 20, Screen.height * 5 / 10 - Screen.width/42, Screen.width / 20, Screen.width / 20), targetPlanet, styleRemain);
      
      if (GUI.Button (new Rect (xPos_Units + Screen.width / 20, Screen.height * 5 / 10, Screen.width / 20, Screen.width / 20), image_MoonDestination, new GUIStyle()))
      {
       if (signal_MoonDestinationSelected == 0)
       {
        signal_MoonDestinationSelected = 1;
        targetPlanet = lang.selStr_OpsToMoon;
        signal_VenusDestinationSelected = 0;
        signal_MarsDestinationSelected = 0;
        signal_MercuryDestinationSelected = 0;
       }

       else
       {
        signal_MoonDestinationSelected = 0;
        targetPlanet = lang.selStr_SpecialOps;
        signal_VenusDestinationSelected = 0;
        signal_MarsDestinationSelected = 0;
        signal_MercuryDestinationSelected = 0;
       }
       ButtonClickSound ();
      }
      
      if (signal_MoonDestinationSelected == 1)
      {
       image_MoonDestination = image_MoonDestinationF_Selected;
      }
      
      else
      {
       image_MoonDestination = image_MoonDestination_NotSelected;
      }
      
      if (GUI.Button (new Rect (xPos_Units + Screen.width / 20 + Screen.width / 20, Screen.height * 5 / 10, Screen.width / 20, Screen.width / 20), image_VenusDestination, new GUIStyle()))
      {
       if (signal_VenusDestinationSelected == 0)
       {
        signal_MoonDestinationSelected = 0;
        signal_VenusDestinationSelected = 1;
        targetPlanet = lang.selStr_OpsToVenus;
        signal_MarsDestinationSelected = 0;
        signal_MercuryDestinationSelected = 0;
       }

       else
       {
        signal_MoonDestinationSelected = 0;
        signal_VenusDestinationSelected = 0;
        targetPlanet = lang.selStr_SpecialOps;
        signal_MarsDestinationSelected = 0;
        signal_MercuryDestinationSelected = 0;
       }
       ButtonClickSound ();
      }
      
      if (signal_VenusDestinationSelected == 1)
      {
       image_VenusDestination = image_VenusDestinationF_Selected;
      }
      
      else
      {
       image_VenusDestination = image_VenusDestination_NotSelected;
      }
      
      if (GUI.Button (new Rect (xPos_Units + Screen.width / 20 + Screen.width*2 / 20, Screen.height * 5 / 10, Screen.width / 20, Screen.width / 20), image_MarsDestination, new GUIStyle()))
      {
       if (signal_MarsDestinationSelected == 0)
       {
        signal_MoonDestinationSelected = 0;
        signal_VenusDestinationSelected = 0;
        signal_MarsDestinationSelected = 1;
        targetPlanet = lang.selStr_OpsToMars;
        signal_MercuryDestinationSelected = 0;
       }

       else
       {
        signal_MoonDestinationSelected = 0;
        signal_VenusDestinationSelected = 0;
        signal_MarsDestinationSelected = 0;
        targetPlanet = lang.selStr_SpecialOps;
        signal_MercuryDestinationSelected = 0;
       }
       ButtonClickSound ();
      }
      
      if (signal_MarsDestinationSelected == 1)
      {
       image_MarsDestination = image_MarsDestinationF_Selected;
      }
      
      else
      {
       image_MarsDestination = image_MarsDestination_NotSelected;
      }
      
      if (GUI.Button (new Rect (xPos_Units + Screen.width / 20 + Screen.width*3 / 20, Screen.height * 5 / 10, Screen.width / 20, Screen.width / 20), image_MercuryDestination, new GUIStyle()))
      {
       if (signal_MercuryDestinationSelected == 0)
       {
        signal_MoonDestinationSelected = 0;
        signal_VenusDestinationSelected = 0;
        signal_MarsDestinationSelected = 0;
        signal_MercuryDestinationSelected = 1;
        targetPlanet = lang.selStr_OpsToMercury;
       }

       else
       {
        signal_MoonDestinationSelected = 0;
        signal_VenusDestinationSelected = 0;
        signal_MarsDestinationSelected = 0;
        signal_MercuryDestinationSelected = 0;
        targetPlanet = lang.selStr_SpecialOps;
       }
       ButtonClickSound ();
      }
      
      if (signal_MercuryDestinationSelected == 1)
      {
       image_MercuryDestination = image_MercuryDestinationF_Selected;
      }
      
      else
      {
       image_MercuryDestination = image_MercuryDestination_NotSelected;
      }
     }
     
     // Space Battleship
     if (signal_SpaceBattleshipOn == 1 && earth.levelGuideTech >= 4)
     {
      // Battleship picker, shown only at guide tech 4 or higher. It has the same toggle logic and
      // target label but uses the B textures.
      GUIStyle styleRemain = new GUIStyle ();
      styleRemain.richText = true;
      styleRemain.fontSize = Screen.height / 35;
      styleRemain.fontStyle = FontStyle.Bold;
      styleRemain.normal.textColor = Color.white;
      GUI.Label (new Rect (xPos_Units + Screen.width / 20, Screen.height * 5 / 10 - Screen.width/42, Screen.width / 20, Screen.width / 20), targetPlanet, styleRemain);
      
      if (GUI.Button (new Rect (xPos_Units + Screen.width / 20, Screen.height * 5 / 10, Screen.width / 20, Screen.width / 20), image_MoonDestination, new GUIStyle()))
      {
       if (signal_MoonDestinationSelected == 0)
       {
        signal_MoonDestinationSelected = 1;
        targetPlanet = lang.selStr_OpsToMoon;
        signal_VenusDestinationSelected = 0;
        signal_MarsDestinationSelected = 0;
        signal_MercuryDestinationSelected = 0;
       }

       else
       {
        signal_MoonDestinationSelected = 0;
        targetPlanet = lang.selStr_SpecialOps;
        signal_VenusDestinationSelected = 0;
        signal_MarsDestinationSelected = 0;
        signal_MercuryDestinationSelected = 0;
       }
       ButtonClickSound ();
      }
      
      if (signal_MoonDestinationSelected == 1)
      {
       image_MoonDestination = image_MoonDestinationB_Selected;
      }
      
      else
      {
       image_MoonDestination = image_MoonDestination_NotSelected;
      }
      
      if (GUI.Button (new Rect (xPos_Units + Screen.width / 20 + Screen.width / 20, Screen.height * 5 / 10, Screen.width / 20, Screen.width / 20), image_VenusDestination, new GUIStyle()))
      {
       if (signal_VenusDestinationSelected == 0)
       {
        signal_MoonDestinationSelected = 0;
        signal_VenusDestinationSelected = 1;
        targetPlanet = lang.selStr_OpsToVenus;
        signal_MarsDestinationSelected = 0;
        signal_MercuryDestinationSelected = 0;
       }

       else
       {
        signal_MoonDestinationSelected = 0;
        signal_VenusDestinationSelected = 0;
        targetPlanet = lang.selStr_SpecialOps;
        signal_MarsDestinationSelected = 0;
        signal_MercuryDestinationSelected = 0;
       }
       ButtonClickSound ();
      }
      
      if (signal_VenusDestinationSelected == 1)
      {
       image_VenusDestination = image_VenusDestinationB_Selected;
      }
      
      else
      {
       image_VenusDestination = image_VenusDestination_NotSelected;
      }
      
      if (GUI.Button (new Rect (xPos_Units + Screen.width / 20 + Screen.width*2 / 20, Screen.height * 5 / 10, Screen.width / 20, Screen.width / 20), image_MarsDestination, new GUIStyle()))
      {
       if (signal_MarsDestinationSelected == 0)
       {
        signal_MoonDestinationSelected = 0;
        signal_VenusDestinationSelected = 0;
        signal_MarsDestinationSelected = 1;
        targetPlanet = lang.selStr_OpsToMars;
        signal_MercuryDestinationSelected = 0;
       }

       else
       {
        signal_MoonDestinationSelected = 0;
        signal_VenusDestinationSelected = 0;
        signal_MarsDestinationSelected = 0;
        targetPlanet = lang.selStr_SpecialOps;
        signal_MercuryDestinationSelected = 0;
       }
       ButtonClickSound ();
      }
      
      if (signal_MarsDestinationSelected == 1)
      {
       image_MarsDestination = image_MarsDestinationB_Selected;
      }
      
      else
      {
       image_MarsDestination = image_MarsDestination_NotSelected;
      }
      
      if (GUI.Button (new Rect (xPos_Units + Screen.width / 20 + Screen.width*3 / 20, Screen.height * 5 / 10, Screen.width / 20, Screen.width / 20), image_MercuryDestination, new GUIStyle()))
      {
       if (signal_MercuryDestinationSelected == 0)
       {
        signal_MoonDestinationSelected = 0;
        signal_VenusDestinationSelected = 0;
        signal_MarsDestinationSelected = 0;
        signal_MercuryDestinationSelected = 1;
        targetPlanet = lang.selStr_OpsToMercury;
       }

       else
       {
        signal_MoonDestinationSelected = 0;
        signal_VenusDestinationSelected = 0;
        signal_MarsDestinationSelected = 0;
        signal_MercuryDestinationSelected = 0;
        targetPlanet = lang.selStr_SpecialOps;
       }
       ButtonClickSound ();
      }
      
      if (signal_MercuryDestinationSelected == 1)
      {
       image_MercuryDestination = image_MercuryDestinationB_Selected;
      }
      
      else
      {
       image_MercuryDestination = image_MercuryDestination_NotSelected;
      }
     }
    }
   }
  }
 }
 
 /// <summary>
 /// Runs each Update in two passes. First, each armed notice fires once, when its unlock or landing
 /// flag is first seen as 1, and moves from armed to visible. Second, each visible notice
 /// accumulates Time.deltaTime and hides once the total exceeds its 4.8-second wait, about 290
 /// frames at 60 frames per second. Several notices can be visible at once, and their timers run
 /// independently.
 /// </summary>
 void UnitAddingEvent ()
 {
  // FOR UNIT ADDING event : UnitSelectButtonClick ()
  if (signal_AddNuclearEvent == 1 && signal_NuclearMissileIsAvailable == 1)
  {
   signal_ShowNuclearEvent = 1;
   signal_AddNuclearEvent = 0;
  }
  
  if (signal_AddDetectorEvent == 1 && signal_DetectorIsAvailable == 1)
  {
   signal_ShowDetectorEvent = 1;
   signal_AddDetectorEvent = 0;
  }
  
  if (signal_AddTransporterEvent == 1 && signal_TransporterIsAvailable == 1)
  {
   signal_ShowTransporterEvent = 1;
   signal_AddTransporterEvent = 0;
  }
  if (signal_AddMultipleEvent == 1 && signal_MultipleRocketIsAvailable == 1)
  {
   signal_ShowMultipleEvent = 1;
   signal_AddMultipleEvent = 0;
  }
  
  if (signal_AddDispersionEvent == 1 && signal_JUPAvail == 1)
  {
   signal_ShowDispersionEvent = 1;
   signal_AddDispersionEvent = 0;
  }
  
  if (signal_AddLaserEvent == 1 && signal_SATAvail == 1)
  {
   signal_ShowLaserEvent = 1;
   signal_AddLaserEvent = 0;
  }
  
  // The interceptor and battleship flags are raised while their buttons draw. Apart from the debug
  // key for the battleship, these notices therefore appear only after view 0 has shown the unit
  // panel with all prerequisites met.
  if (signal_AddInterceptorEvent == 1 && signal_SpaceFleetIsAvailable == 1)
  {
   signal_ShowInterceptorEvent = 1;
   signal_AddInterceptorEvent = 0;
  }
  
  if (signal_AddBattleshipEvent == 1 && signal_SpaceBattleshipIsAvailable == 1)
  {
   signal_ShowBattleshipEvent = 1;
   signal_AddBattleshipEvent = 0;
  }
  
  // FOR OTHERS
  if (signal_AddMoonColonyEvent == 1 && moon.signal_HumanLandOnMOO == 1)
  {
   // Colony notices fire on the first human landing observed on each inner body.
   signal_ShowMoonColonyEvent = 1;
   signal_AddMoonColonyEvent = 0;
  }
  
  if (signal_AddVenusColonyEvent == 1 && venus.signal_HumanLandOnVEN == 1)
  {
   signal_ShowVenusColonyEvent = 1;
   signal_AddVenusColonyEvent = 0;
  }
  
  if (signal_AddMarsColonyEvent == 1 && mars.signal_HumanLandOnMAR == 1)
  {
   signal_ShowMarsColonyEvent = 1;
   signal_AddMarsColonyEvent = 0;
  }
  
  if (signal_AddMercuryColonyEvent == 1 && mercury.signal_HumanLandOnMER == 1)
  {
   signal_ShowMercuryColonyEvent = 1;
   signal_AddMercuryColonyEvent = 0;
  }
  
  if (signal_AddSolarPowerEvent == 1 && signal_SolarPowerIsAvailble == 1)
  {
   signal_ShowSolarPowerEvent = 1;
   signal_AddSolarPowerEvent = 0;
  }
  
  // WARNING ADDING EVENTS
  if (signal_ShowNuclearEvent == 1)
  {
   timeAddNuclear = timeAddNuclear + Time.deltaTime;
   // The comparison is strictly greater than the wait, and the timer resets to 0 when the notice
   // hides.
   if (timeAddNuclear > waitAddNuclear)
   {
    signal_ShowNuclearEvent = 0;
    timeAddNuclear = 0;
   }
  }
  
  if (signal_ShowDetectorEvent == 1)
  {
   timeAddDetector = timeAddDetector + Time.deltaTime;
   if (timeAddDetector > waitAddDetector)
   {
    signal_ShowDetectorEvent = 0;
    timeAddDetector = 0;
   }
  }
  
  if (signal_ShowTransporterEvent == 1)
  {
   timeAddTransporter = timeAddTransporter + Time.deltaTime;
   if (timeAddTransporter > waitAddTransporter)
   {
    signal_ShowTransporterEvent = 0;
    timeAddTransporter = 0;
   }
  }
  
  if (signal_ShowMultipleEvent == 1)
  {
   timeAddMultiple = timeAddMultiple + Time.deltaTime;
   if (timeAddMultiple > waitAddMultiple)
   {
    signal_ShowMultipleEvent = 0;
    timeAddMultiple = 0;
   }
  }
  
  if (signal_ShowDispersionEvent == 1)
  {
   timeAddDispersion = timeAddDispersion + Time.deltaTime;
   if (timeAddDispersion > waitAddDispersion)
   {
    signal_ShowDispersionEvent = 0;
    timeAddDispersion = 0;
   }
  }
  
  if (signal_ShowLaserEvent == 1)
  {
   timeAddLaser = timeAddLaser + Time.deltaTime;
   if (timeAddLaser > waitAddLaser)
   {
    signal_ShowLaserEvent = 0;
    timeAddLaser = 0;
   }
  }
  
  if (signal_ShowInterceptorEvent == 1)
  {
   timeAddInterceptor = timeAddInterceptor + Time.deltaTime;
   if (timeAddInterceptor > waitAddInterceptor)
   {
    signal_ShowInterceptorEvent = 0;
    timeAddInterceptor = 0;
   }
  }
  
  if (signal_ShowBattleshipEvent == 1)
  {
   timeAddBattleship = timeAddBattleship + Time.deltaTime;
   if (timeAddBattleship > waitAddBattleship)
   {
    signal_ShowBattleshipEvent = 0;
    timeAddBattleship = 0;
   }
  }
  
  if (signal_ShowMoonColonyEvent == 1)
  {
   timeAddMoonColony = timeAddMoonColony + Time.deltaTime;
   if (timeAddMoonColony > waitAddMoonColony)
   {
    signal_ShowMoonColonyEvent = 0;
    timeAddMoonColony = 0;
   }
  }
  
  if (signal_ShowVenusColonyEvent == 1)
  {
   timeAddVenusColony = timeAddVenusColony + Time.deltaTime;
   if (timeAddVenusColony > waitAddVenusColony)
   {
    signal_ShowVenusColonyEvent = 0;
    timeAddVenusColony = 0;
   }
  }
  
  if (signal_ShowMarsColonyEvent == 1)
  {
   timeAddMarsColony = timeAddMarsColony + Time.deltaTime;
   if (timeAddMarsColony > waitAddMarsColony)
   {
    signal_ShowMarsColonyEvent = 0;
    timeAddMarsColony = 0;
   }
  }
  
  if (signal_ShowMercuryColonyEvent == 1)
  {
   timeAddMercuryColony = timeAddMercuryColony + Time.deltaTime;
   if (timeAddMercuryColony > waitAddMercuryColony)
   {
    signal_ShowMercuryColonyEvent = 0;
    timeAddMercuryColony = 0;
   }
  }
  
  if (signal_ShowSolarPowerEvent == 1)
  {
   timeAddSolarPower = timeAddSolarPower + Time.deltaTime;
   if (timeAddSolarPower > waitAddSolarPower)
   {
    signal_ShowSolarPowerEvent = 0;
    timeAddSolarPower = 0;
   }
  }
 }
 
 /// <summary>
 /// Draws each visible notice as an icon centred at 3/10 of the screen height, with its text just
 /// below. All notices share that spot, so when several are visible the later ones in this order
 /// draw over the earlier ones. The text width is measured from str_AddEventSelected before the
 /// branches reassign it, so the centring uses the string chosen on the previous call.
 /// </summary>
 void ShowUnitAddingEvents ()
 {
  GUIContent textSizeAddEvents = new GUIContent (str_AddEventSelected);
  Vector2 textSizeAEvents = styleAddEvent.CalcSize (textSizeAddEvents);
  if (signal_ShowNuclearEvent == 1)
  {
   str_AddEventSelected = str_AddEventNuclear;
   // The icon is a sizeShowUnits square centred on width/2 at 3/10 of the height. At 1920 wide it
   // is 128 pixels, with its left edge at 896.
   GUI.Label (new Rect (Screen.width * 5 / 10 - sizeShowUnits / 2, Screen.height * 3 / 10 - sizeShowUnits / 2, sizeShowUnits, sizeShowUnits), image_NuclearMissileButtonGeneral, new GUIStyle ());
   GUI.Label (new Rect (Screen.width * 5 / 10 - textSizeAEvents.x / 2, Screen.height * 3 / 10 + sizeShowUnits / 2, sizeShowUnits, sizeShowUnits), str_AddEventSelected, styleAddEvent);
  }
  
  if (signal_ShowDetectorEvent == 1)
  {
   str_AddEventSelected = str_AddEventDetector;
   GUI.Label (new Rect (Screen.width * 5 / 10 - sizeShowUnits / 2, Screen.height * 3 / 10 - sizeShowUnits / 2, sizeShowUnits, sizeShowUnits), image_DetectorButtonGeneral, new GUIStyle ());
   GUI.Label (new Rect (Screen.width * 5 / 10 - textSizeAEvents.x / 2, Screen.height * 3 / 10 + sizeShowUnits / 2, sizeShowUnits, sizeShowUnits), str_AddEventSelected, styleAddEvent);
  }
  
  if (signal_ShowTransporterEvent == 1)
  {
   str_AddEventSelected = str_AddEventTransporter;
   GUI.Label (new Rect (Screen.width * 5 / 10 - sizeShowUnits / 2, Screen.height * 3 / 10 - sizeShowUnits / 2, sizeShowUnits, sizeShowUnits), image_TransporterButtonGeneral, new GUIStyle ());
   GUI.Label (new Rect (Screen.width * 5 / 10 - textSizeAEvents.x / 2, Screen.height * 3 / 10 + sizeShowUnits / 2, sizeShowUnits, sizeShowUnits), str_AddEventSelected, styleAddEvent);
  }
  
  if (signal_ShowMultipleEvent == 1)
  {
   str_AddEventSelected = str_AddEventMultiple;
   GUI.Label (new Rect (Screen.width * 5 / 10 - sizeShowUnits / 2, Screen.height * 3 / 10 - sizeShowUnits / 2, sizeShowUnits, sizeShowUnits), image_MultipleRocketButtonGeneral, new GUIStyle ());
   GUI.Label (new Rect (Screen.width * 5 / 10 - textSizeAEvents.x / 2, Screen.height * 3 / 10 + sizeShowUnits / 2, sizeShowUnits, sizeShowUnits), str_AddEventSelected, styleAddEvent);
  }
  
  if (signal_ShowDispersionEvent == 1)
  {
   str_AddEventSelected = str_AddEventDispersion;
   GUI.Label (new Rect (Screen.width * 5 / 10 - sizeShowUnits / 2, Screen.height * 3 / 10 - sizeShowUnits / 2, sizeShowUnits, sizeShowUnits), image_DispersionProjectileButtonGeneral, new GUIStyle ());
   GUI.Label (new Rect (Screen.width * 5 / 10 - textSizeAEvents.x / 2, Screen.height * 3 / 10 + sizeShowUnits / 2, sizeShowUnits, sizeShowUnits), str_AddEventSelected, styleAddEvent);
  }
  
  if (signal_ShowLaserEvent == 1)
  {
   str_AddEventSelected = str_AddEventLaser;
   GUI.Label (new Rect (Screen.width * 5 / 10 - sizeShowUnits / 2, Screen.height * 3 / 10 - sizeShowUnits / 2, sizeShowUnits, sizeShowUnits), image_LaserGunButtonGeneral, new GUIStyle ());
   GUI.Label (new Rect (Screen.width * 5 / 10 - textSizeAEvents.x / 2, Screen.height * 3 / 10 + sizeShowUnits / 2, sizeShowUnits, sizeShowUnits), str_AddEventSelected, styleAddEvent);
  }
  
  if (signal_ShowInterceptorEvent == 1)
  {
   str_AddEventSelected = str_AddEventInterceptor;
   GUI.Label (new Rect (Screen.width * 5 / 10 - sizeShowUnits / 2, Screen.height * 3 / 10 - sizeShowUnits / 2, sizeShowUnits, sizeShowUnits), image_SpaceFleetButtonGeneral, new GUIStyle ());
   GUI.Label (new Rect (Screen.width * 5 / 10 - textSizeAEvents.x / 2, Screen.height * 3 / 10 + sizeShowUnits / 2, sizeShowUnits, sizeShowUnits), str_AddEventSelected, styleAddEvent);
  }
  
  if (signal_ShowBattleshipEvent == 1)
  {
   str_AddEventSelected = str_AddEventBattleship;
   GUI.Label (new Rect (Screen.width * 5 / 10 - sizeShowUnits / 2, Screen.height * 3 / 10 - sizeShowUnits / 2, sizeShowUnits, sizeShowUnits), image_SpaceBattleshipButtonGeneral, new GUIStyle ());
   GUI.Label (new Rect (Screen.width * 5 / 10 - textSizeAEvents.x / 2, Screen.height * 3 / 10 + sizeShowUnits / 2, sizeShowUnits, sizeShowUnits), str_AddEventSelected, styleAddEvent);
  }
  
  if (signal_ShowMoonColonyEvent == 1)
  {
   str_AddEventSelected = str_AddEventMoonColony;
   GUI.Label (new Rect (Screen.width * 5 / 10 - sizeShowUnits / 2, Screen.height * 3 / 10 - sizeShowUnits / 2, sizeShowUnits, sizeShowUnits), image_MoonGeneralC, new GUIStyle ());
   GUI.Label (new Rect (Screen.width * 5 / 10 - textSizeAEvents.x / 2, Screen.height * 3 / 10 + sizeShowUnits / 2, sizeShowUnits, sizeShowUnits), str_AddEventSelected, styleAddEvent);
  }
  
  if (signal_ShowVenusColonyEvent == 1)
  {
   str_AddEventSelected = str_AddEventVenusColony;
   GUI.Label (new Rect (Screen.width * 5 / 10 - sizeShowUnits / 2, Screen.height * 3 / 10 - sizeShowUnits / 2, sizeShowUnits, sizeShowUnits), image_VenusGeneralC, new GUIStyle ());
   GUI.Label (new Rect (Screen.width * 5 / 10 - textSizeAEvents.x / 2, Screen.height * 3 / 10 + sizeShowUnits / 2, sizeShowUnits, sizeShowUnits), str_AddEventSelected, styleAddEvent);
  }
  
  if (signal_ShowMarsColonyEvent == 1)
  {
   str_AddEventSelected = str_AddEventMarsColony;
   GUI.Label (new Rect (Screen.width * 5 / 10 - sizeShowUnits / 2, Screen.height * 3 / 10 - sizeShowUnits / 2, sizeShowUnits, sizeShowUnits), image_MarsGeneralC, new GUIStyle ());
   GUI.Label (new Rect (Screen.width * 5 / 10 - textSizeAEvents.x / 2, Screen.height * 3 / 10 + sizeShowUnits / 2, sizeShowUnits, sizeShowUnits), str_AddEventSelected, styleAddEvent);
  }
  
  if (signal_ShowMercuryColonyEvent == 1)
  {
   str_AddEventSelected = str_AddEventMercuryColony;
   GUI.Label (new Rect (Screen.width * 5 / 10 - sizeShowUnits / 2, Screen.height * 3 / 10 - sizeShowUnits / 2, sizeShowUnits, sizeShowUnits), image_MercuryGeneralC, new GUIStyle ());
   GUI.Label (new Rect (Screen.width * 5 / 10 - textSizeAEvents.x / 2, Screen.height * 3 / 10 + sizeShowUnits / 2, sizeShowUnits, sizeShowUnits), str_AddEventSelected, styleAddEvent);
  }
  
  if (signal_ShowSolarPowerEvent == 1)
  {
   str_AddEventSelected = str_AddEventSolarPower;
   GUI.Label (new Rect (Screen.width * 5 / 10 - sizeShowUnits / 2, Screen.height * 3 / 10 - sizeShowUnits / 2, sizeShowUnits, sizeShowUnits), image_SolarPowerStation, new GUIStyle ());
   GUI.Label (new Rect (Screen.width * 5 / 10 - textSizeAEvents.x / 2, Screen.height * 3 / 10 + sizeShowUnits / 2, sizeShowUnits, sizeShowUnits), str_AddEventSelected, styleAddEvent);
  }
 }
 
 /// <summary>
 /// Draws the planet button row and switches the view on click, except in the Dcs and world views
 /// or with the menu open. Each body appears once an unlock is set: Moon with the nuclear missile,
 /// Venus with the detector, Mars with the transporter, Mercury with the multiple rocket, and
 /// Jupiter to Neptune with their own flags. A click moves the view to the body's number, 1 for the
 /// Moon through 8 for Neptune, and clears that body's warning, the out-of-range markers, the
 /// satellite selection and the colony war flag.
 /// </summary>
 void PlanetButtonClick ()
 {
  if (view.viewPosition != CameraView.Dcs && view.viewPosition != CameraView.WorldView && !missionClientUI.menuOn)
  {
   // Moon
   if (signal_NuclearMissileIsAvailable == 1)
   {
    // The row starts at width*5/15 and steps by width/20 + 1 per body; at 1920 wide the Moon sits
    // at 640 + 96 + 1 = 737.
    if (GUI.Button (new Rect (Screen.width * 5 / 15 + Screen.width / 20 + 1, Screen.height / 10, sizePlanetButton, sizePlanetButton), image_MoonButton, new GUIStyle()))
    {
     if (signal_NuclearMissileIsAvailable == 1)
     {
      view.viewPosition = 1;
     }
     if (signal_WarningOnMoon == 1)
     {
      signal_WarningOnMoon = 0;
     }
     
     ButtonClickSound ();
     signal_OOR = 0;
     signal_SatelliteOn = 0;
     
     // For Colony War
     colonyWarOn = 0;
    }
    
    // The Moon's warning overlay needs activation, a human landing and a pending warning, and
    // clicking the button clears the warning.
    if (signal_isActivatedMoon == 1 && moon.signal_HumanLandOnMOO == 1 && signal_WarningOnMoon == 1)
    {
     GUI.Label (new Rect (Screen.width * 5 / 15 + Screen.width / 20 + 1, Screen.height / 10, sizePlanetButton, sizePlanetButton),planetWarning);
    }
    
    // For Insurgency State
    if (moon.signal_HumanLandOnMOO == 1)
    {
     // Independence marker: a small yellow dot while independent, red when also rebelling. It sits
     // width/60 + width/250 into the button and width/60 above its top edge.
     if (moon.signal_IndependentNation == 1 && moon.signal_IsRebel == 0)
     {
      GUI.Label (new Rect (Screen.width * 5 / 15 + Screen.width / 20 + 1 + Screen.width / 60 + Screen.width / 250, Screen.height / 10 - Screen.width / 60, Screen.width / 65, Screen.width / 65), yellowPoint);
     }
     
     else if (moon.signal_IndependentNation == 1 && moon.signal_IsRebel == 1)
     {
      GUI.Label (new Rect (Screen.width * 5 / 15 + Screen.width / 20 + 1 + Screen.width / 60 + Screen.width / 250, Screen.height / 10 - Screen.width / 60, Screen.width / 65, Screen.width / 65), redPoint);
     }
    }
   }
   
   // Venus
   if (signal_DetectorIsAvailable == 1)
   {
    if (GUI.Button (new Rect (Screen.width * 5 / 15 + Screen.width * 2 / 20 + 2, Screen.height / 10, sizePlanetButton, sizePlanetButton), image_VenusButton, new GUIStyle()))
    {
     if (signal_DetectorIsAvailable == 1)
     {
      view.viewPosition = 2;
     }
     if (signal_WarningOnVenus == 1)
     {
      signal_WarningOnVenus = 0;
     }
     
     ButtonClickSound ();
     signal_OOR = 0;
     signal_SatelliteOn = 0;
     
     // For Colony War
     colonyWarOn = 0;
    }
    
    if (signal_isActivatedVenus == 1 && venus.signal_HumanLandOnVEN == 1 && signal_WarningOnVenus == 1)
    {
     GUI.Label (new Rect (Screen.width * 5 / 15 + Screen.width * 2 / 20 + 2, Screen.height / 10, sizePlanetButton, sizePlanetButton ),planetWarning);
    }
    
    // For Insurgency State
    if (venus.signal_HumanLandOnVEN == 1)
    {
     if (venus.signal_IndependentNation == 1 && venus.signal_IsRebel == 0)
     {
      GUI.Label (new Rect (Screen.width * 5 / 15 + Screen.width * 2 / 20 + 2 + Screen.width / 60 + Screen.width / 250, Screen.height / 10 - Screen.width / 60, Screen.width / 65, Screen.width / 65), yellowPoint);
     }
     
     else if (venus.signal_IndependentNation == 1 && venus.signal_IsRebel == 1)
     {
      GUI.Label (new Rect (Screen.width * 5 / 15 + Screen.width * 2 / 20 + 2 + Screen.width / 60 + Screen.width / 250, Screen.height / 10 - Screen.width / 60, Screen.width / 65, Screen.width / 65), redPoint);
     }
    }
   }
   
   // Mars
   if (signal_TransporterIsAvailable == 1)
   {
    if (GUI.Button (new Rect (Screen.width * 5 / 15 + Screen.width * 3 / 20 + 3, Screen.height / 10, sizePlanetButton, sizePlanetButton), image_MarsButton, new GUIStyle()))
    {
     if (signal_TransporterIsAvailable == 1)
     {
      view.viewPosition = 3;
     }
     if (signal_WarningOnMars == 1)
     {
      signal_WarningOnMars = 0;
     }
     
     ButtonClickSound ();
     signal_OOR = 0;
     signal_SatelliteOn = 0;
     
     // For Colony War
     colonyWarOn = 0;
    }
    
    if (signal_isActivatedMars == 1 && mars.signal_HumanLandOnMAR == 1 && signal_WarningOnMars == 1)
    {
     GUI.Label (new Rect (Screen.width * 5 / 15 + Screen.width * 3 / 20 + 3, Screen.height / 10, sizePlanetButton, sizePlanetButton), planetWarning);
    }
    
    // For Insurgency State
    if (mars.signal_HumanLandOnMAR == 1)
    {
     if (mars.signal_IndependentNation == 1 && mars.signal_IsRebel == 0)
     {
      GUI.Label (new Rect (Screen.width * 5 / 15 + Screen.width * 3 / 20 + 3 + Screen.width / 60 + Screen.width / 250, Screen.height / 10 - Screen.width / 60, Screen.width / 65, Screen.width / 65), yellowPoint);
     }
     
     else if (mars.signal_IndependentNation == 1 && mars.signal_IsRebel == 1)
     {
      GUI.Label (new Rect (Screen.width * 5 / 15 + Screen.width * 3 / 20 + 3 + Screen.width / 60 + Screen.width / 250, Screen.height / 10 - Screen.width / 60, Screen.width / 65, Screen.width / 65), redPoint);
     }
    }
   }
   
   // Mercury
   if (signal_MultipleRocketIsAvailable == 1)
   {
    if (GUI.Button (new Rect (Screen.width * 5 / 15 + Screen.width * 4 / 20 + 4, Screen.height / 10, sizePlanetButton, sizePlanetButton), image_MercuryButton, new GUIStyle()))
    {
     if (signal_MultipleRocketIsAvailable == 1)
     {
      view.viewPosition = 4;
     }
     if (signal_WarningOnMercury == 1)
     {
      signal_WarningOnMercury = 0;
     }
     
     ButtonClickSound ();
     signal_OOR = 0;
     signal_SatelliteOn = 0;
     
     // For Colony War
     colonyWarOn = 0;
    }
    
    if (signal_isActivatedMercury == 1 && mercury.signal_HumanLandOnMER == 1 && signal_WarningOnMercury == 1)
    {
     GUI.Label (new Rect (Screen.width * 5 / 15 + Screen.width * 4 / 20 + 4, Screen.height / 10, sizePlanetButton, sizePlanetButton),planetWarning);
    }
    
    // For Insurgency State
    if (mercury.signal_HumanLandOnMER == 1)
    {
     if (mercury.signal_IndependentNation == 1 && mercury.signal_IsRebel == 0)
     {
      GUI.Label (new Rect (Screen.width * 5 / 15 + Screen.width * 4 / 20 + 4 + Screen.width / 60 + Screen.width / 250, Screen.height / 10 - Screen.width / 60, Screen.width / 65, Screen.width / 65), yellowPoint);
     }
     
     else if (mercury.signal_IndependentNation == 1 && mercury.signal_IsRebel == 1)
     {
      GUI.Label (new Rect (Screen.width * 5 / 15 + Screen.width * 4 / 20 + 4 + Screen.width / 60 + Screen.width / 250, Screen.height / 10 - Screen.width / 60, Screen.width / 65, Screen.width / 65), redPoint);
     }
    }
   }
   
   // Jupiter
   if (signal_JUPAvail == 1)
   {
    if (GUI.Button (new Rect (Screen.width * 5 / 15 + Screen.width * 5 / 20 + 5, Screen.height / 10, sizePlanetButton, sizePlanetButton), image_JupiterButton, new GUIStyle()))
    {
     if (signal_JUPAvail == 1)
     {
      view.viewPosition = 5;
     }
     if (signal_WarningOnJupiter == 1)
     {
      signal_WarningOnJupiter = 0;
     }
     
     ButtonClickSound ();
     signal_OOR = 0;
     signal_SatelliteOn = 0;
     
     // For Colony War
     colonyWarOn = 0;
     
     // For reset selected sub as none
     jupiter.signal_SubPlanet1Selected = 0;
     // Jupiter and Saturn clear all four sub-planet selections; Uranus and Neptune below clear
     // only the first.
     jupiter.signal_SubPlanet2Selected = 0;
     jupiter.signal_SubPlanet3Selected = 0;
     jupiter.signal_SubPlanet4Selected = 0;
    }
    
    // The outer planets show their warning without any landing check.
    if (signal_isActivatedJupiter == 1 && signal_WarningOnJupiter == 1)
    {
     GUI.Label (new Rect (Screen.width * 5 / 15 + Screen.width * 5 / 20 + 5, Screen.height / 10, sizePlanetButton, sizePlanetButton),planetWarning);
    }
   }
   
   // Saturn
   if (signal_SATAvail == 1)
   {
    if (GUI.Button (new Rect (Screen.width * 5 / 15 + Screen.width * 6 / 20 + 6, Screen.height / 10, sizePlanetButton, sizePlanetButton), image_SaturnButton, new GUIStyle()))
    {
     if (signal_SATAvail == 1)
     {
      view.viewPosition = 6;
     }
     if (signal_WarningOnSaturn == 1)
     {
      signal_WarningOnSaturn = 0;
     }
     
     ButtonClickSound();
     signal_OOR = 0;
     signal_SatelliteOn = 0;
     
     // For Colony War
     colonyWarOn = 0;
     
     // For reset selected sub as none
     saturn.signal_SubPlanet1Selected = 0;
     saturn.signal_SubPlanet2Selected = 0;
     saturn.signal_SubPlanet3Selected = 0;
     saturn.signal_SubPlanet4Selected = 0;
    }
    
    if (signal_isActivatedSaturn == 1 && signal_WarningOnSaturn == 1)
    {
     GUI.Label (new Rect (Screen.width * 5 / 15 + Screen.width * 6 / 20 + 6, Screen.height / 10, sizePlanetButton, sizePlanetButton),planetWarning);
    }
   }
   
   // Uranus
   if (signal_URAAvail == 1)
   {
    if (GUI.Button (new Rect (Screen.width * 5 / 15 + Screen.width * 7 / 20 + 7, Screen.height / 10, sizePlanetButton, sizePlanetButton), image_UranusButton, new GUIStyle()))
    {
     if (signal_URAAvail == 1)
     {
      view.viewPosition = 7;
     }
     if (signal_WarningOnUranus == 1)
     {
      signal_WarningOnUranus = 0;
     }
     
     ButtonClickSound ();
     signal_OOR = 0;
     signal_SatelliteOn = 0;
     
     // For Colony War
     colonyWarOn = 0;
     
     // For reset selected sub as none
     uranus.signal_SubPlanet1Selected = 0;
    }
    
    if (signal_isActivatedUranus == 1 && signal_WarningOnUranus == 1)
    {
     GUI.Label (new Rect (Screen.width * 5 / 15 + Screen.width * 7 / 20 + 7, Screen.height / 10, sizePlanetButton, sizePlanetButton),planetWarning);
    }
   }
   
   // Neptune
   if (signal_NEPAvail == 1)
   {
    if (GUI.Button (new Rect (Screen.width * 5 / 15 + Screen.width * 8 / 20 + 8, Screen.height / 10, sizePlanetButton, sizePlanetButton), image_NeptuneButton, new GUIStyle()))
    {
     if (signal_NEPAvail == 1)
     {
      view.viewPosition = 8;
     }
     if (signal_WarningOnNeptune == 1)
     {
      signal_WarningOnNeptune = 0;
     }
     
     ButtonClickSound ();
     signal_OOR = 0;
     signal_SatelliteOn = 0;
     
     // For Colony War
     colonyWarOn = 0;
     
     // For reset selected sub as none
     neptune.signal_SubPlanet1Selected = 0;
    }
    
    if (signal_isActivatedNeptune == 1 && signal_WarningOnNeptune == 1)
    {
     GUI.Label (new Rect (Screen.width * 5 / 15 + Screen.width * 8 / 20 + 8, Screen.height / 10, sizePlanetButton, sizePlanetButton),planetWarning);
    }
   }
  }
 }
 
 ///////////////////
 // Multi-Function//
 ///////////////////
 public void LaunchRocket_Signal ()
 {
  // Called first in every Update. While a request is pending, each selected unit with stock
  // spawns, uses one stock and clears the request, so one request gives one launch. With nothing
  // selected or no stock, the request stays pending until a unit button clears it. Nuclear
  // missiles and transporters use the guided prefab for the chosen destination, or the plain one
  // without a destination. Multiple Rockets and Laser Guns only start a burst, which their
  // launcher methods spread over this and the following Updates.
  if (signal_RocketLaunchOn == 1)
  {
   if (signal_SatelliteOn == 1 && numSatellite > 0)
   {
    Instantiate (satellite, launcher.position, launcher.rotation);
    signal_RocketLaunchOn = 0;
    numSatellite = numSatellite - 1;
   }
   if (signal_NuclearMissileOn == 1 && numNuclearMissile > 0)
   {
    // Destinations are checked in the order Moon, Venus, Mars, Mercury, and the pickers keep at
    // most one of them set.
    if (signal_MoonDestinationSelected == 1)
    {	
     Instantiate (nuclearmissileGuidedToMoon, launcher.position, launcher.rotation);
     signal_RocketLaunchOn = 0;
     numNuclearMissile = numNuclearMissile - 1;
    }
    else if (signal_VenusDestinationSelected == 1)
    {
     Instantiate (nuclearmissileGuidedToVenus, launcher.position, launcher.rotation);
     signal_RocketLaunchOn = 0;
     numNuclearMissile = numNuclearMissile - 1;
    }
    else if (signal_MarsDestinationSelected == 1)
    {
     Instantiate (nuclearmissileGuidedToMars, launcher.position, launcher.rotation);
     signal_RocketLaunchOn = 0;
     numNuclearMissile = numNuclearMissile - 1;
    }
    else if (signal_MercuryDestinationSelected == 1)
    {
     Instantiate (nuclearmissileGuidedToMercury, launcher.position, launcher.rotation);
     signal_RocketLaunchOn = 0;
     numNuclearMissile = numNuclearMissile - 1;
    }
    else
    {
     Instantiate (nuclearmissile, launcher.position, launcher.rotation);
     signal_RocketLaunchOn = 0;
     numNuclearMissile = numNuclearMissile - 1;	
    }
   }
   if (signal_DetectorOn == 1 && numDetector > 0)
   {
    Instantiate (detector, launcher.position, launcher.rotation);
    signal_RocketLaunchOn = 0;
    numDetector = numDetector - 1;
   }
   if (signal_TransporterOn == 1 && numTransporter > 0)
   {
    if (signal_MoonDestinationSelected == 1)
    {	
     Instantiate (transporterGuidedToMoon, launcher.position, launcher.rotation);
     signal_RocketLaunchOn = 0;
     numTransporter = numTransporter - 1;
    }
    else if (signal_VenusDestinationSelected == 1)
    {
     Instantiate (transporterGuidedToVenus, launcher.position, launcher.rotation);
     signal_RocketLaunchOn = 0;
     numTransporter = numTransporter - 1;
    }
    else if (signal_MarsDestinationSelected == 1)
    {
     Instantiate (transporterGuidedToMars, launcher.position, launcher.rotation);
     signal_RocketLaunchOn = 0;
     numTransporter = numTransporter - 1;
    }
    else if (signal_MercuryDestinationSelected == 1)
    {
     Instantiate (transporterGuidedToMercury, launcher.position, launcher.rotation);
     signal_RocketLaunchOn = 0;
     numTransporter = numTransporter - 1;
    }
    else
    {
     Instantiate (transporter, launcher.position, launcher.rotation);
     signal_RocketLaunchOn = 0;
     numTransporter = numTransporter - 1;	
    }
   }
   if (signal_MultipleRocketOn == 1 && numMultipleRocket > 0)
   {
    // Stock is taken once for the whole burst, not once per rocket.
    signal_LaunchMR = 1;
    signal_RocketLaunchOn = 0;
    numMultipleRocket = numMultipleRocket - 1;
   }
   if (signal_DispersionProjectileOn == 1 && numDispersionProjectile > 0)
   {
    Instantiate (dispersionProjectile, launcher.position, launcher.rotation);
    signal_RocketLaunchOn = 0;
    numDispersionProjectile = numDispersionProjectile - 1;
   }
   if (signal_LaserGunOn == 1 && numLaserGun > 0)
   {
    signal_LaunchLG = 1;
    signal_RocketLaunchOn = 0;
    numLaserGun = numLaserGun - 1;
   }
   if (signal_SpaceFleetOn == 1 && numSpaceFleet > 0)
   {
    // Interceptors and battleships spawn at launcherSpace but take the main launcher's rotation.
    Instantiate (spaceFleet, launcherSpace.position, launcher.rotation);
    signal_RocketLaunchOn = 0;
    numSpaceFleet = numSpaceFleet - 1;
   }
   if (signal_SpaceBattleshipOn == 1 && numSpaceBattleship > 0)
   {
    Instantiate (spaceBattleship, launcherSpace.position, launcher.rotation);
    signal_RocketLaunchOn = 0;
    numSpaceBattleship = numSpaceBattleship - 1;
   }
  }
  
  // Selections whose stock has reached 0 are cleared even when nothing launched this frame, so the
  // panel and the next request never act on an empty unit. This covers the first seven unit types.
  if (numSatellite == 0)
  {
   signal_SatelliteOn = 0;
  }
  if (numNuclearMissile == 0)
  {
   signal_NuclearMissileOn = 0;
  }
  if (numDetector == 0)
  {
   signal_DetectorOn = 0;
  }
  if (numTransporter == 0)
  {
   signal_TransporterOn = 0;
  }
  if (numMultipleRocket == 0)
  {
   signal_MultipleRocketOn = 0;
  }
  if (numDispersionProjectile == 0)
  {
   signal_DispersionProjectileOn = 0;
  }
  if (numLaserGun == 0)
  {
   signal_LaserGunOn = 0;
  }  
 }
 
 /// <summary>
 /// Spawns one rocket per call while a burst is active, up to countMultiple plus the Earth upgrade
 /// level, then ends the burst and resets the count. Random.Range(1, 7) with ints gives 1 to 6, and
 /// two values map to each of the centre, far-left and far-right points, so each point is equally
 /// likely. For example, upgrade level 2 gives 7 rockets over 7 Updates, and the call after the 7th
 /// only ends the burst.
 /// </summary>
 public void MultipleRocketLaucher ()
 {
  if (signal_LaunchMR == 1)
  {
   if (countMR < countMultiple + earth.levelMultipleRocketUpgrading)
   {
    ranPosMR = UnityEngine.Random.Range (1, 7);
    if (ranPosMR == 1)
    {
     Instantiate (multipleRocket, launcher.position, launcher.rotation);
     countMR = countMR + 1;
    }
    if (ranPosMR == 2)
    {
     Instantiate (multipleRocket, launcherLL.position, launcher.rotation);
     countMR = countMR + 1;
    }
    if (ranPosMR == 3)
    {
     Instantiate (multipleRocket, launcherRR.position, launcher.rotation);
     countMR = countMR + 1;
    }
    if (ranPosMR == 4)
    {
     Instantiate (multipleRocket, launcher.position, launcher.rotation);
     countMR = countMR + 1;
    }
    if (ranPosMR == 5)
    {
     Instantiate (multipleRocket, launcherLL.position, launcher.rotation);
     countMR = countMR + 1;
    }
    if (ranPosMR == 6)
    {
     Instantiate (multipleRocket, launcherRR.position, launcher.rotation);
     countMR = countMR + 1;
    }
   }
   else
   {
    signal_LaunchMR = 0;
    countMR = 0;
   }
  }
 }
 
 /// <summary>
 /// Uses the same burst scheme as the Multiple Rocket: one shot per call at one of five points
 /// chosen with Random.Range(1, 6), up to countLaser plus twice the Earth upgrade level. For
 /// example, level 1 gives 8 + 2 = 10 shots, each with the main launcher's rotation.
 /// </summary>
 public void LaserGunLauncher ()
 {
  if (signal_LaunchLG == 1)
  {
   if (countLG < countLaser + earth.levelLaserGunUpgrading*2)
   {
    ranPosLG = UnityEngine.Random.Range (1, 6);
    if (ranPosLG == 1)
    {
     Instantiate (raserGun, raserLauncher.position, launcher.rotation);
     countLG = countLG + 1;
    }
    if (ranPosLG == 2)
    {
     Instantiate (raserGun, raserLauncherL.position, launcher.rotation);
     countLG = countLG + 1;
    }
    if (ranPosLG == 3)
    {
     Instantiate (raserGun, raserLauncherR.position, launcher.rotation);
     countLG = countLG + 1;
    }
    if (ranPosLG == 4)
    {
     Instantiate (raserGun, raserLauncherLL.position, launcher.rotation);
     countLG = countLG + 1;
    }
    if (ranPosLG == 5)
    {
     Instantiate (raserGun, raserLauncherRR.position, launcher.rotation);
     countLG = countLG + 1;
    }
   }
   else
   {
    signal_LaunchLG = 0;
    countLG = 0;
   }
  }

  // Holding R also drives bursts directly. Pressing it starts one without spending stock, and
  // releasing it stops the burst but leaves countLG as it was, so the next burst continues from
  // that count instead of from 0.
  if (Input.GetKeyDown (KeyCode.R))
  {
   signal_LaunchLG = 1;
  }

  if (Input.GetKeyUp (KeyCode.R))
  {
   signal_LaunchLG = 0;
  }
 }

 // Convert vector2 to vector3
 public Vector3 convert2to3 (Vector2 v)
 {
  // Drops the vector onto the z = 0 plane; for example, (3, 4) becomes (3, 4, 0).
  return new Vector3 (v.x, v.y, 0);
 }

 // Angle about two vector3
 float SignedAngleBetween (Vector3 v1, Vector3 v2, Vector3 n)
 {
  // Vector3.Angle gives 0 to 180 degrees, and the sign comes from whether v1 x v2 points along n.
  // Subtracting from 360 and taking % 360 maps the result into 0 to 360, measured the opposite way
  // round. With n = (0,0,1) and v1 pointing right, v2 up gives a signed 90 and a result of 270,
  // while v2 down gives -90 and 90. Mathf.Sign(0) returns 1, so identical vectors give 0.
  float a = Vector3.Angle (v1, v2);
  float sign = Mathf.Sign (Vector3.Dot (n, Vector3.Cross (v1, v2)));
  float signedAngle = a*sign;
  
  return ( 360- signedAngle) % 360;
 }	
 
 // Click Sound
 public void ButtonClickSound ()
 {
  // Play restarts the clip from the beginning, so rapid clicks cut the previous click short.
  clickSoundSource.Play ();
 }
 
 // Booster Sound Play
 public void BoosterSoundPlay ()
 {
  // Guarded so that calling it every frame while the button is held does not restart the clip.
  if (!boosterSoundSource.isPlaying)
  {
   boosterSoundSource.Play ();
  }
 }
 
 // Booster Sound Stop
 public void BoosterSoundStop ()
 {
  // Stops only a clip that is playing, mirroring the guard in BoosterSoundPlay.
  if (boosterSoundSource.isPlaying)
  {
   boosterSoundSource.Stop ();
  }
 }

 // On-screen buttons (ControlOnOff_SC): their event triggers call these on press and release,
 // doing what Space, V, N and S/D do on the keyboard.
 public void LaunchButton ()
 {
  // LaunchRocket_Signal acts on the request in the next Update, and the same Update uses up the
  // tutorial signal after it.
  signal_RocketLaunchOn = 1;
  signal_LaunchButtonPressed = 1; // tutorial signal
 }
 
 /// <summary>
 /// Unlike the V key, the on-screen button also starts and stops the booster sound.
 /// </summary>
 public void BoosterButton (bool pressed)
 {
  if (pressed)
  {
   signal_BoosterButtonPressed = 1;
   BoosterSoundPlay ();
  }
  else
  {
   signal_BoosterButtonPressed = 0;
   BoosterSoundStop ();
  }
 }
 
 public void NextUnitButton ()
 {
  // Same as the N key: advance to the next registered unit ID, wrapping around.
  FindNextUnit (viewNum);
 }
 
 public void TurnLeftButton (bool pressed)
 {
  // Passes the press state straight to missionManager: true while the button is held, false on
  // release.
  missionManager.turnLeftOn = pressed;
 }
 
 public void TurnRightButton (bool pressed)
 {
  missionManager.turnRightOn = pressed;
 }
 
 /// <summary>
 /// No range check is made, so id must be 0 to 500 or the array access throws. Registering an ID
 /// that is already in use leaves it at 1.
 /// </summary>
 public void RegisterUnitID (int id)
 {
  unitSI[id] = 1;
 }
 
 /// <summary>
 /// Frees the ID so UnregisteredNumber can hand it out again. The same 0 to 500 range applies.
 /// </summary>
 public void DeleteUnitID (int id)
 {
  unitSI[id] = 0;
 }
 
 /// <summary>
 /// Claims the lowest free ID from 1 upwards and marks it used before returning it. For example,
 /// with 1 and 2 taken and 3 free, it returns 3. Slot 0 is never handed out. When all 500 IDs are
 /// taken, nothing is found and the previous return value comes back without being marked again.
 /// </summary>
 public int UnregisteredNumber ()
 {
  for (int i = 1; i < unitSI.Length; i++)
  {
   if (unitSI[i] == 0)
   {
    unitSI[i] = 1;
    returnUnregistered = i;
    break;
   }
  }
  return returnUnregistered;
 }
 
 /// <summary>
 /// Points viewNum at the lowest registered ID; if none is registered, viewNum keeps its old value.
 /// The home button and the H key call it when entering the Dcs view.
 /// </summary>
 public void RegisteredNumber ()
 {
  for (int j = 1; j < unitSI.Length; j++)
  {
   if (unitSI[j] == 1)
   {
    viewNum = j;
    break;
   }
  }
 }
 
 /// <summary>
 /// Moves viewNum to the next registered ID above vNum, wrapping to the lowest one. With IDs 3 and
 /// 7 registered, 3 moves to 7 and 7 wraps to 3. With a single ID it stays on that ID, and with
 /// none viewNum is unchanged.
 /// </summary>
 public void FindNextUnit (int vNum)
 {
  int newNum = 0;
  newNum = vNum + 1;
  if (newNum > 1001)
  {
   newNum = 1;
  }
  signal_FNUSucess = 0;
  for (int k = newNum; k < unitSI.Length; k++)
  {
   if (unitSI[k] == 1)
   {
    viewNum = k;
    signal_FNUSucess = 1;
    break;
   }
  }
  if (signal_FNUSucess == 0)
  {
   for (int h = 1; h < unitSI.Length; h++)
   {
    if (unitSI[h] == 1)
    {
     viewNum = h;
     break;
    }
   }
  }
 }
 
 // Button Image Texture Converter
 void ButtonImageConverter ()
 {
  // Runs each Update so the GUI draws textures that match the current state: the selected unit's
  // button gets its large image and all others the small one. Each planet button chooses between
  // its plain, colony and built images, and uses the large one when the view number equals that
  // planet's number, 1 for the Moon through 8 for Neptune, as set in PlanetButtonClick.
  if (signal_SatelliteOn == 1)
  {
   image_SatelliteButton = image_SatelliteButtonGeneral;
  }
  else
  {
   image_SatelliteButton = image_SatelliteButtonSmall;
  }
  
  if (signal_NuclearMissileOn == 1)
  {
   image_NuclearMissileButton = image_NuclearMissileButtonGeneral;
  }
  else
  {
   image_NuclearMissileButton = image_NuclearMissileButtonSmall;
  }
  
  if (signal_DetectorOn == 1)
  {
   image_DetectorButton = image_DetectorButtonGeneral;
  }
  else
  {
   image_DetectorButton = image_DetectorButtonSmall;
  }
  
  if (signal_TransporterOn == 1)
  {
   image_TransporterButton = image_TransporterButtonGeneral;
  }
  else
  {
   image_TransporterButton = image_TransporterButtonSmall;
  }
  
  if (signal_MultipleRocketOn == 1)
  {
   image_MultipleRocketButton = image_MultipleRocketButtonGeneral;
  }
  else
  {
   image_MultipleRocketButton = image_MultipleRocketButtonSmall;
  }
  
  if (signal_DispersionProjectileOn == 1)
  {
   image_DispersionProjectileButton = image_DispersionProjectileButtonGeneral;
  }
  else
  {
   image_DispersionProjectileButton = image_DispersionProjectileButtonSmall;
  }
  
  if (signal_LaserGunOn == 1)
  {
   image_LaserGunButton = image_LaserGunButtonGeneral;
  }
  else
  {
   image_LaserGunButton = image_LaserGunButtonSmall;
  }
  if (signal_SpaceFleetOn == 1)
  {
   image_SpaceFleetButton = image_SpaceFleetButtonGeneral;
  }
  else
  {
   image_SpaceFleetButton = image_SpaceFleetButtonSmall;
  }
  
  if (signal_SpaceBattleshipOn == 1)
  {
   image_SpaceBattleshipButton = image_SpaceBattleshipButtonGeneral;
  }
  else
  {
   image_SpaceBattleshipButton = image_SpaceBattleshipButtonSmall;
  }
  
  // For Planet Button
  if (moon.signal_HumanLandOnMOO == 0)
  {
   // The inner bodies switch to their C images once humans have landed.
   if (view.viewPosition == 1)
   {
    image_MoonButton = image_MoonGeneral;
   }
   else
   {
    image_MoonButton = image_MoonGeneralSmall;
   }
  }
  else
  {
   if (view.viewPosition == 1)
   {
    image_MoonButton = image_MoonGeneralC;
   }
   else
   {
    image_MoonButton = image_MoonGeneralCSmall;
   }
  }
  
  if (venus.signal_HumanLandOnVEN == 0)
  {
   if (view.viewPosition == 2)
   {
    image_VenusButton = image_VenusGeneral;
   }
   else
   {
    image_VenusButton = image_VenusGeneralSmall;
   }
  }
  else
  {
   if (view.viewPosition == 2)
   {
    image_VenusButton = image_VenusGeneralC;
   }
   else
   {
    image_VenusButton = image_VenusGeneralCSmall;
   }
  }
  
  if (mars.signal_HumanLandOnMAR == 0)
  {
   if (view.viewPosition == 3)
   {
    image_MarsButton = image_MarsGeneral;
   }
   else
   {
    image_MarsButton = image_MarsGeneralSmall;
   }
  }
  else
  {
   if (view.viewPosition == 3)
   {
    image_MarsButton = image_MarsGeneralC;
   }
   else
   {
    image_MarsButton = image_MarsGeneralCSmall;
   }
  }
  
  if (mercury.signal_HumanLandOnMER == 0)
  {
   if (view.viewPosition == 4)
   {
    image_MercuryButton = image_MercuryGeneral;
   }
   else
   {
    image_MercuryButton = image_MercuryGeneralSmall;
   }
  }
  else
  {
   if (view.viewPosition == 4)
   {
    image_MercuryButton = image_MercuryGeneralC;
   }
   else
   {
    image_MercuryButton = image_MercuryGeneralCSmall;
   }
  }
  
  // The outer planets switch to their M images once their built flag is nonzero.
  if (signal_JUPBuilt == 0)
  {
   if (view.viewPosition == 5)
   {
    image_JupiterButton = image_JupiterGeneral;
   }
   else
   {
    image_JupiterButton = image_JupiterGeneralSmall;
   }
  }
  else
  {
   if (view.viewPosition == 5)
   {
    image_JupiterButton = image_JupiterGeneralM;
   }
   else
   {
    image_JupiterButton = image_JupiterGeneralMSmall;
   }
  }
  
  if (signal_SATBuilt == 0)
  {
   if (view.viewPosition == 6)
   {
    image_SaturnButton = image_SaturnGeneral;
   }
   else
   {
    image_SaturnButton = image_SaturnGeneralSmall;
   }
  }
  else
  {
   if (view.viewPosition == 6)
   {
    image_SaturnButton = image_SaturnGeneralM;
   }
   else
   {
    image_SaturnButton = image_SaturnGeneralMSmall;
   }
  }
  
  if (signal_URABuilt == 0)
  {
   if (view.viewPosition == 7)
   {
    image_UranusButton = image_UranusGeneral;
   }
   else
   {
    image_UranusButton = image_UranusGeneralSmall;
   }
  }
  else
  {
   if (view.viewPosition == 7)
   {
    image_UranusButton = image_UranusGeneralM;
   }
   else
   {
    image_UranusButton = image_UranusGeneralMSmall;
   }
  }
  
  if (signal_NEPBuilt == 0)
  {
   if (view.viewPosition == 8)
   {
    image_NeptuneButton = image_NeptuneGeneral;
   }
   else
   {
    image_NeptuneButton = image_NeptuneGeneralSmall;
   }
  }
  else
  {
   if (view.viewPosition == 8)
   {
    image_NeptuneButton = image_NeptuneGeneralM;
   }
   else
   {
    image_NeptuneButton = image_NeptuneGeneralMSmall;
   }
  }
 }

 // Command & control base
 void Update ()
 {
  // Order matters here. A request becomes a spawn before the burst launchers run, so a Multiple
  // Rocket or Laser Gun burst fires its first shot in the same Update. Key handling comes last, so
  // requests raised by keys launch on the next Update.
  LaunchRocket_Signal ();
  MultipleRocketLaucher ();
  LaserGunLauncher ();
  ButtonImageConverter ();
  UnitAddingEvent ();
  // A launch request moves the tutorial from step 1 to 2; the signal is used up either way.
  if (signal_LaunchButtonPressed == 1)
  {
   if (tutorial.tutorialProcess == 1)
   {
    tutorial.tutorialProcess = 2;
   }
   signal_LaunchButtonPressed = 0;
  }
  
  // Counts the rebel colonies; with 0/1 flags, two rebelling bodies give 2.
  warringPlanets = moon.signal_IsRebel + venus.signal_IsRebel + mars.signal_IsRebel + mercury.signal_IsRebel;
  
  // The out-of-range markers follow signal_OOR, which the Satellite button raises, and all of them
  // hide once the mission ends.
  if (signal_OOR == 0 || missionManager.missionEnded == 1)
  {
   isActivated_OOR_Sun.SetActive (false);
   isActivated_OOR_Moon.SetActive (false);
   isActivated_OOR_Venus.SetActive (false);
   isActivated_OOR_Mars.SetActive (false);
   isActivated_OOR_Mercury.SetActive (false);
   isActivated_OOR_Jupiter.SetActive (false);
   isActivated_OOR_Saturn.SetActive (false);
   isActivated_OOR_Uranus.SetActive (false);
   isActivated_OOR_Neptune.SetActive (false);
  }
  
  else
  {
   isActivated_OOR_Sun.SetActive (true);
   isActivated_OOR_Moon.SetActive (true);
   isActivated_OOR_Venus.SetActive (true);
   isActivated_OOR_Mars.SetActive (true);
   isActivated_OOR_Mercury.SetActive (true);
   isActivated_OOR_Jupiter.SetActive (true);
   isActivated_OOR_Saturn.SetActive (true);
   isActivated_OOR_Uranus.SetActive (true);
   isActivated_OOR_Neptune.SetActive (true);
  }
  
  // For key down
  if (Input.GetKeyDown (KeyCode.F))
  {
   // F and B spawn a unit straight at the main launcher without any stock check, and they also
   // raise a launch request. The next Update therefore also launches any selected unit that has
   // stock, including another one of this kind from launcherSpace.
   signal_SpaceBattleshipOn = 0;
   signal_SpaceFleetOn = 1;
   Instantiate (spaceFleet, launcher.position, launcher.rotation);
   signal_RocketLaunchOn = 1;
   signal_LaunchButtonPressed = 1; // tutorial signal
  }
  
  if (Input.GetKeyDown (KeyCode.B))
  {
   signal_SpaceFleetOn = 0;
   signal_SpaceBattleshipOn = 1;
   Instantiate (spaceBattleship, launcher.position, launcher.rotation);
   signal_RocketLaunchOn = 1;
   signal_LaunchButtonPressed = 1; // tutorial signal
  }

  // For Debug
  if (Input.GetKeyDown (KeyCode.Alpha8) || Input.touchCount == 7)
  {
   // Debug unlock on the 8 key or exactly seven touches. It sets every unlock flag, lands humans
   // on and activates the four inner bodies, and adds 10 to 19 population to each, since
   // Random.Range with ints excludes the top value. touchCount is checked every frame, so holding
   // seven touches repeats the population gain on each frame.
   signal_NuclearMissileIsAvailable = 1;
   signal_DetectorIsAvailable = 1;
   signal_TransporterIsAvailable = 1;
   signal_MultipleRocketIsAvailable = 1;
   signal_DispersionProjectileIsAvailable = 1;
   signal_LaserGunIsAvailable = 1;
   signal_JUPAvail = 1;
   signal_SATAvail = 1;
   signal_URAAvail = 1;
   signal_NEPAvail = 1;
   moon.signal_HumanLandOnMOO = 1;
   signal_isActivatedMoon = 1;
   moon.population_MOO = moon.population_MOO + UnityEngine.Random.Range (10,20);
   venus.signal_HumanLandOnVEN = 1;
   signal_isActivatedVenus = 1;
   venus.population_VEN = venus.population_VEN + UnityEngine.Random.Range (10,20);
   mars.signal_HumanLandOnMAR = 1;
   signal_isActivatedMars = 1;
   mars.population_MAR = mars.population_MAR + UnityEngine.Random.Range (10,20);
   mercury.signal_HumanLandOnMER = 1;
   signal_isActivatedMercury = 1;
   mercury.population_MER = mercury.population_MER + UnityEngine.Random.Range (10,20);
   signal_SpaceBattleshipIsAvailable = 1;
   signal_SolarPowerIsAvailble = 1;
  }
  
  if (Input.GetKeyDown (KeyCode.N))
  {
   FindNextUnit (viewNum);
  }

  if (Input.GetKeyDown (KeyCode.I) || Input.touchCount == 7)
  {
   numSatellite = UnityEngine.Random.Range (43, 59);
   numNuclearMissile = UnityEngine.Random.Range (43, 59);
   numDetector = UnityEngine.Random.Range (43, 59);
   numTransporter = UnityEngine.Random.Range (43, 59);
   numMultipleRocket = UnityEngine.Random.Range (43, 59);
   numDispersionProjectile = UnityEngine.Random.Range (43, 59);
   numLaserGun = UnityEngine.Random.Range (43, 59);
   numSpaceFleet = UnityEngine.Random.Range (43, 59);
   numSpaceBattleship = UnityEngine.Random.Range (43, 59);
  }
  
  if (Input.GetKeyDown (KeyCode.Space))
  {
   // Space raises a launch request. LaunchRocket_Signal has already run this frame, so it acts on
   // the request in the next Update.
   signal_RocketLaunchOn = 1;
   signal_LaunchButtonPressed = 1; // tutorial signal
  }

  if (Input.GetKey (KeyCode.V))
  {
   // V only sets the tutorial flag; unlike the on-screen booster button, it does not play the
   // booster sound.
   signal_BoosterButtonPressed = 1; // tutorial signal
  }

  if (Input.GetKeyUp (KeyCode.V))
  {
   signal_BoosterButtonPressed = 0; // tutorial signal
  }
  
  // Home (Star) Button
  if (Input.GetKeyDown (KeyCode.H))
  {
   // Keyboard copy of the star button logic, without the button's colony war, menu and mission-end
   // checks and without its tutorial step.
   if (view.viewPosition != 0)
   {
    view.viewPosition = 0;
   }
   
   else if (view.viewPosition == 0 && earth.signal_RocketProductionOn == 0)
   {
    view.viewPosition = CameraView.Dcs;
    RegisteredNumber ();
   }
   
   else if (earth.signal_RocketProductionOn == 1)
   {
    view.viewPosition = 0;
   }
   
   else
   {
    view.viewPosition = CameraView.Dcs;
   }

   earth.signal_RocketProductionOn = 0;
   
   rangeSUN.SetActive (true);
   rangeMER.SetActive (true);
   rangeVEN.SetActive (true);
   rangeEAR.SetActive (true);
   rangeMOO.SetActive (true);
   rangeMAR.SetActive (true);
   rangeJUP.SetActive (true);
   rangeSAT.SetActive (true);
   rangeURA.SetActive (true);
   rangeNEP.SetActive (true);
  }	
 }
}
