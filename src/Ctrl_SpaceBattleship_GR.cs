/*
 * Flies one space battleship unit in a Unity scene. Start looks up the sun, planets and manager
 * objects by name, sets the starting fuel and registers the unit with the space center. Each
 * frame, Update sets scripted velocity, steers the ship with GuideToBase or GuideToTarget or the
 * player's keys, applies booster thrust and fuel burn, and runs one gravity method per body; any
 * of these can end the unit. OnGUI draws a status label, an off-screen edge marker or a crosshair,
 * and a return-to-base toggle. Every exit path sets signal_ObjectDestroyed, removes the unit's ID
 * from the space center and passes the camera to the next unit.
 */
using UnityEngine;

public class Ctrl_SpaceBattleship_GR : MonoBehaviour {

	public Rigidbody m_rigidbody;
	public GameObject explosion;
	public Transform pos_explosion1;
	public Transform pos_explosion2;
	public Transform pos_explosion3;
	public Transform pos_ReturnToBase1;
	public Transform pos_ReturnToBase2;
	public Transform pointLeft;
	public Transform pointRight;

	public GameObject booster1;
	public GameObject booster2;
	public GameObject booster3;
	public GameObject booster4;

	public GameObject burningEffect1;
	public GameObject burningEffect2;
	public GameObject burningEffect3;

	public GameObject armadaInfo;
	public GameObject reentryIntoEarth;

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

	Ctrl_Earth_GR earth2;
	Ctrl_Moon_GR moon2;
	Ctrl_Venus_GR venus2;
	Ctrl_Mars_GR mars2;
	Ctrl_Mercury_GR mercury2;

	//sound
	public AudioClip explosionSoundClip;
	AudioSource explosionSoundSource;

	//main
	MissionManager_GR missionManager;
	Ctrl_View_GR cameraPosition;
	Ctrl_SpaceCenter_GR spaceCenter;

	/// <summary>
	/// 0 while the ship flies, 1 once any exit path has run. After that Update parks the ship at
	/// z=2000 and OnGUI stops drawing it until the delayed Destroy removes it.
	/// </summary>
	public int signal_ObjectDestroyed;
	public int signal_RocketControlOn;
	/// <summary>
	/// 1 steers the ship toward Earth through GuideToBase and keeps manual control off. It can be
	/// set by the GUI toggle, and Update forces it on when fuel falls below 12.
	/// </summary>
	public int signal_ReturnToBase;
	public float rocketForce;

	public int signal_EngineOn;
	/// <summary>
	/// Burned per frame by steering and thrust and refilled near the sun. OnGUI shows it multiplied
	/// by 10, and at zero or below a destruction countdown starts.
	/// </summary>
	public float fuelForRocket;
	float timer_Destroy;
	float waitingTime_Destroy;

	// UI
	public Rect rect_EdgeImage;
	public Texture image_SpaceBattleship;
	/// <summary>
	/// Makes the return to the space center's ship count happen only once, since GravityEarth can
	/// run on several frames before the delayed Destroy takes effect.
	/// </summary>
	int signal_UseOneTime_ReturnToBase=1;

	// Variables for events
	float timer_Init;
	/// <summary>
	/// Update holds the velocity for this many seconds after spawn.
	/// </summary>
	float wait_Init=2.0f;
	/// <summary>
	/// Turning step in degrees per frame used by the auto-guidance, fixed per unit in Start.
	/// </summary>
	float angleRandom;

	// Registeration for being controled in SpaceCenter
	float hp_SpaceBattleship=3.0f;
	/// <summary>
	/// Lets ExplosionAndDestroy act only once, even when Update and the gravity checks call it on
	/// later frames.
	/// </summary>
	int signal_CallOneTime =1;
	public int idNum;			// Unit ID registered in SpaceCenter
	/// <summary>
	/// 0 means a manual unit; 1 to 4 are the Moon, Venus, Mars and Mercury missions, set in Start
	/// from the space center's selection flags.
	/// </summary>
	int targetPlanet;

	/// <summary>
	/// 1 during the initial launch window in Update, cleared once wait_Init has passed.
	/// </summary>
	int signal_COT_Init =1;
	public Vector3 pos_Rocket;
	public Texture image_CrosshairGreen;
	Rect rect_CrosshairImage;

	public Texture image_ReturnToBaseButton;

	// Use this for initialization
	void Start () {
		
		m_rigidbody = GetComponent<Rigidbody>();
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
		moon2= GameObject.Find("Moon_GR").GetComponent<Ctrl_Moon_GR>();
		venus2= GameObject.Find("Venus_GR").GetComponent<Ctrl_Venus_GR>();
		mars2= GameObject.Find("Mars_GR").GetComponent<Ctrl_Mars_GR>();
		mercury2= GameObject.Find("Mercury_GR").GetComponent<Ctrl_Mercury_GR>();

		missionManager = GameObject.Find("MissionManager_GR").GetComponent<MissionManager_GR>();
		cameraPosition = GameObject.Find("MissionView_SC").GetComponent<Ctrl_View_GR>();
		spaceCenter = GameObject.Find("SpaceCenter_GR").GetComponent<Ctrl_SpaceCenter_GR>();

		explosionSoundSource = gameObject.AddComponent<AudioSource> ();
		explosionSoundSource.clip = explosionSoundClip;
		explosionSoundSource.volume = 1.0f;

		signal_ObjectDestroyed = 0;
		angleRandom = Random.Range(1.0f,1.7f);
		signal_RocketControlOn =1;
		signal_ReturnToBase =0;
		rocketForce =2.0f;
		// Fuel grows with the square of the fuel level, e.g. level 3 gives 35 + 9 = 44, shown as
		// 440.
		fuelForRocket = 35 + earth2.levelFuelIncreasing * earth2.levelFuelIncreasing;
		timer_Destroy = 0.0f;
		waitingTime_Destroy = 5.0f;

		booster1.SetActive (false);
		booster2.SetActive (false);
		booster3.SetActive (false);
		booster4.SetActive (false);
		burningEffect1.SetActive (false);
		burningEffect2.SetActive (false);
		burningEffect3.SetActive (false);

		//Registeration for being controled in SpaceCenter
		if (spaceCenter.signal_MoonDestinationSelected == 1) {
			targetPlanet = 1;
			idNum = spaceCenter.UnregisteredNumber ();
			spaceCenter.RegisterUnitID (idNum);
			spaceCenter.viewNum = idNum;
		}
		if (spaceCenter.signal_VenusDestinationSelected == 1) {
			targetPlanet = 2;
			idNum = spaceCenter.UnregisteredNumber ();
			spaceCenter.RegisterUnitID (idNum);
			spaceCenter.viewNum = idNum;
		}
		if (spaceCenter.signal_MarsDestinationSelected == 1) {
			targetPlanet = 3;
			idNum = spaceCenter.UnregisteredNumber ();
			spaceCenter.RegisterUnitID (idNum);
			spaceCenter.viewNum = idNum;
		}
		if (spaceCenter.signal_MercuryDestinationSelected == 1) {
			targetPlanet = 4;
			idNum = spaceCenter.UnregisteredNumber ();
			spaceCenter.RegisterUnitID (idNum);
			spaceCenter.viewNum = idNum;
		}	
		// With no destination flag set, the unit stays manual, and the camera is switched to the
		// Dcs view before registering.
		if (targetPlanet==0){
			cameraPosition.viewPosition=CameraView.Dcs;
			idNum = spaceCenter.UnregisteredNumber ();
			spaceCenter.RegisterUnitID (idNum);
			spaceCenter.viewNum = idNum;
		}					
		
	}
	void OnGUI(){
		//Info. rect setting
		pos_Rocket=Camera.main.WorldToScreenPoint (transform.position);
		string rocketState=string.Empty;

		if(signal_ReturnToBase==0){
			if (targetPlanet == 0) {
				// The value is truncated after scaling, e.g. 44.37 fuel shows as 443.
				rocketState = ((int)(fuelForRocket*10)).ToString ();
			}
			if (targetPlanet == 1) {
				rocketState = "Moon Ops.";
			}
			if (targetPlanet == 2) {
				rocketState = "Venus Ops.";
			}
			if (targetPlanet == 3) {
				rocketState = "Mars Ops.";
			}
			if (targetPlanet == 4) {
				rocketState = "Mercury Ops.";
			}
		}
		else{
			rocketState="Return to Base";	
		}

		//Setting the font
		GUIStyle titleFont= new GUIStyle(); 
		titleFont.richText=true;
		titleFont.fontSize=Screen.height/60;
		titleFont.fontStyle=FontStyle.BoldAndItalic;
		titleFont.normal.textColor=Color.white;

		// Text of unit status displayed on target
		if(signal_ObjectDestroyed==0&&missionManager.missionEnded==0){
			GUI.Label(new Rect(pos_Rocket.x,Screen.height-pos_Rocket.y,Screen.height/15,Screen.height/15),rocketState,titleFont);	
		}
		// The marker and the button are hidden while the colony war is on. The status label above
		// still shows.
		if(signal_ObjectDestroyed==0&&missionManager.missionEnded==0&&spaceCenter.colonyWarOn==0){
		
			//When space battleship is outside the Screen, edge guide appear.
			if(pos_Rocket.x<0 || pos_Rocket.x>Screen.width - Screen.height /20 || pos_Rocket.y<Screen.height/20 || pos_Rocket.y>Screen.height){
				if(pos_Rocket.x<0){
					pos_Rocket.x=0;
					// Left edge: the slope from the centre times -(width/2), plus half height,
					// plus one marker height. E.g. at 1920x1080 with the ship at (-480, 810):
					// slope 270/-1440 = -0.1875, times -960 = 180, plus 540 plus 54 = 774.
					pos_Rocket.y=(Camera.main.WorldToScreenPoint (transform.position).y-Screen.height/2)/(Camera.main.WorldToScreenPoint (transform.position).x-Screen.width/2)*-(Screen.width/2)+Screen.height/2+Screen.height/20;}
				if(pos_Rocket.x>Screen.width - Screen.height/20){
					pos_Rocket.x=Screen.width - Screen.height/20;
					pos_Rocket.y=(Camera.main.WorldToScreenPoint (transform.position).y-Screen.height/2)/(Camera.main.WorldToScreenPoint (transform.position).x-Screen.width/2)*(Screen.width-Screen.width/2)+Screen.height/2+Screen.height/20;}
				// Bottom edge: x comes from the inverse slope at y = height/20.
				if(pos_Rocket.y<Screen.height/20){
					pos_Rocket.y=Screen.height/20;
					pos_Rocket.x=(Camera.main.WorldToScreenPoint (transform.position).x-Screen.width/2)/(Camera.main.WorldToScreenPoint (transform.position).y-Screen.height/2)*(Screen.height/20-Screen.height/2)+Screen.width/2-Screen.height/20;}	
				// Top edge: this case also clamps x so the marker stays on screen when the ship
				// lies beyond a corner.
				if(pos_Rocket.y>Screen.height){
					pos_Rocket.y=Screen.height;
					pos_Rocket.x=(Camera.main.WorldToScreenPoint (transform.position).x-Screen.width/2)/(Camera.main.WorldToScreenPoint (transform.position).y-Screen.height/2)*(Screen.height-Screen.height/2)+Screen.width/2-Screen.height/20;
					if(pos_Rocket.x<0)
						pos_Rocket.x=0;
					if(pos_Rocket.x>Screen.width - Screen.height/20)
						pos_Rocket.x=Screen.width - Screen.height/20;
				}
				rect_EdgeImage=new Rect(pos_Rocket.x,Screen.height-pos_Rocket.y,Screen.height/20,Screen.height/20);
				// The edge marker disappears once fuel is 0.1 or less.
				if(fuelForRocket>0.1f){
					GUI.DrawTexture(rect_EdgeImage,image_SpaceBattleship);}
			}
			else{
				//When space battleship is inside the Screen, crosshair appear.
				rect_CrosshairImage=new Rect(pos_Rocket.x-Screen.height/50,Screen.height-pos_Rocket.y-Screen.height/50,Screen.height/25,Screen.height/25);
				GUI.DrawTexture(rect_CrosshairImage,image_CrosshairGreen);
			}

			// Return to Base Button
			if(cameraPosition.viewPosition==CameraView.Dcs && earth2.signal_RocketProductionOn==0 && cameraPosition.viewPosition==CameraView.Dcs && idNum==spaceCenter.viewNum && fuelForRocket>12.0f){
				if (GUI.Button (new Rect (Screen.width*5/10-Screen.height*2/12*1.1f, Screen.height*8/10, Screen.height*2/18, Screen.height*2/18), new GUIContent (image_ReturnToBaseButton), new GUIStyle ())) {
					//return to base
					if (signal_ReturnToBase == 0) {
						signal_ReturnToBase = 1;
						spaceCenter.FindNextUnit (idNum);
						spaceCenter.ButtonClickSound ();
					}
					//Continue other mission
					else if (signal_ReturnToBase == 1) {
						signal_ReturnToBase = 0;
						spaceCenter.ButtonClickSound ();
					}
				}
			}
		}
	}

	/// <summary>
	/// Plays the sound, spawns three explosions, clears the armada leader flag and removes the
	/// unit's ID. The camera moves on first if this unit was being viewed. The GameObject is
	/// destroyed after deathTime seconds.
	/// </summary>
	public void ExplosionAndDestroy(float deathTime){
		if(signal_CallOneTime==1){
			explosionSoundSource.Play ();
			explosionSoundSource.Play ();
			Instantiate(explosion, pos_explosion1.position,transform.rotation);
			Instantiate(explosion, pos_explosion2.position,transform.rotation);
			Instantiate(explosion, pos_explosion3.position,transform.rotation);
			signal_ObjectDestroyed = 1;
			armadaInfo.gameObject.GetComponent<NumBattleship_GR> ().signal_ExistLeader = 0;
			if (idNum == spaceCenter.viewNum) {
				spaceCenter.FindNextUnit (idNum);
			}
			spaceCenter.DeleteUnitID (idNum);
			Destroy(gameObject, deathTime);
			signal_CallOneTime = 0;}
	}	
	/// <summary>
	/// Runs after every trigger hit but only acts once hp is zero or below. It does not use
	/// signal_CallOneTime; it pins hp at 0 instead.
	/// </summary>
	public void ExplosionAndDestroyByHP(float deathTime){
		

		if(hp_SpaceBattleship<=0){
			explosionSoundSource.Play ();
			explosionSoundSource.Play ();
			Instantiate(explosion, pos_explosion1.position,transform.rotation);
			Instantiate(explosion, pos_explosion2.position,transform.rotation);
			Instantiate(explosion, pos_explosion3.position,transform.rotation);
			signal_ObjectDestroyed = 1;
			hp_SpaceBattleship = 0.0f;
			armadaInfo.gameObject.GetComponent<NumBattleship_GR> ().signal_ExistLeader = 0;
			if (idNum == spaceCenter.viewNum) {
				spaceCenter.FindNextUnit (idNum);
			}
			spaceCenter.DeleteUnitID (idNum);
			Destroy(gameObject, deathTime);}
	}

	/// <summary>
	/// The force is the offset times 300 divided by the squared distance. Its size is 300/d, e.g.
	/// 15 at d=20. Within 22 an extra 30/d is added. Within 26 the burn effects show and fuel rises
	/// by 0.5 per call up to 900. At 12 or closer the ship explodes.
	/// </summary>
	public void GravitySun(){
		if (Vector3.Distance (transform.position, sun.position) < 26) {
			m_rigidbody.AddForce ((sun.position - transform.position) * 300 / (Vector3.Distance (transform.position, sun.position) * Vector3.Distance (transform.position, sun.position)));

			burningEffect1.SetActive (true);
			burningEffect2.SetActive (true);
			burningEffect3.SetActive (true);

			if (fuelForRocket < 900.0f) {
				fuelForRocket += 0.5f;
			}
			if (Vector3.Distance (transform.position, sun.position) < 22) {
				m_rigidbody.AddForce ((sun.position - transform.position) * 30 / (Vector3.Distance (transform.position, sun.position) * Vector3.Distance (transform.position, sun.position)));
			}
		} else {
			burningEffect1.SetActive (false);
			burningEffect2.SetActive (false);
			burningEffect3.SetActive (false);		
		}
		if (Vector3.Distance (transform.position, sun.position) <= 12.0f) {
			ExplosionAndDestroy(2.0f);
			}
		}

	/// <summary>
	/// The same 1/d pull as the sun with Mercury's own range and strength. Contact within 2
	/// destroys only manual units, so a Mercury mission can reach it.
	/// </summary>
	public void GravityMercury(){
		if (Vector3.Distance (transform.position, mercury.position) < 16) {
			m_rigidbody.AddForce ((mercury.position - transform.position) * 80 / (Vector3.Distance (transform.position, mercury.position) * Vector3.Distance (transform.position, mercury.position)));
		}
		if (Vector3.Distance (transform.position, mercury.position) <= 2.0f && targetPlanet==0) {
			ExplosionAndDestroy(2.0f);
			}
		}
	/// <summary>
	/// Contact destroys only manual units, so a Venus mission can arrive.
	/// </summary>
	public void GravityVenus(){
		if (Vector3.Distance (transform.position, venus.position) < 18) {
			m_rigidbody.AddForce ((venus.position - transform.position) * 120 / (Vector3.Distance (transform.position, venus.position) * Vector3.Distance (transform.position, venus.position)));
		}
		if (Vector3.Distance (transform.position, venus.position) <= 2.0f && targetPlanet==0) {
			ExplosionAndDestroy(2.0f);
		}
	}
	/// <summary>
	/// No targetPlanet check: any unit within 2.65 of Earth is recovered. It counts once toward the
	/// available ships, spawns the reentry effect, leaves the registry and is destroyed after 0.1
	/// s, with no explosion.
	/// </summary>
	public void GravityEarth(){
		if (Vector3.Distance (transform.position, earth.position) < 16.5f) {
			m_rigidbody.AddForce ((earth.position - transform.position) * 50 / (Vector3.Distance (transform.position, earth.position) * Vector3.Distance (transform.position, earth.position)));
		}
		if (Vector3.Distance (transform.position, earth.position) <= 2.65f) {
			if (signal_UseOneTime_ReturnToBase == 1) {
				spaceCenter.numSpaceBattleship++;
				signal_UseOneTime_ReturnToBase = 0;
			}
			Instantiate (reentryIntoEarth, transform.position, transform.rotation);
			if (idNum == spaceCenter.viewNum) {
				spaceCenter.FindNextUnit (spaceCenter.viewNum);
			}
			spaceCenter.DeleteUnitID (idNum);
			signal_ObjectDestroyed = 1;
			armadaInfo.gameObject.GetComponent<NumBattleship_GR> ().signal_ExistLeader = 0;
			Destroy (gameObject, 0.1f);
		}
	}

	/// <summary>
	/// Moon contact within 1 destroys only manual units.
	/// </summary>
	public void GravityMoon(){
		if (Vector3.Distance (transform.position, moon.position) < 15.0f) {
			m_rigidbody.AddForce ((moon.position - transform.position) * 80 / (Vector3.Distance (transform.position, moon.position) * Vector3.Distance (transform.position, moon.position)));
		}
		if (Vector3.Distance (transform.position, moon.position) <= 1.0f && targetPlanet==0){
			ExplosionAndDestroy(2.0f);}
	}

	/// <summary>
	/// Mars pulls weakly, with a coefficient of 8, and contact destroys only manual units.
	/// </summary>
	public void GravityMars(){
		if (Vector3.Distance (transform.position, mars.position) < 15.0f) {
			m_rigidbody.AddForce ((mars.position - transform.position) * 8 / (Vector3.Distance (transform.position, mars.position) * Vector3.Distance (transform.position, mars.position)));
		}
		if (Vector3.Distance (transform.position, mars.position) <= 1.0f && targetPlanet==0) {
			ExplosionAndDestroy(2.0f);
			}
		}
	/// <summary>
	/// Jupiter, Saturn, Uranus and Neptune destroy any unit on contact, whatever its mission.
	/// </summary>
	public void GravityJupiter(){
		if (Vector3.Distance (transform.position, jupiter.position) < 15.4f) {
			m_rigidbody.AddForce ((jupiter.position - transform.position) * 150 / (Vector3.Distance (transform.position, jupiter.position) * Vector3.Distance (transform.position, jupiter.position)));
		}
		if (Vector3.Distance (transform.position, jupiter.position) <= 4.5f) {
			ExplosionAndDestroy(2.0f);
			}
		}
	public void GravitySaturn(){
		if (Vector3.Distance (transform.position,saturn.position) < 15.4f) {
			m_rigidbody.AddForce ((saturn.position - transform.position) * 120 / (Vector3.Distance (transform.position, saturn.position) * Vector3.Distance (transform.position, saturn.position)));
		}
		if (Vector3.Distance (transform.position, saturn.position) <= 6.0f) {
			ExplosionAndDestroy(2.0f);
			}
		}
	public void GravityUranus(){
		if (Vector3.Distance (transform.position, uranus.position) < 10.4f) {
			m_rigidbody.AddForce ((uranus.position - transform.position) * 80 / (Vector3.Distance (transform.position, uranus.position) * Vector3.Distance (transform.position, uranus.position)));
		}
		if (Vector3.Distance (transform.position, uranus.position) <= 2.0f) {
			ExplosionAndDestroy(2.0f);
			}
		}
	public void GravityNeptune(){
		if (Vector3.Distance (transform.position, neptune.position) < 10.4f) {
			m_rigidbody.AddForce ((neptune.position - transform.position) * 80 / (Vector3.Distance (transform.position, neptune.position) * Vector3.Distance (transform.position, neptune.position)));
		}
		if (Vector3.Distance (transform.position, neptune.position) <= 2.0f) {
			ExplosionAndDestroy(2.0f);
			}
		}

	/// <summary>
	/// In Unity's left-handed axes, forward × up is the ship's left, so it yaws 3° and gets a
	/// lateral push of rocketForce × 8 = 16, at 0.05 fuel per frame.
	/// </summary>
	void TurnLeft (){
		if (fuelForRocket > 0.0f) {
			fuelForRocket -= 0.05f;
			transform.Rotate (0.0f, 0.0f, 3.0f);
			m_rigidbody.AddForce (Vector3.Cross (transform.forward, transform.up) * rocketForce * 8);
		}
	}
	/// <summary>
	/// up × forward is the ship's right: the mirror of TurnLeft.
	/// </summary>
	void TurnRight (){
		if (fuelForRocket > 0.0f) {
			fuelForRocket -= 0.05f;
			transform.Rotate (0.0f, 0.0f, -3.0f);
			m_rigidbody.AddForce (Vector3.Cross (transform.up, transform.forward) * rocketForce * 8);
		}
	}

	/// <summary>
	/// Update calls this only for manual units that are not returning. The on-screen turn flags
	/// come from the mission manager, and S/D give sharper 4.5° turns with a smaller push (6) and
	/// lower fuel cost.
	/// </summary>
	void RocketController(){

		if (missionManager.turnLeftOn == true) {
			TurnLeft ();
		}
		if (missionManager.turnRightOn == true) {
			TurnRight ();
		}
		// Holding 0 adds 100 fuel every frame.
		if (Input.GetKey (KeyCode.Alpha0)) {
			fuelForRocket += 100.0f;
		}
		if (Input.GetKey (KeyCode.S) && fuelForRocket > 0.1f) {
			transform.Rotate (0.0f, 0.0f, 4.5f);
			fuelForRocket -= 0.02f;
			m_rigidbody.AddForce (Vector3.Cross (transform.forward, transform.up) * rocketForce * 3);
		}
		if (Input.GetKey (KeyCode.D) && fuelForRocket > 0.1f) {
			transform.Rotate (0.0f, 0.0f, -4.5f);
			fuelForRocket -= 0.02f;
			m_rigidbody.AddForce (Vector3.Cross (transform.up, transform.forward) * rocketForce * 3);
		}
		// Update reloads signal_EngineOn from the space center's booster button before using it
		// each frame.
		if (Input.GetKey (KeyCode.G)) {
			signal_EngineOn = 1;
		}
		if (Input.GetKeyUp (KeyCode.G)) {
			signal_EngineOn = 0;
		}
	}

	void OnTriggerEnter(Collider other){
		// Hazards cost 1 hp and add 10 to the Earth's numSDF_EAR counter.
		if(other.gameObject.tag=="Asteroid"||other.gameObject.tag=="SpaceMine"||other.gameObject.tag=="Alien"||other.gameObject.tag=="Enemy"){
			earth2.numSDF_EAR +=10.0f;
			hp_SpaceBattleship--;
		}

		// A body's army tags do damage only while that body is flagged rebel.
		if(moon2.signal_IsRebel ==1 && other.gameObject.tag=="MoonArmy"){hp_SpaceBattleship--;}
		if(venus2.signal_IsRebel ==1 && other.gameObject.tag=="VenusArmy"){hp_SpaceBattleship--;}
		if(mars2.signal_IsRebel ==1 && other.gameObject.tag=="MarsArmy"){hp_SpaceBattleship--;}
		if(mercury2.signal_IsRebel ==1 && other.gameObject.tag=="MercuryArmy"){hp_SpaceBattleship--;}

		ExplosionAndDestroyByHP(2.0f);
	}

	/// <summary>
	/// pointLeft and pointRight flank the ship. If the right point is nearer Earth, the ship
	/// rotates clockwise by angleRandom, otherwise counter-clockwise, and equal distances leave it
	/// as is. Each correction costs 0.01 fuel while fuel exceeds 0.1.
	/// </summary>
	public void GuideToBase(){
		if (signal_ReturnToBase == 1) {
			if (Vector3.Distance (pointLeft.position, earth.position) > Vector3.Distance (pointRight.position, earth.position)) {
				if (fuelForRocket > 0.1f) {
					fuelForRocket -= 0.01f;
				}
				transform.Rotate (0.0f, 0.0f, -angleRandom);
			}
			if (Vector3.Distance (pointLeft.position, earth.position) < Vector3.Distance (pointRight.position, earth.position)) {
				if (fuelForRocket > 0.1f) {
					fuelForRocket -= 0.01f;
				}
				transform.Rotate (0.0f, 0.0f, angleRandom);
			}
		}
	}
	/// <summary>
	/// The same left/right steering as GuideToBase, aimed at the body picked by targetPlanet.
	/// Manual units (0) and returning units are not turned here.
	/// </summary>
	public void GuideToTarget(){
		if (signal_ReturnToBase == 0) {
			if (targetPlanet == 1) {
				if (Vector3.Distance (pointLeft.position, moon.position) > Vector3.Distance (pointRight.position, moon.position)) {
					if (fuelForRocket > 0.1f) {
						fuelForRocket -= 0.01f;
					}
					transform.Rotate (0.0f, 0.0f, -angleRandom);
				}
				if (Vector3.Distance (pointLeft.position, moon.position) < Vector3.Distance (pointRight.position, moon.position)) {
					if (fuelForRocket > 0.1f) {
						fuelForRocket -= 0.01f;
					}
					transform.Rotate (0.0f, 0.0f, angleRandom);
				}
			}
			if (targetPlanet == 2) {
				if (Vector3.Distance (pointLeft.position, venus.position) > Vector3.Distance (pointRight.position, venus.position)) {
					if (fuelForRocket > 0.1f) {
						fuelForRocket -= 0.01f;
					}
					transform.Rotate (0.0f, 0.0f, -angleRandom);
				}
				if (Vector3.Distance (pointLeft.position, venus.position) < Vector3.Distance (pointRight.position, venus.position)) {
					if (fuelForRocket > 0.1f) {
						fuelForRocket -= 0.01f;
					}
					transform.Rotate (0.0f, 0.0f, angleRandom);
				}
			}
			if (targetPlanet == 3) {
				if (Vector3.Distance (pointLeft.position, mars.position) > Vector3.Distance (pointRight.position, mars.position)) {
					if (fuelForRocket > 0.1f) {
						fuelForRocket -= 0.01f;
					}
					transform.Rotate (0.0f, 0.0f, -angleRandom);
				}
				if (Vector3.Distance (pointLeft.position, mars.position) < Vector3.Distance (pointRight.position, mars.position)) {
					if (fuelForRocket > 0.1f) {
						fuelForRocket -= 0.01f;
					}
					transform.Rotate (0.0f, 0.0f, angleRandom);
				}
			}
			if (targetPlanet == 4) {
				if (Vector3.Distance (pointLeft.position, mercury.position) > Vector3.Distance (pointRight.position, mercury.position)) {
					if (fuelForRocket > 0.1f) {
						fuelForRocket -= 0.01f;
					}
					transform.Rotate (0.0f, 0.0f, -angleRandom);
				}
				if (Vector3.Distance (pointLeft.position, mercury.position) < Vector3.Distance (pointRight.position, mercury.position)) {
					if (fuelForRocket > 0.1f) {
						fuelForRocket -= 0.01f;
					}
					transform.Rotate (0.0f, 0.0f, angleRandom);
				}
			}
		}
	}

	// Update is called once per frame
	void Update () {

		// For the first 2 seconds the velocity is reset every frame to 3 along the nose. After
		// that, mission units are held at 4 along the nose, so rotation sets their path.
		if (signal_COT_Init == 1) {
			timer_Init += Time.deltaTime;
			if (timer_Init < wait_Init) {m_rigidbody.velocity = transform.up * 3;}	
			else {signal_COT_Init = 0;}
		} else {
			if (targetPlanet != 0) {
				m_rigidbody.velocity = transform.up * 4;
			}		
		}
		GuideToBase ();
		GuideToTarget ();

		// The engine mirrors the space center's booster button, burning 0.05 fuel per frame for a
		// thrust of 7.
		signal_EngineOn = spaceCenter.signal_BoosterButtonPressed;
		if (signal_EngineOn == 1 && fuelForRocket > 0.0f) {
			fuelForRocket -= 0.05f;
			m_rigidbody.AddForce (transform.up * rocketForce * 3.5f);
			booster1.SetActive (true);
			booster2.SetActive (true);
			booster3.SetActive (true);
			booster4.SetActive (true);
		} else {
			booster1.SetActive (false);
			booster2.SetActive (false);
			booster3.SetActive (false);	
			booster4.SetActive (false);	
		}
		// Any ship farther from the sun than 1.4 times Neptune's orbit distance is destroyed.
		if (signal_ObjectDestroyed == 0 && Vector3.Distance (transform.position, sun.position) >= Vector3.Distance (neptune.position, sun.position) * 1.4f) { 
			ExplosionAndDestroy (2.0f);	
		}

		Vector3 instPosition=transform.position;
		// The ship's position at the camera's depth, used to make the camera follow.
		Vector3 pos2=transform.position;
		pos2.z = cameraPosition.transform.position.z;

		// While waiting for its delayed Destroy, a wrecked ship is moved far along z.
		if (signal_ObjectDestroyed == 1) {instPosition.z=2000.0f;transform.position = instPosition;}

		if (signal_ObjectDestroyed == 0) {instPosition.z=-0f;}

		if (signal_ObjectDestroyed == 0) {
			// Only the viewed unit with fuel left drives the camera and the unit readout.
			if (cameraPosition.viewPosition == CameraView.Dcs && fuelForRocket > 0.0f && idNum==spaceCenter.viewNum) {
				cameraPosition.transform.position = pos2;
				spaceCenter.unitName="Space Battleship";
				spaceCenter.unitVelocity=(int)m_rigidbody.velocity.magnitude;
			}
			// With an empty tank the ship drifts for 5 seconds, then explodes with a 1-second
			// delay.
			if (fuelForRocket <= 0.0f) {
				timer_Destroy += Time.deltaTime;
				if (timer_Destroy > waitingTime_Destroy) {
					ExplosionAndDestroy (1.0f);
					timer_Destroy = 0.0f;
				}
			}
		}
		// Below 12 fuel, return mode is forced on every frame, which overrides a cancel from the
		// GUI toggle.
		if(fuelForRocket <12){signal_ReturnToBase =1;}

		Quaternion rocketRight=transform.rotation;
		if(Mathf.Abs(rocketRight.x)!=0.0f||Mathf.Abs(rocketRight.y)!=0.0f){instPosition.z=-0.05f;}

		if (signal_ReturnToBase == 0 && targetPlanet==0) {
			RocketController ();
		}
		if (signal_ReturnToBase == 1) {
			// The direction snaps to the nose at once while the speed eases toward 4. With
			// deltaTime 1/60, it closes about 1.7% of the gap per frame.
			m_rigidbody.velocity = Vector3.Lerp(transform.up*m_rigidbody.velocity.magnitude,transform.up*4,Time.deltaTime);
		}

		// Every body is checked every frame, and any check may destroy the ship.
		GravitySun ();
		GravityMercury();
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
