/*
 * A cargo rocket that flies on its own and steers toward Mercury. Update sets a constant forward
 * velocity, copies the position into rocketRT, checks range and fuel, and then calls the six
 * gravity methods in a fixed order. Each gravity method pulls the rocket toward one body inside a
 * radius and ends the flight when the rocket comes close enough, but only Mercury's arrival hands
 * the cargo and stat gains to Ctrl_Mercury_GR. Start picks the cargo from the space center's
 * selection flags, and OnGUI labels the rocket and draws either a crosshair or an icon pinned to
 * the screen edge. Hostile triggers, the Sun, leaving the system or running out of fuel all end in
 * ExplosionAndDestroy.
 */
using UnityEngine;

public class Ctrl_TransportRocketGuidedToMercury_GR : MonoBehaviour {
	
	private Rigidbody m_rigidbody;

	public Transform rocketRT;

	public GameObject explosion;
	public GameObject booster;
	public GameObject burningEffect;
	public GameObject orbitSucess;

	/// <summary>
	/// The two side points steer the rocket: the code compares their distances to a target body to
	/// decide which way to rotate around z.
	/// </summary>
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

	/// <summary>
	/// Cargo label shown next to the rocket, rebuilt every OnGUI from the five cargo amounts.
	/// </summary>
	private string boarded = "";

	public AudioClip explosionSoundClip;
	private AudioSource explosionSoundSource;

	private MissionManager_GR missionManager;
	private Ctrl_SpaceCenter_GR spaceCenter;

	/// <summary>
	/// Set to 1 by ExplosionAndDestroy. While it is 1, the GUI is hidden, the out-of-range and fuel
	/// checks are skipped, and Update moves the object to z = 2000.
	/// </summary>
	public int signal_ObjectDestroyed;

	public float rocketForce;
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
	
	/// <summary>
	/// Guards Earth's arrival branch, which runs again on every frame during the 0.1 s destroy
	/// delay, so numTransporter is counted only once.
	/// </summary>
	private int signal_EnterOneTime = 1;

	private float angleRandom;

	public Vector3 pos_Rocket;
	
	public Texture image_CrosshairGreen;
	private Rect rect_CrosshairImage;

	private float timer_Init;
	private float wait_Init = 1.5f;



	void Start () 
	{
		m_rigidbody = GetComponent<Rigidbody>();
		// Update overwrites this velocity on its first frame with 3 until wait_Init has passed.
		m_rigidbody.velocity = transform.up * 5.0f;
		
		// GameObject.Find returns null when no object has that name, so every one of these scene
		// objects must exist or Start throws.
		sun = GameObject.Find ("Sun_GR").GetComponent<Transform>();
		mercury = GameObject.Find ("Mercury_GR").GetComponent<Transform>();
		venus = GameObject.Find ("Venus_GR").GetComponent<Transform>();
		earth = GameObject.Find ("Earth_GR").GetComponent<Transform>();
		moon = GameObject.Find ("Moon_GR").GetComponent<Transform>();
		mars = GameObject.Find ("Mars_GR").GetComponent<Transform>();
		neptune = GameObject.Find ("Neptune_GR").GetComponent<Transform>();
		
		earth2 = GameObject.Find ("Earth_GR").GetComponent<Ctrl_Earth_GR>();
		moon2 = GameObject.Find ("Moon_GR").GetComponent<Ctrl_Moon_GR>();
		venus2 = GameObject.Find ("Venus_GR").GetComponent<Ctrl_Venus_GR>();
		mars2 = GameObject.Find ("Mars_GR").GetComponent<Ctrl_Mars_GR>();
		mercury2 = GameObject.Find ("Mercury_GR").GetComponent<Ctrl_Mercury_GR>();
		
		missionManager = GameObject.Find ("MissionManager_GR").GetComponent<MissionManager_GR>();
		spaceCenter = GameObject.Find ("SpaceCenter_GR").GetComponent<Ctrl_SpaceCenter_GR>();
		
		explosionSoundSource = gameObject.AddComponent<AudioSource>();
		explosionSoundSource.clip = explosionSoundClip;
		explosionSoundSource.volume = 1.0f;
		
		signal_ObjectDestroyed = 0;
		
		// A per-rocket turn rate in degrees per frame, used only when steering toward Mercury.
		angleRandom = Random.Range (0.8f, 1.5f);
		rocketForce = 2f;
		fuelForRocket = 90.0f;
		
		timer_Destroy = 0.0f;
		waitingTime_Destroy = 5.0f;
		
		booster.SetActive(false);
		burningEffect.SetActive(false);
		
		// The checks run in order, so if several flags are 1 the last matching one decides the
		// cargo. If none is 1, all amounts stay 0 and the label reads "Empty!". Random.Range with
		// int arguments gives a whole number from 10 to 19.
		if(spaceCenter.signal_TransportHumanSelected == 1)
		{
			humanPlus = Random.Range(10,20);
			rationsPlus = 0;
			mineralsPlus = 0;
			energydrumPlus = 0;
			spacemarinePlus = 0;
		}
		
		if(spaceCenter.signal_TransportRationsSelected == 1)
		{
			humanPlus = 0;
			rationsPlus = Random.Range(10,20);
			mineralsPlus = 0;
			energydrumPlus = 0;
			spacemarinePlus = 0;
		}
		
		if(spaceCenter.signal_TransportMineralsSelected == 1)
		{
			humanPlus = 0;
			rationsPlus = 0;
			mineralsPlus = Random.Range(10,20);
			energydrumPlus = 0;
			spacemarinePlus = 0;
		}

		if(spaceCenter.signal_TransportEnergyDrumSelected == 1)
		{
			humanPlus = 0;
			rationsPlus = 0;
			mineralsPlus = 0;
			energydrumPlus = Random.Range(10,20);
			spacemarinePlus = 0;
		}
		
		if(spaceCenter.signal_TransportSpaceMarineSelected == 1)
		{
			humanPlus = 0;
			rationsPlus = 0;
			mineralsPlus = 0;
			energydrumPlus = 0;
			spacemarinePlus = 1;
		}
		
	}
	
	void OnGUI () 
	{
		// Screen coordinates put y = 0 at the bottom, which is why GUI rectangles below use
		// Screen.height - y.
		pos_Rocket = Camera.main.WorldToScreenPoint (transform.position);
		
		if(humanPlus != 0){ boarded = "Scientists/Engineers"; }
		if(rationsPlus != 0){ boarded = "Rations"; }
		if(mineralsPlus != 0){ boarded = "Minerals"; }
		if(energydrumPlus != 0){ boarded = "Energy Drums"; }
		if(spacemarinePlus != 0){ boarded = "Space Marines"; }
		// Runs last, so an empty rocket overrides any earlier label.
		if(humanPlus+rationsPlus+mineralsPlus+energydrumPlus+spacemarinePlus == 0){ boarded = "Empty!"; }
		
		GUIStyle fontColor = new GUIStyle();
		fontColor.richText = true;
		fontColor.fontSize = Screen.height / 60;
		fontColor.fontStyle = FontStyle.Bold;
		fontColor.normal.textColor = Color.white;
		
		if(signal_ObjectDestroyed == 0 && missionManager.missionEnded == 0) 
			GUI.Label(new Rect(pos_Rocket.x, Screen.height-pos_Rocket.y, Screen.height/15, Screen.height/15), boarded, fontColor);
		
		if(humanPlus > 0)
		{
			image_TransportRocket = image_TransportHuman;
		}
		
		if(rationsPlus > 0)
		{
			image_TransportRocket = image_TransportRations;
		}
		
		if(mineralsPlus > 0)
		{
			image_TransportRocket = image_TransportMinerals;
		}
		
		if(energydrumPlus > 0)
		{
			image_TransportRocket = image_TransportEnergyDrum;
		}
		
		if(spacemarinePlus > 0)
		{
			image_TransportRocket = image_TransportSpaceMarine;
		}
		
		if(signal_ObjectDestroyed == 0 && missionManager.missionEnded == 0 && spaceCenter.colonyWarOn == 0)
		{
			// The rocket counts as off screen past the left or right edge, below Screen.height/20
			// or above the top. The right and bottom bounds are inset by one icon size
			// (Screen.height/20) so the icon stays fully visible.
			if(pos_Rocket.x < 0 ||
			   pos_Rocket.x > Screen.width - Screen.height/20 ||
			   pos_Rocket.y < Screen.height/20 ||
			   pos_Rocket.y > Screen.height)
			{
				// Each edge case slides the icon along the line from the screen centre through the
				// rocket's screen point. For example, with an 800x600 screen and the rocket at
				// (-200, 300), the slope is 0, so the icon lands at x = 0, y = 300 + 30 = 330. The
				// four checks run in sequence on the already-changed pos_Rocket, so near a corner
				// a later branch can overwrite an earlier one.
				if(pos_Rocket.x < 0)
				{
					pos_Rocket.x = 0;
					pos_Rocket.y = (Camera.main.WorldToScreenPoint (transform.position).y-Screen.height/2)
						/(Camera.main.WorldToScreenPoint (transform.position).x-Screen.width/2)
							*-(Screen.width/2)+(Screen.height/2)
								+ (Screen.height/20);
				}
				
				if(pos_Rocket.x > Screen.width - Screen.height/20)
				{
					pos_Rocket.x = Screen.width- Screen.height/20;
					pos_Rocket.y = (Camera.main.WorldToScreenPoint 
					                (transform.position).y-Screen.height/2)
						
						/(Camera.main.WorldToScreenPoint
						  (transform.position).x-Screen.width/2)
							
							*(Screen.width - Screen.width/2)
								+(Screen.height/2)
									+ (Screen.height/20);
				}
				
				if(pos_Rocket.y < Screen.height/20)
				{
					pos_Rocket.y = Screen.height/20;
					pos_Rocket.x = (Camera.main.WorldToScreenPoint (transform.position).x-Screen.width/2)
						/(Camera.main.WorldToScreenPoint (transform.position).y-Screen.height/2)
							*(Screen.height/20-Screen.height/2)
								+(Screen.width/2)
									- (Screen.height/20);
				}
				
				if(pos_Rocket.y > Screen.height)
				{
					pos_Rocket.y = Screen.height;
					pos_Rocket.x = (Camera.main.WorldToScreenPoint (transform.position).x-Screen.width/2)
						/(Camera.main.WorldToScreenPoint (transform.position).y-Screen.height/2)
							*(Screen.height-Screen.height/2)
								+(Screen.width/2)
									- (Screen.height/20);
					// Only the top-edge branch clamps x back into the screen afterwards.
					if(pos_Rocket.x < 0) pos_Rocket.x = 0;
					if(pos_Rocket.x > Screen.width- Screen.height/20) pos_Rocket.x = Screen.width- Screen.height/20;
				}
				
				rect_EdgeImage = new Rect(pos_Rocket.x, Screen.height-pos_Rocket.y, 
				                          Screen.height/20, Screen.height/20);
				// The edge icon is hidden once the fuel is nearly gone. The crosshair below has no
				// fuel check.
				if(fuelForRocket > 0.1f) 
					GUI.DrawTexture(rect_EdgeImage, image_TransportRocket, ScaleMode.StretchToFill, true);
				
			} else {
				rect_CrosshairImage = new Rect(pos_Rocket.x - Screen.height/50, 
				                               Screen.height-pos_Rocket.y - Screen.height/50, 
				                               Screen.height/25, Screen.height/25);
				GUI.DrawTexture(rect_CrosshairImage, image_CrosshairGreen, ScaleMode.StretchToFill, true);
			}
		}
	}
	


	// 파괴.
	public void ExplosionAndDestroy(float deathTime)
	{
		// The explosion sound plays from this object's own AudioSource, and the delayed Destroy
		// keeps the object alive for deathTime so the sound can be heard.
		explosionSoundSource.Play ();
		Instantiate (explosion, transform.position, transform.rotation);
		signal_ObjectDestroyed = 1;
		Destroy (this.gameObject, deathTime);
	}



	/// <summary>
	/// Destroys the rocket at once without setting signal_ObjectDestroyed, so nothing from this
	/// object runs after the current call.
	/// </summary>
	public void DestroyBySucess()
	{
		Instantiate (orbitSucess, transform.position, transform.rotation);
		Destroy (this.gameObject);
	}



	public void GravitySun()
	{
		
		if(Vector3.Distance(rocketRT.position, sun.position) < 12.4f)
		{
			// The direction vector (sun - rocket) has length d, so dividing by d squared gives a
			// pull of strength 180 / d. At d = 10 that is 18, and inside 5.4 another 50 / d is
			// added.
			m_rigidbody.AddForce((sun.position - transform.position)
			                     * 180 / 
			                     (Vector3.Distance(rocketRT.position, sun.position) * 
			 Vector3.Distance(rocketRT.position, sun.position)));
			
			burningEffect.SetActive(true);
			
			// Inside the Sun's radius, fuel is topped up by 0.5 per call while it is below 15, so
			// a rocket there does not run dry.
			if(fuelForRocket < 15f) fuelForRocket += 0.5f;
			
			if(Vector3.Distance(rocketRT.position, sun.position) < 5.4f)
			{
				m_rigidbody.AddForce((sun.position - transform.position)
				                     * 50 / 
				                     (Vector3.Distance(rocketRT.position, sun.position) * 
				 Vector3.Distance(rocketRT.position, sun.position)));
			}
			
			
			// Near the Sun the rotation signs are the reverse of Mercury's steering, so the rocket
			// turns the other way relative to whichever side point is nearer the Sun. Each
			// steering turn costs 0.01 fuel, so the starting 90 lasts 9000 turning frames.
			if(Vector3.Distance(sun.position, pointLeft.position) 
			   > Vector3.Distance(sun.position, pointRight.position))
			{
				fuelForRocket -= 0.010f;
				transform.Rotate(0, 0, 2.1f);
			}
			
			if(Vector3.Distance(sun.position, pointLeft.position) 
			   < Vector3.Distance(sun.position, pointRight.position))
			{
				fuelForRocket -= 0.010f;
				transform.Rotate(0, 0, -2.1f);
			}
			
		} else {
			
			burningEffect.SetActive(false);
		}
		
		
		// Checked even when the Sun's pull branch is not taken, and on every frame, so it can call
		// ExplosionAndDestroy again while the object is waiting to be destroyed.
		if(Vector3.Distance(rocketRT.position, sun.position) <= 4.2f)
		{
			ExplosionAndDestroy(2.0f);
		}			
		
		
	}


	public void GravityMercury()
	{
		if(Vector3.Distance(rocketRT.position, mercury.position) < 8.4f)
		{
			m_rigidbody.AddForce((mercury.position - transform.position)
			                     * 50 / 
			                     (Vector3.Distance(rocketRT.position, mercury.position) * 
			 Vector3.Distance(rocketRT.position, mercury.position)));
		}
		
		// Mercury steering runs on every frame at any distance and burns fuel whenever the two
		// side points are at different distances from Mercury.
		if(Vector3.Distance(mercury.position, pointLeft.position) 
		   > Vector3.Distance(mercury.position, pointRight.position))
		{
			fuelForRocket -= 0.010f;
			transform.Rotate(0, 0, -angleRandom);
		}
		
		if(Vector3.Distance(mercury.position, pointLeft.position) 
		   < Vector3.Distance(mercury.position, pointRight.position))
		{
			fuelForRocket -= 0.010f;
			transform.Rotate(0, 0, angleRandom);
		}
		
		
		if(Vector3.Distance(rocketRT.position, mercury.position) <= 0.25f)
		{
			// Only a human cargo marks a human landing, but any arrival, even an empty one, makes
			// Mercury a colony and adds to its visit count.
			if(humanPlus > 0)
			{
				mercury2.signal_HumanLandOnMER = 1;
			}
			mercury2.signal_BeColony = 1;
			
			mercury2.humanPlus += (int)humanPlus;
			mercury2.rationsPlus += (int)rationsPlus;
			mercury2.mineralsPlus += (int)mineralsPlus;
			mercury2.energydrumPlus += (int)energydrumPlus;
			mercury2.sizeOfDispatchedArmy += (int)spacemarinePlus;
			
			// Random.Range(1,7) with ints gives 1 to 6, so each stat rises by 0.1 to 0.6.
			mercury2.population_MER += 0.1f * Random.Range(1,7);
			mercury2.ecoPower_MER += 0.1f * Random.Range(1,7);
			mercury2.sciTech_MER += 0.1f * Random.Range(1,7);
			mercury2.milPower_MER += 0.1f * Random.Range(1,7);
			
			// The cap is checked before adding 35 to 39, so intimacy can end above 100 by up to
			// 39.
			if(mercury2.intimacy_MER < 100f) mercury2.intimacy_MER += Random.Range(35,40);
			mercury2.countVisit++;
			
			DestroyBySucess();
		}
	}


	
	public void GravityVenus()
	{
		if(Vector3.Distance(rocketRT.position, venus.position) < 5f)
		{
			m_rigidbody.AddForce((venus.position - transform.position)
			                     * 150 / 
			                     (Vector3.Distance(rocketRT.position, venus.position) * 
			 Vector3.Distance(rocketRT.position, venus.position)));
		}
		
		
		if(Vector3.Distance(rocketRT.position, venus.position) <= 0.35f)
		{
			DestroyBySucess();
		}
	}
	

	
	public void GravityEarth()
	{
		if(Vector3.Distance(rocketRT.position, earth.position) < 8.4f)
		{
			m_rigidbody.AddForce((earth.position - transform.position)
			                     * 3 / 
			                     (Vector3.Distance(rocketRT.position, earth.position) * 
			 Vector3.Distance(rocketRT.position, earth.position)));
			
			// Inside Earth's radius the rocket also gets an extra push along its own forward axis.
			m_rigidbody.AddForce(transform.up * 5.0f);
		}
		
		
		if(Vector3.Distance(rocketRT.position, earth.position) <= 0.4f)
		{
			if(signal_EnterOneTime == 1)
			{
				Instantiate (orbitSucess, transform.position, transform.rotation);
				spaceCenter.numTransporter++;
				signal_EnterOneTime = 0;
			}
			
			// Earth's arrival uses a short delayed Destroy instead of DestroyBySucess, and
			// signal_EnterOneTime keeps the effect and the counter from repeating during that
			// delay.
			Destroy (this.gameObject, 0.1f);
		}
	}



	public void GravityMoon()
	{
		if(Vector3.Distance(rocketRT.position, moon.position) < 6f)
		{
			m_rigidbody.AddForce((moon.position - transform.position)
			                     * 80 / 
			                     (Vector3.Distance(rocketRT.position, moon.position) * 
			 Vector3.Distance(rocketRT.position, moon.position)));
		}
		
		if(Vector3.Distance(rocketRT.position, moon.position) <= 0.5f)
		{
			DestroyBySucess();
		}
	}



	public void GravityMars()
	{
		if(Vector3.Distance(rocketRT.position, mars.position) < 8.54f)
		{
			m_rigidbody.AddForce((mars.position - transform.position)
			                     * 150 / 
			                     (Vector3.Distance(rocketRT.position, mars.position) * 
			 Vector3.Distance(rocketRT.position, mars.position)));
		}
		
		
		if(Vector3.Distance(rocketRT.position, mars.position) <= 0.38f)
		{
			DestroyBySucess();
		}
	}

	

	void OnTriggerEnter (Collider other)
	{
		// Hitting any hostile-tagged object adds 5 to Earth's numSDF_EAR before the rocket
		// explodes.
		if(other.gameObject.tag == "Asteroid" || 
		   other.gameObject.tag == "SpaceMine" || 
		   other.gameObject.tag == "Alien" || 
		   other.gameObject.tag == "Enemy")
		{
			earth2.numSDF_EAR += 5;
			ExplosionAndDestroy(2.0f);
		}
		
		// A planet's army destroys the rocket only while that planet is in rebellion.
		if(moon2.signal_IsRebel == 1 && other.gameObject.tag == "MoonArmy")
		{
			ExplosionAndDestroy(2.0f);
		}
		
		if(venus2.signal_IsRebel == 1 && other.gameObject.tag == "VenusArmy")
		{
			ExplosionAndDestroy(2.0f);
		}
		
		if(mars2.signal_IsRebel == 1 && other.gameObject.tag == "MarsArmy")
		{
			ExplosionAndDestroy(2.0f);
		}
		
		if(mercury2.signal_IsRebel == 1 && other.gameObject.tag == "MercuryArmy")
		{
			ExplosionAndDestroy(2.0f);
		}
	}
	
	
	
	void Update () 
	{
		timer_Init += Time.deltaTime;
		
		// For the first 1.5 seconds the rocket moves at speed 3 with the booster hidden, then at
		// speed 5 with the booster shown. The velocity is set again on every frame, not added to.
		if(timer_Init < wait_Init)
		{
			m_rigidbody.velocity = transform.up * 3.0f;
			booster.SetActive(false);
			
		} else {
			
			m_rigidbody.velocity = transform.up * 5.0f;
			booster.SetActive(true);
		}
		
		// rocketRT follows the rocket's position so the gravity methods can measure distances from
		// it.
		rocketRT.position = transform.position;
		
		
		// 범위를 벗어나면 
		if(	signal_ObjectDestroyed == 0 && 
		   	Vector3.Distance (rocketRT.position, sun.position) >= 
		   	Vector3.Distance (neptune.position, sun.position) * 1.3f)
		{
			ExplosionAndDestroy(2.0f);
		}
		
		Vector3 pos = transform.position;
		
		if(signal_ObjectDestroyed == 1)
		{
			// Moving a destroyed rocket far along z takes it out of the play plane while its
			// delayed Destroy runs.
			pos.z = 2000;
			transform.position = pos;
		}
		
		if(signal_ObjectDestroyed == 0)
		{
			pos.z = -0.050f;
		}
		
		if(signal_ObjectDestroyed == 0 && fuelForRocket <= 0)
		{
			// An empty tank gives a 5 second grace period before the explosion. The timer only
			// grows while fuel stays at or below 0.
			timer_Destroy += Time.deltaTime;
			if(timer_Destroy > waitingTime_Destroy)
			{
				ExplosionAndDestroy(1.0f);
				timer_Destroy = 0.0f;
			}
		}
		
		Quaternion rot = transform.rotation;
		
		if( Mathf.Abs(rot.x) != 0 || Mathf.Abs(rot.y) != 0)
		{
			pos.z = -0.050f;
		}
		
		
		// The gravity methods run after the position copy so they measure from this frame's
		// position. A DestroyBySucess call ends the object, but the remaining gravity calls still
		// run for the rest of this Update.
		GravitySun();
		GravityMercury();
		GravityVenus();
		GravityEarth();
		GravityMoon();
		GravityMars();
	}
}
