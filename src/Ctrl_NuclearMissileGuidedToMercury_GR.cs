/*
 * Flies a missile that steers itself toward Mercury while every other body in the system pulls on
 * it. Start looks up the bodies and managers by name. Each frame, Update sets the velocity along
 * the missile's heading, turns it toward Mercury, burns fuel and applies each body's pull. The
 * Gravity methods, trigger hits, running out of fuel or leaving the system all end in
 * ExplosionAndDestroy, which sets signal_ObjectDestroyed. Update and OnGUI read that flag to hide
 * the missile and stop drawing its label and markers.
 */
using UnityEngine;


public class Ctrl_NuclearMissileGuidedToMercury_GR : MonoBehaviour {

	public Rigidbody m_rigidbody;

	/// <summary>
	/// Copied from the missile's own position every Update, so the distance checks in the Gravity
	/// methods measure from the missile itself.
	/// </summary>
	public Transform rocketRT;

	/// <summary>
	/// Two markers on the missile; GravityMercury compares how far each is from Mercury to decide
	/// which way to turn.
	/// </summary>
	public Transform pointLeft;
	public Transform pointRight;

	public GameObject explosion;
	public GameObject booster;
	public GameObject burningEffect;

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

	public AudioClip explosionSoundClip;
	public AudioSource explosionSoundSource; 

	public MissionManager_GR missionManager;
	public Ctrl_View_GR cameraPosition;
	public Ctrl_SpaceCenter_GR spaceCenter;

	/// <summary>
	/// Set to 1 by ExplosionAndDestroy and never reset, so every check against 0 stops once the
	/// missile has blown up.
	/// </summary>
	public int signal_ObjectDestroyed; // 1 is destroyed, 0 is not destoyed
	public int signal_RocketControlOn; // 1 is on, 0 is off

	public float rocketForce;
	public int signal_EngineOn; // 1 is on, 0 is off

	/// <summary>
	/// Starts at 90 in Start. Steering costs 0.01 per frame, the engine 0.02 per frame, and passing
	/// near the Sun adds some back.
	/// </summary>
	public float fuelForRocket;
	float timer_Destroy;
	float waitingTime_Destroy;

	public Rect rect_EdgeImage;
	public Texture image_NuclearMissile;

	/// <summary>
	/// During the first 1.1 seconds the missile coasts slowly with no booster and does not steer.
	/// </summary>
	float wait_Init = 1.1f;
	float timer_Init = 0;
	/// <summary>
	/// Degrees turned per steering frame, picked once in Start from 0.8 to 1.5 so each missile
	/// turns at its own rate.
	/// </summary>
	float angleRandom;

	public Vector3 pos_Rocket;
	public Texture image_CrosshairGreen;
	Rect rect_CrosshairImage;


	// Use this for initialization
	void Start () {

		m_rigidbody = GetComponent<Rigidbody>();

		// Velocity points along the local up axis, which is the missile's heading throughout this
		// class.
		m_rigidbody.velocity = transform.up * 5;

		// Every body is looked up by its exact object name, so renaming one in the scene leaves
		// its field unset here.
		sun = GameObject.Find ("Sun_GR").GetComponent<Transform> ();
		mercury = GameObject.Find ("Mercury_GR").GetComponent<Transform>();
		venus = GameObject.Find ("Venus_GR").GetComponent<Transform>();
		earth = GameObject.Find ("Earth_GR").GetComponent<Transform>();
		moon = GameObject.Find ("Moon_GR").GetComponent<Transform>();
		mars = GameObject.Find ("Mars_GR").GetComponent<Transform>();
		jupiter = GameObject.Find ("Jupiter_GR").GetComponent<Transform>();
		saturn = GameObject.Find ("Saturn_GR").GetComponent<Transform>();
		uranus = GameObject.Find ("Uranus_GR").GetComponent<Transform>();
		neptune = GameObject.Find ("Neptune_GR").GetComponent<Transform>();

		missionManager = GameObject.Find ("MissionManager_GR").GetComponent<MissionManager_GR> ();
		cameraPosition = GameObject.Find ("MissionView_SC").GetComponent<Ctrl_View_GR> ();
		spaceCenter = GameObject.Find ("SpaceCenter_GR").GetComponent<Ctrl_SpaceCenter_GR> ();

		// The audio source is created at runtime, so explosionSoundClip has to be set before Start
		// runs.
		explosionSoundSource = gameObject.AddComponent<AudioSource>();
		explosionSoundSource.clip = explosionSoundClip;
		explosionSoundSource.volume = 1f;

		signal_ObjectDestroyed = 0;
		signal_RocketControlOn = 1;
		rocketForce = 2;
		fuelForRocket = 90;
		timer_Destroy = 0;
		waitingTime_Destroy = 5;

		angleRandom = Random.Range (0.8f, 1.5f);


		burningEffect.SetActive (false);

	}

	void OnGUI()
	{
		// Screen coordinates have y growing upward, while GUI rects measure y from the top, hence
		// the Screen.height - y in the rects below.
		pos_Rocket = Camera.main.WorldToScreenPoint (transform.position);

		GUIStyle style_title = new GUIStyle ();
		style_title.richText = true;
		// Screen.height / 60 is integer division; at 600 pixels high the font size is 10.
		style_title.fontSize = Screen.height / 60;
		style_title.fontStyle = FontStyle.BoldAndItalic;
		style_title.normal.textColor = Color.white;



		if (signal_ObjectDestroyed == 0 && missionManager.missionEnded == 0 ){
			GUI.Label (new Rect (pos_Rocket.x, Screen.height - pos_Rocket.y, Screen.height / 15, Screen.height / 15), "Mercury Ops.", style_title);
		}

		if (signal_ObjectDestroyed == 0 && missionManager.missionEnded == 0 && spaceCenter.colonyWarOn == 0) {
		// Off-screen means past the left or right edge (allowing one icon width) or past the
		// bottom or top edge, where the icon is Screen.height / 20 pixels square.
		if (pos_Rocket.x < 0 || pos_Rocket.x > Screen.width - Screen.height / 20 || pos_Rocket.y < Screen.height / 20 || pos_Rocket.y > Screen.height) {

			// Calculation for Edge image
			if (pos_Rocket.x < 0) {
				pos_Rocket.x = 0;
				pos_Rocket.y = (Camera.main.WorldToScreenPoint (transform.position).y - Screen.height / 2) 
					/ 
						(Camera.main.WorldToScreenPoint (transform.position).x - Screen.width / 2) 
							* -(Screen.width / 2) + Screen.height / 2 + Screen.height / 20;
			}

			if (pos_Rocket.x > Screen.width - Screen.height / 20) {
				pos_Rocket.x = Screen.width - Screen.height / 20;
				pos_Rocket.y = (Camera.main.WorldToScreenPoint (transform.position).y - Screen.height / 2) 
					/ 
					(Camera.main.WorldToScreenPoint (transform.position).x - Screen.width / 2) 
					* (Screen.width - Screen.width / 2) + Screen.height / 2 + Screen.height / 20;
			
			}
			// The top and bottom cases solve the same centre line for x, fixing y at the border
			// instead.
			if (pos_Rocket.y < Screen.height / 20) {
				pos_Rocket.y = Screen.height / 20;
				pos_Rocket.x = (Camera.main.WorldToScreenPoint (transform.position).x - Screen.width / 2) 
					/ 
					(Camera.main.WorldToScreenPoint (transform.position).y - Screen.height / 2) 
					* (Screen.height / 20 - Screen.height / 2) + Screen.width / 2 - Screen.height / 20;
			
			}
			if (pos_Rocket.y > Screen.height ) {
				pos_Rocket.y = Screen.height ;
				pos_Rocket.x = (Camera.main.WorldToScreenPoint (transform.position).x - Screen.width / 2) 
					/ 
					(Camera.main.WorldToScreenPoint (transform.position).y - Screen.height / 2) 
					* (Screen.height - Screen.height / 2) + Screen.width / 2 - Screen.height / 20;

				// The corner fix-up clamps x only after the y > Screen.height case.
				if (pos_Rocket.x < 0) {
				pos_Rocket.x = 0;
			}

			if (pos_Rocket.x > Screen.width - Screen.height / 20) {
				pos_Rocket.x = Screen.width - Screen.height / 20;	
			}
			}



			rect_EdgeImage = new Rect (pos_Rocket.x, Screen.height - pos_Rocket.y, Screen.height / 20, Screen.height / 20);





			// Once fuel is nearly gone, the off-screen icon is no longer drawn.
			if (fuelForRocket > 0.1f) {
				GUI.DrawTexture (rect_EdgeImage, image_NuclearMissile, ScaleMode.StretchToFill, true, 0);
			}


		}
			
		else 
		{
			// When the missile is on screen, a crosshair Screen.height / 25 pixels wide is centred
			// on it instead.
			rect_CrosshairImage = new Rect (pos_Rocket.x - Screen.height / 50, Screen.height - pos_Rocket.y - Screen.height / 50,
											Screen.height / 25, Screen.height / 25 );
			GUI.DrawTexture(rect_CrosshairImage, image_CrosshairGreen, ScaleMode.StretchToFill, true, 0);
		}
		}

	}

	/// <summary>
	/// Shows the explosion and marks the missile destroyed at once. The object itself is removed
	/// after deathTime seconds, and Update moves it far along z until then.
	/// </summary>
	public void ExplosionAndDestroy(float deathTime)
	{
		explosionSoundSource.Play ();
		explosionSoundSource.Play ();
		Instantiate (explosion, transform.position, transform.rotation);
		signal_ObjectDestroyed = 1;
		Destroy (this.gameObject, deathTime);
	
	}

	public void GravitySun()
	{
		if (Vector3.Distance(rocketRT.position, sun.position)  < 12.4f ) 
		{
			// The offset vector is not normalised, so the pull's strength is k / distance. Here
			// 180 / 6 = 30 at distance 6.
			m_rigidbody.AddForce((sun.position - transform.position) 
				* 180 / (Vector3.Distance(rocketRT.position, sun.position) * Vector3.Distance(rocketRT.position, sun.position)));

			burningEffect.SetActive (true);

			// While the missile is inside 12.4 units and fuel is below 21, each frame adds 0.4, so
			// the total can rise to just under 21.4.
			if (fuelForRocket < 21) {
				fuelForRocket += 0.4f;
			}

			if (Vector3.Distance(rocketRT.position, sun.position)  < 5.4f  ) 
			{
				// Inside 5.4 units an extra pull of 50 / distance adds to the outer one.
				m_rigidbody.AddForce((sun.position - transform.position) 
					* 50 / (Vector3.Distance(rocketRT.position, sun.position) * Vector3.Distance(rocketRT.position, sun.position)));
				


			}
		}
			else 
			{
			burningEffect.SetActive (false);
			}
		// Inside 4.2 units the missile explodes. The same pattern (pull radius, strength, impact
		// radius) repeats for each body below.
		if (Vector3.Distance(rocketRT.position, sun.position)  <= 4.2f   ) 
		{
			ExplosionAndDestroy (2);

		}
	}


	public void GravityMercury()
	{
		if (Vector3.Distance(rocketRT.position, mercury.position) < 8.4f  )
		{
			// Mercury only pulls on the missile; unlike the other bodies it has no impact-radius
			// check, so hitting it relies on the trigger in OnTriggerEnter.
			m_rigidbody.AddForce((mercury.position - transform.position) 
				* 150 / (Vector3.Distance(rocketRT.position, mercury.position) * Vector3.Distance(rocketRT.position, mercury.position)));

		}

		// The missile turns by angleRandom degrees about z, one way or the other depending on
		// which marker is nearer Mercury. At equal distances it does not turn. Each turn costs
		// 0.01 fuel.
		if (Vector3.Distance(mercury.position, pointLeft.position) > Vector3.Distance (mercury.position, pointRight.position)) {
			fuelForRocket -= 0.01f;
			transform.Rotate (0, 0, -angleRandom);

		}

		if (Vector3.Distance(mercury.position, pointLeft.position) < Vector3.Distance (mercury.position, pointRight.position)) {
			fuelForRocket -= 0.01f;
			transform.Rotate (0, 0, angleRandom);

		}



	}

	public void GravityVenus()
	{
		if (Vector3.Distance(rocketRT.position, venus.position) < 5f )
		{
			m_rigidbody.AddForce((venus.position - transform.position) 
				* 150 / (Vector3.Distance(rocketRT.position, venus.position) * Vector3.Distance(rocketRT.position, venus.position)));
			
		}


		if (Vector3.Distance(rocketRT.position, venus.position) <= 0.35f   ) 
		{
			ExplosionAndDestroy (2);
		
		}
	}

	public void GravityEarth()
	{
		if (Vector3.Distance(rocketRT.position, earth.position) < 8.4f  )
		{
			m_rigidbody.AddForce((earth.position - transform.position) 
				* 10 / (Vector3.Distance(rocketRT.position, earth.position) * Vector3.Distance(rocketRT.position, earth.position)));
			// Within Earth's range the missile also gets a push of 5 along its heading, on top of
			// Earth's weak pull of 10 / distance.
			m_rigidbody.AddForce (transform.up* 5);
		}

		if (Vector3.Distance(rocketRT.position, earth.position) <= 0.4f   ) 
		{
			ExplosionAndDestroy (2);

		}

	}

	public void GravityMoon()
	{
		if (Vector3.Distance(rocketRT.position, moon.position) < 6f ) {
			m_rigidbody.AddForce((moon.position - transform.position) 
				* 80 / (Vector3.Distance(rocketRT.position, moon.position) * Vector3.Distance(rocketRT.position, moon.position)));

		}

		if (Vector3.Distance(rocketRT.position, moon.position) <= 0.25f   ) {
			ExplosionAndDestroy (2);

		} 


	}

	public void GravityMars()
	{
		if (Vector3.Distance(rocketRT.position, mars.position) < 8.54f ) {
			m_rigidbody.AddForce((mars.position - transform.position) 
				* 150 / (Vector3.Distance(rocketRT.position, mars.position) * Vector3.Distance(rocketRT.position, mars.position)));

		}

		if (Vector3.Distance(rocketRT.position, mars.position) <= 0.38f   ) {
			ExplosionAndDestroy (2);
		}


	}

	public void GravityJupiter()
	{
		if (Vector3.Distance(rocketRT.position, jupiter.position) < 15.4f  )
		{
			m_rigidbody.AddForce((jupiter.position - transform.position) 
				* 200 / (Vector3.Distance(rocketRT.position, jupiter.position) * Vector3.Distance(rocketRT.position, jupiter.position)));
			
		}

		if (Vector3.Distance(rocketRT.position, jupiter.position) <= 5f   ) 
		{
			ExplosionAndDestroy (2);

		}

	}

	public void GravitySaturn()
	{
		if (Vector3.Distance(rocketRT.position, saturn.position) < 15.4f ) 
		{
			m_rigidbody.AddForce((saturn.position - transform.position) 
				* 150 / (Vector3.Distance(rocketRT.position, saturn.position) * Vector3.Distance(rocketRT.position, saturn.position)));
			
		}

		if (Vector3.Distance(rocketRT.position, saturn.position) <= 4f   ) 
		{
			ExplosionAndDestroy (2);
		}

	}

	public void GravityUranus()
	{
		if (Vector3.Distance(rocketRT.position, uranus.position) < 10.4f ) 
		{
			m_rigidbody.AddForce((uranus.position - transform.position) 
				* 100 / (Vector3.Distance(rocketRT.position, uranus.position) * Vector3.Distance(rocketRT.position, uranus.position)));
			
		}

		if (Vector3.Distance(rocketRT.position, uranus.position) <= 2f   ) 
		{
			ExplosionAndDestroy (2);
		}

	}
	public void GravityNeptune()
	{
		if (Vector3.Distance(rocketRT.position, neptune.position) < 10.4f  )
		{
			m_rigidbody.AddForce((neptune.position - transform.position) 
				* 100 / (Vector3.Distance(rocketRT.position, neptune.position) * Vector3.Distance(rocketRT.position, neptune.position)));
			
		}

		if (Vector3.Distance(rocketRT.position, neptune.position) <= 2f   ) 
		{
			ExplosionAndDestroy (2);
		}

	}


	void OnTriggerEnter(Collider other)
	{
		

		// Hitting a hostile object adds 35 to Earth's numSDF_EAR before the missile explodes.
		if (other.gameObject.tag == "Asteroid" || other.gameObject.tag == "SpaceMine" || other.gameObject.tag == "Alien" || other.gameObject.tag == "Enemy") 
		{
			
			earth.GetComponent<Ctrl_Earth_GR> ().numSDF_EAR += 35;
			ExplosionAndDestroy (2f);
		}


		// Touching a body explodes the missile. If the body is one of the four named colonies, its
		// colonyInformation text is also overwritten.
		if (other.gameObject.tag == "Planet" || other.gameObject.tag == "Moon" || other.gameObject.tag == "Venus" || other.gameObject.tag == "Mercury" || other.gameObject.tag == "Mars") {

			ExplosionAndDestroy (2f);

			if (other.gameObject.name == "Moon_GR")
					{
				other.gameObject.GetComponent<Ctrl_Moon_GR>().colonyInformation = "Attacked by Central Gov." ;
					}
			if (other.gameObject.name == "Venus_GR")
			{
				other.gameObject.GetComponent<Ctrl_Venus_GR>().colonyInformation = "Attacked by Central Gov." ;
			}
			if (other.gameObject.name == "Mars_GR")
			{
				other.gameObject.GetComponent<Ctrl_Mars_GR>().colonyInformation = "Attacked by Central Gov." ;
			}
			if (other.gameObject.name == "Mercury_GR")
			{
				other.gameObject.GetComponent<Ctrl_Mercury_GR>().colonyInformation = "Attacked by Central Gov." ;
			}


				}

		// A colony's army destroys the missile only while that colony's signal_IsRebel is 1.
		if (moon.GetComponent<Ctrl_Moon_GR>().signal_IsRebel == 1 && other.gameObject.tag == "MoonArmy") {

			ExplosionAndDestroy (2f);
		}

		if (venus.GetComponent<Ctrl_Venus_GR>().signal_IsRebel == 1 && other.gameObject.tag == "VenusArmy") {

			ExplosionAndDestroy (2f);
		}

		if (mars.GetComponent<Ctrl_Mars_GR>().signal_IsRebel == 1 && other.gameObject.tag == "MarsArmy") {

			ExplosionAndDestroy (2f);
		}

		if (mercury.GetComponent<Ctrl_Mercury_GR>().signal_IsRebel == 1 && other.gameObject.tag == "MercuryArmy") {

			ExplosionAndDestroy (2f);
		}
	}
	
	// Update is called once per frame
	void Update () {

		timer_Init += Time.deltaTime;
		// Velocity is reassigned every frame. The heading set by steering therefore drives the
		// path, and the forces added later in the frame only nudge it between reassignments.
		if (timer_Init < wait_Init) {
			m_rigidbody.velocity = transform.up * 3;
			booster.SetActive (false);

		} else {
			m_rigidbody.velocity = transform.up * 5;
			booster.SetActive (true);

			GravityMercury ();
		}



		// This has to run before the fuel, boundary and gravity checks, which all measure from
		// rocketRT.
		rocketRT.position = transform.position;

		// With the default rocketForce of 2, the engine adds a force of 20 along the heading while
		// fuel is above 0.
		if (signal_EngineOn == 1 && fuelForRocket >0 ) {
			fuelForRocket -= 0.02f;
			m_rigidbody.AddForce (transform.up * rocketForce * 10);
			booster.SetActive (true);
		} 

		if (signal_ObjectDestroyed == 0  ) {
			// The missile self-destructs once it is farther from the Sun than 1.3 times Neptune's
			// current distance from the Sun.
			if (Vector3.Distance(rocketRT.position, sun.position) >= Vector3.Distance(neptune.position, sun.position) * 1.3f ) {
				ExplosionAndDestroy (2f);	
			}
		}

		Vector3 temp = transform.position;


		// After destruction the missile is moved to z = 2000 until Destroy removes it.
		if (signal_ObjectDestroyed == 1) {
			temp.z = 2000;
			transform.position = temp;
		}
		if (signal_ObjectDestroyed == 0 ) {
			temp.z = -0.05f;
		}

		// An empty tank starts a 5 second countdown, after which the missile explodes and is
		// removed 1 second later.
		if (signal_ObjectDestroyed == 0 && fuelForRocket <= 0)
		{
			timer_Destroy += Time.deltaTime;

			if (timer_Destroy > waitingTime_Destroy) 
			{
				ExplosionAndDestroy (1);
				timer_Destroy = 0;
			} 

		}


		Quaternion cur_Rotate = transform.rotation;

		if ( Mathf.Abs( cur_Rotate.x ) != 0 || Mathf.Abs( cur_Rotate.y ) != 0) {
			temp.z = -0.05f;
		}

		// Every body's pull and impact check runs each frame, whether or not the missile is near
		// that body.
		GravitySun ();
		GravityVenus ();
		GravityEarth ();
		GravityMoon ();
		GravityMars ();
		GravityJupiter ();
		GravitySaturn ();
		GravityUranus ();
		GravityNeptune ();

	}
}
