using UnityEngine;

public class Ctrl_TransportRocketGuidedToEarth_GR : MonoBehaviour {


	private Rigidbody m_rigidbody; 	// to control dynamics of rocket
	public Transform rocketRT;		// rocket transform
	public GameObject explosion;	// to create explosion effect at last
	public GameObject booster;		// to control booster
	public GameObject burningEffect;// burning effect of rocket
	public GameObject orbitSucess;	// to create effect of station on earth


/* point _left, point_right to check the angle of rocket with respect to sun - earth , based on this law rocket rotate its angle */
	public Transform pointLeft;
	public Transform pointRight; 

	private Transform sun;		/* to get position of sun*/
	private Transform mercury;	/* to get position of mercury*/
	private Transform venus;	/* to get position of venus*/
	private Transform earth;	/* to get position of earth*/
	private Transform moon;		/* to get position of moon*/
	private Transform mars;		/* to get position of mars*/
	private Transform jupiter;	/* to get position of jupiter*/
	private Transform saturn;	/* to get position of saturn*/
	private Transform uranus;	/* to get position of uranurs*/
	private Transform neptune;	/* to get position of neptune*/

	private Ctrl_Earth_GR earth2; 	/* to get pointer of earth script - earth status & gameobject */
	private Ctrl_Moon_GR moon2;   	/* to get pointer of moon script - moon status & gameobject */
	private Ctrl_Venus_GR venus2; 	/* to get pointer of venus script - venus status & gameobject */
	private Ctrl_Mars_GR mars2;   	/* to get pointer of mars script - mars status & gameobject */
	private Ctrl_Mercury_GR mercury2; 	/* to get pointer of mercury script - mercury status & gameobject */

	/* to see sound when rocket colliied  & destroyed */
	public AudioClip explosionSoundClip;	/* to get sound clip (audio file) from inspector */
	private AudioSource explosionSoundSource;	/* to play sound (audio file)*/

	/* to get pointer of several script - to check mission complete and some status value*/
	private MissionManager_GR missionManager;
	private Ctrl_SpaceCenter_GR spaceCenter;

	public int signal_ObjectDestroyed; 	/* to check rocket is destoryed */

	public float rocketForce;		/* to rocket force */
	public float fuelForRocket;		/* to fuel quantity */

	private float timer_Destroy;		/* to destroy rocket when fuel got 0 */
	private float waitingTime_Destroy;	

	public Rect rect_EdgeImage;	/* rectangle for edge image to see rocket status */
	private Texture image_TransportRocket;	/* real image which is playing into edge image* for transporting, this is actually alien rocket flying image */
	public  Texture image_TransportSpaceMarine; /* to get image from inspector - for transporting, this is actually alien rocket flying image */
	
	
	private float angleRandom;	/* to chage self rotation of rocket when it goes around - earth or moon*/
	public Vector3 pos_Rocket;	/* to chage rocket to set 2D image */
	public Texture image_CrosshairGreen; /* to get image from inspector - when alien is in range to get in our base, to change edge image to crosshair */

	private Rect rect_CrosshairImage;	/* rectangle image for crosshair */
	private float timer_Init;	/* to decrease speed rocket at first */
	private int signal_EnterOneTime = 1;	/* to enter only one time, to get next transport rocket */
	private float wait_Init = 1.5f;	/* to decrease speed rocket at first */
	
	void Start () 
	{
		m_rigidbody = gameObject.GetComponent<Rigidbody>();	/* for controling dynamics of rocket */
		// Only the starting speed is set here; Update replaces it every frame.
		m_rigidbody.velocity = transform.up * 5; // Rocket speed, set initial speed for rocket
		

		sun = GameObject.Find ("Sun_GR").GetComponent<Transform>();	/* get transform sun to get position of sun*/
		mercury = GameObject.Find ("Mercury_GR").GetComponent<Transform>();	/* get transform mercury to get position of mercury*/
		venus = GameObject.Find ("Venus_GR").GetComponent<Transform>();	/* get transform venus to get position of venus*/
		earth = GameObject.Find ("Earth_GR").GetComponent<Transform>();	/* get transform earth to get position of earth*/
		moon = GameObject.Find ("Moon_GR").GetComponent<Transform>();	/* get transform moon to get position of moon*/
		mars = GameObject.Find ("Mars_GR").GetComponent<Transform>();	/* get transform mars to get position of mars*/
		jupiter = GameObject.Find ("Jupiter_GR").GetComponent<Transform>();	/* get transform jupiter to get position of jupiter*/
		saturn = GameObject.Find ("Saturn_GR").GetComponent<Transform>();	/* get transform saturn to get position of saturn*/
		uranus = GameObject.Find ("Uranus_GR").GetComponent<Transform>();	/* get transform uranus to get position of uranurs*/
		neptune = GameObject.Find ("Neptune_GR").GetComponent<Transform>();	/* get transform neptune to get position of neptune*/


		earth2 = GameObject.Find ("Earth_GR").GetComponent<Ctrl_Earth_GR>();	/* to get Ctrl_Earth component*/
		moon2 = GameObject.Find ("Moon_GR").GetComponent<Ctrl_Moon_GR>();	/* to get Ctrl_Moon component*/
		venus2 = GameObject.Find ("Venus_GR").GetComponent<Ctrl_Venus_GR>();	/* to get Ctrl_Venus component*/
		mars2 = GameObject.Find ("Mars_GR").GetComponent<Ctrl_Mars_GR>();	/* to get Ctrl_Mars component*/
		mercury2 = GameObject.Find ("Mercury_GR").GetComponent<Ctrl_Mercury_GR>();	/* to get Ctrl_Mercury component*/

		missionManager = GameObject.Find ("MissionManager_GR").GetComponent<MissionManager_GR>();	/* to get MissionManager Script component*/
		spaceCenter = GameObject.Find ("SpaceCenter_GR").GetComponent<Ctrl_SpaceCenter_GR>();	/* to get SpaceCenter Script component*/
		explosionSoundSource = gameObject.AddComponent<AudioSource>();
		explosionSoundSource.clip = explosionSoundClip;
		explosionSoundSource.volume = 1;

		signal_ObjectDestroyed = 0; // it make sure object destroyed is 0
		// A per-rocket turn rate used when steering toward earth, fixed for the rocket's whole
		// life.
		angleRandom = Random.Range (0.8f, 1.5f);
		
		rocketForce = 2;
		fuelForRocket = 90;

		timer_Destroy = 0;
		waitingTime_Destroy = 5;

		booster.SetActive (false);
		burningEffect.SetActive (false);

	}


	void OnGUI() {
		/* to change position from world to screen */
		pos_Rocket = Camera.main.WorldToScreenPoint(transform.position);

		/* to set font size the label position & name of rocket with this script comments */
		string nameEnemyObject = "Return To Base";
		GUIStyle Info = new GUIStyle();
		Info.richText = true;
		Info.fontSize = Screen.height / 60;
		Info.fontStyle = FontStyle.Bold;
		Info.normal.textColor = Color.white;

		/* this object label "return to base" . when the mission complete, you can go back to home because the mission notice is on .
		 * while doing the mission, however, button back to home is off and no rocket | Player never will get home without finishing mission
		 */
		if(signal_ObjectDestroyed == 0 && missionManager.missionEnded == 0){
			// The label is drawn at the rocket's screen point. The y value is flipped because
			// WorldToScreenPoint puts its origin at the bottom of the screen, while GUI puts its
			// origin at the top.
			GUI.Label(new Rect(pos_Rocket.x , Screen.height - pos_Rocket.y ,Screen.height/15,Screen.height/15),  nameEnemyObject, Info);
		}


		/* to load real image (texture 2d) alien rocket image. set image_TransportSpaceMarine = image_Transportrocket which will be played in edge_image*/
		image_TransportRocket = image_TransportSpaceMarine;

		/* when mission is not complete and rocket is not destroyed and not colonywar, edge image rocket is played after this. but when colony war on,
		 * to play corsshair image
		 */
		if(signal_ObjectDestroyed == 0 && missionManager.missionEnded == 0 && spaceCenter.colonyWarOn == 0){
			/* when rocket is outside, edge image will be played and follow the rocket based on angle of normal line between center(x,y) and rocket(x,y)
			 * and x = 0 && y = height / (g/a) , x = width && y = height(g/a), y = 0 ** x(g/a), y = height && x = width (g/a)
			 * 
			 */
			if (pos_Rocket.x < 0 | pos_Rocket.x > Screen.width - Screen.height / 20 | pos_Rocket.y < Screen.height / 20 | pos_Rocket.y > Screen.height)
			{
				/* edge image is on , because alien is outisde of user's screen */
				
				/* if when it goes check it goes to left side or not */
				if (pos_Rocket.x < 0)
				{
					pos_Rocket.x = 0;
					// This slope formula divides by the rocket's x offset from the screen centre.
					// The top and bottom cases divide by the y offset instead, so a point level
					// with the centre gives an infinite or NaN position there. The later checks
					// can overwrite a value set here when the rocket is beyond a corner.
					pos_Rocket.y = ((Camera.main.WorldToScreenPoint(transform.position).y - Screen.height / 2) /
					                (Camera.main.WorldToScreenPoint(transform.position).x - Screen.width / 2) 
					                * -(Screen.width / 2)) + Screen.height / 2 + Screen.height / 20;
				}

				/* if when it goes check it goes to right side or not */
				if (pos_Rocket.x > Screen.width - Screen.height / 20)
				{
					pos_Rocket.x = Screen.width - Screen.height / 20;
					pos_Rocket.y = (Camera.main.WorldToScreenPoint(transform.position).y - Screen.height / 2)
						/ (Camera.main.WorldToScreenPoint(transform.position).x - Screen.width / 2)
							* (Screen.width - Screen.width / 2) + Screen.height / 2 + Screen.height / 20;
				}

				/* if when it goes check it goes to top or not */
				if (pos_Rocket.y < Screen.height / 20)
				{
					pos_Rocket.y = Screen.height / 20;
					pos_Rocket.x = (Camera.main.WorldToScreenPoint(transform.position).x - Screen.width / 2)
						/ (Camera.main.WorldToScreenPoint(transform.position).y - Screen.height / 2)
							* (Screen.height / 20 - Screen.height / 2) + Screen.width / 2 - Screen.height / 20;
				}
				
				/* if when it goes check it goes to bottom or not */
				if (pos_Rocket.y > Screen.height)
				{
					pos_Rocket.y = Screen.height;
					
					pos_Rocket.x = (Camera.main.WorldToScreenPoint(transform.position).x - Screen.width / 2)
						/ (Camera.main.WorldToScreenPoint(transform.position).y - Screen.height / 2)
							* (Screen.height - Screen.height / 2) + Screen.width / 2 - Screen.height / 20;

					// Only the bottom case clamps x back onto the screen. The top case can still
					// leave the icon beyond a side edge.
					if (pos_Rocket.x < 0)
					{
						pos_Rocket.x = 0;
					}

					if (pos_Rocket.x > Screen.width - Screen.height / 20)
					{
						pos_Rocket.x = Screen.width - Screen.height / 20;
					}
				}

				/* edge image with alien rocket image flying */
				rect_EdgeImage = new Rect(pos_Rocket.x, Screen.height - pos_Rocket.y,
				                          Screen.height / 20, Screen.height / 20);


				/* if alien is out of the screen(x,y), edge image is played - but if alien rocket is destroyed, no edge image to next transport rocket */
				/* if fuel is 0, alien rocket is gone - no edge image play */
				if(fuelForRocket > 0.1){
					GUI.DrawTexture(rect_EdgeImage, image_TransportRocket, ScaleMode.StretchToFill , true, 0);
				}

			}

			/* this is the condition, when alien is in the screen(x,y) check (x,y) and (x,y) is in the screen or not */
			else{
				
				/*crosshair is on , because alien is in the screen*/
				rect_CrosshairImage = new Rect(pos_Rocket.x - Screen.height / 50,
				                               Screen.height - pos_Rocket.y - Screen.height / 50, Screen.height / 25, Screen.height / 25);
				
				GUI.DrawTexture(rect_CrosshairImage,image_CrosshairGreen, ScaleMode.StretchToFill, true, 0);
			}
		}
		

	}




	/* this is the function, when rocket is destroyed - explosion is created - destroyed */
	public void ExplosionAndDestroy(float deathTime){
		explosionSoundSource.Play();
		Instantiate(explosion, transform.position, transform.rotation);
		signal_ObjectDestroyed = 1;
		Destroy(gameObject, deathTime);
	}

	/* this is the function, when rocket is successfully to get job to bring space marine, instantiate station */
	public void DestroyBySucess(){
		// Creates a station effect and removes the rocket without counting a delivery. Only
		// GravityEarth increments numTransporter.
		Instantiate(orbitSucess, transform.position, transform.rotation);
		Destroy(gameObject, 0.01f);
	}


	/* gravity of sun - between sun and rocket - this is for all of planets */
	public void GravitySun(){

		// Inside 12.4 units the pull is 180·(sun − rocket)/d². The vector is not normalised, so
		// the force falls off as 1/d: at d = 6 it is 180·6/36 = 30. Inside 5.4 units an extra
		// 50·d/d² is added on top.
		if(Vector3.Distance(rocketRT.position, sun.position) < 12.4f ){
			/* comment for coding : sun position - the rocket position, scaled and divided by the squared distance */
			m_rigidbody.AddForce((sun.position - transform.position) * 180
			                     / (Vector3.Distance(rocketRT.position, sun.position) *
			   Vector3.Distance(rocketRT.position, sun.position)));

			/* when rocket arrives sun, rocket will describe elipsis then send to back earth comment for coding : we decided point of left and right with respect to sun and earth
			 * then we rotate self rotation of rocket towards into earth.
			 */
			burningEffect.SetActive(true);
			// Fuel is topped up only while it is below 15, by 0.5 per frame, so the sun can refuel
			// a rocket to just over 15 but never back to the starting 90.
			if(fuelForRocket < 15){
				fuelForRocket += 0.5f;
			}
			if(Vector3.Distance(rocketRT.position, sun.position) < 5.4f){
				m_rigidbody.AddForce((sun.position - transform.position) * 50
				                     / (Vector3.Distance(rocketRT.position, sun.position) *
				   Vector3.Distance(rocketRT.position, sun.position)));
			}
			
			
			// Comparing the sun's distance to the two side markers tells which side of the nose
			// the sun is on. The rocket then turns 2.1 degrees per frame toward the side of the
			// nearer marker, and each turn costs 0.01 fuel. When both distances are exactly equal,
			// neither branch runs.
			if(Vector3.Distance(sun.position, pointLeft.position) > Vector3.Distance(sun.position, pointRight.position)){
				fuelForRocket -= 0.01f;
				transform.Rotate(0, 0, 2.1f);
			}
			
			/* comment for coding : reverse case to check with respect to sun and earth pointer left and point right and rotate surface of rocket towards earth */
			if(Vector3.Distance(sun.position, pointLeft.position) < Vector3.Distance(sun.position, pointRight.position)){
				fuelForRocket -= 0.01f;
				transform.Rotate(0, 0, -2.1f);
			}
			
		}

		else{
			burningEffect.SetActive(false);
		}
		
		/* when rocket is too close to sun, then explode the rocket */
		if(Vector3.Distance(rocketRT.position, sun.position) <= 4.2f){
			// This runs every frame while the rocket is within 4.2 units of the sun, so
			// ExplosionAndDestroy can be called several times before the object is gone, with a
			// new explosion effect and a new sound each time.
			ExplosionAndDestroy(2);
		}

	}



	/* gravity of mercury - between mercury and rocket - this is for all of planets */
	public void GravityMercury(){
		
		/* for gravity, when rocket is approaching mercury, the distance vecotr(mercury - rocket position) is within range - if the direction vector is closer,
		 * more gravity. */
			if(Vector3.Distance(rocketRT.position, mercury.position) < 8.4f){
				m_rigidbody.AddForce((mercury.position - transform.position) * 50
				                     / (Vector3.Distance(rocketRT.position, mercury.position) *
				   Vector3.Distance(rocketRT.position, mercury.position)));
		}
			
			/* when rocket is too close to mercury, then explode the rocket */
			if(Vector3.Distance(rocketRT.position, mercury.position) <= 0.25f){
				ExplosionAndDestroy(2);
			}
	}


	/* gravity of venus - between venus and rocket - this is for all of planets */
	public void GravityVenus(){

		/* for gravity, when rocket is approaching venus, the distance vecotr(venus - rocket position) is within range - if the direction vector is closer,
		 * more gravity. */
		if(Vector3.Distance(rocketRT.position, venus.position) < 5.0f){
				m_rigidbody.AddForce((venus.position - transform.position) * 150
				                     / (Vector3.Distance(rocketRT.position, venus.position) *
				   Vector3.Distance(rocketRT.position, venus.position)));
		}
			
			/* when rocket is too close to venus, then explode the rocket */
			if(Vector3.Distance(rocketRT.position, venus.position) <= 0.35f){
				ExplosionAndDestroy(2);
			}
	}


	/* gravity of earth - between earth and rocket - this is for all of planets */
	public void GravityEarth(){

		/* for gravity, when rocket is approaching earth, the distance vecotr(earth - rocket position) is within range - if the direction vector is closer,
		 * more gravity. */
		if(Vector3.Distance(rocketRT.position, earth.position) < 8.4f){
			// Earth's pull (×3) is much weaker than the other bodies', and inside 8.4 units a
			// constant forward thrust of 5 is added. Both are cancelled by the velocity reset in
			// the next Update.
			m_rigidbody.AddForce((earth.position - transform.position) * 3
			                     / (Vector3.Distance(rocketRT.position, earth.position) *
			   Vector3.Distance(rocketRT.position, earth.position)));
			m_rigidbody.AddForce(transform.up * 5);
		}

		/* when rocket arrives earth, rocket will describe elipsis then fly to back to fire into earth comment for coding : 
		 * we decided point of left and right with respect to sun and earth then we rotate self rotation of rocket towards into earth.
		 */

		if(Vector3.Distance(earth.position, pointLeft.position) > Vector3.Distance(earth.position, pointRight.position)){
			fuelForRocket -= 0.01f;
			transform.Rotate(0, 0, -angleRandom);
		}
		
		/* comment for coding : reverse case to check with respect to sun and earth pointer left and point right and rotate surface of rocket towards earth */
		if(Vector3.Distance(earth.position, pointLeft.position) < Vector3.Distance(earth.position, pointRight.position)){
			fuelForRocket -= 0.01f;
			transform.Rotate(0, 0, angleRandom);
		}
		
			
			/* when rocket closes to earth, to be like just landing surface with earth. once rocket get into orbit, station will be made. */
			if(Vector3.Distance(rocketRT.position, earth.position) <= 0.4f){
				
				if(signal_EnterOneTime == 1){
					Instantiate(orbitSucess, transform.position, transform.rotation);
					spaceCenter.numTransporter ++;
					signal_EnterOneTime = 0;
				}
				
				Destroy(gameObject, 0.1f);
			}
	}


	/* gravity of moon - between moon and rocket - this is for all of planets */
	public void GravityMoon(){

		/* for gravity, when rocket is approaching moon, the distance vecotr(moon - rocket position) is within range - if the direction vector is closer,
		 * more gravity. */
			if(Vector3.Distance(rocketRT.position, moon.position) < 6){
				m_rigidbody.AddForce((moon.position - transform.position) * 80
				                     / (Vector3.Distance(rocketRT.position, moon.position) *
				   Vector3.Distance(rocketRT.position, moon.position)));
			}

		if(Vector3.Distance(rocketRT.position, moon.position) <= 0.5f){
			ExplosionAndDestroy(2);
		}

	}


	/* gravity of mars - between mars and rocket - this is for all of planets */
	public void GravityMars(){
		
		/* for gravity, when rocket is approaching mars, the distance vecotr(mars - rocket position) is within range - if the direction vector is closer,
		 * more gravity. */
		if(Vector3.Distance(rocketRT.position, mars.position) < 8.54f){
				m_rigidbody.AddForce((mars.position - transform.position) * 150
				                     / (Vector3.Distance(rocketRT.position, mars.position) *
				   Vector3.Distance(rocketRT.position, mars.position)));
		}
			
			/* when rocket is too close to mars, then explode the rocket */
			if(Vector3.Distance(rocketRT.position, mars.position) <= 0.38f){
				ExplosionAndDestroy(2);
			}
	}



	/* gravity of jupiter - between jupiter and rocket - this is for all of planets */
	public void GravityJupiter(){
		
		/* for gravity, when rocket is approaching jupiter, the distance vecotr(jupiter - rocket position) is within range - if the direction vector is closer,
		 * more gravity. */
		if(Vector3.Distance(rocketRT.position, jupiter.position) < 15.4f){
				m_rigidbody.AddForce((jupiter.position - transform.position) * 200
				                     / (Vector3.Distance(rocketRT.position, jupiter.position) *
				   Vector3.Distance(rocketRT.position, jupiter.position)));
		}
			
			/* when rocket is too close to jupiter, then explode the rocket */
			if(Vector3.Distance(rocketRT.position, jupiter.position) <= 5){
				ExplosionAndDestroy(1);
			}
	}

	
	/* gravity of saturn - between saturn and rocket - this is for all of planets */
	public void GravitySaturn(){
		
		/* for gravity, when rocket is approaching saturn, the distance vecotr(saturn - rocket position) is within range - if the direction vector is closer,
		 * more gravity. */
		if(Vector3.Distance(rocketRT.position, saturn.position) < 15.4f){
				m_rigidbody.AddForce((saturn.position - transform.position) * 150
				                     / (Vector3.Distance(rocketRT.position, saturn.position) *
				   Vector3.Distance(rocketRT.position, saturn.position)));
		}
			
			/* when rocket is too close to saturn, then explode the rocket */
			if(Vector3.Distance(rocketRT.position, saturn.position) <= 4){
				ExplosionAndDestroy(1);
			}
	}

	
	/* gravity of uranus - between uranus and rocket - this is for all of planets */
	public void GravityUranus(){
		
		/* for gravity, when rocket is approaching uranus, the distance vecotr(uranus - rocket position) is within range - if the direction vector is closer,
		 * more gravity. */
		if(Vector3.Distance(rocketRT.position, uranus.position) < 10.4f){
				m_rigidbody.AddForce((uranus.position - transform.position) * 100
				                     / (Vector3.Distance(rocketRT.position, uranus.position) *
				   Vector3.Distance(rocketRT.position, uranus.position)));
		}
			
			/* when rocket is too close to uranus, then explode the rocket */
			if(Vector3.Distance(rocketRT.position, uranus.position) <= 2){
				ExplosionAndDestroy(1);
			}
	}

	
	/* gravity of neptune - between neptune and rocket - this is for all of planets */
	public void GravityNeptune(){
		
		/* for gravity, when rocket is approaching neptune, the distance vecotr(neptune - rocket position) is within range - if the direction vector is closer,
		 * more gravity. */
		if(Vector3.Distance(rocketRT.position, neptune.position) < 10.4f){
				m_rigidbody.AddForce((neptune.position - transform.position) * 100
				                     / (Vector3.Distance(rocketRT.position, neptune.position) *
				   Vector3.Distance(rocketRT.position, neptune.position)));
		}
			
			/* when rocket is too close to neptune, then explode the rocket */
			if(Vector3.Distance(rocketRT.position, neptune.position) <= 2){
				ExplosionAndDestroy(1);
			}
	}


	/* this is for when rocket collides with other objects */
	void OnTriggerEnter(Collider other) {
		// Colliding with a hostile tagged object adds 5 to earth2.numSDF_EAR and explodes the
		// rocket. Army tags only destroy the rocket while that world's signal_IsRebel is 1.
		if(other.gameObject.tag == "Asteroid" || other.gameObject.tag == "SpaceMine" || other.gameObject.tag == "Alien" || other.gameObject.tag == "Enemy"){
			earth2.numSDF_EAR += 5;
			ExplosionAndDestroy(2);
		}


		if(moon2.signal_IsRebel == 1 && other.gameObject.tag == "MoonArmy"){
			ExplosionAndDestroy(2);
		}


		if(venus2.signal_IsRebel == 1 && other.gameObject.tag == "VenusArmy"){
			ExplosionAndDestroy(2);
		}


		if(mars2.signal_IsRebel == 1 && other.gameObject.tag == "MarsArmy"){
			ExplosionAndDestroy(2);
		}


		if(mercury2.signal_IsRebel == 1 && other.gameObject.tag == "MercuryArmy"){
			ExplosionAndDestroy(2);
		}

	}
	



	// Update is called once per frame
	void Update () {

		timer_Init += Time.deltaTime;
		
		if(timer_Init < wait_Init){
			// Velocity is overwritten every frame, so any speed gained from the gravity forces
			// added later in this frame survives only until the next Update; the forces in
			// practice bend the heading, not the speed. For the first 1.5 seconds the speed is 3
			// with the booster hidden, after that 5 with the booster shown.
			m_rigidbody.velocity = transform.up * 3; 	// Rocket speed, set initial speed for rocket
			booster.SetActive(false);
		}
		
		else{
			m_rigidbody.velocity = transform.up * 5; 	// Rocket speed, set initial speed for rocket
			booster.SetActive(true);
		}

		/* setting rocket real position because of  2d screen */
		rocketRT.position = transform.position;


		
		/* when rocket is far distance over neptune, rocket will be exploded - signal_objectDestroyed ... %%%comment for coding%%%
		 * signal_objectDestroyed == 0 is used because can not call multiple time 
		 */
		if(signal_ObjectDestroyed == 0 && Vector3.Distance(rocketRT.position, sun.position) >= Vector3.Distance(neptune.position, sun.position) * 1.3f){
			ExplosionAndDestroy(2);
		}
		
		/* vector3 position 2d image z value. */
		Vector3 pos1 = transform.position;
		
		/* vector3 position 2d image z value. */
		if(signal_ObjectDestroyed == 1){
			// After destruction is requested the object stays alive for up to two seconds, so it
			// is pushed to z = 2000 to hide it from view during that wait.
			pos1.z = 2000;
			transform.position = pos1;
		}
		
		/* check 2d image z value is correctly assigned or not */
		else{
			if(signal_ObjectDestroyed == 0){
				// This only changes the local copy, which is never written back to the transform
				// in this branch, so it has no effect on the rocket's position.
				pos1.z = -0.05f;
			}
		}
		
		/* when fuel of rocket is 0, to destroy */
		if(signal_ObjectDestroyed == 0 && fuelForRocket <= 0){
			// Running out of fuel does not explode the rocket at once: there is a 5 second grace
			// period, and it only counts while fuel stays at or below zero. Refuelling near the
			// sun does not reset a timer that has already started.
			timer_Destroy += Time.deltaTime;
			if(timer_Destroy > waitingTime_Destroy){
				ExplosionAndDestroy(1);
				timer_Destroy = 0;
			}
		}
		
			// This depth value is also only set on the local copy and is never applied.
			Quaternion quater1 = transform.rotation;
			/* set z direction value depth for 2d image effect */
			if(Mathf.Abs(quater1.x) != 0.0f || Mathf.Abs(quater1.y) != 0.0f){
				pos1.z = -0.05f;
			}
		
			
			/* to see of each planets, when distance is closer(threshold per distance), planet have own gravity per (distance) */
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
