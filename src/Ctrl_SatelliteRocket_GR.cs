/*
 * Drives one launched satellite rocket through a solar-system scene until it is captured by a body
 * or explodes. Start finds the Sun, planets, Moon and manager objects by name, registers a unit ID
 * with the space center and sets fuel. After that, each Update applies thrust and input turns,
 * then a hand-tuned pull from each body in a fixed order. Each body's method tests whether the
 * rocket is inside a capture band with its nose turned sideways to that body; if so it writes
 * flags and rewards into the body, Earth and the space center, and removes the rocket without an
 * explosion. Flying too close to a body, leaving past the Neptune limit, touching a hostile
 * trigger or running dry for five seconds ends in ExplosionAndDestroy, while OnGUI draws the fuel
 * readout plus a crosshair or an off-screen edge marker.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class Ctrl_SatelliteRocket_GR : MonoBehaviour {
	public Rigidbody m_rigidbody;
	public Transform rocketRT;
	public GameObject explosion, orbitEffect, booster, burningEffect, scoreSDFund;
	private Transform sun, mercury, venus, earth, moon, mars, jupiter, saturn, uranus, neptune;
	public AudioClip explosionSoundClip;
	private AudioSource explosionSoundSource;
	private MissionManager_GR missionManager;
	private Ctrl_View_GR cameraPosition;
	private Ctrl_SpaceCenter_GR spaceCenter;
	private Tutorial_GR tutorial;
	/// <summary>
	/// 0 while alive; only ExplosionAndDestroy sets it to 1. It gates the GUI, camera follow and
	/// the empty-fuel countdown, and while it is 1 Update parks the body at z -2000.
	/// </summary>
	public int signal_ObjectDestroyed;
	public int signal_RocketControlOn;
	/// <summary>
	/// rocketForce is set to 2 in Start and scaled per use: main engine x5, keyboard turns x3,
	/// button turns x8. fuelForRocket is drained by every thruster and shown in OnGUI as ten times
	/// its value.
	/// </summary>
	public float rocketForce, fuelForRocket;
	private Vector3 myPosition, myFrontDirection, targetDirection;
	/// <summary>
	/// timer_Destroy counts seconds spent with no fuel against the 5 s in waitingTime_Destroy;
	/// wait_Init is the launch window during which Update holds the speed fixed.
	/// </summary>
	private float timer_Destroy, waitingTime_Destroy, wait_Init = 0.8f;
	public Rect rect_EdgeImage;
	public Texture image_SatelliteRocket;
	private float timer_Init;
	/// <summary>
	/// Unit ID taken from the space center in Start; the camera follows this rocket only while it
	/// equals spaceCenter.viewNum.
	/// </summary>
	public int idNum;
	public Transform pointAsteroid;
	public GameObject asteroidGroup;
	public GameObject satelliteSoundEffect;
	/// <summary>
	/// The first flag lets AsteroidEffect roll just once per rocket; the second stays 1 until the
	/// launch window in Update has passed.
	/// </summary>
	private int signal_CallOneTimeForAsteroid = 1, signal_COT_Init = 1;
	/// <summary>
	/// Distance from Earth at which the single asteroid roll happens, chosen once in Start.
	/// </summary>
	private float randDistance;
	/// <summary>
	/// Screen position of the rocket, recomputed in each OnGUI call and then pulled onto the screen
	/// edge when off screen.
	/// </summary>
	public Vector3 pos_Rocket;
	public Texture image_CrosshairGreen;
	private Rect rect_CrosshairImage;
	public int signal_EngineOn;

	void Start () {
		// RigidBody component and initial velocity
		m_rigidbody = GetComponent<Rigidbody>();
		// Launch speed of 5 along local up; for the first 0.8 s Update overrides it with 3.5 every
		// frame.
		m_rigidbody.velocity = transform.up * 5.0f;
		// Find game objects and its components in a Scene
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
		tutorial = GameObject.Find("Tutorial_GR").GetComponent<Tutorial_GR>();
		// Sound
		explosionSoundSource = gameObject.AddComponent<AudioSource>();
		explosionSoundSource.clip = explosionSoundClip;
		explosionSoundSource.volume = 1.0f;
		// Initially Setting
		signal_ObjectDestroyed = 0;
		signal_RocketControlOn = 1;
		rocketForce = 2.0f;
		// Fuel grows with the square of Earth's fuel level; for example, level 3 gives 12 + 9 =
		// 21, which the GUI shows as 210.
		fuelForRocket = 12 + earth.GetComponent<Ctrl_Earth_GR>().levelFuelIncreasing*earth.GetComponent<Ctrl_Earth_GR>().levelFuelIncreasing;
		timer_Destroy = 0.0f; waitingTime_Destroy = 5.00f;
		// Switches the camera to the Dcs view so that the follow branch in Update can track the
		// new rocket.
		cameraPosition.viewPosition = CameraView.Dcs;
		booster.SetActive(false);
		burningEffect.SetActive(false);
		// The ID is taken, registered and made the viewed unit in that order, so the follow check
		// in Update passes from the first frame.
		idNum = spaceCenter.UnregisteredNumber();
		spaceCenter.RegisterUnitID(idNum);
		spaceCenter.viewNum = idNum;
		// Float Random.Range includes both ends; with the Moon 10 units from Earth the trigger
		// distance lands between 12 and 120.
		randDistance = Vector3.Distance(moon.position,earth.position)*Random.Range(1.2f,12.0f);
	}

	void OnGUI() {
		// WorldToScreenPoint measures y from the bottom, while GUI rects measure from the top,
		// which is why Screen.height - y appears below.
		pos_Rocket = Camera.main.WorldToScreenPoint(transform.position);
		GUIStyle textStyle = new GUIStyle();
		textStyle.richText = true;
		// Integer division gives whole-pixel sizes; a 1080-pixel-high screen gets an 18-pixel
		// font.
		textStyle.fontSize = Screen.height/60;			//Screen distance unit pixelfactor
		textStyle.fontStyle = FontStyle.BoldAndItalic;	//Screen font type
		textStyle.normal.textColor = Color.white;		//Screen text color

	// Object text
		if(signal_ObjectDestroyed == 0 && missionManager.missionEnded==0){
			// Fuel is shown times ten and truncated, so 12.34 is drawn as 123.
			GUI.Label (new Rect(pos_Rocket.x, Screen.height-pos_Rocket.y,Screen.height/15,Screen.height/15),((int)(fuelForRocket*10)).ToString(), textStyle);
		}

		// Markers are drawn only while the rocket is alive, the mission is running and colonyWarOn
		// is 0.
		if(signal_ObjectDestroyed == 0 && missionManager.missionEnded==0 && spaceCenter.colonyWarOn==0){
			// Off-screen test in bottom-up screen space, with a margin of one marker size
			// (height/20) on the right and bottom edges so the marker stays fully visible.
			if(pos_Rocket.x <0 || pos_Rocket.x >Screen.width-Screen.height/20 ||
			pos_Rocket.y < Screen.height/20 || pos_Rocket.y >Screen.height){
				// Left edge: pins x to 0 and moves y along the line from screen centre to the
				// rocket. On a 1920x1080 screen with the rocket at (-480, 1080), the slope is
				// 540/-1440 = -0.375, and -0.375 x -960 + 540 + 54 = 954.
				if(pos_Rocket.x <0){	pos_Rocket.x =0;	pos_Rocket.y = (Camera.main.WorldToScreenPoint(transform.position).y-Screen.height/2)/(Camera.main.WorldToScreenPoint(transform.position).x-Screen.width/2)*(0-Screen.width/2)+Screen.height/2+Screen.height/20;	}
				// Right edge: same slope, evaluated at x = Screen.width, while the marker itself
				// is placed one marker width inside.
				if(pos_Rocket.x >Screen.width-Screen.height/20){	pos_Rocket.x =Screen.width-Screen.height/20;	pos_Rocket.y =(Camera.main.WorldToScreenPoint(transform.position).y-Screen.height/2)/(Camera.main.WorldToScreenPoint(transform.position).x-Screen.width/2)*(Screen.width-Screen.width/2)+Screen.height/2+Screen.height/20;	}
				// Bottom edge: the roles of x and y swap, so x comes from the inverse slope at y =
				// height/20 and is shifted left by one marker size.
				if(pos_Rocket.y   <Screen.height/20){
					pos_Rocket.y   =Screen.height/20;
					pos_Rocket.x  =
					(Camera.main.WorldToScreenPoint(transform.position).x-Screen.width/2)/
					(Camera.main.WorldToScreenPoint(transform.position).y-Screen.height/2)*
					(Screen.height/20-Screen.height/2)+
					Screen.width/2-Screen.height/20;
				}
				// Top edge works like the bottom, evaluated at y = Screen.height; x is re-clamped
				// afterwards because steep corner angles can push it past either side.
				if(pos_Rocket.y   >Screen.height){
					pos_Rocket.y   =Screen.height;
					pos_Rocket.x  =
					(Camera.main.WorldToScreenPoint(transform.position).x-Screen.width/2)/
					(Camera.main.WorldToScreenPoint(transform.position).y-Screen.height/2)*
					(Screen.height-Screen.height/2)+
					Screen.width/2-Screen.height/20;
					if(pos_Rocket.x <0){	pos_Rocket.x =0;	}
					if(pos_Rocket.x >Screen.width-Screen.height/20){	pos_Rocket.x =Screen.width-Screen.height/20;	}
				}
				// Flips y into GUI space and sizes the marker at height/20 square.
				rect_EdgeImage = new Rect(pos_Rocket.x, Screen.height-pos_Rocket.y, Screen.height/20, Screen.height/20);
				// The edge marker disappears once fuel falls to 0.1 or below, while the fuel
				// number above is still drawn.
				if(fuelForRocket > 0.1f){	GUI.DrawTexture(rect_EdgeImage, image_SatelliteRocket,ScaleMode.StretchToFill,true,0.0f);		}
			}else{
				// Crosshair is height/25 square and offset by half of that (height/50) on each
				// axis, so it is centred on the rocket.
				rect_CrosshairImage = new Rect ((pos_Rocket.x -Screen.height/50), (Screen.height-pos_Rocket.y-Screen.height/50), Screen.height/25, Screen.height/25);
				GUI.DrawTexture(rect_CrosshairImage, image_CrosshairGreen,ScaleMode.StretchToFill,true,0.0f);
			}
		}
	}

	/// <summary>
	/// The guard makes repeat calls do nothing, so several hits or a hit plus a crash give one
	/// explosion and free the ID once. The GameObject lives on for deathTime seconds, and during
	/// that time Update keeps it parked at z -2000.
	/// </summary>
	void ExplosionAndDestroy(float deathTime){
		if(signal_ObjectDestroyed==1){	return;	}
		explosionSoundSource.Play();	explosionSoundSource.Play();
		Instantiate(explosion, transform.position, transform.rotation);
		signal_ObjectDestroyed=1;
		// Returns the unit ID to the space center so it can be handed out again.
		spaceCenter.DeleteUnitID(idNum);
		Destroy(gameObject,deathTime);
	}

	/// <summary>
	/// Success path: the ID is freed and the object goes at the end of this frame, so it cannot
	/// orbit (and pay) again in the next one. No explosion is spawned and signal_ObjectDestroyed is
	/// not set.
	/// </summary>
	void DestroyBySucess(){
		Instantiate(satelliteSoundEffect);
		spaceCenter.DeleteUnitID(idNum);
		Destroy(gameObject);
	}
		
	/// <summary>
	/// While fuel is above zero, each call costs 0.05, rotates 3 degrees about z and pushes toward
	/// the rocket's local left with force 16. Forward x up gives -right in Unity.
	/// </summary>
	void TurnLeft(){
		if(fuelForRocket >0){
		fuelForRocket-=0.05f;	transform.Rotate (0,0,3f);	m_rigidbody.AddForce(Vector3.Cross(transform.forward,transform.up)*rocketForce*8.0f);
	}
	}
	/// <summary>
	/// Mirror of TurnLeft: up x forward gives +right, with a -3 degree turn at the same cost.
	/// </summary>
	void TurnRight(){
		if(fuelForRocket >0){
		fuelForRocket-=0.05f;	transform.Rotate (0,0,-3f);	m_rigidbody.AddForce(Vector3.Cross(transform.up,transform.forward)*rocketForce*8.0f);
	}
	}

	/// <summary>
	/// Button turns come from mission-manager flags that are polled every frame, so holding a
	/// button turns the rocket continuously.
	/// </summary>
	void RocketController(){
		if(missionManager.turnLeftOn){
			TurnLeft();
		}
		if(missionManager.turnRightOn){
			TurnRight();
		}
			
		// Keyboard turns need more than 0.1 fuel, cost 0.1 and rotate 5 degrees per frame, but
		// push with only force 6 (2 x 3).
		if (Input.GetKey(KeyCode.S)&& fuelForRocket >0.1f) {
			transform.Rotate (0,0,5f);	fuelForRocket -= 0.1f;
			m_rigidbody.AddForce(Vector3.Cross(transform.forward,transform.up)*rocketForce*3.0f);
		}
		if (Input.GetKey(KeyCode.D)&& fuelForRocket >0.1f) {
			transform.Rotate (0.0f,0.0f,-5.0f);	fuelForRocket -= 0.1f;
			m_rigidbody.AddForce(Vector3.Cross(transform.up,transform.forward)*rocketForce*3.0f);
		}
		if(Input.GetKey(KeyCode.G)){
			signal_EngineOn=1;
		}
		if(Input.GetKeyUp(KeyCode.G)){
			signal_EngineOn=0;
		}
		// Each press of the 0 key adds 100 fuel, which OnGUI shows as 1000 more.
		if(Input.GetKeyDown(KeyCode.Alpha0)){
			fuelForRocket+=100;
		}
	}

	public void GravitySun(){
		// The pull is the unnormalised offset times 300 over distance squared, so its size is
		// 300/d; at d = 20 it is 15. Inside this radius the rocket also refuels 0.5 per frame up
		// to a cap of about 19.
		if (Vector3.Distance (rocketRT.position, sun.position) < 26) {
			m_rigidbody.AddForce ((sun.position - transform.position) * 300 / 
				(Vector3.Distance (rocketRT.position, sun.position) * Vector3.Distance (rocketRT.position, sun.position)));
			burningEffect.SetActive (true);
			if (fuelForRocket < 19.0f) {
				fuelForRocket += 0.5f;
			}
			// Below 22 an extra 50/d is added, giving 350/d in total.
			if (Vector3.Distance (rocketRT.position, sun.position) < 22) {
				m_rigidbody.AddForce ((sun.position - transform.position) * 50 /
					(Vector3.Distance (rocketRT.position, sun.position) * Vector3.Distance (rocketRT.position, sun.position)));
			}
		}
		// Direction vectors are refreshed every frame here, even outside the Sun's radius, unlike
		// the other bodies.
		myPosition = transform.position; myFrontDirection = transform.up.normalized; targetDirection = ( sun.position - myPosition ).normalized;
		if (Vector3.Distance (rocketRT.position, sun.position) < 22) {
			// A dot product between -0.8 and 0.8 means the nose is about 37 to 143 degrees off the
			// Sun line, which means roughly sideways rather than diving in or flying away.
			if (Vector3.Dot (targetDirection, myFrontDirection) < 0.8f && Vector3.Dot (targetDirection, myFrontDirection) > -0.8f && fuelForRocket>0) {
				sun.GetComponent<Ctrl_Sun_GR>().signal_SolarPowerStationOn=1;
				spaceCenter.signal_SolarPowerIsAvailble=1;
				cameraPosition.viewPosition = 9;
				Instantiate (orbitEffect, transform.position, Random.rotation);
				Instantiate (scoreSDFund, transform.position, Random.rotation);
				// Destroy is deferred to the end of the frame, so the flag writes below still run,
				// and so do the remaining Gravity calls in this Update.
				DestroyBySucess();
				spaceCenter.signal_SatelliteOn=0;
				spaceCenter.signal_OOR=0;
			} 
		} else {
			burningEffect.SetActive (false);
		}
		// Within 12 units of the Sun the rocket explodes after a 2 s delay, even inside the
		// capture band.
		if(Vector3.Distance(rocketRT.position,sun.position) <= 12){
			ExplosionAndDestroy(2);
		}
	}

	public void GravityMercury(){
		// Same pattern with strength 50 over radius 16; at d = 8 the pull is 50/8 = 6.25.
		if(Vector3.Distance(rocketRT.position,mercury.position) < 16){
			m_rigidbody.AddForce((mercury.position-transform.position)*50/
				(Vector3.Distance(rocketRT.position,mercury.position)*Vector3.Distance(rocketRT.position,mercury.position)));
			myPosition = transform.position; myFrontDirection = transform.up.normalized; targetDirection = ( mercury.position - myPosition ).normalized;
			// Capture needs a distance below 10, the same 37 to 143 degree sideways nose, and some
			// fuel left.
			if (Vector3.Distance (rocketRT.position, mercury.position) < 10 && Vector3.Dot (targetDirection, myFrontDirection) < 0.8f && Vector3.Dot (targetDirection, myFrontDirection) > -0.8f && fuelForRocket>0) {
				mercury.GetComponent<Ctrl_Mercury_GR>().signal_OrbitSatelliteOnMercury=1;
				// The integer Random.Range excludes its maximum, so this adds 0.002 to 0.008.
				mercury.GetComponent<Ctrl_Mercury_GR>().population_MER+=0.001f*Random.Range(2,9);
				earth.GetComponent<Ctrl_Earth_GR>().numSAT_EAR++;
				earth.GetComponent<Ctrl_Earth_GR>().numSDF_EAR += 150.0f;
				spaceCenter.signal_isActivatedMercury = 1;
				spaceCenter.signal_MultipleRocketIsAvailable=1;
				cameraPosition.viewPosition = 4;
				Instantiate (orbitEffect, transform.position, Random.rotation);
				Instantiate (scoreSDFund, transform.position, Random.rotation);
				DestroyBySucess();
				spaceCenter.signal_SatelliteOn=0;
				spaceCenter.signal_OOR=0;
			}
		}

		if(Vector3.Distance(rocketRT.position,mercury.position) <= 2){
			ExplosionAndDestroy(2);
		}
	}

	public void GravityVenus(){
		// Venus pulls with 150/d inside 18 units and captures below 12, with a larger fund reward.
		if(Vector3.Distance(rocketRT.position,venus.position) < 18){
			m_rigidbody.AddForce((venus.position-transform.position)*150/
				(Vector3.Distance(rocketRT.position,venus.position)*Vector3.Distance(rocketRT.position,venus.position)));
			myPosition = transform.position; myFrontDirection = transform.up.normalized; targetDirection = ( venus.position - myPosition ).normalized;
			if (Vector3.Distance (rocketRT.position, venus.position) < 12 && Vector3.Dot (targetDirection, myFrontDirection) < 0.8f && Vector3.Dot (targetDirection, myFrontDirection) > -0.8f && fuelForRocket>0) {
				venus.GetComponent<Ctrl_Venus_GR>().signal_OrbitSatelliteOnVenus=1;
				venus.GetComponent<Ctrl_Venus_GR>().population_VEN+=0.001f*Random.Range(2,9);
				earth.GetComponent<Ctrl_Earth_GR>().numSAT_EAR++;
				earth.GetComponent<Ctrl_Earth_GR>().numSDF_EAR += 200.0f;
				spaceCenter.signal_isActivatedVenus = 1;
				spaceCenter.signal_DetectorIsAvailable=1;
				cameraPosition.viewPosition = 2;
				Instantiate (orbitEffect, transform.position, Random.rotation);
				Instantiate (scoreSDFund, transform.position, Random.rotation);
				DestroyBySucess();
				spaceCenter.signal_SatelliteOn=0;
				spaceCenter.signal_OOR=0;
			}
		}
		if(Vector3.Distance(rocketRT.position,venus.position) <= 2){
			ExplosionAndDestroy(2);
		}
	}

	public void GravityEarth(){
		// Earth only pulls and destroys; it has no capture branch and no reward.
		if(Vector3.Distance(rocketRT.position,earth.position) < 16.5f){
			m_rigidbody.AddForce((earth.position-transform.position)*50/
				(Vector3.Distance(rocketRT.position,earth.position)*Vector3.Distance(rocketRT.position,earth.position)));
			myPosition = transform.position; myFrontDirection = transform.up.normalized; targetDirection = ( earth.position - myPosition ).normalized;
		}
		// An Earth crash uses a short 0.2 s delay instead of the 2 s used elsewhere.
		if(Vector3.Distance(rocketRT.position,earth.position) <= 2.4f){
			ExplosionAndDestroy(0.2f);
		}
	}

	public void GravityMoon(){
		if(Vector3.Distance(rocketRT.position,moon.position) < 15){
			m_rigidbody.AddForce((moon.position-transform.position)*80/
				(Vector3.Distance(rocketRT.position,moon.position)*Vector3.Distance(rocketRT.position,moon.position)));
			myPosition = transform.position; myFrontDirection = transform.up.normalized; targetDirection = ( moon.position - myPosition ).normalized;
			// The Moon capture band is below 10 units, with the same angle rule as the inner
			// planets.
			if (Vector3.Distance (rocketRT.position, moon.position) < 10 && Vector3.Dot (targetDirection, myFrontDirection) < 0.8f && Vector3.Dot (targetDirection, myFrontDirection) > -0.8f && fuelForRocket>0) {
				moon.GetComponent<Ctrl_Moon_GR>().signal_OrbitSatelliteOnMoon=1;
				moon.GetComponent<Ctrl_Moon_GR>().population_MOO+=0.001f*Random.Range(2,9);
				earth.GetComponent<Ctrl_Earth_GR>().numSAT_EAR++;
				earth.GetComponent<Ctrl_Earth_GR>().numSDF_EAR += 200.0f;
				spaceCenter.signal_isActivatedMoon = 1;
				spaceCenter.signal_NuclearMissileIsAvailable=1;
				cameraPosition.viewPosition = 1;
				Instantiate (orbitEffect, transform.position, Random.rotation);
				Instantiate (scoreSDFund, transform.position, Random.rotation);
				DestroyBySucess();
				spaceCenter.signal_SatelliteOn=0;
				spaceCenter.signal_OOR=0;
				// A Moon capture also moves the tutorial from step 2 to step 3, and it changes
				// nothing at other steps.
				if(tutorial.tutorialProcess==2){
					tutorial.tutorialProcess=3;
				}
			}
		}
		if(Vector3.Distance(rocketRT.position,moon.position) <= 1){
			ExplosionAndDestroy(2);
		}
	}

	public void GravityMars(){
		if(Vector3.Distance(rocketRT.position,mars.position) < 15){
			m_rigidbody.AddForce((mars.position-transform.position)*150/
				(Vector3.Distance(rocketRT.position,mars.position)*Vector3.Distance(rocketRT.position,mars.position)));
			myPosition = transform.position; myFrontDirection = transform.up.normalized; targetDirection = ( mars.position - myPosition ).normalized;
			// Mars uses strength 150 inside 15 units and captures below 10.
			if (Vector3.Distance (rocketRT.position, mars.position) < 10 && Vector3.Dot (targetDirection, myFrontDirection) < 0.8f && Vector3.Dot (targetDirection, myFrontDirection) > -0.8f && fuelForRocket>0) {
				mars.GetComponent<Ctrl_Mars_GR>().signal_OrbitSatelliteOnMars=1;
				mars.GetComponent<Ctrl_Mars_GR>().population_MAR+=0.001f*Random.Range(2,9);
				earth.GetComponent<Ctrl_Earth_GR>().numSAT_EAR++;
				earth.GetComponent<Ctrl_Earth_GR>().numSDF_EAR += 350.0f;
				spaceCenter.signal_isActivatedMars = 1;
				spaceCenter.signal_TransporterIsAvailable=1;
				cameraPosition.viewPosition = 3;
				Instantiate (orbitEffect, transform.position, Random.rotation);
				Instantiate (scoreSDFund, transform.position, Random.rotation);
				DestroyBySucess();
				spaceCenter.signal_SatelliteOn=0;
				spaceCenter.signal_OOR=0;
			}
		}
		if(Vector3.Distance(rocketRT.position,mars.position) <= 1){
			ExplosionAndDestroy(2);
		}
	}

	public void GravityJupiter(){
		if(Vector3.Distance(rocketRT.position,jupiter.position) < 25.4f){
			m_rigidbody.AddForce((jupiter.position-transform.position)*200/
				(Vector3.Distance(rocketRT.position,jupiter.position)*Vector3.Distance(rocketRT.position,jupiter.position)));
			myPosition = transform.position; myFrontDirection = transform.up.normalized; targetDirection = ( jupiter.position - myPosition ).normalized;
			// Jupiter capture is a ring between 11 and 20 units, so passing too deep no longer
			// counts.
			if (Vector3.Distance (rocketRT.position, jupiter.position) < 20 && Vector3.Distance (rocketRT.position, jupiter.position) >11 && Vector3.Dot (targetDirection, myFrontDirection) < 0.8f && Vector3.Dot (targetDirection, myFrontDirection) > -0.8f && fuelForRocket>0) {
				jupiter.GetComponent<Ctrl_Jupiter_GR>().signal_OrbitSatelliteOnJupiter=1;
				// Integer range, so Jupiter gains 15 to 29 population, compared with the
				// fractional gains of the inner bodies.
				jupiter.GetComponent<Ctrl_Jupiter_GR>().population_JUP +=Random.Range(15,30);
				earth.GetComponent<Ctrl_Earth_GR>().numSAT_EAR++;
				earth.GetComponent<Ctrl_Earth_GR>().numSDF_EAR += 480.0f;
				spaceCenter.signal_isActivatedJupiter = 1;
				spaceCenter.signal_JUPAvail=1;
				cameraPosition.viewPosition = 5;
				Instantiate (orbitEffect, transform.position, Random.rotation);
				Instantiate (scoreSDFund, transform.position, Random.rotation);
				DestroyBySucess();
				spaceCenter.signal_SatelliteOn=0;
				spaceCenter.signal_OOR=0;
			}
		}
		if(Vector3.Distance(rocketRT.position,jupiter.position) <= 5){
			ExplosionAndDestroy(2);
		}
	}

	public void GravitySaturn(){
		if(Vector3.Distance(rocketRT.position,saturn.position) < 25.4f){
			m_rigidbody.AddForce((saturn.position-transform.position)*150/
				(Vector3.Distance(rocketRT.position,saturn.position)*Vector3.Distance(rocketRT.position,saturn.position)));
			myPosition = transform.position; myFrontDirection = transform.up.normalized; targetDirection = ( saturn.position - myPosition ).normalized;
			// Saturn's ring is 17 to 23 with a tighter angle rule: a dot below 0.5 means the nose
			// must be 60 to 120 degrees off the planet line.
			if (Vector3.Distance (rocketRT.position, saturn.position) < 23 && Vector3.Distance (rocketRT.position, saturn.position) > 17 && Vector3.Dot (targetDirection, myFrontDirection) < 0.5f && Vector3.Dot (targetDirection, myFrontDirection) > -0.5f && fuelForRocket>0) {
				saturn.GetComponent<Ctrl_Saturn_GR>().signal_OrbitSatelliteOnSaturn=1;
				saturn.GetComponent<Ctrl_Saturn_GR>().population_SAT +=Random.Range(14,28);
				earth.GetComponent<Ctrl_Earth_GR>().numSAT_EAR++;
				earth.GetComponent<Ctrl_Earth_GR>().numSDF_EAR += 450.0f;
				spaceCenter.signal_isActivatedSaturn = 1;
				spaceCenter.signal_SATAvail=1;
				cameraPosition.viewPosition = 6;
				Instantiate (orbitEffect, transform.position, Random.rotation);
				Instantiate (scoreSDFund, transform.position, Random.rotation);
				DestroyBySucess();
				spaceCenter.signal_SatelliteOn=0;
				spaceCenter.signal_OOR=0;
			}
		}
		if(Vector3.Distance(rocketRT.position,saturn.position) <= 6){
			ExplosionAndDestroy(2);
		}
	}

	public void GravityUranus(){
		if(Vector3.Distance(rocketRT.position,uranus.position) < 10.4f){
			m_rigidbody.AddForce((uranus.position-transform.position)*100/
				(Vector3.Distance(rocketRT.position,uranus.position)*Vector3.Distance(rocketRT.position,uranus.position)));
			myPosition = transform.position; myFrontDirection = transform.up.normalized; targetDirection = ( uranus.position - myPosition ).normalized;
			// Uranus pulls only inside 10.4, and its capture ring is 7.5 to 10 with the tight 60
			// to 120 degree angle rule.
			if (Vector3.Distance (rocketRT.position, uranus.position) < 10 && Vector3.Distance (rocketRT.position, uranus.position) > 7.5 && Vector3.Dot (targetDirection, myFrontDirection) < 0.5f && Vector3.Dot (targetDirection, myFrontDirection) > -0.5f && fuelForRocket>0) {
				uranus.GetComponent<Ctrl_Uranus_GR>().signal_OrbitSatelliteOnUranus=1;
				uranus.GetComponent<Ctrl_Uranus_GR>().population_URA+=Random.Range(13,27);
				earth.GetComponent<Ctrl_Earth_GR>().numSAT_EAR++;
				earth.GetComponent<Ctrl_Earth_GR>().numSDF_EAR += 350.0f;
				spaceCenter.signal_isActivatedUranus = 1;
				spaceCenter.signal_URAAvail=1;
				cameraPosition.viewPosition = 7;
				Instantiate (orbitEffect, transform.position, Random.rotation);
				Instantiate (scoreSDFund, transform.position, Random.rotation);
				DestroyBySucess();
				spaceCenter.signal_SatelliteOn=0;
				spaceCenter.signal_OOR=0;
			}
		}
		if(Vector3.Distance(rocketRT.position,uranus.position) <= 2){
			ExplosionAndDestroy(2);
		}
	}

	public void GravityNeptune(){
		if(Vector3.Distance(rocketRT.position,neptune.position) < 10.4f){
			m_rigidbody.AddForce((neptune.position-transform.position)*100/
				(Vector3.Distance(rocketRT.position,neptune.position)*Vector3.Distance(rocketRT.position,neptune.position)));
			myPosition = transform.position; myFrontDirection = transform.up.normalized; targetDirection = ( neptune.position - myPosition ).normalized;
			// Neptune matches Uranus apart from the population range and a fund reward of 370.
			if (Vector3.Distance (rocketRT.position, neptune.position) < 10 && Vector3.Distance (rocketRT.position, neptune.position) > 7.5 && Vector3.Dot (targetDirection, myFrontDirection) < 0.5f && Vector3.Dot (targetDirection, myFrontDirection) > -0.5f && fuelForRocket>0) {
				neptune.GetComponent<Ctrl_Neptune_GR>().signal_OrbitSatelliteOnNeptune=1;
				neptune.GetComponent<Ctrl_Neptune_GR>().population_NEP+=Random.Range(12,25);
				earth.GetComponent<Ctrl_Earth_GR>().numSAT_EAR++;
				earth.GetComponent<Ctrl_Earth_GR>().numSDF_EAR += 370.0f;
				spaceCenter.signal_isActivatedNeptune = 1;
				spaceCenter.signal_NEPAvail=1;
				cameraPosition.viewPosition = 8;
				Instantiate (orbitEffect, transform.position, Random.rotation);
				Instantiate (scoreSDFund, transform.position, Random.rotation);
				DestroyBySucess();
				spaceCenter.signal_SatelliteOn=0;
				spaceCenter.signal_OOR=0;
			}
		}
		if(Vector3.Distance(rocketRT.position,neptune.position) <= 2){
			ExplosionAndDestroy(2);
		}
	}

	// Destroy game object by other attack object
	void OnTriggerEnter (Collider other) {
		// Any of these four tags adds 5 to Earth's fund on each such contact before the rocket
		// explodes.
		if (other.gameObject.tag == "Asteroid" || other.gameObject.tag == "SpaceMine" || other.gameObject.tag == "Alien" || other.gameObject.tag == "Enemy" ) {
			earth.GetComponent<Ctrl_Earth_GR>().numSDF_EAR+=5.0f;
			ExplosionAndDestroy(2.0f);
		}

		// Each army tag is hostile only while its body's signal_IsRebel is 1; otherwise contact
		// with it does nothing.
		if(moon.GetComponent<Ctrl_Moon_GR>().signal_IsRebel == 1 && other.gameObject.tag == "MoonArmy"){
			ExplosionAndDestroy(2.0f);
		}
		if(venus.GetComponent<Ctrl_Venus_GR>().signal_IsRebel == 1 && other.gameObject.tag == "VenusArmy"){
			ExplosionAndDestroy(2.0f);
		}
		if(mars.GetComponent<Ctrl_Mars_GR>().signal_IsRebel == 1 && other.gameObject.tag == "MarsArmy"){
			ExplosionAndDestroy(2.0f);
		}
		if(mercury.GetComponent<Ctrl_Mercury_GR>().signal_IsRebel == 1 && other.gameObject.tag == "MercuryArmy"){
			ExplosionAndDestroy(2.0f);
		}
	}

	void AsteroidEffect(){
		// Fires once, the first frame the rocket is at least randDistance from Earth. The integer
		// roll 1 to 6 spawns an asteroid group only on 6, a one-in-six chance per rocket.
		if (signal_CallOneTimeForAsteroid == 1 && Vector3.Distance (transform.position, earth.position) >= randDistance) {
			int rand = Random.Range (1, 7);
			if (rand == 6) {
				Instantiate (asteroidGroup, pointAsteroid.position, pointAsteroid.rotation);
			}
			signal_CallOneTimeForAsteroid = 0;
		}
	}

	// Update is called once per frame
	void Update () {
		// Initially don't act View and Controller
		if(signal_COT_Init == 1){
			timer_Init+=Time.deltaTime;
			if(timer_Init < wait_Init){
				// During the first 0.8 s the velocity is overwritten every frame, so forces
				// applied in that window have no lasting effect.
				m_rigidbody.velocity = transform.up*3.5f;
			}else{
				signal_COT_Init=0;
			}
		}
		// rocketRT is synced first because every distance check below measures from it.
		rocketRT.position = transform.position;	AsteroidEffect();
		// The engine state is read from the space center's booster button every frame, and each
		// frame with fuel costs 0.02 and pushes with force 10.
		signal_EngineOn=spaceCenter.signal_BoosterButtonPressed;
		if (signal_EngineOn==1 && fuelForRocket>0) {
			fuelForRocket-=0.02f;
			m_rigidbody.AddForce(transform.up*rocketForce*5.0f);
			booster.SetActive(true);
		} else {
			booster.SetActive(false);
		}
		// Below a speed of 8, a constant push of rocketForce along up keeps the rocket from
		// stalling.
		if(m_rigidbody.velocity.magnitude<8.0f){
			m_rigidbody.AddForce(transform.up*rocketForce);
		}
		// Leaving past 1.2 times Neptune's distance from the Sun explodes the rocket; with Neptune
		// at 300, the limit is 360.
		if(signal_ObjectDestroyed == 0 && Vector3.Distance (rocketRT.position, sun.position) >= Vector3.Distance (neptune.position, sun.position)*1.2f){
			ExplosionAndDestroy(2);
		}
		// positionOnlyZ keeps the camera's own z, so following the rocket never changes the camera
		// depth.
		Vector3 position = this.transform.position; Vector3 positionOnlyZ = this.transform.position; positionOnlyZ.z = cameraPosition.transform.position.z;
		// During the delayed destroy the rocket is moved far off along z so it drops out of view.
		if(signal_ObjectDestroyed == 1){
			position.z = -2000.0f;	transform.position = position;
		}
		if(signal_ObjectDestroyed == 0){
			position.z = -0.05f;
		}
		if(signal_ObjectDestroyed == 0){
			// The camera follows and the HUD name and speed are set only in the Dcs view, with
			// fuel left, and for the currently viewed unit.
			if(cameraPosition.viewPosition == CameraView.Dcs && fuelForRocket>0 && idNum==spaceCenter.viewNum){
				cameraPosition.transform.position = positionOnlyZ;
				spaceCenter.unitName = "Satellite Rocket";
				spaceCenter.unitVelocity = (int)m_rigidbody.velocity.magnitude;
			}
			// With no fuel the countdown runs, and after 5 s the rocket explodes with a 1 s delay.
			if(fuelForRocket<=0){
				timer_Destroy += Time.deltaTime;
				if(timer_Destroy > waitingTime_Destroy){
					ExplosionAndDestroy(1);	timer_Destroy=0.0f;
				}
			}
		}
		Quaternion quaternion = transform.rotation;
		if (Mathf.Abs(quaternion.x) != 0 || Mathf.Abs(quaternion.y) != 0) { position.z = -0.05f; }
		RocketController();
		// The Sun is checked first, then the planets and Moon outward; because success removal is
		// deferred, every body whose test passes in the same frame applies its own effects.
		GravitySun();	GravityMercury();	GravityVenus();		GravityEarth();		GravityMoon();		GravityMars();
		GravityJupiter();	GravitySaturn();	GravityUranus();	GravityNeptune();
	}
}
