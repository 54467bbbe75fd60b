/*
 * Steers a hostile missile toward Earth, bends its path near the Sun, marks it on screen, and
 * blows it up on contact, at long range, or when its owning body stops being rebel. Start finds
 * the bodies and managers by scene name and randomizes the spawn point and turn rate. Each Update
 * checks allegiance, copies the position into rocketRT, turns with GuideToEarth, resets speed, and
 * calls GravitySun and GravityEarth. Every destruction path goes through ExplosionAndDestroy,
 * which sets signal_ObjectDestroyed; OnGUI and Update read that flag to stop drawing and to park
 * the object until its delayed Destroy.
 */
using UnityEngine;

public class Ctrl_EnemyMissile_GR : MonoBehaviour {

	private Rigidbody m_rigidbody;
	public Transform rocketRT;
	public GameObject explosion;
	public GameObject booster;
	public GameObject burningEffect;
	public Transform leftPoint;	//normal rocket의 진행 방향 오른쪽 (같은 방향 바라보는 우측) 
	public Transform rightPoint;  	//normal rocket의 진행 방향 왼쪽 (같은 방향 바라보는 좌측) 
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

	private Ctrl_Earth_GR earth2; //Ctrl_Earth_GR 스크립트 갖고 와서 earth2로 정의한다.
	private Ctrl_Moon_GR moon2; //Ctrl_Moon_GR 스크립트 갖고 와서 moon2로 정의한다.
	private Ctrl_Venus_GR venus2;
	private Ctrl_Mars_GR mars2;
	private Ctrl_Mercury_GR mercury2;
	private Ctrl_SpaceCenter_GR spaceCenter;

	/// <summary>
	/// Degrees of z rotation applied per frame by GuideToEarth; Start replaces this 1 with a random
	/// value.
	/// </summary>
	private float turnAngle = 1f; //0일때는 문제 없음
	public AudioClip explosionSoundClip;
	private AudioSource explosionSoundSource;
	private MissionManager_GR missionManager;
	/// <summary>
	/// 0 while the missile is live; ExplosionAndDestroy sets it to 1.
	/// </summary>
	public int signal_ObjectDestroyed;
	/// <summary>
	/// One-shot latch: 1 until the first ExplosionAndDestroy call, then 0 so later calls do
	/// nothing.
	/// </summary>
	private int signal_CallOneTime = 1;

	private Rect rect_EdgeImage;
	public Texture image_NuclearMissile;
	/// <summary>
	/// Update destroys the missile when affiliation is 1 to 4 and that body's signal_IsRebel is 0;
	/// affiliation 0 has no such check.
	/// </summary>
	public int affiliation; //0=지구, 1=달, 2=금성, 3=화성, 4=수성 소속이다.
	private Vector3 pos_Rocket;
	public Texture image_CrosshairRed;
	private Rect rect_CrosshairImage;

	// Use this for initialization
	void Start () {

		m_rigidbody = GetComponent<Rigidbody>();
		var pos = this.transform.position;
		// The spawn point is shifted by up to 3.2 units left or right and 0 to 3.2 units up, never
		// down.
		pos.x += Random.Range(-3.2f, 3.2f);
		pos.y += Random.Range(0f, 3.2f);
		this.transform.position = pos;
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

		earth2 = GameObject.Find("Earth_GR").GetComponent<Ctrl_Earth_GR>(); //Ctrl_Earth_GR 스크립트 갖고 와서 earth2로 정의한다.
		moon2 = GameObject.Find("Moon_GR").GetComponent<Ctrl_Moon_GR>(); //Ctrl_Moon_GR 스크립트 갖고 와서 moon2로 정의한다.
		venus2 = GameObject.Find("Venus_GR").GetComponent<Ctrl_Venus_GR>();
		mars2 = GameObject.Find("Mars_GR").GetComponent<Ctrl_Mars_GR>();
		mercury2 = GameObject.Find("Mercury_GR").GetComponent<Ctrl_Mercury_GR>();


		missionManager = GameObject.Find("MissionManager_GR").GetComponent<MissionManager_GR>();

		// Each missile gets its own AudioSource, which ExplosionAndDestroy plays.
		explosionSoundSource = gameObject.AddComponent<AudioSource>();
		explosionSoundSource.clip = explosionSoundClip;
		explosionSoundSource.volume = 1f;

		spaceCenter = GameObject.Find("SpaceCenter_GR").GetComponent<Ctrl_SpaceCenter_GR>();
		signal_ObjectDestroyed = 0;

		// Turn rate is picked once per missile, so missiles curve toward Earth at different rates.
		turnAngle = Random.Range (0.04f, 0.3f);

		booster.SetActive (true);
		burningEffect.SetActive (false);

	}

	void OnGUI () {
		// Screen coordinates have y measured from the bottom; GUI rects below flip it with
		// Screen.height minus y.
		this.pos_Rocket = Camera.main.WorldToScreenPoint (transform.position);
		
		// The marker is drawn only while the missile is live, the mission has not ended and
		// colonyWarOn is 0.
		if (this.signal_ObjectDestroyed == 0 && this.missionManager.missionEnded == 0 && this.spaceCenter.colonyWarOn == 0 ) {
			// The right and bottom limits are pulled in by Screen.height/20 (integer division),
			// which is the edge icon's size, so the icon stays fully on screen.
			if (this.pos_Rocket.x < 0 || this.pos_Rocket.x > Screen.width- Screen.height/20 || this.pos_Rocket.y< Screen.height/20 || this.pos_Rocket.y > Screen.height ) {
				if (this.pos_Rocket.x < 0) {
					this.pos_Rocket.x = 0f;
					// Slides the point along the line from screen centre to the missile until x is
					// 0. Example at 1920x1080 with the missile at (-100, 700): slope 160/-1060 ≈
					// -0.151, times -960 ≈ 144.9, plus 540 and 54 gives y ≈ 738.9.
					this.pos_Rocket.y= ( Camera.main.WorldToScreenPoint (transform.position).y - Screen.height/2)/ (Camera.main.WorldToScreenPoint (transform.position).x - Screen.width/2) * (-(Screen.width/2)) + Screen.height/2 + Screen.height/20;
				}
				
				if (this.pos_Rocket.x > Screen.width-Screen.height/20 ) {
					this.pos_Rocket.x = Screen.width-Screen.height/20;
					this.pos_Rocket.y= ( Camera.main.WorldToScreenPoint (transform.position).y - Screen.height/2)/ (Camera.main.WorldToScreenPoint (transform.position).x - Screen.width/2) * (Screen.width- Screen.width/2) + Screen.height/2 + Screen.height/20;
				}
				
				// These clamps run in order, so for corner positions a later branch can overwrite
				// the x or y set by an earlier one.
				if (this.pos_Rocket.y < Screen.height/20 ) {
					this.pos_Rocket.y = Screen.height/20;
					this.pos_Rocket.x= ( Camera.main.WorldToScreenPoint (transform.position).x - Screen.width/2)/ (Camera.main.WorldToScreenPoint (transform.position).y - Screen.height/2) * (Screen.height/20 - Screen.height/2) + Screen.width/2- Screen.height/20;
				}
				
				if (this.pos_Rocket.y > Screen.height ) {
					this.pos_Rocket.y = Screen.height ;
					// Only this top-edge branch clamps the recomputed x back into the range 0 to
					// Screen.width minus Screen.height/20.
					this.pos_Rocket.x= ( Camera.main.WorldToScreenPoint (transform.position).x - Screen.width/2)/ (Camera.main.WorldToScreenPoint (transform.position).y - Screen.height/2) * (Screen.height - Screen.height/2) + Screen.width/2- Screen.height/20;
					if (this.pos_Rocket.x < 0) {
						this.pos_Rocket.x=0f;
					}
					if (this.pos_Rocket.x > Screen.width-Screen.height/20 ) {
						this.pos_Rocket.x= Screen.width-Screen.height/20 ;
					}
				}
				
				
				this.rect_EdgeImage = new Rect (this.pos_Rocket.x, Screen.height - this.pos_Rocket.y, Screen.height/20, Screen.height/20 );
				GUI.DrawTexture (rect_EdgeImage, image_NuclearMissile, ScaleMode.StretchToFill, true, 0);

			} else {
				// Crosshair is Screen.height/25 square, offset by Screen.height/50 so it is
				// centred on the missile; at a height of 1080 that is 43 pixels with a 21 pixel
				// offset.
				this.rect_CrosshairImage = new Rect (this.pos_Rocket.x - Screen.height/50, Screen.height - this.pos_Rocket.y - Screen.height/50, Screen.height/25, Screen.height/25 );
				GUI.DrawTexture( rect_CrosshairImage, image_CrosshairRed, ScaleMode.StretchToFill, true, 0);
			}
		}
	}


	/// <summary>
	/// Plays the sound, spawns the explosion effect, and raises signal_ObjectDestroyed, all at most
	/// once per missile because of signal_CallOneTime.
	/// </summary>
	public void ExplosionAndDestroy( float deathTime ) {
		if( this.signal_CallOneTime == 1 ) { //실행 할때 한번만 실행된다.
			explosionSoundSource.Play();
			explosionSoundSource.Play();
			Instantiate (explosion, transform.position, transform.rotation);
			this.signal_ObjectDestroyed = 1;
			this.signal_CallOneTime = 0;
			// The object lives deathTime more seconds; during that time Update sees
			// signal_ObjectDestroyed as 1 and moves it to z 2000.
			Destroy (gameObject, deathTime );
		}
	}

	public void GravitySun () {

		// Pull is the displacement times 180/d², so its size is 180/d. At d 10 that gives 18; at d
		// 4 it gives 45, plus 12.5 from the inner 50/d term. Distance is read from rocketRT, so
		// Update must sync it first.
		if(Vector3.Distance(rocketRT.position, this.sun.position) < 12.4f){
			this.m_rigidbody.AddForce( (this.sun.position - this.transform.position) * 180/(Vector3.Distance(rocketRT.position, this.sun.position) * Vector3.Distance(rocketRT.position, this.sun.position)) );
			this.burningEffect.SetActive(true);
			if(Vector3.Distance(rocketRT.position, this.sun.position) < 5.4f){
				this.m_rigidbody.AddForce( (this.sun.position - this.transform.position) * 50/(Vector3.Distance(rocketRT.position, this.sun.position) * Vector3.Distance(rocketRT.position, this.sun.position)) );
			}
		} else {
			this.burningEffect.SetActive (false);
		}
		// Inside 2.53 units the missile explodes with a 2 second delay.
		if (Vector3.Distance(rocketRT.position, this.sun.position) <= 2.53f ) {
			ExplosionAndDestroy(2f);
		}
	}

	/// <summary>
	/// Mercury through Neptune follow the GravitySun pattern with their own range, strength and
	/// kill radius, and none of them toggles burningEffect.
	/// </summary>
	public void GravityMercury () {
		if(Vector3.Distance(rocketRT.position, this.mercury.position) < 8.4f){
			this.m_rigidbody.AddForce( (this.mercury.position - this.transform.position) * 20/(Vector3.Distance(rocketRT.position, this.mercury.position) * Vector3.Distance(rocketRT.position, this.mercury.position)) );
		}
		if (Vector3.Distance(rocketRT.position, this.mercury.position) <= 0.25f ) {
			ExplosionAndDestroy(2f);
		}
	}

	public void GravityVenus () {
		if(Vector3.Distance(rocketRT.position, this.venus.position) < 5f){
			this.m_rigidbody.AddForce( (this.venus.position - this.transform.position) * 150/(Vector3.Distance(rocketRT.position, this.venus.position) * Vector3.Distance(rocketRT.position, this.venus.position)) );
		}
		if (Vector3.Distance(rocketRT.position, this.venus.position) <= 0.35f ) {
			ExplosionAndDestroy(2f);
		}
	}

	public void GravityEarth () {
		// Unlike the other bodies, Earth adds no pull; within 8.4 units it sets velocity to 12
		// along the nose.
		if(Vector3.Distance(rocketRT.position, this.earth.position) < 8.4f){
			this.m_rigidbody.velocity = this.transform.up * 12;
		}

	}

	public void GravityMoon () {
		if(Vector3.Distance(rocketRT.position, this.moon.position) < 6f){
			this.m_rigidbody.AddForce( (this.moon.position - this.transform.position) * 80/(Vector3.Distance(rocketRT.position, this.moon.position) * Vector3.Distance(rocketRT.position, this.moon.position)) );
		}
		if (Vector3.Distance(rocketRT.position, this.moon.position) <= 0.25f ) {
			ExplosionAndDestroy(2f);
		}
	}

	public void GravityMars () {
		if(Vector3.Distance(rocketRT.position, this.mars.position) < 8.54f){
			this.m_rigidbody.AddForce( (this.mars.position - this.transform.position) * 150/(Vector3.Distance(rocketRT.position, this.mars.position) * Vector3.Distance(rocketRT.position, this.mars.position)) );
		} else {
		}
		if (Vector3.Distance(rocketRT.position, this.mars.position) <= 0.38f ) {
			ExplosionAndDestroy(2f);
		}
	}

	public void GravityJupiter () {
		if(Vector3.Distance(rocketRT.position, this.jupiter.position) < 15.4f){
			this.m_rigidbody.AddForce( (this.jupiter.position - this.transform.position) * 200/(Vector3.Distance(rocketRT.position, this.jupiter.position) * Vector3.Distance(rocketRT.position, this.jupiter.position)) );
		}
		if (Vector3.Distance(rocketRT.position, this.jupiter.position) <= 5f ) {
			ExplosionAndDestroy(2f);
		}
	}

	public void GravitySaturn () {
		if(Vector3.Distance(rocketRT.position, this.saturn.position) < 15.4f){
			this.m_rigidbody.AddForce( (this.saturn.position - this.transform.position) * 150/(Vector3.Distance(rocketRT.position, this.saturn.position) * Vector3.Distance(rocketRT.position, this.saturn.position)) );
		}
		if (Vector3.Distance(rocketRT.position, this.saturn.position) <= 4f ) {
			ExplosionAndDestroy(2f);
		}
	}

	public void GravityUranus () {
		if(Vector3.Distance(rocketRT.position, this.uranus.position) < 10.4f){
			this.m_rigidbody.AddForce( (this.uranus.position - this.transform.position) * 100/(Vector3.Distance(rocketRT.position, this.uranus.position) * Vector3.Distance(rocketRT.position, this.uranus.position)) );
		}
		if (Vector3.Distance(rocketRT.position, this.uranus.position) <= 2f ) {
			ExplosionAndDestroy(2f);
		}
	}

	public void GravityNeptune () {
		if(Vector3.Distance(rocketRT.position, this.neptune.position) < 10.4f){
			this.m_rigidbody.AddForce( (this.neptune.position - this.transform.position) * 100/(Vector3.Distance(rocketRT.position, this.neptune.position) * Vector3.Distance(rocketRT.position, this.neptune.position)) );
		}
		if (Vector3.Distance(rocketRT.position, this.neptune.position) <= 2f ) {
			ExplosionAndDestroy(2f);
		}
	}


	void OnTriggerEnter (Collider other) {
		if (other.gameObject.tag == "Asteroid" || other.gameObject.tag == "SpaceMine" || other.gameObject.tag == "Alien") {
			// Contact with these tags adds 35 to Earth's numSDF_EAR before exploding after 1
			// second.
			earth2.numSDF_EAR += 35f;
			ExplosionAndDestroy(1f);
		}
		// These tags explode the missile without changing numSDF_EAR.
		if ( other.gameObject.tag == "Rocket" || other.gameObject.tag == "Planet" || other.gameObject.tag == "Earth" || other.gameObject.tag == "Moon" || other.gameObject.tag == "Satellite" || other.gameObject.tag == "Enemy"
		    || other.gameObject.tag == "MoonArmy" || other.gameObject.tag == "VenusArmy" || other.gameObject.tag == "MarsArmy" || other.gameObject.tag == "MercuryArmy") {
			ExplosionAndDestroy(1f);
		}


	}


	/// <summary>
	/// Rotates by -turnAngle when rightPoint is nearer Earth, by +turnAngle when leftPoint is
	/// nearer, and not at all on a tie. The step is per frame, so the turn speed depends on frame
	/// rate.
	/// </summary>
	public void GuideToEarth( ) {
		if(Vector3.Distance(this.earth.position, this.leftPoint.position) > Vector3.Distance(this.earth.position, this.rightPoint.position) ) {
			this.transform.Rotate (0.0f, 0.0f, -this.turnAngle);
		}
		if(Vector3.Distance(this.earth.position, this.leftPoint.position) < Vector3.Distance(this.earth.position, this.rightPoint.position) ) {
			this.transform.Rotate (0.0f, 0.0f, this.turnAngle);
		}
	}

	// Update is called once per frame
	void Update () {
		// A missile owned by Moon, Venus, Mars or Mercury is removed once that body is no longer
		// rebel.
		if (this.affiliation == 1 && this.moon2.signal_IsRebel == 0) {
			ExplosionAndDestroy(1f);
		}
		if (this.affiliation == 2 && this.venus2.signal_IsRebel == 0) {
			ExplosionAndDestroy(1f);
		}
		if (this.affiliation == 3 && this.mars2.signal_IsRebel == 0) {
			ExplosionAndDestroy(1f);
		}
		if (this.affiliation == 4 && this.mercury2.signal_IsRebel == 0) {
			ExplosionAndDestroy(1f);
		}


		// rocketRT must follow the missile before GuideToEarth and the gravity methods measure
		// distances from it.
		this.rocketRT.position = transform.position;
		GuideToEarth();

		// Speed is forced back to 12 along the nose each frame, so forces added by the gravity
		// methods only act until the next Update reassigns velocity.
		m_rigidbody.velocity = this.transform.up * 12;
		// The missile self-destructs once it is at least as far from the Sun as Jupiter is.
		if (this.signal_ObjectDestroyed == 0 && Vector3.Distance(this.rocketRT.position, this.sun.position) >= Vector3.Distance(this.jupiter.position, this.sun.position) ) {
			ExplosionAndDestroy(1f);
		}
		var pos = this.transform.position;
		if (this.signal_ObjectDestroyed == 1) {
			// A destroyed missile is moved to z 2000 for the rest of its Destroy delay.
			pos.z = 2000f;
			this.transform.position = pos;
		}
		if (this.signal_ObjectDestroyed == 0) {
			pos.z = -0.05f;
		}
		var rot = this.transform.rotation;
		if (Mathf.Abs(rot.x) != 0 || Mathf.Abs(rot.y) != 0) {
			pos.z = -0.05f;
		}
		
		// Of the gravity methods, Update calls only the Sun and Earth ones.
		GravitySun ();
		GravityEarth ();
		
		
	}
}
