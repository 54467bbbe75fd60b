/*
 * Flies a self-steering missile under per-planet pull fields and draws its on-screen marker. Start
 * looks up the planets and managers by name and resets fuel, signals and timers. Each Update sets
 * the velocity along the missile's up axis, steers toward the moon and burns fuel. It then calls
 * every Gravity method, and each one adds a pull inside its radius and explodes the missile inside
 * a smaller radius. OnGUI draws a label and either a crosshair or an edge arrow. Collisions,
 * running out of fuel, or flying past 1.3 times Neptune's distance from the sun all end in
 * ExplosionAndDestroy, whose flag silences the GUI.
 */
using UnityEngine;

public class Ctrl_NuclearMissileGuidedToMoon_GR : MonoBehaviour {
	//*****
	public Rigidbody m_rigidbody;
	/// <summary>
	/// Its position is copied from this object each Update, and every planet distance check reads
	/// it rather than transform.
	/// </summary>
	public Transform rocketRT;
	/// <summary>
	/// GravityMoon compares the moon's distance to pointLeft and to pointRight to decide which way
	/// to turn.
	/// </summary>
	public Transform pointLeft;
	public Transform pointRight;
	public GameObject explosion;

	public GameObject booster;
	public GameObject burningEffect;
	
	/// <summary>
	/// These are resolved by name in Start, so all of those scene objects must exist then, or
	/// GetComponent on a null Find result throws.
	/// </summary>
	private Transform sun;
	private Transform mercury;
	private Transform venus;
	private Transform earth;
	private Transform moon;
	private Transform mars;
	private Transform jupiter;
	private Transform saturn;
	private Transform uranus;
	private Transform neptune;
	//
	public AudioClip explosionSoundClip;
	public AudioSource explosionSoundSource;
	
	//External Scripts.
	public MissionManager_GR missionManager;
	public Ctrl_View_GR cameraPosition;
	public Ctrl_SpaceCenter_GR spaceCenter;
	
	//Signals.
	public int signal_ObjectDestroyed;
	public int signal_RocketControlOn;
	
	//Physics Parameters.
	public float rocketForce;
	
	//Signals.
	public int signal_EngineOn;
	/// <summary>
	/// Set to 90 in Start. Engine thrust spends 0.02 per frame and steering spends 0.01 per frame.
	/// GravitySun refills it, and at zero or below the self-destruct timer runs.
	/// </summary>
	public float fuelForRocket;
	
	//
	private float timer_Destroy;
	/// <summary>
	/// The number of seconds with empty fuel before the missile explodes, set to 5 in Start.
	/// </summary>
	private float waitingTime_Destroy;
	
	public Rect rect_EdgeImage;	// Rectangle for gui.
	public Texture image_NuclearMissile;	// Arrowhead image.
	
	private float timer_Init;
	/// <summary>
	/// The launch phase: for the first 0.8 s the missile moves at speed 3 with the booster hidden
	/// and no moon steering.
	/// </summary>
	private float wait_Init = 0.8f;
	
	//Object disappears.
	private float angleRandom;
	
	//Target pos in screen.
	public Vector3 pos_Rocket;
	
	//Crosshair image.
	public Texture image_CrosshairGreen;

	private Rect rect_CrosshairImage;

	//*****
	void Start() {
		//*****
		m_rigidbody =  GetComponent<Rigidbody>();
		
		
		// This start speed is replaced on the first Update by the launch-phase speed of 3.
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
		
		
		
		missionManager = GameObject.Find("MissionManager_GR").GetComponent<MissionManager_GR>();
		
		cameraPosition = GameObject.Find("MissionView_SC").GetComponent<Ctrl_View_GR>();
		spaceCenter = GameObject.Find("SpaceCenter_GR").GetComponent<Ctrl_SpaceCenter_GR>();
		
		// The AudioSource is created at runtime and takes the clip assigned in the inspector.
		explosionSoundSource = gameObject.AddComponent<AudioSource>();
		explosionSoundSource.clip = explosionSoundClip;
		explosionSoundSource.volume = 1f;
		
		//Object Signals.
		signal_ObjectDestroyed = 0;
		
		//Physics Parameters.
		signal_RocketControlOn = 1;
		// Update multiplies this by 10, so the engine adds a force of 20 along up each frame.
		rocketForce = 2;
		
		//
		fuelForRocket = 90;

		//
		timer_Destroy = 0;
		waitingTime_Destroy = 5;
		
		//Object dissappears.
		angleRandom = Random.Range(0.8f, 1.5f);

		// Burning effect;
		burningEffect.SetActive(false);
	}
	
	//*****
	void OnGUI() {
		// WorldToScreenPoint measures y from the bottom, while GUI rects measure from the top, so
		// the rects below use Screen.height minus y.
		pos_Rocket = Camera.main.WorldToScreenPoint(transform.position);
		
		//
		GUIStyle guiStyle = new GUIStyle();
		guiStyle.richText = true;
		// This is integer division: a 600-pixel-high screen gives size 10, and 610 also gives 10.
		guiStyle.fontSize = Screen.height/60;
		guiStyle.fontStyle = FontStyle.BoldAndItalic;
		guiStyle.normal.textColor = Color.white;
		
		//Target Label.
		if(signal_ObjectDestroyed == 0 && missionManager.missionEnded == 0) {
			GUI.Label(new Rect(pos_Rocket.x,
							   Screen.height-pos_Rocket.y,
							   Screen.height/15,
							   Screen.height/15),
							   "Moon Ops.", guiStyle);
		}
		
		// Show Target.
		if(signal_ObjectDestroyed == 0 && missionManager.missionEnded == 0 && spaceCenter.colonyWarOn == 0) {
			// Edging Arrow.
			if(pos_Rocket.x < 0.0f || pos_Rocket.x > Screen.width - Screen.height/20 || pos_Rocket.y < Screen.height/20 || pos_Rocket.y > Screen.height) {
				// When off the left side, y is where the line from the screen centre to the
				// missile meets x=0. For a 1000x600 screen with the missile at (-200,400): slope
				// (400-300)/(-200-500) ≈ -0.143, times -500 gives 71.4, plus 300 plus 30 gives y ≈
				// 401.
				if(pos_Rocket.x < 0.0f) {
					//Position X.
					pos_Rocket.x = 0.0f;
					
					//Position Y.
					pos_Rocket.y = (Camera.main.WorldToScreenPoint(transform.position).y - 
					                Screen.height/2)/
						              (Camera.main.WorldToScreenPoint(transform.position).x - 
						                Screen.width/2) * -(Screen.width/2) + 
						                  Screen.height/2 + Screen.height/20;
				}
				// The right edge is the mirror case: x sits one arrow width (Screen.height/20)
				// inside the border, and the slope is scaled by half the screen width.
				if(pos_Rocket.x > Screen.width - Screen.height/20) {
					//Position X.
					pos_Rocket.x = Screen.width - Screen.height/20;
					
					//Position Y.
					pos_Rocket.y = (Camera.main.WorldToScreenPoint(transform.position).y - 
					                Screen.height/2)/
						              (Camera.main.WorldToScreenPoint(transform.position).x - 
						                Screen.width/2) * (Screen.width - Screen.width/2) + 
						                  Screen.height/2 + Screen.height/20;
				}
				// The checks run in sequence on the already adjusted pos_Rocket. A y pulled low by
				// the side cases can therefore trigger this bottom case, which recomputes x from
				// the raw screen point.
				if(pos_Rocket.y < Screen.height/20) {
					//Position X.
					pos_Rocket.x = (Camera.main.WorldToScreenPoint(transform.position).x - 
					                Screen.width/2)/
						              (Camera.main.WorldToScreenPoint(transform.position).y - 
						                Screen.height/2)* (Screen.height/20 - Screen.height/2) + 
						                  Screen.width/2 - Screen.height/20;
					
					//Position Y.
					pos_Rocket.y = Screen.height/20;
				}
				// This is the top-edge case. Only this branch clamps x back into the screen, which
				// covers a steep slope that would push the arrow past a side.
				if(pos_Rocket.y > Screen.height) {
					//Position X.
					pos_Rocket.x = (Camera.main.WorldToScreenPoint(transform.position).x - 
					                Screen.width/2)/
						              (Camera.main.WorldToScreenPoint(transform.position).y - 
						                Screen.height/2)* (Screen.height - Screen.height/2) + 
						                  Screen.width/2 - Screen.height/20;
					
					//Position Y.
					pos_Rocket.y = Screen.height;
					
					//Exception.
					if(pos_Rocket.x < 0) {
						pos_Rocket.x = 0.0f;
					}
					if(pos_Rocket.x > Screen.width - Screen.height/20) {
						pos_Rocket.x = Screen.width - Screen.height/20;
					}
				}
				
				//Edging arrow Image.
				rect_EdgeImage = new Rect(pos_Rocket.x, (
				                          	Screen.height-pos_Rocket.y),
				                          	Screen.height/20,
				                          	Screen.height/20);
				
				// The arrow disappears once fuel is down to 0.1, while the label above still
				// shows.
				if(fuelForRocket > 0.1f) {
					GUI.DrawTexture(rect_EdgeImage, image_NuclearMissile, ScaleMode.StretchToFill, true, 0);
				}
			} else {
				// Crosshair Image.
				rect_CrosshairImage = new Rect(pos_Rocket.x - Screen.height/50, (
				                               Screen.height-pos_Rocket.y) - Screen.height/50,
				                               Screen.height/25,
				                               Screen.height/25);
				
				// The crosshair is Screen.height/25 wide and is shifted by half that
				// (Screen.height/50), so it centres on the missile.
				GUI.DrawTexture(rect_CrosshairImage, image_CrosshairGreen, ScaleMode.StretchToFill, true, 0);
			}
		}
    }
	
	//*****
	public void ExplosionAndDestroy (float deathTime) {
		explosionSoundSource.Play ();
		explosionSoundSource.Play ();
		
		// The explosion appears at once, but the object lives for deathTime more seconds.
		// Meanwhile the flag hides the GUI, stops the Neptune and fuel checks, and makes Update
		// park the object at z=2000.
		Instantiate(explosion, transform.position, transform.rotation);
		
		signal_ObjectDestroyed = 1;
		
		Destroy(this.gameObject, deathTime);
	}
	
	//*****
	public void GravitySun() {
		// As distance between SUN and Rocket...
		if(Vector3.Distance(rocketRT.position, sun.position) < 12.4f) {
			// The direction vector has length d and is divided by d squared, so the pull is 180/d.
			// At distance 10 that is 18.
			m_rigidbody.AddForce((sun.position - transform.position)*180/
				(Vector3.Distance(rocketRT.position, sun.position) * Vector3.Distance(rocketRT.position, sun.position)));
			
			burningEffect.SetActive(true);
			
			// Near the sun fuel rises 0.4 per frame while it is under 21, so it settles just above
			// 21; for example, 20.9 becomes 21.3.
			if(fuelForRocket < 21f) {
				fuelForRocket += 0.4f;
			}
			
			// If in close...
			if(Vector3.Distance(rocketRT.position, sun.position) < 5.4f) {
				// Inside 5.4 a second pull adds 50/d. At distance 5 the total is 36+10=46.
				m_rigidbody.AddForce((sun.position - transform.position)*50/
					(Vector3.Distance(rocketRT.position, sun.position) * Vector3.Distance(rocketRT.position, sun.position)));
			}
		} else {
			burningEffect.SetActive(false);
		} 
		
		//Destroy when you reach SUN.
		if(Vector3.Distance(rocketRT.position, sun.position) <= 4.2f) {
			// This radius lies inside both pull radii, so the missile reaches it only after
			// feeling the full sun pull.
			ExplosionAndDestroy(2);
		}
	}
	
	//*****
	public void GravityMercury () {
		//
		if(Vector3.Distance(rocketRT.position, mercury.position) < 8.4f) {
			// Mercury has the weakest factor here: 20/d, which is about 2.4 at the 8.4 edge.
			m_rigidbody.AddForce((mercury.position - transform.position)*20/
				(Vector3.Distance(rocketRT.position, mercury.position) * Vector3.Distance(rocketRT.position, mercury.position)));
		} else {} 
		
		//
		if(Vector3.Distance(rocketRT.position, mercury.position) <= 0.25f) {
			ExplosionAndDestroy(2);
		}
	}
	
	//*****
	public void GravityVenus () {
		//
		if(Vector3.Distance(rocketRT.position, venus.position) < 5f) {
			m_rigidbody.AddForce((venus.position - transform.position)*150/
				(Vector3.Distance(rocketRT.position, venus.position) * Vector3.Distance(rocketRT.position, venus.position)));
		} else {}
		
		//
		if(Vector3.Distance(rocketRT.position, venus.position) <= 0.35f) {
			ExplosionAndDestroy(2);
		}
	}
	
	//*****
	public void GravityEarth () {
		//
		if(Vector3.Distance(rocketRT.position, earth.position) < 8.4f) {
			m_rigidbody.AddForce((earth.position - transform.position)*10/
				(Vector3.Distance(rocketRT.position, earth.position) * Vector3.Distance(rocketRT.position, earth.position)));
			
			// Near Earth there is also a push of 5 along the missile's own up axis on top of the
			// pull.
			m_rigidbody.AddForce(transform.up*5);
		}
		
		//
		if(Vector3.Distance(rocketRT.position, earth.position) <= 0.4f) {
			ExplosionAndDestroy(2);
		}
		
	}
	
	//*****
	public void GravityMoon () {
		//
		if(Vector3.Distance(rocketRT.position, moon.position) < 6f) {
			// GravityMoon runs before rocketRT is synced in Update, so this range check uses the
			// position stored on the previous frame.
			m_rigidbody.AddForce((moon.position - transform.position)*150/
				(Vector3.Distance(rocketRT.position, moon.position) * Vector3.Distance(rocketRT.position, moon.position)));
		}
		
		// The missile turns toward whichever side point is nearer the moon, by angleRandom degrees
		// (0.8 to 1.5, chosen once in Start) each frame, with no deltaTime scaling.
		if(Vector3.Distance(moon.position, pointLeft.position) > Vector3.Distance(moon.position, pointRight.position)) {
			fuelForRocket -= 0.01f;
			
			transform.Rotate(0,0,-angleRandom);
		}
		
		// When both points are the same distance from the moon, neither branch runs, so the
		// missile neither turns nor spends fuel.
		if(Vector3.Distance(moon.position, pointLeft.position) < Vector3.Distance(moon.position, pointRight.position)) {
			fuelForRocket -= 0.01f;
			
			transform.Rotate(0,0,angleRandom);
		}
	}
	
	//*****
	public void GravityMars () {
		//
		if(Vector3.Distance(rocketRT.position, mars.position) < 8.54f) {
			m_rigidbody.AddForce((mars.position - transform.position)*150/
				(Vector3.Distance(rocketRT.position, mars.position) * Vector3.Distance(rocketRT.position, mars.position)));
		} else {}
		
		//
		if(Vector3.Distance(rocketRT.position, mars.position) <= 0.38f) {
			ExplosionAndDestroy(2);
		}
	}
	
	//*****
	public void GravityJupiter () {
		//
		if(Vector3.Distance(rocketRT.position, jupiter.position) < 15.4f) {
			// Jupiter's pull is 200/d, about 13 at the 15.4 edge, and it explodes the missile
			// inside 5.
			m_rigidbody.AddForce((jupiter.position - transform.position)*200/
				(Vector3.Distance(rocketRT.position, jupiter.position) * Vector3.Distance(rocketRT.position, jupiter.position)));
		}
		
		//
		if(Vector3.Distance(rocketRT.position, jupiter.position) <= 5f) {
			ExplosionAndDestroy(2);
		}
	}
	
	//*****
	public void GravitySaturn () {
		//
		if(Vector3.Distance(rocketRT.position, saturn.position) < 15.4f) {
			m_rigidbody.AddForce((saturn.position - transform.position)*150/
				(Vector3.Distance(rocketRT.position, saturn.position) * Vector3.Distance(rocketRT.position, saturn.position)));
		}
		
		//
		if(Vector3.Distance(rocketRT.position, saturn.position) <= 4f) {
			ExplosionAndDestroy(2);
		}
	}
	
	//*****
	public void GravityUranus () {
		//
		if(Vector3.Distance(rocketRT.position, uranus.position) < 10.4f) {
			m_rigidbody.AddForce((uranus.position - transform.position)*100/
				(Vector3.Distance(rocketRT.position, uranus.position) * Vector3.Distance(rocketRT.position, uranus.position)));
		}
		
		//
		if(Vector3.Distance(rocketRT.position, uranus.position) <= 2f) {
			ExplosionAndDestroy(2);
		}
	}
	
	//*****
	public void GravityNeptune () {
		//
		if(Vector3.Distance(rocketRT.position, neptune.position) < 10.4f) {
			m_rigidbody.AddForce((neptune.position - transform.position)*100/
				(Vector3.Distance(rocketRT.position, neptune.position) * Vector3.Distance(rocketRT.position, neptune.position)));
		}
		
		//
		if(Vector3.Distance(rocketRT.position, neptune.position) <= 2f) {
			ExplosionAndDestroy(2);
		}
	}
	
	//*****
	void OnTriggerEnter(Collider other) {
		//*****
		if(other.gameObject.tag == "Asteroid" || other.gameObject.tag == "SpaceMine" ||
		   other.gameObject.tag == "Alien" || other.gameObject.tag == "Enemy") {
			// Hitting any of these hazards adds 35 to Earth's numSDF_EAR before the missile
			// explodes.
			earth.GetComponent<Ctrl_Earth_GR>().numSDF_EAR += 35;
			ExplosionAndDestroy(2);
		}
		
		//*****
		if(other.gameObject.tag == "Planet" || other.gameObject.tag == "Moon" ||
		   other.gameObject.tag == "Venus" || other.gameObject.tag == "Mercury" ||
		   other.gameObject.tag == "Mars") {
			
			// Only the four named colonies get an attack message; other Planet-tagged objects just
			// cause the explosion.
			if(other.gameObject.name == "Moon_GR") {
				other.gameObject.GetComponent<Ctrl_Moon_GR>().colonyInformation = "Attacked by Central Gov.";
			}
			if(other.gameObject.name == "Venus_GR") {
				other.gameObject.GetComponent<Ctrl_Venus_GR>().colonyInformation = "Attacked by Central Gov.";
			}
			if(other.gameObject.name == "Mars_GR") {
				other.gameObject.GetComponent<Ctrl_Mars_GR>().colonyInformation = "Attacked by Central Gov.";
			}
			if(other.gameObject.name == "Mercury_GR") {
				other.gameObject.GetComponent<Ctrl_Mercury_GR>().colonyInformation = "Attacked by Central Gov.";
			}
			
			ExplosionAndDestroy (2);
		}
		
		//*****
		if(moon.GetComponent<Ctrl_Moon_GR>().signal_IsRebel == 1 &&
		   other.gameObject.tag == "MoonArmy") {
			// An army tag causes an explosion only while its colony's signal_IsRebel is 1;
			// otherwise the missile passes through.
			ExplosionAndDestroy (2);
		}
		//
		if(venus.GetComponent<Ctrl_Venus_GR>().signal_IsRebel == 1 &&
		   other.gameObject.tag == "VenusArmy") {
			ExplosionAndDestroy (2);
		}
		//
		if(mars.GetComponent<Ctrl_Mars_GR>().signal_IsRebel == 1 &&
		   other.gameObject.tag == "MarsArmy") {
			ExplosionAndDestroy (2);
		}
		//
		if(mercury.GetComponent<Ctrl_Mercury_GR>().signal_IsRebel == 1 &&
		   other.gameObject.tag == "MercuryArmy") {
			ExplosionAndDestroy (2);
		}
	}
	
	//*****
	void Update() {
		//
		timer_Init = timer_Init + Time.deltaTime;
		if(timer_Init < wait_Init) {
			// The velocity is overwritten every frame. Forces added later in this frame only bend
			// the motion until the next Update resets it to the current up direction.
			m_rigidbody.velocity = transform.up * 3f;
			
			booster.SetActive(false);
		} else {
			m_rigidbody.velocity = transform.up * 5;
			
			booster.SetActive(true);
			
			GravityMoon();
		}
		
		//
		rocketRT.position = transform.position;
		
		// Rocket Speed.
		if(signal_EngineOn == 1 && fuelForRocket > 0) {
			fuelForRocket -= 0.02f;
				
			// Thrust runs only while signal_EngineOn is 1, which is never set in this class, and
			// only while fuel is positive.
			m_rigidbody.AddForce(transform.up*rocketForce*10);
			
			booster.SetActive(true);
		}
		
		//Destroy when you reach Neptune.
		if(signal_ObjectDestroyed == 0 && Vector3.Distance(rocketRT.position, sun.position) >= Vector3.Distance(neptune.position, sun.position)*1.3f) {
			// If Neptune is 100 units from the sun, the missile explodes once it is 130 or more
			// from the sun. The flag check stops this from firing again during the death delay.
			ExplosionAndDestroy(2);
		}
		
		//*****
		Vector3 currentPositionRAT = transform.position;
		
		if(signal_ObjectDestroyed == 1) {
			// While waiting for the delayed Destroy, the object is moved to z=2000 each frame.
			currentPositionRAT.z = 2000f;
			transform.position = currentPositionRAT;
		}
		
		//*****
		if(signal_ObjectDestroyed == 0) {
			currentPositionRAT.z = -0.05f;
		}
		
		//If gas is finished.
		if(signal_ObjectDestroyed == 0 && fuelForRocket <= 0) {
			// This time builds up only while fuel stays at or below zero, which steering can still
			// cause because it spends fuel regardless of the remaining amount.
			timer_Destroy = timer_Destroy + Time.deltaTime;
			
			if(timer_Destroy > waitingTime_Destroy) {
				// A 1-second delay is used here instead of the usual 2, and the timer is reset to
				// zero after the call.
				ExplosionAndDestroy(1);
				timer_Destroy = 0;	
			}
		}
		
		//
		Quaternion localAngle = transform.rotation;
		if(Mathf.Abs(localAngle.x) != 0 || Mathf.Abs(localAngle.y) != 0) {
			currentPositionRAT.z = -0.05f;
		}
		
		//*****
		GravitySun();
		// These calls come after the rocketRT sync. Each can trigger ExplosionAndDestroy
		// independently in the same frame.
		GravityMercury();
		GravityVenus();
		GravityEarth();
		GravityMars();
		GravityJupiter();
		GravitySaturn();
		GravityUranus();
		GravityNeptune();
	}
}
