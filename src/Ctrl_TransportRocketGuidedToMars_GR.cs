/*
 * Flies one cargo rocket across the solar-system scene, steers it toward Mars and hands its load
 * to Mars when it arrives. Start finds the bodies and managers by GameObject name and picks the
 * cargo from the space center's selection flags. Update sets the speed each frame and then calls
 * the six Gravity methods in a fixed order; they pull, steer, burn fuel and end the flight by
 * arrival, crash or range. OnGUI labels the rocket and draws a crosshair or an edge-of-screen
 * icon. signal_ObjectDestroyed is shared state: once ExplosionAndDestroy sets it, OnGUI stops
 * drawing and Update stops the range and fuel checks and moves the object out to z 2000.
 */
using UnityEngine;

public class Ctrl_TransportRocketGuidedToMars_GR : MonoBehaviour {

	private Rigidbody m_rigidbody;
	public Transform rocketRT;
	public GameObject explosion;
	public GameObject booster;
	public GameObject burningEffect;
	public GameObject orbitSucess;

	public Transform pointLeft;
	public Transform pointRight;
	
	private Transform sun;
	private Transform mercury;
	private Transform venus;
	private Transform earth;
	private Transform moon;
	private Transform mars;
	private Transform neptune;

	private Ctrl_Earth_GR earth2;
	private Ctrl_Moon_GR moon2;
	private Ctrl_Venus_GR venus2;
	private Ctrl_Mars_GR mars2;
	private Ctrl_Mercury_GR mercury2;

	public AudioClip explosionSoundClip;
	private AudioSource explosionSoundSource;
	private MissionManager_GR missionManager;
	private Ctrl_SpaceCenter_GR spaceCenter;


	/// <summary>
	/// 0 while flying, 1 once ExplosionAndDestroy has run; DestroyBySucess does not set it.
	/// </summary>
	public int signal_ObjectDestroyed;
	public float rocketForce;
	
	/// <summary>
	/// Only the steering branches in GravitySun and GravityMars lower this, by 0.01 per call. From
	/// 90, with only the Mars steering running, it lasts 9000 frames, about 150 s at 60 frames per
	/// second.
	/// </summary>
	public float fuelForRocket;
	private float timer_Destroy;
	private float waitingTime_Destroy;

	public Rect rect_EdgeImage;
	public Texture image_TransportRocket;

	public Texture image_TransportHuman;
	public Texture image_TransportRations;
	public Texture image_TransportMinerals;
	public Texture image_TransportEnergyDrum;
	public Texture image_TransportSpaceMarine;
	
	private float humanPlus;
	private float rationsPlus;
	private float mineralsPlus;
	private float energydrumPlus;
	private float spacemarinePlus;
	
	private float angleRandom;
	public Vector3 pos_Rocket;
	
	public Texture image_CrosshairGreen;
	private Rect rect_CrosshairImage;

	private float timer_Init;
	private float wait_Init = 1.5f;
	/// <summary>
	/// Set to 0 after the first Earth arrival so the effect and counter increase happen once.
	/// </summary>
	private int signal_EnterOneTime = 1;

	// Use this for initialization
	void Start () {

		m_rigidbody = GetComponent <Rigidbody> ();
		// Update overwrites the velocity every frame, so this only sets the speed until the first
		// Update runs.
		m_rigidbody.velocity = transform.up * 5.0f;

		// These lookups depend on the exact scene object names; if a name is missing, Find returns
		// null and the GetComponent call throws here.
		sun = GameObject.Find ("Sun_GR").GetComponent ("Transform") as Transform;
		mercury = GameObject.Find ("Mercury_GR").GetComponent ("Transform") as Transform;
		venus = GameObject.Find ("Venus_GR").GetComponent ("Transform") as Transform;
		earth = GameObject.Find ("Earth_GR").GetComponent ("Transform") as Transform;
		moon = GameObject.Find ("Moon_GR").GetComponent ("Transform") as Transform;
		mars = GameObject.Find ("Mars_GR").GetComponent ("Transform") as Transform;
		neptune = GameObject.Find ("Neptune_GR").GetComponent ("Transform") as Transform;

		earth2 = GameObject.Find ("Earth_GR").GetComponent ("Ctrl_Earth_GR") as Ctrl_Earth_GR;
		moon2 = GameObject.Find ("Moon_GR").GetComponent ("Ctrl_Moon_GR") as Ctrl_Moon_GR;
		venus2 = GameObject.Find ("Venus_GR").GetComponent ("Ctrl_Venus_GR") as Ctrl_Venus_GR;
		mars2 = GameObject.Find ("Mars_GR").GetComponent ("Ctrl_Mars_GR") as Ctrl_Mars_GR;
		mercury2 = GameObject.Find ("Mercury_GR").GetComponent ("Ctrl_Mercury_GR") as Ctrl_Mercury_GR;

		missionManager = GameObject.Find ("MissionManager_GR").GetComponent ("MissionManager_GR") as MissionManager_GR;
		spaceCenter = GameObject.Find ("SpaceCenter_GR").GetComponent ("Ctrl_SpaceCenter_GR") as Ctrl_SpaceCenter_GR;
		explosionSoundSource = gameObject.AddComponent <AudioSource> ();
		explosionSoundSource.clip = explosionSoundClip;
		explosionSoundSource.volume = 1.0f;

		signal_ObjectDestroyed = 0;

		// Float Range includes both ends, so each rocket keeps one fixed turn rate of 0.8 to 1.5
		// degrees per frame for GravityMars.
		angleRandom = Random.Range (0.8f, 1.5f);

		rocketForce = 2.0f;
		fuelForRocket = 90.0f;
		timer_Destroy = 0.0f;
		waitingTime_Destroy = 5.0f;

		booster.SetActive (false);
		burningEffect.SetActive (false);

		// The cargo checks are separate ifs, not else-ifs, so if several flags are 1 the last
		// matching block wins. Integer Random.Range excludes its upper bound, so each load is 10
		// to 19 units; a space-marine rocket carries exactly 1.
		if (spaceCenter.signal_TransportHumanSelected == 1) {
			humanPlus = Random.Range (10, 20);
			rationsPlus = 0.0f;
			mineralsPlus = 0.0f;
			energydrumPlus = 0.0f;
			spacemarinePlus = 0.0f;
		} 

		if (spaceCenter.signal_TransportRationsSelected == 1) {
			humanPlus = 0.0f;
			rationsPlus = Random.Range (10, 20);
			mineralsPlus = 0.0f;
			energydrumPlus = 0.0f;
			spacemarinePlus = 0.0f;
		}

		if (spaceCenter.signal_TransportMineralsSelected == 1) {
			humanPlus = 0.0f;
			rationsPlus = 0.0f;
			mineralsPlus = Random.Range (10, 20);
			energydrumPlus = 0.0f;
			spacemarinePlus = 0.0f;
		}

		if (spaceCenter.signal_TransportEnergyDrumSelected == 1) {
			humanPlus = 0.0f;
			rationsPlus = 0.0f;
			mineralsPlus = 0.0f;
			energydrumPlus = Random.Range (10, 20);
			spacemarinePlus = 0.0f;
		}

		if (spaceCenter.signal_TransportSpaceMarineSelected == 1) {
			humanPlus = 0.0f;
			rationsPlus = 0.0f;
			mineralsPlus = 0.0f;
			energydrumPlus = 0.0f;
			spacemarinePlus = 1.0f;
		}

	}

	private void OnGUI() {

		pos_Rocket = Camera.main.WorldToScreenPoint(transform.position);

		string str = string.Empty;

		// Later checks overwrite earlier ones. Start leaves at most one amount non-zero, and
		// "Empty!" covers the case where no selection flag was set.
		if (humanPlus != 0.0f) {
			str = "Scientists/Engineers";
		}
		if (rationsPlus != 0.0f) {
			str = "Rations";
		}
		if (mineralsPlus != 0.0f) {
			str = "Minerals";
		}
		if (energydrumPlus != 0.0f) {
			str = "Energy Drums";
		}
		if (spacemarinePlus != 0.0f) { 
			str = "Space Marines";
		}
		if ((humanPlus + rationsPlus + mineralsPlus + energydrumPlus + spacemarinePlus) == 0.0f) {
			str = "Empty!";
		}

		GUIStyle style = new GUIStyle ();
		style.richText = true;
		// Integer division: at 1080 pixels high the font is 18.
		style.fontSize = Screen.height / 60;
		style.fontStyle = FontStyle.Bold;
		style.normal.textColor = Color.white;

		if (signal_ObjectDestroyed == 0 && missionManager.missionEnded == 0) {
			// WorldToScreenPoint measures y up from the bottom, while GUI rects measure it down
			// from the top, hence Screen.height minus y.
			GUI.Label (new Rect (pos_Rocket.x, (Screen.height - pos_Rocket.y), Screen.height / 15,  Screen.height / 15), str, style);
		}

		if (humanPlus > 0.0f) {
			image_TransportRocket = image_TransportHuman;
		}
		if (rationsPlus > 0.0f) {
			image_TransportRocket = image_TransportRations;
		}
		if (mineralsPlus > 0.0f) {
			image_TransportRocket = image_TransportMinerals;
		}
		if (energydrumPlus > 0.0f) {
			image_TransportRocket = image_TransportEnergyDrum;
		}
		if (spacemarinePlus > 0.0f) {
			image_TransportRocket = image_TransportSpaceMarine;
		}

		if (signal_ObjectDestroyed == 0 && missionManager.missionEnded == 0 && spaceCenter.colonyWarOn == 0) {
			// Off-screen means left of 0, too far right to fit an icon of width height/20, or
			// outside the vertical range. Example at 1920×1080: the icon is 54 px, so x above 1866
			// counts.
			if (pos_Rocket.x < 0 || pos_Rocket.x > (Screen.width - Screen.height / 20) || pos_Rocket.y < Screen.height / 20 || pos_Rocket.y > Screen.height) {

				// The edge point is projected along the line from the screen center to the rocket.
				// Example at 1920×1080, rocket at (-480, 810): the slope is 270/-1440 = -0.1875,
				// and -0.1875 × -960 + 540 + 54 gives y 774. The four ifs are not exclusive, so a
				// corner case runs two of them, each starting from the freshly computed position.
				if (pos_Rocket.x < 0) {
					pos_Rocket.x = 0;
					pos_Rocket.y = ((Camera.main.WorldToScreenPoint (transform.position).y - Screen.height / 2) / (Camera.main.WorldToScreenPoint (transform.position).x - Screen.width / 2)) * -(Screen.width / 2) + Screen.height / 2 + Screen.height / 20;
				}
				if (pos_Rocket.x > Screen.width - Screen.height / 20) {
					pos_Rocket.x = Screen.width - Screen.height / 20;
					pos_Rocket.y = ((Camera.main.WorldToScreenPoint (transform.position).y - Screen.height / 2) / (Camera.main.WorldToScreenPoint (transform.position).x - Screen.width / 2)) * (Screen.width - Screen.width / 2) + Screen.height / 2 + Screen.height / 20;
				}
				if (pos_Rocket.y < Screen.height / 20) {
					pos_Rocket.y = Screen.height / 20;
					pos_Rocket.x = ((Camera.main.WorldToScreenPoint (transform.position).x - Screen.width / 2) / (Camera.main.WorldToScreenPoint (transform.position).y - Screen.height / 2))* (Screen.height/20 - Screen.height/2) + Screen.width / 2 - Screen.height / 20;
				} 
				// Only this branch clamps x back on screen afterward.
				if (pos_Rocket.y > Screen.height) {
					pos_Rocket.y = Screen.height;
					pos_Rocket.x = ((Camera.main.WorldToScreenPoint (transform.position).x - Screen.width / 2) / (Camera.main.WorldToScreenPoint (transform.position).y - Screen.height / 2))* (Screen.height - Screen.height/2) + Screen.width / 2 - Screen.height / 20;
					if (pos_Rocket.x < 0) pos_Rocket.x = 0;
					if (pos_Rocket.x > Screen.width - Screen.height / 20) pos_Rocket.x = Screen.width - Screen.height / 20;
				}
				
				rect_EdgeImage = new Rect (pos_Rocket.x, (Screen.height - pos_Rocket.y), (Screen.height / 20), (Screen.height / 20));
				// The edge icon disappears once the fuel is spent, while the rocket waits out its
				// destroy timer.
				if (fuelForRocket > 0.1f) {
					GUI.DrawTexture (rect_EdgeImage, image_TransportRocket, ScaleMode.StretchToFill, true, 0);  
				}
			} else {
				// A 1/25-height square shifted by half its size, so the crosshair is centered on
				// the rocket.
				rect_CrosshairImage = new Rect (pos_Rocket.x - Screen.height / 50, (Screen.height - pos_Rocket.y) - (Screen.height / 50), (Screen.height / 25), (Screen.height / 25));
				GUI.DrawTexture (rect_CrosshairImage, image_CrosshairGreen, ScaleMode.StretchToFill, true, 0);  
			}
		}

	}

	/// <summary>
	/// The delay lets the sound and the explosion play. Until the object is removed, Update parks
	/// it at z 2000 and OnGUI stops drawing.
	/// </summary>
	public void ExplosionAndDestroy (float deathTime) {
	
		explosionSoundSource.Play ();
		Instantiate (explosion, transform.position, transform.rotation);
		signal_ObjectDestroyed = 1;
		Destroy (gameObject, deathTime);
	}

	/// <summary>
	/// Removes the rocket with no delay. Unity destroys it after the current frame's updates, so
	/// any Gravity methods still pending in this Update still run.
	/// </summary>
	public void DestroyBySucess () {
		
		Instantiate (orbitSucess, transform.position, transform.rotation);
		Destroy (gameObject);

	}

	public void GravitySun () {

		if (Vector3.Distance (rocketRT.position, sun.position) < 12.4f) {
			// Force is the offset vector × k / d². Because the offset has length d, the magnitude
			// is k/d. Example: at d 6 the pull is 180/6 = 30. Distances use rocketRT, which Update
			// has just moved to transform.position, so both positions match.
			m_rigidbody.AddForce ((sun.position - transform.position) * 180.0f / Vector3.Distance (rocketRT.position, sun.position) / Vector3.Distance (rocketRT.position, sun.position));
			burningEffect.SetActive (true);
			// Refuels while inside the sun's range but below 15. Adding 0.5 can take it past 15,
			// for example from 14.8 to 15.3.
			if (fuelForRocket < 15)
				fuelForRocket += 0.5f;

			// Inside 5.4 a second pull of 50/d is added on top of the 180/d.
			if (Vector3.Distance (rocketRT.position, sun.position) < 5.4f) {
				m_rigidbody.AddForce ((sun.position - transform.position) * 50.0f / Vector3.Distance (rocketRT.position, sun.position) / Vector3.Distance (rocketRT.position, sun.position));

			} 
			// Turns 2.1 degrees per call, toward whichever of the two child points is nearer the
			// sun's side. When both distances are equal, it does not turn and burns no fuel.
			if (Vector3.Distance (sun.position, pointLeft.position) > Vector3.Distance (sun.position, pointRight.position)) {
				fuelForRocket -= 0.01f;
				transform.Rotate (0.0f, 0.0f, 2.1f);
			}
			if (Vector3.Distance (sun.position, pointLeft.position) < Vector3.Distance (sun.position, pointRight.position)) {
				fuelForRocket -= 0.01f;
				transform.Rotate (0.0f, 0.0f, -2.1f);
			}
		} else {
			burningEffect.SetActive (false);
		}

		// The rocket is destroyed here because 4.2 lies inside both pull ranges.
		if (Vector3.Distance (rocketRT.position, sun.position) <= 4.2f) {
			ExplosionAndDestroy (2.0f);
		}

	}

	public void GravityMercury () {
		
		if (Vector3.Distance (rocketRT.position, mercury.position) < 8.4f) {
			m_rigidbody.AddForce ((mercury.position - transform.position) * 50.0f / Vector3.Distance (rocketRT.position, mercury.position) / Vector3.Distance (rocketRT.position, mercury.position));

		}

		if (Vector3.Distance (rocketRT.position, mercury.position) <= 0.25f) {
			DestroyBySucess ();
		} 
		
	}

	public void GravityVenus () {
		
		if (Vector3.Distance (rocketRT.position, venus.position) < 5.0f) {
			m_rigidbody.AddForce ((venus.position - transform.position) * 150.0f / Vector3.Distance (rocketRT.position, venus.position) / Vector3.Distance (rocketRT.position, venus.position));

		}

		if (Vector3.Distance (rocketRT.position, venus.position) <= 0.35f) {
			DestroyBySucess ();
		}
		
	}

	public void GravityEarth () {
		
		if (Vector3.Distance (rocketRT.position, earth.position) < 8.4f) {
			// A weak pull of 3/d plus a forward push of 5 inside range.
			m_rigidbody.AddForce ((earth.position - transform.position) * 3.0f / Vector3.Distance (rocketRT.position, earth.position) / Vector3.Distance (rocketRT.position, earth.position));
			m_rigidbody.AddForce (transform.up * 5.0f);
		
		}
		
		if (Vector3.Distance (rocketRT.position, earth.position) <= 0.4f) {
			// Destroy is delayed 0.1 s, so this check can pass on several frames. The flag makes
			// the success effect and the numTransporter rise happen only once.
			if (signal_EnterOneTime == 1) {
				Instantiate (orbitSucess, transform.position, transform.rotation);
				spaceCenter.numTransporter++;
				signal_EnterOneTime = 0;
			}
			
			// Called each frame the rocket is within 0.4. Only the flag above limits the side
			// effects to one pass.
			Destroy (gameObject, 0.1f);
		}

	}

	public void GravityMoon () {
		

		if (Vector3.Distance (rocketRT.position, moon.position) < 6.0f) {
			m_rigidbody.AddForce ((moon.position - transform.position) * 80.0f / Vector3.Distance (rocketRT.position, moon.position) / Vector3.Distance (rocketRT.position, moon.position));

		}

		if (Vector3.Distance (rocketRT.position, moon.position) <= 0.5f) {
			DestroyBySucess ();
		}
		
	}

	public void GravityMars () {
		
		if (Vector3.Distance (rocketRT.position, mars.position) < 8.54f) {
			m_rigidbody.AddForce ((mars.position - transform.position) * 150.0f / Vector3.Distance (rocketRT.position, mars.position) / Vector3.Distance (rocketRT.position, mars.position));

		}

		// Unlike in GravitySun, this steering runs at any distance. It uses the opposite sign
		// convention and the per-rocket angleRandom.
		if (Vector3.Distance (mars.position, pointLeft.position) > Vector3.Distance (mars.position, pointRight.position)) {
			fuelForRocket -= 0.01f;
			transform.Rotate (0.0f, 0.0f, -angleRandom);
		}
		if (Vector3.Distance (mars.position, pointLeft.position) < Vector3.Distance (mars.position, pointRight.position)) {
			fuelForRocket -= 0.01f;
			transform.Rotate (0.0f, 0.0f, angleRandom);
		}
		
		// Arrival transfers the cargo as whole numbers, marks Mars as a colony, and flags a human
		// landing only for scientist cargo.
		if (Vector3.Distance (rocketRT.position, mars.position) <= 0.38f) {

			if (humanPlus > 0.0f) mars2.signal_HumanLandOnMAR = 1;
			mars2.signal_BeColony = 1;
			mars2.humanPlus += (int)humanPlus;
			mars2.rationsPlus += (int)rationsPlus;
			mars2.mineralsPlus += (int)mineralsPlus;
			mars2.energydrumPlus += (int)energydrumPlus;
			mars2.sizeOfDispatchedArmy += (int)spacemarinePlus;
			// Integer Range(3,8) gives 3 to 7, so each stat rises by 0.3 to 0.7.
			mars2.population_MAR += (0.1f)*Random.Range(3,8);
			mars2.ecoPower_MAR += (0.1f)*Random.Range(3,8);
			mars2.sciTech_MAR += (0.1f)*Random.Range(3,8);
			mars2.milPower_MAR += (0.1f)*Random.Range(3,8);

			// The check happens before the addition, so intimacy can exceed 100. Example: 90 plus
			// up to 29 gives 119.
			if (mars2.intimacy_MAR < 100.0f) {
				mars2.intimacy_MAR += Random.Range (25, 30);
			}
			mars2.countVisit++;
			DestroyBySucess ();
		} 

	}

	void OnTriggerEnter (Collider other) {
		
		// Generic hazards are always fatal and add 5 to Earth's numSDF_EAR.
		if ((other.gameObject.tag == "Asteroid") || (other.gameObject.tag == "SpaceMine") || (other.gameObject.tag == "Alien") || (other.gameObject.tag == "Enemy")) {
			earth2.numSDF_EAR += 5;
			ExplosionAndDestroy (2.0f);
		}

		// A body's army tag is fatal only while that body's rebel flag is 1.
		if (moon2.signal_IsRebel == 1) {
			if (other.gameObject.tag == "MoonArmy") {
				ExplosionAndDestroy (2.0f);
			} 
		}
		
		if (venus2.signal_IsRebel == 1) {
			if (other.gameObject.tag == "VenusArmy") {
				ExplosionAndDestroy (2.0f);
			} 
		}
		
		if (mars2.signal_IsRebel == 1) {
			if (other.gameObject.tag == "MarsArmy") {
				ExplosionAndDestroy (2.0f);
			} 
		}
		
		if (mercury2.signal_IsRebel == 1) {
			if (other.gameObject.tag == "MercuryArmy") {
				ExplosionAndDestroy (2.0f);
			} 
		}

	}

	// Update is called once per frame
	void Update () {

		timer_Init += Time.deltaTime;

		// For the first 1.5 s the rocket moves at speed 3 with the booster hidden, then at speed
		// 5. The velocity is reset along transform.up every frame, so the heading follows the
		// rotation. Forces added by the Gravity methods only act until the next reset.
		if (timer_Init < wait_Init) {
			m_rigidbody.velocity = transform.up * 3.0f;
			booster.SetActive (false);
		} else {
			m_rigidbody.velocity = transform.up * 5.0f;
			booster.SetActive (true);
		}

		// Must run before the Gravity calls, which measure distances from rocketRT.
		rocketRT.position = transform.position;

		if (signal_ObjectDestroyed == 0) {
			// Range limit: 1.3 times Neptune's distance from the sun. Example: with Neptune 30
			// away, the limit is 39.
			if (Vector3.Distance (rocketRT.position, sun.position) >= Vector3.Distance (neptune.position, sun.position) * 1.3f) {
				ExplosionAndDestroy (2.0f);
			}
		}

		Vector3 pos = transform.position;
		if (signal_ObjectDestroyed == 1) {
			pos.z = 2000.0f;
			transform.position = pos;
		}

		if (signal_ObjectDestroyed == 0) {
			pos.z = -0.05f;
		}

		// When fuel reaches 0, the rocket drifts for 5 more seconds, then explodes with a 1 s
		// delay.
		if (signal_ObjectDestroyed == 0 && fuelForRocket <= 0) {
			timer_Destroy += Time.deltaTime;
			if (timer_Destroy > waitingTime_Destroy) {
				ExplosionAndDestroy (1.0f);
				timer_Destroy = 0.0f;
			}
		}
		
		Quaternion tempRotation = transform.rotation;
		
		if ((Mathf.Abs (tempRotation.x) != 0.0f) || (Mathf.Abs (tempRotation.y) != 0.0f)) { 
			pos.z = -0.05f;
		} 

		// The arrival checks run in this order, so the first body within reach in a frame decides
		// the outcome.
		GravitySun ();
		GravityMercury ();
		GravityVenus ();
		GravityEarth ();
		GravityMoon ();
		GravityMars ();

	}
}
