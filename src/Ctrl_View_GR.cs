/*
 * Drives one camera for the solar-system screens from a single integer view code. Update runs in a
 * fixed order each frame. It slides the world-view panel in, runs the start-up pull-back, forces
 * view 0 when the mission fails or ends, swaps the two backgrounds and refreshes the panel
 * tallies. It then copies the chosen body's or battlefield's x and y with a per-view z, applies
 * touch and keyboard changes to zoomValue, and nudges zoomValue back inside its limits. OnGUI
 * draws the panel text from the language manager, using the styles from Init_GUI and the positions
 * from PlanetInfoPosition.
 */
using UnityEngine;

public class Ctrl_View_GR : MonoBehaviour
{
	/// <summary>
	/// Update swaps these two: bg_WorldView is active only in the world view and bg_Mission in
	/// every other view. Start sets the same pair so the first frame matches view 0.
	/// </summary>
	public GameObject	bg_Mission;
	public GameObject	bg_WorldView;

	/// <summary>
	/// Camera targets looked up by scene name in Start. Each view code copies the x and y of one of
	/// these.
	/// </summary>
	private Transform	sun;
	private Transform	mercury;
	private Transform	venus;
	private Transform	earth;
	private Transform	moon;
	private Transform	mars;
	private Transform	jupiter;
	private Transform	saturn;
	private Transform	uranus;
	private Transform	neptune;

	private Transform	jupiter_Satellite1;
	private Transform	jupiter_Satellite2;
	private Transform	jupiter_Satellite3;
	private Transform	jupiter_Satellite4;

	private Transform	saturn_Satellite1;
	private Transform	saturn_Satellite2;
	private Transform	saturn_Satellite3;
	private Transform	saturn_Satellite4;

	private Transform	uranus_Satellite1;
	private Transform	neptune_Satellite1;

	/// <summary>
	/// Controllers read only for flags: earth2 for rocket production in view 0, and the other four
	/// for the world-view tallies.
	/// </summary>
	private Ctrl_Earth_GR		earth2;
	private Ctrl_Moon_GR		moon2;
	private Ctrl_Venus_GR		venus2;
	private Ctrl_Mars_GR		mars2;
	private Ctrl_Mercury_GR		mercury2;

	private LanguageManager_GR	lang;

	/// <summary>
	/// Inspector-assigned anchors for the three-digit battlefield codes. The last digit picks the
	/// field, e.g. 334 uses marsBattleField4.
	/// </summary>
	public Transform	mercuryBattleField1;
	public Transform	mercuryBattleField2;
	public Transform	mercuryBattleField3;
	public Transform	mercuryBattleField4;
	public Transform	mercuryBattleField5;
	public Transform	mercuryBattleField6;
	public Transform	mercuryBattleField7;
	public Transform	mercuryBattleField8;
	public Transform	mercuryBattleField9;

	public Transform	venusBattleField1;
	public Transform	venusBattleField2;
	public Transform	venusBattleField3;
	public Transform	venusBattleField4;
	public Transform	venusBattleField5;
	public Transform	venusBattleField6;
	public Transform	venusBattleField7;
	public Transform	venusBattleField8;
	public Transform	venusBattleField9;

	public Transform	moonBattleField1;
	public Transform	moonBattleField2;
	public Transform	moonBattleField3;
	public Transform	moonBattleField4;
	public Transform	moonBattleField5;
	public Transform	moonBattleField6;
	public Transform	moonBattleField7;
	public Transform	moonBattleField8;
	public Transform	moonBattleField9;

	public Transform	marsBattleField1;
	public Transform	marsBattleField2;
	public Transform	marsBattleField3;
	public Transform	marsBattleField4;
	public Transform	marsBattleField5;
	public Transform	marsBattleField6;
	public Transform	marsBattleField7;
	public Transform	marsBattleField8;
	public Transform	marsBattleField9;

	public Transform	jupiterBattleField;
	public Transform	saturnBattleField;
	public Transform	uranusBattleField;
	public Transform	neptuneBattleField;

	/// <summary>
	/// Used as-is, z included, whenever the world view is active.
	/// </summary>
	public Transform	worldviewpoint;

	public Texture		image_SolarSystemRange;

	/// <summary>
	/// Start overwrites both with 28 and 1.3, so Inspector values are lost. They act as distances
	/// from Earth for gating zoom input, and their negatives bound zoomValue.
	/// </summary>
	public float		maximumDistance;
	public float		minimumDistance;

	/// <summary>
	/// While 1, Update pulls zoomValue down by 0.1 each frame until the camera is maximumDistance or
	/// more from Earth, and then clears it to 0.
	/// </summary>
	public int			signal_CameraEffect;

	/// <summary>
	/// Pixel x of the panel title and rows. They start off screen and are slid in by
	/// PlanetInfoPosition.
	/// </summary>
	private float		xPos_Title;
	private float		xPos_Info;
    
    private MissionManager_GR	missionManager;
    private Ctrl_SpaceCenter_GR	spaceCenter;
	/// <summary>
	/// Camera z for the Dcs view and for view 0 while rocket production is off. A more negative
	/// value places the camera farther back. Start sets it to -5.
	/// </summary>
	public	float		zoomValue;
	public	int			viewPosition;
	public	int			signal_HideSpaceCenter;
	/// <summary>
	/// Tallies shown in the panel. They are refreshed only while the world view is active and keep
	/// their last values otherwise.
	/// </summary>
	private int			numOwn;
	private int			numIndependence;
	private int			numWarring;
	private int			numMinerals;
	
	/// <summary>
	/// Panel captions, copied from the language manager on every OnGUI call so a language change
	/// shows at once.
	/// </summary>
	private string		str_Ops						= string.Empty;
	private string		str_OwnPlanets				= string.Empty;
	private string		str_Independence			= string.Empty;
	private string		str_WarringPlanets			= string.Empty;
	private string		str_EnergyMineral			= string.Empty;

	private GUIStyle	styleTitle;
	private GUIStyle	styleInfoG;
	private GUIStyle	styleInfoW;
	private GUIStyle	styleInfoY;
	private GUIStyle	styleInfoR;

    /// <summary>
    /// Caches every scene reference by object name. If a name is missing, Find returns null and the
    /// GetComponent call on it throws, so these names must match the scene.
    /// </summary>
    void Start()
    {
		bg_Mission.SetActive(true);
		bg_WorldView.SetActive(false);

		// Arms the start-up pull-back that the top of Update runs.
		signal_CameraEffect			= 1;

		missionManager		= GameObject.Find("MissionManager_GR").GetComponent<MissionManager_GR>();
        spaceCenter         = GameObject.Find("SpaceCenter_GR").GetComponent<Ctrl_SpaceCenter_GR>();

		sun					= GameObject.Find("Sun_GR").GetComponent<Transform>();
		mercury				= GameObject.Find("Mercury_GR").GetComponent<Transform>();
		venus				= GameObject.Find("Venus_GR").GetComponent<Transform>();
		earth				= GameObject.Find("Earth_GR").GetComponent<Transform>();
		moon				= GameObject.Find("Moon_GR").GetComponent<Transform>();
		mars				= GameObject.Find("Mars_GR").GetComponent<Transform>();
		jupiter				= GameObject.Find("Jupiter_GR").GetComponent<Transform>();
		saturn				= GameObject.Find("Saturn_GR").GetComponent<Transform>();
		uranus				= GameObject.Find("Uranus_GR").GetComponent<Transform>();
		neptune				= GameObject.Find("Neptune_GR").GetComponent<Transform>();

		jupiter_Satellite1	= GameObject.Find("Io_GR").GetComponent<Transform>();
		jupiter_Satellite2	= GameObject.Find("Europa_GR").GetComponent<Transform>();
		jupiter_Satellite3	= GameObject.Find("Ganymedes_GR").GetComponent<Transform>();
		jupiter_Satellite4	= GameObject.Find("Callitos_GR").GetComponent<Transform>();

		saturn_Satellite1	= GameObject.Find("Titan_GR").GetComponent<Transform>();
		saturn_Satellite2	= GameObject.Find("Enceladus_GR").GetComponent<Transform>();
		saturn_Satellite3	= GameObject.Find("Iapetus_GR").GetComponent<Transform>();
		saturn_Satellite4	= GameObject.Find("Mimas_GR").GetComponent<Transform>();

		uranus_Satellite1	= GameObject.Find("Miranda_GR").GetComponent<Transform>();
		neptune_Satellite1	= GameObject.Find("Triton_GR").GetComponent<Transform>();

		// Earth_GR is looked up again, this time for its controller, which supplies the
		// rocket-production flag used by view 0.
		earth2				= GameObject.Find("Earth_GR").GetComponent<Ctrl_Earth_GR>();
		moon2				= GameObject.Find("Moon_GR").GetComponent<Ctrl_Moon_GR>();
		venus2				= GameObject.Find("Venus_GR").GetComponent<Ctrl_Venus_GR>();
		mars2				= GameObject.Find("Mars_GR").GetComponent<Ctrl_Mars_GR>();
		mercury2			= GameObject.Find("Mercury_GR").GetComponent<Ctrl_Mercury_GR>();

		lang				= GameObject.Find("LanguageManager_GR").GetComponent<LanguageManager_GR>();

		maximumDistance		= 28.0f;
		minimumDistance		= 1.3f;
		zoomValue			= -5.0f;
		viewPosition		= 0;

		// Font sizes are taken from Screen.height at this moment only.
		Init_GUI();
    }

	/// <summary>
	/// Outside the world view, both x values are reset to off screen. Inside it, each value grows
	/// by 32 pixels per frame until it reaches its target. With width 1280, xPos_Info resets to
	/// -409.6 and its target is 1280/22 = 58. After 15 frames it reaches 70.4 and stops.
	/// </summary>
	private void PlanetInfoPosition()
	{
		if( viewPosition != CameraView.WorldView )
		{
			xPos_Title = Screen.width * -0.32f + Screen.width / 17 - Screen.width / 22;
			xPos_Info = Screen.width * -0.32f;
		}
		
		if( viewPosition == CameraView.WorldView )
		{
			// Both targets use integer division. Because the step is 32, a value can stop up to 31
			// pixels past its target.
			if( xPos_Title < Screen.width / 17 )
			{
				xPos_Title += 32;
			}
			
			if( xPos_Info < Screen.width / 22 )
			{
				xPos_Info += 32;
			}
		}
	}

	/// <summary>
	/// Builds the five label styles once. Sizes are fractions of the screen height, e.g. 720 gives
	/// 48 for the title and 28 for the rows, because 720/25 truncates. A later resolution change
	/// keeps the old sizes.
	/// </summary>
	private void Init_GUI()
	{
		styleTitle				= new GUIStyle();
		styleInfoG				= new GUIStyle();
		styleInfoW				= new GUIStyle();
		styleInfoY				= new GUIStyle();
		styleInfoR				= new GUIStyle();

		styleTitle.richText = true;
		styleTitle.fontSize = Screen.height / 15;
		styleTitle.fontStyle = FontStyle.Bold;
		styleTitle.normal.textColor = Color.green;
		
		// All four info styles get identical settings here. OnGUI still picks a different one for
		// each row.
		styleInfoG.richText = true;
		styleInfoG.fontSize = Screen.height / 25;
		styleInfoG.fontStyle = FontStyle.Bold;
		styleInfoG.normal.textColor = Color.white;

		styleInfoW.richText = true;
		styleInfoW.fontSize = Screen.height / 25;
		styleInfoW.fontStyle = FontStyle.Bold;
		styleInfoW.normal.textColor = Color.white;
		
		styleInfoY.richText = true;
		styleInfoY.fontSize = Screen.height / 25;
		styleInfoY.fontStyle = FontStyle.Bold;
		styleInfoY.normal.textColor = Color.white;

		styleInfoR.richText = true;
		styleInfoR.fontSize = Screen.height / 25;
		styleInfoR.fontStyle = FontStyle.Bold;
		styleInfoR.normal.textColor = Color.white;
	}

	/// <summary>
	/// Immediate-mode GUI, so this may run several times per frame. The labels appear only in the
	/// world view and only before the mission ends.
	/// </summary>
	private void OnGUI()
	{
		str_Ops				= lang.str_Ops;
		str_OwnPlanets		= lang.str_OwnPlanets;
		str_Independence	= lang.str_Independence;
		str_WarringPlanets	= lang.str_WarringPlanets;
		str_EnergyMineral	= lang.str_EnergyMineral;

		if( viewPosition == CameraView.WorldView && missionManager.missionEnded == 0)
		{
			// Rows sit at 6/20 and 8/20 to 11/20 of the height, plus 5, using integer math. A
			// height of 720 gives y = 221, 293, 329, 365 and 401.
			GUI.Label(new Rect(xPos_Title, (Screen.height*6/20)+5, Screen.height/10, Screen.height/10), str_Ops, styleTitle);
			GUI.Label(new Rect(xPos_Info, (Screen.height*8/20)+5, Screen.height*3/10, Screen.height/10), str_OwnPlanets + numOwn.ToString(), styleInfoG);
			GUI.Label(new Rect(xPos_Info, (Screen.height*9/20)+5, Screen.height*3/10, Screen.height/10), str_Independence + numIndependence.ToString(), styleInfoY);
			GUI.Label(new Rect(xPos_Info, (Screen.height*10/20)+5, Screen.height*3/10, Screen.height/10), str_WarringPlanets + numWarring.ToString(), styleInfoR);
			GUI.Label(new Rect(xPos_Info, (Screen.height*11/20)+5, Screen.height*3/10, Screen.height/10), str_EnergyMineral + numMinerals.ToString(), styleInfoW);
		}
	}

    /// <summary>
    /// The order of steps matters. The mission-end override must run before the view blocks, and
    /// zoom input and clamping must run after them, so a zoom change moves the camera on the next
    /// frame.
    /// </summary>
    void Update()
    {
		// Runs every frame, so the panel snaps off screen whenever another view is active and
		// slides in again on return.
		PlanetInfoPosition();

		if(signal_CameraEffect == 1)
		{
			// Start-up pull-back. Each frame adds 0.1 to the zoom-out until the camera is
			// maximumDistance from Earth. This works only in views that use zoomValue, because other views fix z
			// and the distance may never grow.
			if(Vector3.Distance(earth.position, transform.position) < maximumDistance)
			{
				zoomValue -= 0.1f;
			}

			if(Vector3.Distance(earth.position, transform.position) >= maximumDistance)
			{
				signal_CameraEffect = 0;
			}
		}

		// Snapshot of the current position. The Dcs view changes only its z and keeps this x and
		// y.
		Vector3 tempPos = transform.position;

		// Forcing view 0 here makes this same frame place the camera on Earth.
		if(missionManager.missionFail == 1 || missionManager.missionEnded == 1)
		{
			viewPosition = 0;
		}

		if(viewPosition == CameraView.Dcs)
		{
			tempPos.z = zoomValue;
			transform.position = tempPos;
		}

		if(viewPosition == CameraView.WorldView)
		{
			// The camera jumps straight to the fixed viewpoint, and the later zoom code does not
			// affect it unless the camera is within range of Earth.
			transform.position = worldviewpoint.position;

			bg_Mission.SetActive(false);
			bg_WorldView.SetActive(true);

			// Each count sums the same flag across the Moon, Venus, Mars and Mercury controllers.
			// Earth is not counted.
			numOwn			= moon2.signal_HumanLandOnMOO + venus2.signal_HumanLandOnVEN +
				mars2.signal_HumanLandOnMAR + mercury2.signal_HumanLandOnMER;

			numIndependence	= moon2.signal_IndependentNation + venus2.signal_IndependentNation +
				mars2.signal_IndependentNation + mercury2.signal_IndependentNation;

			numWarring		= moon2.signal_IsRebel + venus2.signal_IsRebel +
				mars2.signal_IsRebel + mercury2.signal_IsRebel;

			numMinerals		= spaceCenter.numMinerals;
		}
		else
		{
			bg_Mission.SetActive(true);
			bg_WorldView.SetActive(false);
		}

		if(viewPosition == 0)
		{
            // With rocket production on, z is pinned at -5 and zoomValue is ignored, although zoom
            // input below still changes it.
            if(earth2.signal_RocketProductionOn == 1)
            {
				tempPos = earth.position;
				tempPos.z = -5.0f;
				transform.position = tempPos;
            }
            else
            {
			tempPos = earth.position;
			tempPos.z = zoomValue;
			transform.position = tempPos;
            }
		}

		if(viewPosition == 1)
		{
			// The overview of a body sits farther back than its repeated-digit close-up: 1 uses
			// -10 and 11 uses -3.5.
			tempPos = moon.position;
			tempPos.z = -10.0f;
			transform.position = tempPos;
		}

		if(viewPosition == 11)
		{
			tempPos = moon.position;
			tempPos.z = -3.5f;
			transform.position = tempPos;
		}

		//--------------------BattleFieldView (MOON)----------------------
		if(viewPosition == 111)
		{
			// Every battlefield view takes its x and y from the anchor and uses z -1.1.
			tempPos = moonBattleField1.position;
			tempPos.z = -1.1f;
			transform.position = tempPos;
		}
		
		if(viewPosition == 112)
		{
			tempPos = moonBattleField2.position;
			tempPos.z = -1.1f;
			transform.position = tempPos;
		}
		
		if(viewPosition == 113)
		{
			tempPos = moonBattleField3.position;
			tempPos.z = -1.1f;
			transform.position = tempPos;
		}
		
		if(viewPosition == 114)
		{
			tempPos = moonBattleField4.position;
			tempPos.z = -1.1f;
			transform.position = tempPos;
		}

		if(viewPosition == 115)
		{
			tempPos = moonBattleField5.position;
			tempPos.z = -1.1f;
			transform.position = tempPos;
		}
		
		if(viewPosition == 116)
		{
			tempPos = moonBattleField6.position;
			tempPos.z = -1.1f;
			transform.position = tempPos;
		}
		
		if(viewPosition == 117)
		{
			tempPos = moonBattleField7.position;
			tempPos.z = -1.1f;
			transform.position = tempPos;
		}
		
		if(viewPosition == 118)
		{
			tempPos = moonBattleField8.position;
			tempPos.z = -1.1f;
			transform.position = tempPos;
		}

		if(viewPosition == 119)
		{
			tempPos = moonBattleField9.position;
			tempPos.z = -1.1f;
			transform.position = tempPos;
		}
		//--------------------BattleFieldView (MOON)----------------------

		if(viewPosition == 2)
		{
			// Venus uses the largest inner-body pull-backs: -15.5 for the overview and -7 for the
			// close-up.
			tempPos = venus.position;
			tempPos.z = -15.5f;
			transform.position = tempPos;
		}

		if(viewPosition == 22)
		{
			tempPos = venus.position;
			tempPos.z = -7.0f;
			transform.position = tempPos;
		}

		//--------------------BattleFieldView (VENUS)----------------------
		if(viewPosition == 221)
		{
			tempPos = venusBattleField1.position;
			tempPos.z = -1.1f;
			transform.position = tempPos;
		}
		
		if(viewPosition == 222)
		{
			tempPos = venusBattleField2.position;
			tempPos.z = -1.1f;
			transform.position = tempPos;
		}
		
		if(viewPosition == 223)
		{
			tempPos = venusBattleField3.position;
			tempPos.z = -1.1f;
			transform.position = tempPos;
		}
		
		if(viewPosition == 224)
		{
			tempPos = venusBattleField4.position;
			tempPos.z = -1.1f;
			transform.position = tempPos;
		}
		
		if(viewPosition == 225)
		{
			tempPos = venusBattleField5.position;
			tempPos.z = -1.1f;
			transform.position = tempPos;
		}
		
		if(viewPosition == 226)
		{
			tempPos = venusBattleField6.position;
			tempPos.z = -1.1f;
			transform.position = tempPos;
		}
		
		if(viewPosition == 227)
		{
			tempPos = venusBattleField7.position;
			tempPos.z = -1.1f;
			transform.position = tempPos;
		}
		
		if(viewPosition == 228)
		{
			tempPos = venusBattleField8.position;
			tempPos.z = -1.1f;
			transform.position = tempPos;
		}
		
		if(viewPosition == 229)
		{
			tempPos = venusBattleField9.position;
			tempPos.z = -1.1f;
			transform.position = tempPos;
		}
		//--------------------BattleFieldView (VENUS)----------------------

		if(viewPosition == 3)
		{
			tempPos = mars.position;
			tempPos.z = -9.0f;
			transform.position = tempPos;
		}

		if(viewPosition == 33)
		{
			tempPos = mars.position;
			tempPos.z = -3.5f;
			transform.position = tempPos;
		}

		//--------------------BattleFieldView (MARS)----------------------
		if(viewPosition == 331)
		{
			// Same pattern as the Moon: 33 is the close-up and 331 to 339 are the nine fields.
			tempPos = marsBattleField1.position;
			tempPos.z = -1.1f;
			transform.position = tempPos;
		}
		
		if(viewPosition == 332)
		{
			tempPos = marsBattleField2.position;
			tempPos.z = -1.1f;
			transform.position = tempPos;
		}
		
		if(viewPosition == 333)
		{
			tempPos = marsBattleField3.position;
			tempPos.z = -1.1f;
			transform.position = tempPos;
		}
		
		if(viewPosition == 334)
		{
			tempPos = marsBattleField4.position;
			tempPos.z = -1.1f;
			transform.position = tempPos;
		}
		
		if(viewPosition == 335)
		{
			tempPos = marsBattleField5.position;
			tempPos.z = -1.1f;
			transform.position = tempPos;
		}
		
		if(viewPosition == 336)
		{
			tempPos = marsBattleField6.position;
			tempPos.z = -1.1f;
			transform.position = tempPos;
		}
		
		if(viewPosition == 337)
		{
			tempPos = marsBattleField7.position;
			tempPos.z = -1.1f;
			transform.position = tempPos;
		}
		
		if(viewPosition == 338)
		{
			tempPos = marsBattleField8.position;
			tempPos.z = -1.1f;
			transform.position = tempPos;
		}
		
		if(viewPosition == 339)
		{
			tempPos = marsBattleField9.position;
			tempPos.z = -1.1f;
			transform.position = tempPos;
		}
		//--------------------BattleFieldView (MARS)----------------------

		if(viewPosition == 4)
		{
			tempPos = mercury.position;
			tempPos.z = -10.0f;
			transform.position = tempPos;
		}

		if(viewPosition == 44)
		{
			tempPos = mercury.position;
			tempPos.z = -3.5f;
			transform.position = tempPos;
		}

		//--------------------BattleFieldView (MERCURY)----------------------
		if(viewPosition == 441)
		{
			// Mercury follows the same layout, with 44 as the close-up and 441 to 449 as its
			// fields.
			tempPos = mercuryBattleField1.position;
			tempPos.z = -1.1f;
			transform.position = tempPos;
		}
		
		if(viewPosition == 442)
		{
			tempPos = mercuryBattleField2.position;
			tempPos.z = -1.1f;
			transform.position = tempPos;
		}
		
		if(viewPosition == 443)
		{
			tempPos = mercuryBattleField3.position;
			tempPos.z = -1.1f;
			transform.position = tempPos;
		}
		
		if(viewPosition == 444)
		{
			tempPos = mercuryBattleField4.position;
			tempPos.z = -1.1f;
			transform.position = tempPos;
		}
		
		if(viewPosition == 445)
		{
			tempPos = mercuryBattleField5.position;
			tempPos.z = -1.1f;
			transform.position = tempPos;
		}
		
		if(viewPosition == 446)
		{
			tempPos = mercuryBattleField6.position;
			tempPos.z = -1.1f;
			transform.position = tempPos;
		}
		
		if(viewPosition == 447)
		{
			tempPos = mercuryBattleField7.position;
			tempPos.z = -1.1f;
			transform.position = tempPos;
		}
		
		if(viewPosition == 448)
		{
			tempPos = mercuryBattleField8.position;
			tempPos.z = -1.1f;
			transform.position = tempPos;
		}
		
		if(viewPosition == 449)
		{
			tempPos = mercuryBattleField9.position;
			tempPos.z = -1.1f;
			transform.position = tempPos;
		}
		//--------------------BattleFieldView (MERCURY)----------------------

		if(viewPosition == 5)
		{
			// The outer planets use larger fixed pull-backs, -30 here and -34 for Saturn. Their
			// moons, codes 51 to 54 and 61 to 64, are shown at -3.1.
			tempPos = jupiter.position;
			tempPos.z = -30.0f;
			transform.position = tempPos;
		}
		
		if(viewPosition == 51)
		{
			tempPos = jupiter_Satellite1.position;
			tempPos.z = -3.1f;
			transform.position = tempPos;
		}
		
		if(viewPosition == 52)
		{
			tempPos = jupiter_Satellite2.position;
			tempPos.z = -3.1f;
			transform.position = tempPos;
		}
		
		if(viewPosition == 53)
		{
			tempPos = jupiter_Satellite3.position;
			tempPos.z = -3.1f;
			transform.position = tempPos;
		}
		
		if(viewPosition == 54)
		{
			tempPos = jupiter_Satellite4.position;
			tempPos.z = -3.1f;
			transform.position = tempPos;
		}

		if(viewPosition == 6)
		{
			tempPos = saturn.position;
			tempPos.z = -34.0f;
			transform.position = tempPos;
		}
		
		if(viewPosition == 61)
		{
			tempPos = saturn_Satellite1.position;
			tempPos.z = -3.1f;
			transform.position = tempPos;
		}
		
		if(viewPosition == 62)
		{
			tempPos = saturn_Satellite2.position;
			tempPos.z = -3.1f;
			transform.position = tempPos;
		}
		
		if(viewPosition == 63)
		{
			tempPos = saturn_Satellite3.position;
			tempPos.z = -3.1f;
			transform.position = tempPos;
		}
		
		if(viewPosition == 64)
		{
			tempPos = saturn_Satellite4.position;
			tempPos.z = -3.1f;
			transform.position = tempPos;
		}

		if(viewPosition == 7)
		{
			tempPos = uranus.position;
			tempPos.z = -21.0f;
			transform.position = tempPos;
		}
		
		if(viewPosition == 71)
		{
			// The single moons of Uranus and Neptune use -1.05, slightly closer than the
			// battlefields.
			tempPos = uranus_Satellite1.position;
			tempPos.z = -1.05f;
			transform.position = tempPos;
		}

		if(viewPosition == 8)
		{
			tempPos = neptune.position;
			tempPos.z = -21.0f;
			transform.position = tempPos;
		}
		
		if(viewPosition == 81)
		{
			tempPos = neptune_Satellite1.position;
			tempPos.z = -1.05f;
			transform.position = tempPos;
		}

		if(viewPosition == 9)
		{
			// The Sun view uses code 9 and a fixed z of -13.
			tempPos = sun.position;
			tempPos.z = -13.0f;
			transform.position = tempPos;
		}

        // Touch zoom-in and zoom-out control.
	     if (Input.touchCount > 0) 
		 {
	        // Only the first touch is read, and it counts only when it is the sole touch.
	        Touch touch = Input.GetTouch(0);
	        // Zoom input is gated by the camera's distance to Earth whatever view is active. It
	        // responds only while that distance lies strictly between minimumDistance and
	        // maximumDistance.
	        if (Input.touchCount == 1 && touch.phase == TouchPhase.Moved && 
			    Vector3.Distance(earth.position, transform.position) < maximumDistance &&
				Vector3.Distance(earth.position, transform.position) > minimumDistance
				)
			{
				// Only drags in the right fifth of the screen count. For a width of 1280 that
				// means x > 1024.
				if (
				(touch.position.x > Screen.width * 8 / 10)
				)
				{
					// Dragging down moves zoomValue 0.5 more negative, which pulls the camera
					// back. Dragging up moves it 0.5 toward the target.
					if (touch.deltaPosition.y < 0)
					{
						zoomValue -= 0.5f;
					}

					if (touch.deltaPosition.y > 0)
					{
						zoomValue += 0.5f;
					}
				}
			}
		 }

		// These are soft limits that push back 0.1 per frame. For example, -27.8 dragged to -28.3
		// becomes -28.2 at once and keeps rising until it is above -28. The value can therefore
		// sit past a limit for a few frames.
		if(zoomValue <= maximumDistance * -1)
		{
			zoomValue += 0.1f;		//limit of zoomOut
		}

		if(zoomValue >= minimumDistance * -1)
		{
			zoomValue -= 0.1f;		//limit of zoomIn
		}

		// Together with the forced view 0, this keeps moving zoomValue 0.1 more negative each
		// frame after the mission ends, until the camera is maximumDistance from Earth.
		if(missionManager.missionEnded == 1 && Vector3.Distance(earth.position, transform.position) < maximumDistance)
		{
			zoomValue -= 0.1f;		//zoomIn	when mission Over
		}

		// Keyboard zoom-in and zoom-out control.
		if (
			Vector3.Distance(earth.position, transform.position) < maximumDistance &&
			Vector3.Distance(earth.position, transform.position) > minimumDistance)
		{
			// Holding a key changes zoomValue by 0.1 every frame. The step is not scaled by
			// Time.deltaTime, so zoom speed follows the frame rate.
			if (Input.GetKey(KeyCode.Equals))
			{
				zoomValue += 0.1f;
			}

			if (Input.GetKey(KeyCode.Minus))
			{
				zoomValue -= 0.1f;
			}
		}
    }
}
