/*
 * Drives one alien droid. Each frame it copies the shared target index from AlienManager_GR and
 * fires bolts when any of three forward rays sees a hostile or planet tag. It then turns toward
 * the chosen body, sets its speed along its up axis and adds gravity pulls from the Sun and every
 * planet. OnGUI draws a crosshair, or an edge marker when the droid is off screen. Hostile
 * triggers cost hit points, and at zero, or when it drifts too far out, it explodes, lowers the
 * manager's alien count and destroys itself.
 */
using UnityEngine;

public class Ctrl_AlienDroid_GR : MonoBehaviour {
	
	private Rigidbody m_rigidbody;
	
	/// <summary>
	/// Overwritten each frame from alienManager.commandingTarget. 0 to 8 select Earth, Moon, Venus,
	/// Mercury, Mars, Jupiter, Saturn, Uranus and Neptune, and 9 steers relative to Earth with the
	/// turn reversed. Other values leave heading and velocity unchanged.
	/// </summary>
	public int signal_AttackDestination = -1;
	/// <summary>
	/// Seven hostile trigger contacts bring this to zero.
	/// </summary>
	private float hp_Alien = 7f;
	
	public GameObject explosion;
	public GameObject alienboltGreen;
	public GameObject alienboltOrange;
	public Transform pointLeft;
	public Transform pointRight;
	public Transform	pointW1;
	public Transform	pointW2;
	public Transform	pointW3;
	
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
	
	public  AudioClip explosionSoundClip;
	private AudioSource explosionSoundSource;
	
	public  AudioClip alienSoundClip;
	private AudioSource alienSoundSource;

	/// <summary>
	/// 1 after destruction: it hides the GUI marker, parks the droid at z 500 and blocks the
	/// far-distance check.
	/// </summary>
	public int signal_ObjectDestroyed;

	private MissionManager_GR missionManager;
	private Ctrl_SpaceCenter_GR spaceCenter;
	private AlienManager_GR alienManager;

	private Vector2	pos_Alien;
	public Texture image_AlienDroid;
	public Texture image_CrosshairRed;
	private Rect rect_CrosshairImage;
	private Rect rect_EdgeImage;
	
	public int signal_IamDetected;
	
	private float randVelocity;
	private float randAngle;
	
	private int signal_ReadyAttack = 1;
	private float waitReady = 0.5f; 
	private float distanceEarthToMoon;

	private GUIStyle styleforlabel;
	
	private float timeReady;

	// Use this for initialization
	void Start () {
		
		m_rigidbody = GetComponent<Rigidbody>();
		
		// This is only an initial push; each Update with a target index of 0 to 9 reassigns
		// velocity.
		m_rigidbody.velocity = transform.up * 5f;

		missionManager = GameObject.Find("MissionManager_GR").GetComponent<MissionManager_GR>();
		spaceCenter = GameObject.Find("SpaceCenter_GR").GetComponent<Ctrl_SpaceCenter_GR>();
		alienManager = GameObject.Find("Alien_Manager_GR").GetComponent<AlienManager_GR>();
		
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

		distanceEarthToMoon = Vector3.Distance(earth.position, moon.position);

		explosionSoundSource = gameObject.AddComponent<AudioSource>();
		explosionSoundSource.clip =  explosionSoundClip;
		
		alienSoundSource = gameObject.AddComponent<AudioSource>();
		alienSoundSource.clip =  alienSoundClip;
		alienSoundSource.Play();
		alienSoundSource.loop = true;
		alienSoundSource.volume = 0.03f;

		signal_ObjectDestroyed = 0;
		signal_IamDetected = 1;	

		// Integer Random.Range excludes the upper bound, so speed is 3 to 7 units per second.
		randVelocity = Random.Range(3, 8);
		// Per-frame turn of 0.5, 0.6 or 0.7 degrees, fixed for this droid.
		randAngle = Random.Range(5, 8) * 0.1f;
		
		spaceCenter.signal_AlienInvasion = 1;
		
		Init_GUI();
	}

	private void Init_GUI()
	{
		styleforlabel = new GUIStyle();
		styleforlabel.richText = true;
		// Font size scales with screen height, e.g. 18 on a 1080-pixel screen.
		styleforlabel.fontSize = Screen.height/60;
		styleforlabel.fontStyle = FontStyle.BoldAndItalic;
		styleforlabel.normal.textColor = Color.red;
	}

	void OnGUI(){

		// Screen points have y measured from the bottom, hence Screen.height minus y in every GUI
		// rect below.
		pos_Alien = (Vector2)Camera.main.WorldToScreenPoint(transform.position); 

		if(signal_ObjectDestroyed == 0 && missionManager.missionEnded == 0 && spaceCenter.colonyWarOn == 0)
		{
			// Off-screen case: the marker goes on the border where the line from the screen centre
			// toward the droid crosses it.
			if(pos_Alien.x<0 || pos_Alien.x>Screen.width || pos_Alien.y<0 || pos_Alien.y>Screen.height)
			{
				if(pos_Alien.x < 0){
					pos_Alien.x = 0;
					// The slope of the centre-to-droid line times the half width gives that line's
					// height at the left edge. One icon height, Screen.height/20, is then added.
					pos_Alien.y = (Camera.main.WorldToScreenPoint(transform.position).y - Screen.height/2) / (Camera.main.WorldToScreenPoint(transform.position).x - Screen.width/2) * -(Screen.width/2) + Screen.height/2 + Screen.height/20;
				}
				if(pos_Alien.x > Screen.width-Screen.height/20){
					pos_Alien.x = Screen.width-Screen.height/20;
					pos_Alien.y = (Camera.main.WorldToScreenPoint(transform.position).y - Screen.height/2) / (Camera.main.WorldToScreenPoint(transform.position).x - Screen.width/2) * (Screen.width-Screen.width/2) + Screen.height/2 + Screen.height/20;
				}
				if(pos_Alien.y < Screen.height/20){
					pos_Alien.y = Screen.height/20;
					pos_Alien.x = (Camera.main.WorldToScreenPoint(transform.position).x - Screen.width/2) / (Camera.main.WorldToScreenPoint(transform.position).y - Screen.height/2) * (Screen.height/20-Screen.height/2) + Screen.width/2 - Screen.height/20;
				}
				if(pos_Alien.y > Screen.height){
					pos_Alien.y = Screen.height;
					pos_Alien.x = (Camera.main.WorldToScreenPoint(transform.position).x - Screen.width/2) / (Camera.main.WorldToScreenPoint(transform.position).y - Screen.height/2) * (Screen.height-Screen.height/2) + Screen.width/2 - Screen.height/20;
					// Only the bottom-edge branch clamps x afterwards, keeping the marker within
					// the width when the line meets that edge far to one side.
					if(pos_Alien.x < 0){
						pos_Alien.x = 0;
					}
					if(pos_Alien.x > Screen.width-Screen.height/20){
						pos_Alien.x = Screen.width-Screen.height/20;
					}
				}

				// Square icon Screen.height/20 wide, 54 pixels on a 1080-pixel screen.
				rect_EdgeImage = new Rect(pos_Alien.x, Screen.height - pos_Alien.y, Screen.height/20, Screen.height/20);
			
				GUI.DrawTexture(rect_EdgeImage, image_AlienDroid);
			}
			
			else
			{
				// The crosshair is Screen.height/25 square and shifted up and left by
				// Screen.height/50, about half its size, so it sits roughly centred: 43 and 21
				// pixels at a height of 1080.
				rect_CrosshairImage = new Rect(pos_Alien.x-Screen.height/50, Screen.height - pos_Alien.y-Screen.height/50, Screen.height/25, Screen.height/25);
				GUI.DrawTexture(rect_CrosshairImage, image_CrosshairRed);
				GUI.Label(new Rect(pos_Alien.x, Screen.height - pos_Alien.y, Screen.height/15, Screen.height/15), "Alien", styleforlabel);
			}			
		}
	}
	
	/// <summary>
	/// Each call plays the explosion sound if it is idle and spawns an explosion. Only destroy == 1
	/// also sets the destroyed flag, lowers numTotalAlien without going below zero, and removes the
	/// object 0.1 seconds later.
	/// </summary>
	public void ExplosionAndDestroy_Signal(int destroy){
		
		if(!explosionSoundSource.isPlaying){
			explosionSoundSource.Play();
		}
		
		Instantiate(explosion,transform.position,transform.rotation);
		
		if(destroy == 1){
			signal_ObjectDestroyed = 1;
			
			
			if(alienManager.numTotalAlien > 0) {
				alienManager.numTotalAlien--;
			}
			
			Destroy(gameObject,0.1f);
		}
	}
	
	public void GravitySun(){
		
		if(Vector3.Distance(transform.position, sun.position) < 200f)
		{
			// The vector toward the Sun has length d, so dividing by d squared leaves a pull of
			// 50/d, 0.5 at 100 units. Other bodies use the same form with their own strength and
			// range, except Earth.
			m_rigidbody.AddForce((sun.position - transform.position) * 50f/(Vector3.Distance(transform.position, sun.position) * Vector3.Distance(transform.position, sun.position)));
		}
		
		if(Vector3.Distance(transform.position, sun.position) <= 5f)
		{
		}
	}
	
	public void GravityMercury(){
		
		if(Vector3.Distance(transform.position, mercury.position) < 15.4f)
		{
			m_rigidbody.AddForce((mercury.position - transform.position) * 20f/(Vector3.Distance(transform.position, mercury.position) * Vector3.Distance(transform.position, mercury.position))) ;
		}
		
		// Within 0.25 units of an activated Mercury this raises the space center's Mercury
		// warning; each other planet does the same with its own radius.
		if(Vector3.Distance(transform.position, mercury.position) <= 0.25f && spaceCenter.signal_isActivatedMercury == 1)
		{
			spaceCenter.signal_WarningOnMercury = 1;
		}
	}
	
	public void GravityVenus(){
		
		if(Vector3.Distance(transform.position, venus.position) < 12.4f)
		{
			m_rigidbody.AddForce((venus.position - transform.position) * 150f/(Vector3.Distance(transform.position, venus.position) * Vector3.Distance(transform.position, venus.position)));
		}
		
		if(Vector3.Distance(transform.position, venus.position) <= 0.35f && spaceCenter.signal_isActivatedVenus == 1)
		{
			spaceCenter.signal_WarningOnVenus = 1;
		}
	}
	
	public void GravityEarth(){
		
		if(Vector3.Distance(transform.position, earth.position) < 10f)
		{
			var ctrl_earth = earth.GetComponent<Ctrl_Earth_GR>();
			
			// The vector is divided by d only once, so the pull keeps a size of 50 anywhere inside
			// 10 units: at d 5, length 5 times 50 over 5 is 50.
			m_rigidbody.AddForce((earth.position - transform.position) * 50f/ Vector3.Distance(transform.position, earth.position));
			
			// Set again on every frame the droid stays within 10 units of Earth.
			ctrl_earth.earthAttacked = 1;
		}
		
		if(Vector3.Distance(transform.position, earth.position) <= 0.4f)
		{	
		}
	}
	
	public void GravityMoon(){
		
		if(Vector3.Distance(transform.position, moon.position) < 6.4f)
		{
			m_rigidbody.AddForce((moon.position - transform.position) * 80f/(Vector3.Distance(transform.position, moon.position) * Vector3.Distance(transform.position, moon.position)));
		}
		
		if(Vector3.Distance(transform.position, moon.position) <= 0.25f && spaceCenter.signal_isActivatedMoon == 1)
		{
			spaceCenter.signal_WarningOnMoon = 1;
		}
	}
	
	public void GravityMars(){
		
		if(Vector3.Distance(transform.position, mars.position) < 12.54f)
		{
			m_rigidbody.AddForce((mars.position - transform.position) * 150f/(Vector3.Distance(transform.position, mars.position) * Vector3.Distance(transform.position, mars.position)));
		}
		
		if(Vector3.Distance(transform.position, mars.position) <= 0.5f && spaceCenter.signal_isActivatedMars == 1)
		{
			spaceCenter.signal_WarningOnMars = 1;
		}
	}
	
	public void GravityJupiter(){
		if(Vector3.Distance(transform.position, jupiter.position) < 20.4f)
		{
			m_rigidbody.AddForce((jupiter.position - transform.position) * 200f/(Vector3.Distance(transform.position, jupiter.position) * Vector3.Distance(transform.position, jupiter.position)));
		}
		
		if(Vector3.Distance(transform.position, jupiter.position) <= 5f && spaceCenter.signal_isActivatedJupiter == 1)
		{
			spaceCenter.signal_WarningOnJupiter = 1;
		}
	}
	
	public void GravitySaturn(){
		
		if(Vector3.Distance(transform.position, saturn.position) < 15.4f)
		{
			m_rigidbody.AddForce((saturn.position - transform.position) * 150f/(Vector3.Distance(transform.position, saturn.position) * Vector3.Distance(transform.position, saturn.position)));
		}
		
		if(Vector3.Distance(transform.position, saturn.position) <= 4.8f && spaceCenter.signal_isActivatedSaturn == 1)
		{
			spaceCenter.signal_WarningOnSaturn = 1;
		}
	}
	
	public void GravityUranus(){
		
		if(Vector3.Distance(transform.position, uranus.position) < 10.4f)
		{
			m_rigidbody.AddForce((uranus.position - transform.position) * 100f/(Vector3.Distance(transform.position, uranus.position) * Vector3.Distance(transform.position, uranus.position)));	
		}
		
		if(Vector3.Distance(transform.position, uranus.position) <= 2f && spaceCenter.signal_isActivatedUranus == 1)
		{
			spaceCenter.signal_WarningOnUranus = 1;
		}
	}
	
	public void GravityNeptune(){
		
		if(Vector3.Distance(transform.position, neptune.position) < 10.4f)
		{
			m_rigidbody.AddForce((neptune.position - transform.position) * 100f/(Vector3.Distance(transform.position, neptune.position) * Vector3.Distance(transform.position, neptune.position)));	
		}
		
		if(Vector3.Distance(transform.position, neptune.position) <= 2f && spaceCenter.signal_isActivatedNeptune == 1)
		{
			spaceCenter.signal_WarningOnNeptune = 1;
		}
	}		 
	
	void OnTriggerEnter (Collider other) {
		
		if(other.gameObject.tag == "Rocket" || other.gameObject.tag == "SpaceMine" || other.gameObject.tag == "Enemy" || other.gameObject.tag == "MoonArmy" 
		   || other.gameObject.tag == "VenusArmy" || other.gameObject.tag == "MarsArmy" || other.gameObject.tag == "MercuryArmy")
		{
			hp_Alien -= 1f;
			if(hp_Alien <= 0){
				ExplosionAndDestroy_Signal(1);
			}
		}
		
		// Army tags appear in both lists, so an army contact costs a hit point and also spawns an
		// extra explosion.
		if(other.gameObject.tag == "Earth" || other.gameObject.tag == "Satellite" || other.gameObject.tag == "Planet"
		   || other.gameObject.tag == "Planet" || other.gameObject.tag == "Venus" || other.gameObject.tag == "Moon" || other.gameObject.tag == "Mars" || other.gameObject.tag == "Mercury"
		   || other.gameObject.tag == "VenusArmy" || other.gameObject.tag == "MoonArmy" || other.gameObject.tag == "MarsArmy" || other.gameObject.tag == "MercuryArmy")
		{
			Instantiate(explosion,transform.position,transform.rotation);
		}
	}
	
	/// <summary>
	/// Rotates by randAngle about z, with the sign chosen by whether pointLeft or pointRight is
	/// nearer the target. There is no turn when both points are equally far. For destination 9 the
	/// signs are swapped, so the droid turns the opposite way from case 0.
	/// </summary>
	private void TurnToTarget(Transform target){
		if(signal_AttackDestination != 9){
			if(Vector3.Distance(target.position, pointLeft.position) > Vector3.Distance(target.position, pointRight.position))
			{
				transform.Rotate(0,0, -randAngle);
			}
			
			if(Vector3.Distance(target.position, pointLeft.position) < Vector3.Distance(target.position, pointRight.position))
			{
				transform.Rotate(0,0, randAngle);
			}	
		}
		else{
			if(Vector3.Distance(target.position, pointLeft.position) > Vector3.Distance(target.position, pointRight.position))
			{
				transform.Rotate(0,0, randAngle);
			}
			
			if(Vector3.Distance(target.position, pointLeft.position) < Vector3.Distance(target.position, pointRight.position))
			{
				transform.Rotate(0,0, -randAngle);
			}	
		}	
	}
	 
	void AttackTarget(){
		
		RaycastHit hit;
		
		// The || stops at the first ray that hits, so hit holds that ray's collider. The bolt
		// still launches from pointW1.
		if( Physics.Raycast(pointW1.position, pointW1.up, out hit, distanceEarthToMoon) 
		   || Physics.Raycast(pointW2.position, pointW2.up, out hit, distanceEarthToMoon) 
		   || Physics.Raycast(pointW3.position, pointW3.up, out hit, distanceEarthToMoon) ) //alien
		{	
			if(hit.collider.gameObject.tag == "Enemy" || hit.collider.gameObject.tag == "Rocket" || hit.collider.gameObject.tag == "MoonArmy" 
			   || hit.collider.gameObject.tag == "VenusArmy" || hit.collider.gameObject.tag == "MarsArmy" || hit.collider.gameObject.tag == "MercuryArmy"
			   || hit.collider.gameObject.tag == "Planet" || hit.collider.gameObject.tag == "Earth" || hit.collider.gameObject.tag == "Moon" || hit.collider.gameObject.tag == "Venus" || hit.collider.gameObject.tag == "Mars" || hit.collider.gameObject.tag == "Mercury")
			{
				if(signal_ReadyAttack == 1)
				{
					// Integer range gives 1 or 2: 2 fires green and 1 fires orange, each about
					// half the time.
					int attackStyle = Random.Range(1,3);
					if(attackStyle > 1)
					{
						Instantiate(alienboltGreen,pointW1.position,pointW1.rotation);
					}
					else
					{
						Instantiate(alienboltOrange,pointW1.position,pointW1.rotation);
					}
					
					signal_ReadyAttack = 0;
				}
			}
		}
		
		// At 60 fps the 0.5-second wait clears after roughly 31 frames.
		if(signal_ReadyAttack == 0)
		{
			timeReady += Time.deltaTime;
			if(timeReady > waitReady) {
				signal_ReadyAttack = 1;
				timeReady = 0;
			}
		}
	}
	
	// Update is called once per frame
	void Update () {
		
		signal_AttackDestination = alienManager.commandingTarget;		
		AttackTarget();
		
		switch (signal_AttackDestination)
		{
		case 0:
			TurnToTarget(earth);     
			m_rigidbody.velocity = transform.up * randVelocity;
			break;
		case 1:
			TurnToTarget(moon);     
			m_rigidbody.velocity = transform.up * randVelocity;
			break;
		case 2:
			TurnToTarget(venus);     
			m_rigidbody.velocity = transform.up * randVelocity;
			break;
		case 3:
			TurnToTarget(mercury);     
			m_rigidbody.velocity = transform.up * randVelocity;
			break;
		case 4:
			TurnToTarget(mars);     
			m_rigidbody.velocity = transform.up * randVelocity;
			break;
		case 5:
			TurnToTarget(jupiter);     
			m_rigidbody.velocity = transform.up * randVelocity;
			break;
		case 6:
			TurnToTarget(saturn);     
			m_rigidbody.velocity = transform.up * randVelocity;
			break;
		case 7:
			TurnToTarget(uranus);     
			m_rigidbody.velocity = transform.up * randVelocity;
			break;
		case 8:
			TurnToTarget(neptune);     
			m_rigidbody.velocity = transform.up * randVelocity;
			break;
		case 9:	
			TurnToTarget(earth);     
			m_rigidbody.velocity = transform.up * randVelocity;		
			break;
		}

		// Keeps a living droid on the play plane at z -0.01. A destroyed one is moved to z 500 for
		// its last 0.1 seconds.
		Vector3 temp_position = transform.position;
		if(signal_ObjectDestroyed == 1)
		{
			temp_position.z = 500f;
		}
		
		if(signal_ObjectDestroyed == 0)
		{
			temp_position.z = -0.01f;
		}
		transform.position = temp_position;	
		
		Quaternion temp_rotation = transform.rotation;		
		if(Mathf.Abs(temp_rotation.x) != 0 || Mathf.Abs(temp_rotation.y) != 0)
		{
			temp_position.z = -0.01f;		
		}
		
		// Destroys a droid farther from the Sun than 5.3 times Neptune's distance; with Neptune
		// 100 units out, the limit is 530. The flag check stops this from repeating.
		if(signal_ObjectDestroyed == 0 && Vector3.Distance(transform.position, sun.position) >= Vector3.Distance(neptune.position, sun.position) * 5.3f)
		{
			ExplosionAndDestroy_Signal(1);		
		}
		
		// Pulls are added after velocity was set. With a target index of 0 to 9, they bend the
		// motion only until the next Update reassigns velocity.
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
