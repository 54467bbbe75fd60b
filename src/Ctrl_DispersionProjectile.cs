/*
 * Flies a player-steered rocket that, after a forced launch, moves under booster thrust and side
 * pushes while ten bodies pull on it, and that can split into eighteen sub-projectiles. Start
 * looks up scene objects by name, registers a unit ID with the space center and points the mission
 * view at the rocket. Each frame, Update runs the launch phase, booster, out-of-range and
 * empty-fuel checks and camera follow, then input and every gravity method in turn. OnGUI draws
 * the fuel count, an edge icon or crosshair, and a split button. The flag signal_ObjectDestroyed,
 * set once by ExplosionAndDestroy, gates GUI, collisions and camera follow.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class Ctrl_DispersionProjectile : MonoBehaviour {

	/// <summary>
	/// Start fetches this again, so any inspector value is replaced.
	/// </summary>
	public Rigidbody m_rigidbody;

	/// <summary>
	/// Update copies transform.position into this each frame, and all gravity, crash and range
	/// distances are measured from it.
	/// </summary>
	public Transform rocketRT;
	public GameObject explosion;
	public GameObject booster;
	public GameObject burningEffect;

	/// <summary>
	/// Prefab cloned once at each of the eighteen anchors below, using each anchor's position and
	/// rotation.
	/// </summary>
	public GameObject subDP;
	public Transform pos_subDP1;
	public Transform pos_subDP2;
	public Transform pos_subDP3;
	public Transform pos_subDP4;
	public Transform pos_subDP5;
	public Transform pos_subDP6;
	public Transform pos_subDP7;
	public Transform pos_subDP8;
	public Transform pos_subDP9;
	public Transform pos_subDP10;
	public Transform pos_subDP11;
	public Transform pos_subDP12;
	public Transform pos_subDP13;
	public Transform pos_subDP14;
	public Transform pos_subDP15;
	public Transform pos_subDP16;
	public Transform pos_subDP17;
	public Transform pos_subDP18;

	Transform sun;
	Transform mercury;
	Transform venus;
	Transform earth;
	Transform moon;
	Transform mars;
	Transform jupiter;
	Transform saturn;
	Transform uranus;
	Transform neptune;

	/// <summary>
	/// Read for rebel flags, Earth's production state and the score added on hostile hits.
	/// </summary>
	Ctrl_Earth_GR earth2;
	Ctrl_Moon_GR moon2;
	Ctrl_Venus_GR venus2;
	Ctrl_Mars_GR mars2;
	Ctrl_Mercury_GR mercury2;

	public AudioClip explosionSoundClip;	// 소리 파일. 실제가 아니라, 주소임.
	AudioSource explosionSoundSource;	// AudioSource라는 파일형태.

	public AudioClip dispersionSoundClip;
	AudioSource dispersionSoundSource;

	MissionManager_GR missionManager;
	Ctrl_View_GR cameraPosition;
	Ctrl_SpaceCenter_GR spaceCenter;

	/// <summary>
	/// 0 while alive, 1 after ExplosionAndDestroy; nothing here sets it back to 0.
	/// </summary>
	public int signal_ObjectDestroyed;
	public int signal_RocketControlOn;

	public float rocketForce;
	public int signal_EngineOn;
	/// <summary>
	/// Drained by steering and the booster, refilled near the sun, and shown in the HUD multiplied
	/// by ten.
	/// </summary>
	public float fuelForRocket;

	/// <summary>
	/// Counts seconds spent with no fuel; once it passes waitingTime_Destroy (5 s) the rocket
	/// explodes.
	/// </summary>
	float timer_Destroy;
	float waitingTime_Destroy;

	public Rect rect_EdgeImage;
	public Texture image_NuclearMissile;
	public Texture image_SetDispersion;
	
	/// <summary>
	/// For the first 1.5 s Update overwrites velocity with transform.up * 3, which cancels any
	/// forces applied in that time; signal_COT_Init then drops to 0 and the phase ends.
	/// </summary>
	float wait_Init = 1.5f;
	int signal_COT_Init = 1;
	float timer_Init;
	/// <summary>
	/// Unit ID from the space center; comparing it with spaceCenter.viewNum tells whether this
	/// rocket is the one being viewed.
	/// </summary>
	public int idNum;
	/// <summary>
	/// Screen position recomputed in each OnGUI call and then clamped to the screen border when the
	/// rocket is off screen.
	/// </summary>
	public Vector3 pos_Rocket;

	public Texture image_CrosshairGreen;

	Rect rect_CrosshairImage;

	void Start () {

		m_rigidbody = GetComponent<Rigidbody>();
		// Update replaces this with a speed of 3 along up for the first 1.5 s.
		m_rigidbody.velocity = transform.up * 5;

		sun = GameObject.Find("Sun_GR").GetComponent<Transform>();
		mercury = GameObject.Find("Mercury_GR").GetComponent<Transform>();
		venus = GameObject.Find("Venus_GR").GetComponent<Transform>();
		earth = GameObject.Find("Earth_GR").GetComponent<Transform>();
		moon = GameObject.Find("Moon_GR").GetComponent<Transform>();
		mars = GameObject.Find("Mars_GR").GetComponent<Transform>();
		jupiter = GameObject.Find("Jupiter_GR").GetComponent<Transform>();
		saturn = GameObject.Find("Saturn_GR").GetComponent<Transform>();
		uranus = GameObject.Find("Uranus_GR").GetComponent<Transform>();
		neptune = GameObject.Find("Neptune_GR").GetComponent<Transform>();

		earth2 = GameObject.Find("Earth_GR").GetComponent<Ctrl_Earth_GR>();
		moon2 = GameObject.Find("Moon_GR").GetComponent<Ctrl_Moon_GR>();
		venus2 = GameObject.Find("Venus_GR").GetComponent<Ctrl_Venus_GR>();
		mars2 = GameObject.Find("Mars_GR").GetComponent<Ctrl_Mars_GR>();
		mercury2 = GameObject.Find("Mercury_GR").GetComponent<Ctrl_Mercury_GR>();
		
		missionManager = GameObject.Find("MissionManager_GR").GetComponent<MissionManager_GR>();
		cameraPosition = GameObject.Find("MissionView_SC").GetComponent<Ctrl_View_GR>();
		spaceCenter = GameObject.Find("SpaceCenter_GR").GetComponent<Ctrl_SpaceCenter_GR>();
		
		explosionSoundSource = gameObject.AddComponent<AudioSource>();
		explosionSoundSource.clip = explosionSoundClip;
		explosionSoundSource.volume = 1f;

		dispersionSoundSource = gameObject.AddComponent<AudioSource>();
		dispersionSoundSource.clip = dispersionSoundClip;
		dispersionSoundSource.volume = 1f;

		signal_ObjectDestroyed = 0;
		signal_RocketControlOn = 1;

		rocketForce = 2.0f;
		// Fuel grows with the square of Earth's fuel level, e.g. level 3 gives 15 + 9 = 24.
		fuelForRocket = 15 + earth.GetComponent<Ctrl_Earth_GR>().levelFuelIncreasing * earth.GetComponent<Ctrl_Earth_GR>().levelFuelIncreasing;

		timer_Destroy = 0f;
		waitingTime_Destroy = 5.0f;
		cameraPosition.viewPosition = CameraView.Dcs; // 처음엔 로켓 시야에서 시작

		booster.SetActive(false);
		burningEffect.SetActive(false);

		// Takes a free ID, registers it, and sets viewNum to it so the camera-follow test in
		// Update holds right away.
		idNum = spaceCenter.UnregisteredNumber();
		spaceCenter.RegisterUnitID(idNum);
		spaceCenter.viewNum = idNum; // 로켓 생산 직후 로켓 시야로 돌아옴.
	}

	void OnGUI () {
		
		pos_Rocket = Camera.main.WorldToScreenPoint (transform.position);

		GUIStyle RocketStyleLabel1 = new GUIStyle ();

		RocketStyleLabel1.richText = true;
		// Scales text with screen height, e.g. 1080 / 60 = 18.
		RocketStyleLabel1.fontSize = Screen.height / 60;
		RocketStyleLabel1.fontStyle = FontStyle.BoldAndItalic;
		RocketStyleLabel1.normal.textColor = Color.white;
		
		if (signal_ObjectDestroyed == 0 && missionManager.missionEnded == 0) {
			// GUI y runs top-down while WorldToScreenPoint runs bottom-up, hence Screen.height -
			// y; fuel 12.34 shows as 123.
			GUI.Label (new Rect (pos_Rocket.x, Screen.height - pos_Rocket.y, Screen.height / 15, Screen.height / 15), "" + (int)(fuelForRocket * 10), RocketStyleLabel1);		
		}

		if (signal_ObjectDestroyed == 0 && missionManager.missionEnded == 0 && spaceCenter.colonyWarOn == 0) {
			// Off-screen test, with a margin of Screen.height / 20 (the icon size) at the right
			// and bottom.
			if (pos_Rocket.x < 0 || pos_Rocket.x > Screen.width - Screen.height / 20 || pos_Rocket.y < Screen.height / 20 || pos_Rocket.y > Screen.height) {

				// Each branch moves the icon to the crossed border along the line from the screen
				// centre to the rocket. On 1920x1080 with the rocket at (-480, 810): slope 270 /
				// -1440 = -0.1875, times -960 = 180, plus 540 + 54 gives y = 774 at x = 0.
				if (pos_Rocket.x < 0) {
					pos_Rocket.x = 0;
					pos_Rocket.y = (Camera.main.WorldToScreenPoint (transform.position).y - Screen.height / 2) / (Camera.main.WorldToScreenPoint (transform.position).x - Screen.width / 2) * (-(Screen.width / 2)) + Screen.height / 2 + Screen.height / 20;
				}
				if (pos_Rocket.x > Screen.width - Screen.height / 20) {
					pos_Rocket.x = Screen.width - Screen.height / 20;
					pos_Rocket.y = (Camera.main.WorldToScreenPoint (transform.position).y - Screen.height / 2) / (Camera.main.WorldToScreenPoint (transform.position).x - Screen.width / 2) * (Screen.width - Screen.width / 2) + Screen.height / 2 + Screen.height / 20;
				}
				if (pos_Rocket.y < Screen.height / 20) {
					pos_Rocket.y = Screen.height / 20;
					pos_Rocket.x = (Camera.main.WorldToScreenPoint (transform.position).x - Screen.width / 2) / (Camera.main.WorldToScreenPoint (transform.position).y - Screen.height / 2) * (Screen.height / 20 - Screen.height / 2) + Screen.width / 2 - Screen.height / 20;
				}
				if (pos_Rocket.y > Screen.height) {
					pos_Rocket.y = Screen.height;
					pos_Rocket.x = (Camera.main.WorldToScreenPoint (transform.position).x - Screen.width / 2) / (Camera.main.WorldToScreenPoint (transform.position).y - Screen.height / 2) * (Screen.height - Screen.height / 2) + Screen.width / 2 - Screen.height / 20;
					// Off the top, the projected x can still leave the screen, so it is clamped
					// again to the left and right limits.
					if (pos_Rocket.x < 0) {
						pos_Rocket.x = 0;
					}
					if (pos_Rocket.x > Screen.width - Screen.height / 20) {
						pos_Rocket.x = Screen.width - Screen.height / 20;
					}
				}

				rect_EdgeImage = new Rect (pos_Rocket.x, Screen.height - pos_Rocket.y, Screen.height / 20, Screen.height / 20);
				
				// The edge icon is hidden once fuel falls to 0.1 or below.
				if (fuelForRocket > 0.1f) {
					GUI.DrawTexture (rect_EdgeImage, image_NuclearMissile, ScaleMode.StretchToFill, true, 0);
				}
			} else {
				// Crosshair of size Screen.height / 25, shifted by half that size so it is centred
				// on the rocket.
				rect_CrosshairImage = new Rect (pos_Rocket.x - Screen.height / 50, Screen.height - pos_Rocket.y - Screen.height / 50, Screen.height / 25, Screen.height / 25);
				GUI.DrawTexture (rect_CrosshairImage, image_CrosshairGreen, ScaleMode.StretchToFill, true, 0);
			}

			// The split button shows only while the view follows this rocket, Earth is not
			// producing a rocket, and fuel remains.
			if (cameraPosition.viewPosition == CameraView.Dcs && earth2.signal_RocketProductionOn == 0 && cameraPosition.viewPosition == CameraView.Dcs && idNum == spaceCenter.viewNum && fuelForRocket > 0f) {
				if (GUI.Button (new Rect (Screen.width * 5 / 10 - Screen.height * 2 / 12 * 1.1f, Screen.height * 8 / 10, Screen.height * 2 / 18, Screen.height * 2 / 18), new GUIContent (image_SetDispersion), new GUIStyle ())) {
					SubDispersionProjectileOn ();
					// Splits first, then the rocket explodes and is removed after 2 s.
					ExplosionAndDestroy (2f);
				}
			}

		}
	}

	/// <summary>
	/// This sets signal_ObjectDestroyed, which Update uses to stop the camera follow and to push
	/// the object to z = 2000 until Destroy runs after deathTime seconds. A second call does
	/// nothing.
	/// </summary>
	public void ExplosionAndDestroy(float deathTime) {
		if (signal_ObjectDestroyed == 1) {
			return;
		}
		explosionSoundSource.Play();
		explosionSoundSource.Play();

		// Explosion effect spawns before the flag is set; DeleteUnitID removes the ID registered
		// in Start.
		Instantiate(explosion, transform.position, transform.rotation);
		signal_ObjectDestroyed = 1;
		spaceCenter.DeleteUnitID (idNum);
		Destroy (gameObject, deathTime);
	}

	/// <summary>
	/// The pull vector has length d, so dividing by d squared gives a force of 300 / d toward the
	/// sun inside 26, plus 40 / d inside 22. At d = 20 that is 15 + 2 = 17. Inside 26 the burning
	/// effect shows and fuel gains 0.15 per frame while below 20, so 19.95 can end at 20.1. At 12
	/// or less the rocket explodes.
	/// </summary>
	public void GravitySun() {
		if (Vector3.Distance (rocketRT.position, sun.position) < 26f) {
			m_rigidbody.AddForce ((sun.position - transform.position) * 300f / (Vector3.Distance (rocketRT.position, sun.position) * Vector3.Distance (rocketRT.position, sun.position)));

			burningEffect.SetActive (true);
			if (fuelForRocket < 20f) {
				fuelForRocket += 0.15f;
			}
			if (Vector3.Distance (rocketRT.position, sun.position) < 22f) {
				m_rigidbody.AddForce ((sun.position - transform.position) * 40f / (Vector3.Distance (rocketRT.position, sun.position) * Vector3.Distance (rocketRT.position, sun.position)));
			}
		} else {
			burningEffect.SetActive (false);
		}
		if (Vector3.Distance (rocketRT.position, sun.position) <= 12f) {
			ExplosionAndDestroy (2f);
		}
	}

	/// <summary>
	/// Same pattern as GravitySun without the refill: a pull of k / d inside an outer radius and an
	/// explosion at an inner radius; here k = 50, outer 16, inner 2.
	/// </summary>
	public void GravityMercury() {
		if (Vector3.Distance (rocketRT.position, mercury.position) < 16f) {
			m_rigidbody.AddForce ((mercury.position - transform.position) * 50f / (Vector3.Distance (rocketRT.position, mercury.position) * Vector3.Distance (rocketRT.position, mercury.position)));
		}
		if (Vector3.Distance (rocketRT.position, mercury.position) <= 2f) {
			ExplosionAndDestroy (2f);
		}
	}

	/// <summary>
	/// k = 120, outer 18, inner 2; at d = 10 the pull is 12.
	/// </summary>
	public void GravityVenus() {
		if (Vector3.Distance (rocketRT.position, venus.position) < 18f) {
			m_rigidbody.AddForce ((venus.position - transform.position) * 120f / (Vector3.Distance (rocketRT.position, venus.position) * Vector3.Distance (rocketRT.position, venus.position)));
		}
		if (Vector3.Distance (rocketRT.position, venus.position) <= 2f) {
			ExplosionAndDestroy (2f);
		}
	}

	/// <summary>
	/// k = 50, outer 16.5, inner 2.4.
	/// </summary>
	public void GravityEarth() {
		if (Vector3.Distance (rocketRT.position, earth.position) < 16.5f) {
			m_rigidbody.AddForce ((earth.position - transform.position) * 50f / (Vector3.Distance (rocketRT.position, earth.position) * Vector3.Distance (rocketRT.position, earth.position)));
		}
		if (Vector3.Distance (rocketRT.position, earth.position) <= 2.4f) {
			ExplosionAndDestroy (2f);
		}
	}

	/// <summary>
	/// k = 80, outer 15, inner 1.
	/// </summary>
	public void GravityMoon() {
		if (Vector3.Distance (rocketRT.position, moon.position) < 15f) {
			m_rigidbody.AddForce ((moon.position - transform.position) * 80f / (Vector3.Distance (rocketRT.position, moon.position) * Vector3.Distance (rocketRT.position, moon.position)));
		}
		if (Vector3.Distance (rocketRT.position, moon.position) <= 1f) {
			ExplosionAndDestroy (2f);
		}
	}

	/// <summary>
	/// k = 150, outer 15, inner 1.
	/// </summary>
	public void GravityMars() {
		if (Vector3.Distance (rocketRT.position, mars.position) < 15f) {
			m_rigidbody.AddForce ((mars.position - transform.position) * 150f / (Vector3.Distance (rocketRT.position, mars.position) * Vector3.Distance (rocketRT.position, mars.position)));
		} else {
			
		}
		if (Vector3.Distance (rocketRT.position, mars.position) <= 1f) {
			ExplosionAndDestroy (2f);
		}
	}

	/// <summary>
	/// k = 200, outer 15.4, inner 5; at d = 10 the pull is 20.
	/// </summary>
	public void GravityJupiter() {
		if (Vector3.Distance (rocketRT.position, jupiter.position) < 15.4f) {
			m_rigidbody.AddForce ((jupiter.position - transform.position) * 200f / (Vector3.Distance (rocketRT.position, jupiter.position) * Vector3.Distance (rocketRT.position, jupiter.position)));
		}
		if (Vector3.Distance (rocketRT.position, jupiter.position) <= 5f) {
			ExplosionAndDestroy (2f);
		}
	}

	/// <summary>
	/// k = 150, outer 15.4, inner 6.
	/// </summary>
	public void GravitySaturn() {
		if (Vector3.Distance (rocketRT.position, saturn.position) < 15.4f) {
			m_rigidbody.AddForce ((saturn.position - transform.position) * 150f / (Vector3.Distance (rocketRT.position, saturn.position) * Vector3.Distance (rocketRT.position, saturn.position)));
		}
		if (Vector3.Distance (rocketRT.position, saturn.position) <= 6f) {
			ExplosionAndDestroy (2f);
		}
	}

	/// <summary>
	/// k = 100, outer 10.4, inner 2; GravityNeptune uses the same numbers.
	/// </summary>
	public void GravityUranus() {
		if (Vector3.Distance (rocketRT.position, uranus.position) < 10.4f) {
			m_rigidbody.AddForce ((uranus.position - transform.position) * 100f / (Vector3.Distance (rocketRT.position, uranus.position) * Vector3.Distance (rocketRT.position, uranus.position)));
		}
		if (Vector3.Distance (rocketRT.position, uranus.position) <= 2f) {
			ExplosionAndDestroy (2f);
		}
	}

	public void GravityNeptune() {
		if (Vector3.Distance (rocketRT.position, neptune.position) < 10.4f) {
			m_rigidbody.AddForce ((neptune.position - transform.position) * 100f / (Vector3.Distance (rocketRT.position, neptune.position) * Vector3.Distance (rocketRT.position, neptune.position)));
		}
		if (Vector3.Distance (rocketRT.position, neptune.position) <= 2f) {
			ExplosionAndDestroy (2f);
		}
	}

	/// <summary>
	/// Costs 0.05 fuel, turns 3 degrees and pushes sideways with forward × up at rocketForce * 8 =
	/// 16; the check is only fuel &gt; 0, so fuel can end slightly below zero.
	/// </summary>
	void TurnLeft() {
		if(fuelForRocket > 0.0f) {
			fuelForRocket -= 0.05f;
			transform.Rotate(0, 0, 3.0f);
			m_rigidbody.AddForce (Vector3.Cross (transform.forward, transform.up) * rocketForce * 8);
		}
	}

	void TurnRight() {
		if(fuelForRocket > 0.0f) {
			fuelForRocket -= 0.05f;
			transform.Rotate(0, 0, -3.0f);
			m_rigidbody.AddForce (Vector3.Cross (transform.up, transform.forward) * rocketForce * 8);
		}
	}

	void RocketController() { // 로켓 움직임 제어 코드
		
		// On-screen turn flags owned by the mission manager; both can apply in one frame.
		if (missionManager.turnLeftOn) {
			TurnLeft ();
		}
		if (missionManager.turnRightOn) {
			TurnRight ();
		}

		// Adds 100 fuel for every frame the key is held.
		if (Input.GetKey (KeyCode.Alpha0)) {
			fuelForRocket += 100f;
		}

		// 키보드 입력으로 로켓 움직임 제어
		if (Input.GetKey (KeyCode.S) && (fuelForRocket > 0.1f)) {
			// Keyboard turns are stronger than the on-screen ones: 5 degrees, 0.1 fuel and a side
			// force of 10 per frame.
			transform.Rotate (0, 0, 5.0f);
			fuelForRocket -= 0.1f;
			m_rigidbody.AddForce (Vector3.Cross (transform.forward, transform.up) * rocketForce * 5);
		}
		if (Input.GetKey (KeyCode.D) && (fuelForRocket > 0.1f)) {
			transform.Rotate (0, 0, -5.0f);
			fuelForRocket -= 0.1f;
			m_rigidbody.AddForce (Vector3.Cross (transform.up, transform.forward) * rocketForce * 5);
		}
		if (Input.GetKey (KeyCode.G)) {
			signal_EngineOn = 1;
		}
		if (Input.GetKeyUp (KeyCode.G)) {
			signal_EngineOn = 0;
		}

	}
		
	void OnTriggerEnter(Collider other) {
		// Guards against spawning sub-projectiles again after the rocket is already marked
		// destroyed.
		if (signal_ObjectDestroyed == 1) {
			return;
		}
		// Hostile tags split the rocket, add 25 to Earth's numSDF_EAR and remove it after 1 s.
		if (other.gameObject.tag == "Asteroid" || other.gameObject.tag == "SpaceMine" || other.gameObject.tag == "Alien" || other.gameObject.tag == "Enemy") {
			SubDispersionProjectileOn ();
			earth2.numSDF_EAR = earth2.numSDF_EAR + 25.0f;
			ExplosionAndDestroy (1f);
		}

		// Army tags count only while that body's signal_IsRebel is 1.
		if (moon2.signal_IsRebel==1 && (other.gameObject.tag == "MoonArmy")) {
			SubDispersionProjectileOn ();
			ExplosionAndDestroy (2f);
		}
		if (venus2.signal_IsRebel==1 && (other.gameObject.tag == "VenusArmy")) {
			SubDispersionProjectileOn ();
			ExplosionAndDestroy (2f);
		}	
		if (mars2.signal_IsRebel==1 && (other.gameObject.tag == "MarsArmy")) {
			SubDispersionProjectileOn ();
			ExplosionAndDestroy (2f);
		}
		if (mercury2.signal_IsRebel==1 && (other.gameObject.tag == "MercuryArmy")) {
			SubDispersionProjectileOn ();
			ExplosionAndDestroy (2f);
		}

	}

	void SubDispersionProjectileOn() {
		// If the view is on this rocket, the space center moves it to the next unit before this
		// one is gone.
		if (idNum == spaceCenter.viewNum) {
			spaceCenter.FindNextUnit (idNum);
		}
		// Eighteen clones, one per anchor, each taking that anchor's position and rotation.
		dispersionSoundSource.Play ();
		Instantiate (subDP, pos_subDP1.position, pos_subDP1.rotation);
		Instantiate (subDP, pos_subDP2.position, pos_subDP2.rotation);
		Instantiate (subDP, pos_subDP3.position, pos_subDP3.rotation);
		Instantiate (subDP, pos_subDP4.position, pos_subDP4.rotation);
		Instantiate (subDP, pos_subDP5.position, pos_subDP5.rotation);
		Instantiate (subDP, pos_subDP6.position, pos_subDP6.rotation);
		Instantiate (subDP, pos_subDP7.position, pos_subDP7.rotation);
		Instantiate (subDP, pos_subDP8.position, pos_subDP8.rotation);
		Instantiate (subDP, pos_subDP9.position, pos_subDP9.rotation);
		Instantiate (subDP, pos_subDP10.position, pos_subDP10.rotation);
		Instantiate (subDP, pos_subDP11.position, pos_subDP11.rotation);
		Instantiate (subDP, pos_subDP12.position, pos_subDP12.rotation);
		Instantiate (subDP, pos_subDP13.position, pos_subDP13.rotation);
		Instantiate (subDP, pos_subDP14.position, pos_subDP14.rotation);
		Instantiate (subDP, pos_subDP15.position, pos_subDP15.rotation);
		Instantiate (subDP, pos_subDP16.position, pos_subDP16.rotation);
		Instantiate (subDP, pos_subDP17.position, pos_subDP17.rotation);
		Instantiate (subDP, pos_subDP18.position, pos_subDP18.rotation);
	}

	void Update () {

		// Launch phase: the timer runs only while signal_COT_Init is 1, so after 1.5 s this block
		// is skipped for good.
		if (signal_COT_Init == 1) {
			timer_Init += Time.deltaTime;
			if (timer_Init < wait_Init) {
				m_rigidbody.velocity = transform.up * 3;
			} else {
				signal_COT_Init = 0;
			}
		}

		// Keeps the distance reference in step before any gravity check runs this frame.
		rocketRT.position = transform.position;
		// The booster follows the space center's button state each frame.
		signal_EngineOn = spaceCenter.signal_BoosterButtonPressed;

		// Burning costs 0.02 fuel per frame and pushes along up with rocketForce * 10 = 20.
		if (signal_EngineOn == 1 && fuelForRocket > 0f) {
			fuelForRocket -= 0.02f;
			m_rigidbody.AddForce (transform.up * rocketForce * 10);
			booster.SetActive (true);
		} else {
			booster.SetActive (false);
		}
		// Leaving a radius of 1.3 times Neptune's distance from the sun destroys the rocket, e.g.
		// Neptune at 100 gives a limit of 130.
		if (signal_ObjectDestroyed == 0 && Vector3.Distance (rocketRT.position, sun.position) >= Vector3.Distance (neptune.position, sun.position) * 1.3f) {
			ExplosionAndDestroy (2f);
		}

		Vector3 posX = transform.position;
		Vector3 posC2 = transform.position;
		posC2.z = cameraPosition.transform.position.z; // >>>> 'posC'가 실제로 카메라 포지션은 아니고, 로켓에 고정된 시야가 월드 좌표계에서 어디인지를 나타내는 'posC'임.

		if (signal_ObjectDestroyed == 1) {
			// Until Destroy runs, the rocket is moved far back along z each frame.
			posX.z = 2000;
			transform.position = posX;
		}
		if (signal_ObjectDestroyed == 0) {
			posX.z = -0.05f; // 유닛들, 지구, 달 사이일 경우, 안 보일 가능성이 있으므로 해당 게임오브젝트가 파괴되지 것이 아니라면 늘 잘 보이도록 함.
		}

		if (signal_ObjectDestroyed == 0) {
			// The camera follows only while this rocket is viewed and has fuel; the name and
			// integer speed go to the space center's display.
			if (cameraPosition.viewPosition == CameraView.Dcs && fuelForRocket > 0 && idNum == spaceCenter.viewNum) {
				cameraPosition.transform.position = posC2; // >>>카메라가 로켓에 고정된 시야일 때 용이하게
				spaceCenter.unitName = "Dispersion Projectile";
				spaceCenter.unitVelocity = (int)m_rigidbody.velocity.magnitude;
			}
			// With no fuel the timer runs; it exceeds 5 s about five seconds later, and the rocket
			// then explodes after 1 s.
			if (fuelForRocket <= 0f) {
				timer_Destroy += Time.deltaTime;
				if(timer_Destroy > waitingTime_Destroy) {
					ExplosionAndDestroy (1f);
					timer_Destroy = 0;
				}
			}
		}

		Quaternion posXq = transform.rotation;


		if (Mathf.Abs(posXq.x) !=0f || Mathf.Abs(posXq.y) !=0f) {
			posX.z = -0.05f;
		}
		// Input runs before gravity. A crash found by several gravity methods in one frame
		// explodes only once, because of the guard in ExplosionAndDestroy.
		RocketController();
		GravitySun();
		GravityMercury();
		GravityVenus();
		GravityEarth();
		GravityMoon();
		GravityMars();
		GravityJupiter();
		GravitySaturn();
		GravityUranus();
		GravityNeptune();
	}
}
