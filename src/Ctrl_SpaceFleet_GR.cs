/*
 * Flies one interceptor ship through the solar-system scene. At Start it looks up the planets,
 * controllers and space center by scene object name and registers a view ID. The destination flag
 * the space center has set makes the ship either player-steered (targetPlanet 0) or auto-piloted
 * toward the Moon, Venus, Mars or Mercury (1 to 4). Each Update it sets launch speed, steers
 * toward base or target, fires lasers on raycast hits, burns booster fuel, moves the camera, then
 * applies each body's pull and crash check. Every destruction or docking path unregisters the ID
 * and clears the formation's leader flag.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class Ctrl_SpaceFleet_GR : MonoBehaviour {
	/// <summary>
	/// Overwritten in Start by GetComponent, so any value assigned in the inspector is replaced.
	/// </summary>
	public Rigidbody	m_rigidbody;
	/// <summary>
	/// Update copies this transform's position into it every frame before the gravity methods run,
	/// and every distance test in those methods measures from it.
	/// </summary>
	public Transform rocketRT;
	
	public GameObject explosion;
	public GameObject boosterL, boosterM, boosterR;
	public GameObject burningEffect;
	
	public GameObject raserGun;
	public GameObject formationInfo;
	public GameObject reentryIntoEarth;

	/// <summary>
	/// The left and right points, plus the ship's own transform, are the three raycast origins in
	/// TargetAttack; the middle point is only where the laser prefab is spawned.
	/// </summary>
	public Transform pointRaserGunL, pointRaserGunM, pointRaserGunR;
	/// <summary>
	/// Auto-steering compares the distances from these two points to the goal; whichever side is
	/// closer tells which way to rotate.
	/// </summary>
	public Transform pointLeft;
	public Transform pointRight;

	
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

	private Ctrl_Earth_GR	earth2;
	private Ctrl_Moon_GR	moon2;
	private Ctrl_Venus_GR	venus2;
	private Ctrl_Mars_GR	mars2;
	private Ctrl_Mercury_GR	mercury2;

	public AudioClip explosionSoundClip;
	private AudioSource	explosionSoundSource;

	private MissionManager_GR	missionManager;	
	private Ctrl_View_GR		cameraPosition;
	private Ctrl_SpaceCenter_GR	spaceCenter;

	/// <summary>
	/// Set to 1 by every destruction or docking path; ExplosionAndDestroy returns early once it is
	/// 1, so repeated per-frame crash checks spawn effects only once.
	/// </summary>
	public int signal_ObjectDestroyed = 0;
	public int signal_RocketControlOn;
	/// <summary>
	/// While 1, GuideToBase steers toward Earth, GuideToTarget and manual control stop, speed is
	/// eased toward 4, and the GUI label reads "Return to Base".
	/// </summary>
	public int signal_ReturnToBase = 0;
	
	public float rocketForce;
	/// <summary>
	/// Update overwrites this each frame from the space center's booster button before reading it.
	/// </summary>
	public int signal_EngineOn = 0;

	/// <summary>
	/// OnGUI shows this value times ten as an integer. Thresholds used elsewhere: above 12 the
	/// return button appears, below 8 return is forced, and at 0 or less the destroy timer runs.
	/// </summary>
	public float fuelForRocket;
	/// <summary>
	/// Counts seconds spent with no fuel; once it passes waitingTime_Destroy (set to 5 in Start),
	/// the ship explodes.
	/// </summary>
	private float timer_Destroy = 0f;
	private float waitingTime_Destroy;

	private Rect rect_EdgeImage;
	public Texture image_SpaceFleet;

	/// <summary>
	/// Lets GravityEarth add to numSpaceFleet only once, even if the ship stays in docking range
	/// for several frames before the delayed Destroy removes it.
	/// </summary>
	private int signal_UseOneTime_ReturnToBase = 1;
	/// <summary>
	/// For the first wait_Init seconds, Update forces the velocity to 3 along the nose.
	/// </summary>
	private float timer_Init = 0;
	private float wait_Init = 2;

	/// <summary>
	/// Laser cooldown: after a shot, signal_GunReady stays 0 until timer_Raser passes 0.1 seconds.
	/// </summary>
	private float timer_Raser = 0;
	private float wait_Raser = 0.1f;
	/// <summary>
	/// Despite the name, Start stores one third of the Earth–Moon distance here. Laser range is
	/// this times 0.5 times levelSpaceFleetUpgrading; for example, a distance of 30 gives 10 here,
	/// and level 2 gives a range of 10.
	/// </summary>
	private float distanceEarthToMoon;

	/// <summary>
	/// Comes from spaceCenter.UnregisteredNumber in Start; when it equals spaceCenter.viewNum, this
	/// ship is the unit the camera follows and the GUI button targets.
	/// </summary>
	public int idNum;

	/// <summary>
	/// Degrees turned per frame by auto-steering, drawn once from 1.0 to 1.7 so ships launched
	/// together curve at different rates.
	/// </summary>
	private float angleRandom;
	/// <summary>
	/// Starts at 1, so a single qualifying trigger hit destroys the ship.
	/// </summary>
	private int hp_Interceptor = 1;

	/// <summary>
	/// 0 is player-steered; 1 Moon, 2 Venus, 3 Mars and 4 Mercury are auto-piloted.
	/// </summary>
	private int targetPlanet = 0;

	/// <summary>
	/// Decremented on every frame a ray touches a rebel army, not once per shot; at 0 or below, an
	/// auto-piloted ship heads back to base.
	/// </summary>
	private int attackCount = 50;
	private int signal_GunReady = 1;

	private int signal_COT_Init = 1;

	void Start () {
		m_rigidbody		= GetComponent<Rigidbody>();
		// Initial push along the nose; during the first wait_Init seconds Update then replaces it
		// with speed 3.
		m_rigidbody.velocity = transform.up * 5f;

		// Each lookup needs a scene object with this exact name; if one is missing,
		// GameObject.Find returns null and the GetComponent call throws.
		sun 			= GameObject.Find("Sun_GR").GetComponent<Transform>();	
		mercury 		= GameObject.Find("Mercury_GR").GetComponent<Transform>();
		venus 			= GameObject.Find("Venus_GR").GetComponent<Transform>();
		earth 			= GameObject.Find("Earth_GR").GetComponent<Transform>();
		moon 			= GameObject.Find("Moon_GR").GetComponent<Transform>();
		mars 			= GameObject.Find("Mars_GR").GetComponent<Transform>();
		jupiter 		= GameObject.Find("Jupiter_GR").GetComponent<Transform>();
		saturn 			= GameObject.Find("Saturn_GR").GetComponent<Transform>();
		uranus 			= GameObject.Find("Uranus_GR").GetComponent<Transform>();
		neptune 		= GameObject.Find("Neptune_GR").GetComponent<Transform>();

		earth2				= GameObject.Find("Earth_GR").GetComponent<Ctrl_Earth_GR>();
		moon2 				= GameObject.Find("Moon_GR").GetComponent<Ctrl_Moon_GR>();
		venus2 				= GameObject.Find("Venus_GR").GetComponent<Ctrl_Venus_GR>();
		mars2 				= GameObject.Find("Mars_GR").GetComponent<Ctrl_Mars_GR>();
		mercury2 			= GameObject.Find("Mercury_GR").GetComponent<Ctrl_Mercury_GR>();

		missionManager 			= GameObject.Find("MissionManager_GR").GetComponent<MissionManager_GR>();
		cameraPosition			= GameObject.Find("MissionView_SC").GetComponent<Ctrl_View_GR>();
		spaceCenter 			= GameObject.Find("SpaceCenter_GR").GetComponent<Ctrl_SpaceCenter_GR>();
		
		// Added at runtime; the two destruction methods play the explosion clip through it.
		explosionSoundSource = gameObject.AddComponent<AudioSource>();
		explosionSoundSource.clip = explosionSoundClip;
		explosionSoundSource.volume = 1.0f;

		signal_ObjectDestroyed = 0;
		angleRandom = Random.Range(1.0f, 1.7f);
		distanceEarthToMoon = Vector3.Distance(earth.position, moon.position) * 1.0f / 3.0f;

		signal_RocketControlOn = 1;
		signal_ReturnToBase = 0;
		rocketForce = 2f;

		// Fuel grows with the square of the upgrade level; level 3 gives 29 + 9 = 38, which the
		// GUI shows as 380.
		fuelForRocket = 29 + 
			earth.GetComponent<Ctrl_Earth_GR>().levelFuelIncreasing * earth.GetComponent<Ctrl_Earth_GR>().levelFuelIncreasing;

		timer_Destroy = 0f;
		waitingTime_Destroy = 5f;

		boosterL.SetActive(false);
		boosterM.SetActive(false);
		boosterR.SetActive(false);
		burningEffect.SetActive(false);
		
		// The destination flags are checked in sequence, so if more than one is set the last one
		// decides targetPlanet. Every branch registers an ID and makes this ship the viewed unit.
		if(spaceCenter.signal_MoonDestinationSelected == 1){
			targetPlanet = 1;
			idNum = spaceCenter.UnregisteredNumber();
			spaceCenter.RegisterUnitID(idNum);	//스페이스 제어뷰
			spaceCenter.viewNum = idNum;
		}
		
		if(spaceCenter.signal_VenusDestinationSelected == 1){
			targetPlanet = 2;
			idNum = spaceCenter.UnregisteredNumber();
			spaceCenter.RegisterUnitID(idNum);	//스페이스 제어뷰
			spaceCenter.viewNum = idNum;			
		}
		
		if(spaceCenter.signal_MarsDestinationSelected == 1){
			targetPlanet = 3;
			idNum = spaceCenter.UnregisteredNumber();
			spaceCenter.RegisterUnitID(idNum);	//스페이스 제어뷰
			spaceCenter.viewNum = idNum;			
		}
		
		if(spaceCenter.signal_MercuryDestinationSelected == 1){
			targetPlanet = 4;
			idNum = spaceCenter.UnregisteredNumber();
			spaceCenter.RegisterUnitID(idNum);	//스페이스 제어뷰
			spaceCenter.viewNum = idNum;						
		}
		
		// With no destination, the ship is player-steered and the camera switches to the Dcs view.
		if(targetPlanet == 0){
			cameraPosition.viewPosition = CameraView.Dcs;
			idNum = spaceCenter.UnregisteredNumber();
			spaceCenter.RegisterUnitID(idNum);	//스페이스 제어뷰
			spaceCenter.viewNum = idNum;						
		}
	}

	public Vector3 pos_Rocket;
	public Texture image_CrosshairGreen;
	private Rect rect_CrosshairImage;
	public Texture image_ReturnToBaseButton;
		
	void OnGUI(){
		// A manual ship shows fuel times ten; for example, 29.37 becomes "293".
		string rocketMessage = string.Empty;
		if(signal_ReturnToBase == 0){
			if(targetPlanet == 0){
				rocketMessage = ((int)(fuelForRocket * 10)).ToString();
			}else if(targetPlanet == 1){
				rocketMessage = "Moon Ops.";
			}else if(targetPlanet == 2){
				rocketMessage = "Venus Ops.";
			}else if(targetPlanet == 3){
				rocketMessage = "Mars Ops.";
			}else if(targetPlanet == 4){
				rocketMessage = "Mercury Ops.";
			}
		}else{
			rocketMessage = "Return to Base";
		}
		
		GUIStyle buttonfleetInfoStyle = new GUIStyle();	
		buttonfleetInfoStyle.richText = true;
		buttonfleetInfoStyle.fontSize = Screen.height / 60;
		buttonfleetInfoStyle.fontStyle = FontStyle.BoldAndItalic;
		buttonfleetInfoStyle.normal.textColor = Color.white;
		
		// WorldToScreenPoint measures y from the bottom of the screen, while GUI rects measure
		// from the top, hence the Screen.height - y conversions below.
		pos_Rocket = Camera.main.WorldToScreenPoint(transform.position);
		
		// Nothing is drawn once the ship is destroyed, the mission has ended, or the colony war is
		// on.
		if(signal_ObjectDestroyed == 0 && 
		   missionManager.missionEnded == 0 && 
		   spaceCenter.colonyWarOn == 0){
			GUI.Label(new Rect(pos_Rocket.x, 
							   Screen.height - pos_Rocket.y, 
							   Screen.height / 15, 
							   Screen.height / 15),
							   rocketMessage, buttonfleetInfoStyle);
							   
			// The on-screen area leaves a margin of Screen.height/20 on the right and bottom
			// edges. When the ship is outside it, a marker is placed on the edge where the line
			// from the screen center to the ship crosses it.
			if(pos_Rocket.x < 0 || pos_Rocket.x > (Screen.width - Screen.height / 20) ||
			   pos_Rocket.y < (Screen.height / 20) || pos_Rocket.y > Screen.height){
				
				// Left edge: the slope of the center-to-ship line times -width/2 gives the y
				// offset. On a 1920x1080 screen with the ship at (-480, 900), the slope is 360 /
				// -1440 = -0.25, so y = 240 + 540 + 54 = 834.
				if(pos_Rocket.x < 0){
					pos_Rocket.x = 0;
					pos_Rocket.y = (Camera.main.WorldToScreenPoint(transform.position).y - 
								    Screen.height / 2) /
								   (Camera.main.WorldToScreenPoint(transform.position).x -
								   	Screen.width / 2) *
									(-(Screen.width / 2)) + Screen.height / 2 + Screen.height / 20;
				}
				
				// Right edge: the same slope, with +width/2 as the horizontal offset from the
				// center.
				if(pos_Rocket.x > (Screen.width - Screen.height / 20)){
					pos_Rocket.x = Screen.width - Screen.height / 20;
					pos_Rocket.y = (Camera.main.WorldToScreenPoint(transform.position).y - 
								    Screen.height / 2) /
								   (Camera.main.WorldToScreenPoint(transform.position).x -
								   	Screen.width / 2) *
									(Screen.width - Screen.width / 2) + Screen.height / 2 + Screen.height / 20;
				}

				// Bottom edge: the inverse slope turns the vertical offset from the center into an
				// x position.
				if(pos_Rocket.y < (Screen.height / 20)){
					pos_Rocket.y = Screen.height / 20;
					pos_Rocket.x = (Camera.main.WorldToScreenPoint(transform.position).x - 
								    Screen.width / 2) /
								   (Camera.main.WorldToScreenPoint(transform.position).y -
								   	Screen.height / 2) *
									(Screen.height / 20 - Screen.height / 2) + Screen.width / 2 - Screen.height / 20;
				}
				
				// Top edge: steep lines can push the x position past either side, so it is clamped
				// afterward.
				if(pos_Rocket.y > Screen.height){
					pos_Rocket.y = Screen.height;
					pos_Rocket.x = (Camera.main.WorldToScreenPoint(transform.position).x - 
								    Screen.width / 2) /
								   (Camera.main.WorldToScreenPoint(transform.position).y -
								   	Screen.height / 2) *
									(Screen.height-Screen.height / 2) + Screen.width / 2 - Screen.height / 20;
					
					if(pos_Rocket.x < 0){
						pos_Rocket.x = 0;
					}
					
					if(pos_Rocket.x > (Screen.width - Screen.height / 20)){
						pos_Rocket.x = Screen.width - Screen.height / 20;
					}
				}
				
				// Square marker of side Screen.height/20, flipped into GUI coordinates.
				rect_EdgeImage = new Rect(pos_Rocket.x,
											Screen.height - pos_Rocket.y,
											Screen.height / 20,
											Screen.height / 20);
				
				// The edge marker disappears once fuel is effectively gone.
				if(fuelForRocket > 0.01f){
					GUI.DrawTexture(rect_EdgeImage, 
									image_SpaceFleet);
				}
			}else{
				// The crosshair is offset by Screen.height/50, half its side of Screen.height/25,
				// so it is centered on the ship.
				rect_CrosshairImage = new Rect(pos_Rocket.x - Screen.height / 50,
												Screen.height - pos_Rocket.y - Screen.height / 50,
												Screen.height / 25,
												Screen.height / 25);
				
				GUI.DrawTexture(rect_CrosshairImage, image_CrosshairGreen);
			}
			
			// GUI.Button comes last in the && chain, so the button is not drawn at all unless the
			// ship is the viewed unit in the Dcs view, production is off, and fuel exceeds 12.
			if( cameraPosition.viewPosition == CameraView.Dcs &&
				earth.GetComponent<Ctrl_Earth_GR>().signal_RocketProductionOn == 0 &&
				cameraPosition.viewPosition == CameraView.Dcs &&
				this.idNum == spaceCenter.viewNum&&	//카메라에 잡히는 놈
				fuelForRocket > 12.0f &&
				GUI.Button(new Rect(Screen.width * 5 / 10 - Screen.height * 2 / 12 * 1.1f, 
									Screen.height * 8 / 10, 
									Screen.height * 2 / 18, 
									Screen.height * 2 / 18), 
						   new GUIContent(image_ReturnToBaseButton),
						   new GUIStyle())){
				// Acts as a toggle. Turning return mode on passes the camera to the next unit
				// first.
				if(signal_ReturnToBase == 0){
					signal_ReturnToBase = 1;
					spaceCenter.FindNextUnit(this.idNum);	//스페이스 제어뷰
					spaceCenter.ButtonClickSound();
				}else{
					signal_ReturnToBase = 0;
					spaceCenter.ButtonClickSound();
				}	
			}
		}
	}
	
	public void ExplosionAndDestroy(float deathTime){
		// Called every frame by crash checks until the delayed Destroy runs; this guard keeps the
		// sound and explosion to one.
		if(signal_ObjectDestroyed == 1){
			return;
		}
		explosionSoundSource.Play();
		Instantiate(explosion, transform.position, transform.rotation);
		signal_ObjectDestroyed = 1;
		// The camera is handed to another unit before this ID is deleted from the space center.
		if( this.idNum == spaceCenter.viewNum){
			spaceCenter.FindNextUnit(this.idNum);	//스페이스 제어뷰
		}
		spaceCenter.DeleteUnitID(idNum);		

		formationInfo.gameObject.GetComponent<NumInterceptor_GR>().signal_ExistLeader = 0;
		// Until the delay ends, Update keeps running with signal_ObjectDestroyed set to 1 and
		// parks the ship at z 2000.
		Destroy(gameObject, deathTime);	
	}

	public void GravitySun(){
		// Direction comes from transform.position and distance from rocketRT; Update makes them
		// equal before calling. Because the offset vector has length d, the force magnitude is
		// 300/d; for example, at d = 20 it is 15.
		if(Vector3.Distance(rocketRT.position, sun.position) < 26.0f){
			m_rigidbody.AddForce((sun.position - transform.position) * 
			 						300.0f / 
									(Vector3.Distance(rocketRT.position, sun.position) * 
									 Vector3.Distance(rocketRT.position, sun.position)));
		
			burningEffect.SetActive(true);
			// Near the sun the ship gains 0.5 fuel per frame, up to a cap of 42.
			if(fuelForRocket < 42){
				fuelForRocket += 0.5f;
			}
			
			// Inside 22 units an extra pull of 30/d is added on top of the outer one.
			if(Vector3.Distance(rocketRT.position, sun.position) < 22){
				m_rigidbody.AddForce((sun.position - transform.position) * 
			 						30.0f / 
									(Vector3.Distance(rocketRT.position, sun.position) * 
									 Vector3.Distance(rocketRT.position, sun.position)));			
			}
		}else{
			burningEffect.SetActive(false);
		}
		
		if(Vector3.Distance(rocketRT.position, sun.position) <= 12.0f){
			ExplosionAndDestroy(2f);
		}
	}
	
	public void GravityMercury(){
		if(Vector3.Distance(rocketRT.position, mercury.position) < 16.0f){
			m_rigidbody.AddForce((mercury.position - transform.position) * 
			 						80.0f / 
									(Vector3.Distance(rocketRT.position, mercury.position) * 
									 Vector3.Distance(rocketRT.position, mercury.position)));
		}
		
		// Only manual ships crash here, so auto-piloted ships can close in on their target
		// planets.
		if(Vector3.Distance(rocketRT.position, mercury.position) <= 2.0f && targetPlanet == 0){
			ExplosionAndDestroy(2f);
		}
	}
	
	public void GravityVenus(){
		if(Vector3.Distance(rocketRT.position, venus.position) < 18.0f){
			m_rigidbody.AddForce((venus.position - transform.position) * 
			 						120.0f / 
									(Vector3.Distance(rocketRT.position, venus.position) * 
									 Vector3.Distance(rocketRT.position, venus.position)));
		}
		
		if(Vector3.Distance(rocketRT.position, venus.position) <= 2.0f && targetPlanet == 0){
			ExplosionAndDestroy(2f);
		}
	}
	
	public void GravityEarth(){
		if(Vector3.Distance(rocketRT.position, earth.position) < 16.5f){
			m_rigidbody.AddForce((earth.position - transform.position) * 
									50.0f / 
									(Vector3.Distance(rocketRT.position, earth.position) * 
									 Vector3.Distance(rocketRT.position, earth.position)));
		}
		
		// Within 2.54 units the ship docks rather than explodes: one fleet unit is added back, the
		// ID is released, and the object is removed after 0.1 seconds. This applies to every
		// targetPlanet.
		if(Vector3.Distance(rocketRT.position, earth.position) <= 2.54f){
			if(signal_UseOneTime_ReturnToBase == 1){
				spaceCenter.numSpaceFleet++;
				signal_UseOneTime_ReturnToBase = 0;
			}

			if( this.idNum == spaceCenter.viewNum){
				spaceCenter.FindNextUnit(this.idNum);	//스페이스 제어뷰
			}
			spaceCenter.DeleteUnitID(idNum);		
			
			signal_ObjectDestroyed = 1;
			formationInfo.gameObject.GetComponent<NumInterceptor_GR>().signal_ExistLeader = 0;
			Destroy(gameObject, 0.1f);			
		}
	}
	
	public void GravityMoon(){
		if(Vector3.Distance(rocketRT.position, moon.position) < 15.0f){
			m_rigidbody.AddForce((moon.position - transform.position) * 
									80.0f / 
									(Vector3.Distance(rocketRT.position, moon.position) * 
									 Vector3.Distance(rocketRT.position, moon.position)));
		}
		
		if(Vector3.Distance(rocketRT.position, moon.position) <= 1.0f && targetPlanet == 0){
			ExplosionAndDestroy(2f);
		}
	}
	
	public void GravityMars(){
		if(Vector3.Distance(rocketRT.position, mars.position) < 15.0f){
			m_rigidbody.AddForce((mars.position - transform.position) * 
									120.0f / 
									(Vector3.Distance(rocketRT.position, mars.position) * 
									 Vector3.Distance(rocketRT.position, mars.position)));
		}
		
		if(Vector3.Distance(rocketRT.position, mars.position) <= 1.0f && targetPlanet == 0){
			ExplosionAndDestroy(2f);
		}
	}
	
	public void GravityJupiter(){
		if(Vector3.Distance(rocketRT.position, jupiter.position) < 15.4f){
			m_rigidbody.AddForce((jupiter.position - transform.position) * 
									150.0f / 
									(Vector3.Distance(rocketRT.position, jupiter.position) * 
									 Vector3.Distance(rocketRT.position, jupiter.position)));
		}
		
		// Jupiter, Saturn, Uranus and Neptune destroy any ship inside their crash radius, whatever
		// its target.
		if(Vector3.Distance(rocketRT.position, jupiter.position) <= 4.5f){
			ExplosionAndDestroy(2f);
		}
	}
	
	public void GravitySaturn(){
		if(Vector3.Distance(rocketRT.position, saturn.position) < 15.4f){
			m_rigidbody.AddForce((saturn.position - transform.position) * 
									110.0f / 
									(Vector3.Distance(rocketRT.position, saturn.position) * 
									 Vector3.Distance(rocketRT.position, saturn.position)));
		}
				
		if(Vector3.Distance(rocketRT.position, saturn.position) <= 6.0f){
			ExplosionAndDestroy(2f);
		}
	}
	
	public void GravityUranus(){
		if(Vector3.Distance(rocketRT.position, uranus.position) < 10.4f){
			m_rigidbody.AddForce((uranus.position - transform.position) * 
									80.0f / 
									(Vector3.Distance(rocketRT.position, uranus.position) * 
									 Vector3.Distance(rocketRT.position, uranus.position)));
		}
				
		if(Vector3.Distance(rocketRT.position, uranus.position) <= 2.0f){
			ExplosionAndDestroy(2f);			
		}
	}
	
	public void GravityNeptune(){
		if(Vector3.Distance(rocketRT.position, neptune.position) < 10.4f){
			m_rigidbody.AddForce((neptune.position - transform.position) * 
									75.0f / 
									(Vector3.Distance(rocketRT.position, neptune.position) * 
									 Vector3.Distance(rocketRT.position, neptune.position)));
		}
		
		if(Vector3.Distance(rocketRT.position, neptune.position) <= 2.0f){
			ExplosionAndDestroy(2f);
		}	
	}

	private void TurnLeft(){
		// Only the fuel > 0 check gates the burn, so fuel can end slightly negative; for example,
		// 0.03 becomes -0.02.
		if(fuelForRocket > 0){
			fuelForRocket -= 0.05f;
			transform.Rotate(0, 0, 3);
			// forward × up gives the ship's sideways axis; the push is rocketForce × 8, which is
			// 16 with the Start value.
			m_rigidbody.AddForce(Vector3.Cross(transform.forward, transform.up) * rocketForce * 8);
		}		
	}
	
	private void TurnRight(){
		if(fuelForRocket > 0){
			fuelForRocket -= 0.05f;
			transform.Rotate(0, 0, -3);
			m_rigidbody.AddForce(Vector3.Cross(transform.up, transform.forward) * rocketForce * 8);
		}
	}

	/// <summary>
	/// Runs only for a manual ship that is not returning. The mission manager's turn flags give 3°
	/// turns; the S and D keys give 6.5° turns with a smaller side push of 6.
	/// </summary>
	private void RocketController(){
		if(missionManager.turnLeftOn){
			TurnLeft();
		}
		
		if(missionManager.turnRightOn){
			TurnRight();
		}
		
		// While held, adds 100 fuel on every frame.
		if(Input.GetKey(KeyCode.Alpha0)){
			fuelForRocket += 100;
		}
		
		if(Input.GetKey(KeyCode.S)){
			if(fuelForRocket > 0.1f){
				transform.Rotate(0, 0, 6.5f);
				fuelForRocket -= 0.02f;
				m_rigidbody.AddForce(Vector3.Cross(transform.forward, transform.up) * rocketForce * 3);			
			}
		}
		
		if(Input.GetKey(KeyCode.D)){
			if(fuelForRocket > 0.1f){
				transform.Rotate(0, 0, -6.5f);
				fuelForRocket -= 0.02f;
				m_rigidbody.AddForce(Vector3.Cross(transform.up, transform.forward) * rocketForce * 3);			
			}
		}
		
		if(Input.GetKey(KeyCode.G)){
			signal_EngineOn = 1;

		}
		
		if(Input.GetKeyUp(KeyCode.G)){
			signal_EngineOn = 0;
		}
	}
	
	private void OnTriggerEnter(Collider other){
		// Each hostile tag costs one HP and adds 10 to Earth's numSDF_EAR.
		if(other.gameObject.tag == "Asteroid" 
		   || other.gameObject.tag == "SpaceMine"
		   || other.gameObject.tag == "Alien"
		   || other.gameObject.tag == "Enemy"){
			   earth2.numSDF_EAR += 10;			   
			   hp_Interceptor -= 1;
		}
		
		// Planet army tags cost HP only while that planet's signal_IsRebel is 1.
		if(moon2.signal_IsRebel == 1){
			if(other.gameObject.tag == "MoonArmy"){
				hp_Interceptor -= 1;
			}		
		}
		
		if(venus2.signal_IsRebel == 1){
			if(other.gameObject.tag == "VenusArmy"){
				hp_Interceptor -= 1;
			}		
		}

		
		if(mars2.signal_IsRebel == 1){
			if(other.gameObject.tag == "MarsArmy"){
				hp_Interceptor -= 1;
			}		
		}

		
		if(mercury2.signal_IsRebel == 1){
			if(other.gameObject.tag == "MercuryArmy"){
				hp_Interceptor -= 1;
			}		
		}
		
		// Called on every trigger, but it only acts once HP is 0 or below.
		ExplosionAndDestroyByHP(2f);
		
	}
	
	/// <summary>
	/// Same unregistration as ExplosionAndDestroy, but with the sound played twice and three
	/// explosions spawned; HP is clamped to 0.
	/// </summary>
	public void ExplosionAndDestroyByHP(float deathTime){
		if(hp_Interceptor <= 0){
			explosionSoundSource.Play();
			explosionSoundSource.Play();
			Instantiate(explosion, transform.position, transform.rotation);
			Instantiate(explosion, transform.position, transform.rotation);
			Instantiate(explosion, transform.position, transform.rotation);
			signal_ObjectDestroyed = 1;
			hp_Interceptor = 0;
			formationInfo.gameObject.GetComponent<NumInterceptor_GR>().signal_ExistLeader = 0;		
			if( this.idNum == spaceCenter.viewNum){
				spaceCenter.FindNextUnit(this.idNum);	//스페이스 제어뷰
			}
			spaceCenter.DeleteUnitID(idNum);
			Destroy(gameObject, deathTime);	
		}		
	}
	
	public void GuideToBase(){
		if(signal_ReturnToBase == 1){
			// If the left point is farther from Earth, Earth lies to the right, so the ship turns
			// clockwise. Equal distances mean no turn. Fuel is charged only while above 0.1, but
			// the turn happens either way.
			if(Vector3.Distance(pointLeft.position, earth.position) > Vector3.Distance(pointRight.position, earth.position)){
				if(fuelForRocket > 0.1f){
					fuelForRocket -= 0.01f;					
				}
				transform.Rotate(0, 0, -angleRandom); 	// 왼쪽으로 회전 시계
			}
			
			if(Vector3.Distance(pointLeft.position, earth.position) < Vector3.Distance(pointRight.position, earth.position)){
				if(fuelForRocket > 0.1f){
					fuelForRocket -= 0.01f;					
				}				
				transform.Rotate(0, 0, angleRandom); 	// 오른쪽으로 회전 시계반대
			}
		}
	}
	
	public void GuideToTarget(){
		if(signal_ReturnToBase == 0){
			// Same left/right distance rule as GuideToBase, applied to the body chosen by
			// targetPlanet; a manual ship (0) matches no branch.
			if(targetPlanet == 1){
				
				if(Vector3.Distance(pointLeft.position, moon.position) > 
				   Vector3.Distance(pointRight.position, moon.position)){
					if(fuelForRocket > 0.1f){
						fuelForRocket -= 0.01f;					
					}
					transform.Rotate(0, 0, -angleRandom); 	// 왼쪽으로 회전 시계
				}
				
				if(Vector3.Distance(pointLeft.position, moon.position) < 
				   Vector3.Distance(pointRight.position, moon.position)){
					if(fuelForRocket > 0.1f){
						fuelForRocket -= 0.01f;					
					}				
					transform.Rotate(0, 0, angleRandom); 	// 오른쪽으로 회전 시계반대
				}
			}

			if(targetPlanet == 2){
				
				if(Vector3.Distance(pointLeft.position, venus.position) > 
				   Vector3.Distance(pointRight.position, venus.position)){
					if(fuelForRocket > 0.1f){
						fuelForRocket -= 0.01f;					
					}
					transform.Rotate(0, 0, -angleRandom); 	// 왼쪽으로 회전 시계
				}
				
				if(Vector3.Distance(pointLeft.position, venus.position) < 
				   Vector3.Distance(pointRight.position, venus.position)){
					if(fuelForRocket > 0.1f){
						fuelForRocket -= 0.01f;					
					}				
					transform.Rotate(0, 0, angleRandom); 	// 오른쪽으로 회전 시계반대
				}
			}


			if(targetPlanet == 3){
				
				if(Vector3.Distance(pointLeft.position, mars.position) > 
				   Vector3.Distance(pointRight.position, mars.position)){
					if(fuelForRocket > 0.1f){
						fuelForRocket -= 0.01f;					
					}
					transform.Rotate(0, 0, -angleRandom); 	// 왼쪽으로 회전 시계
				}
				
				if(Vector3.Distance(pointLeft.position, mars.position) < 
				   Vector3.Distance(pointRight.position, mars.position)){
					if(fuelForRocket > 0.1f){
						fuelForRocket -= 0.01f;					
					}				
					transform.Rotate(0, 0, angleRandom); 	// 오른쪽으로 회전 시계반대
				}
			}

			if(targetPlanet == 4){
				
				if(Vector3.Distance(pointLeft.position, mercury.position) > 
				   Vector3.Distance(pointRight.position, mercury.position)){
					if(fuelForRocket > 0.1f){
						fuelForRocket -= 0.01f;					
					}
					transform.Rotate(0, 0, -angleRandom); 	// 왼쪽으로 회전 시계
				}
				
				if(Vector3.Distance(pointLeft.position, mercury.position) < 
				   Vector3.Distance(pointRight.position, mercury.position)){
					if(fuelForRocket > 0.1f){
						fuelForRocket -= 0.01f;					
					}				
					transform.Rotate(0, 0, angleRandom); 	// 오른쪽으로 회전 시계반대
				}
			}
		}
	}
	
	private void TargetAttack(){
		// Counts the cooldown down even on frames with no target.
		if(this.signal_GunReady == 0){
			timer_Raser += Time.deltaTime;
			
			if(timer_Raser > wait_Raser){
				signal_GunReady = 1;
				timer_Raser = 0;
			}	
		}
		
		RaycastHit hit;
		
		// || short-circuits, so hit holds the first of the left, center and right rays that struck
		// something. Range scales with the fleet upgrade level, and a level of 0 gives zero range.
		if(
		Physics.Raycast(
			this.pointRaserGunL.position, 
			this.pointRaserGunL.up, 
			out hit, 
			distanceEarthToMoon * (2.0f / 4.0f) * earth.GetComponent<Ctrl_Earth_GR>().levelSpaceFleetUpgrading) ||
		Physics.Raycast(
			this.transform.position, 
			this.transform.up, 
			out hit, 
			distanceEarthToMoon * (2.0f / 4.0f) * earth.GetComponent<Ctrl_Earth_GR>().levelSpaceFleetUpgrading) ||
		Physics.Raycast(
			this.pointRaserGunR.position, 
			this.pointRaserGunR.up, 
			out hit, 
			distanceEarthToMoon * (2.0f / 4.0f) * earth.GetComponent<Ctrl_Earth_GR>().levelSpaceFleetUpgrading)){
			
			// Asteroids, aliens and enemies are shot whenever the gun is ready.
			if(hit.collider.gameObject.tag == "Asteroid" 
		   	|| hit.collider.gameObject.tag == "Alien"
		   	|| hit.collider.gameObject.tag == "Enemy"){
				if(this.signal_GunReady == 1){
					Instantiate(raserGun, 
								this.pointRaserGunM.position,
					  			this.pointRaserGunM.rotation);
					signal_GunReady = 0;
				}
		   	}
		   	
		   	// Armies and planets count as targets only while that planet is rebel. An army hit
		   	// lowers attackCount even while the gun is cooling.
		   	if(moon2.signal_IsRebel == 1){
				if(hit.collider.gameObject.tag == "MoonArmy"){
					attackCount--;
					if(this.signal_GunReady == 1){
						Instantiate(raserGun, 
									this.pointRaserGunM.position,
						  			this.pointRaserGunM.rotation);
						signal_GunReady = 0;
					} 	
				}
				
				if(hit.collider.gameObject.tag == "Moon"){
					// The planet body itself is shot only while its military power is above -50.
					if(moon2.milPower_MOO > -50.0f){
						if(this.signal_GunReady == 1){
							Instantiate(raserGun, 
										this.pointRaserGunM.position,
							  			this.pointRaserGunM.rotation);
							signal_GunReady = 0;
						} 	
					}
				}
			}
			
			if(venus2.signal_IsRebel == 1){
				if(hit.collider.gameObject.tag == "VenusArmy"){
					attackCount--;
					if(this.signal_GunReady == 1){
						Instantiate(raserGun, 
									this.pointRaserGunM.position,
						  			this.pointRaserGunM.rotation);
						signal_GunReady = 0;
					} 	
				}
				
				if(hit.collider.gameObject.tag == "Venus"){
					if(venus2.milPower_VEN > -50.0f){
						if(this.signal_GunReady == 1){
							Instantiate(raserGun, 
										this.pointRaserGunM.position,
							  			this.pointRaserGunM.rotation);
							signal_GunReady = 0;
						} 	
					}
				}
			}


			if(mars2.signal_IsRebel == 1){
				if(hit.collider.gameObject.tag == "MarsArmy"){
					attackCount--;
					if(this.signal_GunReady == 1){
						Instantiate(raserGun, 
									this.pointRaserGunM.position,
						  			this.pointRaserGunM.rotation);
						signal_GunReady = 0;
					} 	
				}
				
				if(hit.collider.gameObject.tag == "Mars"){
					if(mars2.milPower_MAR > -50.0f){
						if(this.signal_GunReady == 1){
							Instantiate(raserGun, 
										this.pointRaserGunM.position,
							  			this.pointRaserGunM.rotation);
							signal_GunReady = 0;
						} 	
					}
				}
			}



			if(mercury2.signal_IsRebel == 1){
				if(hit.collider.gameObject.tag == "MercuryArmy"){
					attackCount--;
					if(this.signal_GunReady == 1){
						Instantiate(raserGun, 
									this.pointRaserGunM.position,
						  			this.pointRaserGunM.rotation);
						signal_GunReady = 0;
					} 	
				}
				
				if(hit.collider.gameObject.tag == "Mercury"){
					if(mercury2.milPower_MER > -50.0f){
						if(this.signal_GunReady == 1){
							Instantiate(raserGun, 
										this.pointRaserGunM.position,
							  			this.pointRaserGunM.rotation);
							signal_GunReady = 0;
						} 	
					}
				}
			}
		}
	}
	
	void Update(){
		// Launch phase: speed 3 for two seconds. After that, auto-piloted ships are held at speed
		// 4 every frame, while manual ships keep their momentum.
		if(signal_COT_Init == 1){
			timer_Init += Time.deltaTime;
			if(timer_Init < wait_Init){
				m_rigidbody.velocity = transform.up * 3f;
			}else{
				signal_COT_Init = 0;
			}
		}else if(this.targetPlanet != 0){
			m_rigidbody.velocity = transform.up * 4f;
		}
		
		GuideToBase();
		GuideToTarget();
		TargetAttack();
		
		// Once enough army contacts have been logged, an auto-piloted ship switches to returning.
		if(targetPlanet != 0 && attackCount <= 0 && signal_ReturnToBase == 0){
			signal_ReturnToBase = 1;
		}
		
		// Must come before the gravity calls at the end, which measure from rocketRT.
		rocketRT.position = transform.position;
		
		signal_EngineOn = spaceCenter.signal_BoosterButtonPressed;
		
		// Only manual ships use the booster; it burns 0.02 fuel per frame for a thrust of 20.
		if(signal_EngineOn == 1 && fuelForRocket > 0f && targetPlanet == 0){
			fuelForRocket -= 0.02f;
			m_rigidbody.AddForce(transform.up * rocketForce * 10f);
			
			boosterL.SetActive(true);
			boosterM.SetActive(true);
			boosterR.SetActive(true);
		}else{
			boosterL.SetActive(false);
			boosterM.SetActive(false);
			boosterR.SetActive(false);
		}
		
		// Leaving 1.4 times Neptune's distance from the sun counts as lost in space.
		if(signal_ObjectDestroyed == 0 &&
		   Vector3.Distance(rocketRT.position, sun.position) >= Vector3.Distance(neptune.position, sun.position) * 1.4f){
			   ExplosionAndDestroy(2f);
		}
		
		// Despite its name, this holds a copy of the position, not angles.
		Vector3 eulerAngles	= transform.position;
		
		// This local hides the field of the same name. It takes the camera's own z, so following
		// the ship only pans the camera.
		Vector3 pos_Rocket = transform.position;
		pos_Rocket.z = cameraPosition.transform.position.z;

		//우주에서 비행
		if(signal_ObjectDestroyed == 1){
			// Moves a destroyed ship out of the play plane while the delayed Destroy is pending.
			eulerAngles.z = 2000;
			transform.position = eulerAngles;							
		}else if(signal_ObjectDestroyed == 0){
			eulerAngles.z = -0.0f;
		}
		
		if(signal_ObjectDestroyed == 0){
			// The camera follows only the viewed ship, and only while it has fuel.
			if( cameraPosition.viewPosition == CameraView.Dcs &&
			   	fuelForRocket > 0f &&
			   	this.idNum == spaceCenter.viewNum){
				cameraPosition.transform.position = pos_Rocket;	
				spaceCenter.unitName = "Space Interceptor";
				spaceCenter.unitVelocity = (int)m_rigidbody.velocity.magnitude;
			}

			// After fuel runs out, the ship drifts for waitingTime_Destroy seconds and then
			// explodes.
			if(fuelForRocket <= 0f){
				timer_Destroy += Time.deltaTime;
				if(timer_Destroy > waitingTime_Destroy){
					ExplosionAndDestroy(1.0f);
					timer_Destroy = 0;
				}
			}
		}
		
		// Checked every frame, so return mode cannot be toggled off while fuel stays under 8.
		if(fuelForRocket < 8.0f){
			signal_ReturnToBase = 1;
		}		
		
		Quaternion angle = transform.rotation;
		
		if(Mathf.Abs(angle.x) != 0.0f || Mathf.Abs(angle.y) != 0.0f){
			eulerAngles.z = -0.05f;
		}
		
		if(signal_ReturnToBase == 0 && targetPlanet == 0){
			RocketController();	
		}

		
		// Realigns the velocity with the nose and eases speed toward 4; the blend factor is
		// deltaTime, about 1/60 of the gap per frame at 60 fps.
		if(signal_ReturnToBase == 1){
				m_rigidbody.velocity = Vector3.Lerp(transform.up * m_rigidbody.velocity.magnitude, transform.up * 4f, 1.0f * Time.deltaTime);				
		}

		// Every body's pull is applied each frame. Several crash checks may fire in the same
		// frame; the guard in ExplosionAndDestroy keeps that to one explosion.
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
