/*
 * Steers one escort craft that flies with a rebel bomber armada. Start finds the scene's bodies
 * and managers by name, so it must run before anything else. Each Update sets the cruise speed,
 * then runs return-to-base steering, formation keeping, laser targeting and timer upkeep, and
 * finally applies attraction from each body. The methods share 0/1 integer flags
 * (signal_ReturnToBase, signal_AtBattle, signal_ReturnToLeader, signal_GunReady) that one step
 * sets and a later one reads. Most deaths go through the once-only ExplosionAndDestroy, but
 * reaching its home colony body removes the craft quietly.
 */
using UnityEngine;

public class Ctrl_RebelBomberInterceptor_GR : MonoBehaviour {

	/// <summary>
	/// Cached in Start; all movement works by setting this body's velocity or adding force to it.
	/// </summary>
	Rigidbody m_rigidbody;

	public Transform rocketRT;
	public GameObject explosion;
	public GameObject boosterL;
	public GameObject boosterM;
	public GameObject boosterR;
	public GameObject burningEffect;

	public GameObject raserGun;

	public Transform pointRaserGunL;
	public Transform pointRaserGunM;
	public Transform pointRaserGunR;
	public Transform pointLeft;
	public Transform pointRight;

	public Transform armadaLeader;
	public GameObject armadaInfo;

	float distanceToFormationLeader;
	float distanceToArmadaLeader;
	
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
	Ctrl_Moon_GR moon2;
	Ctrl_Venus_GR venus2;
	Ctrl_Mars_GR mars2;
	Ctrl_Mercury_GR mercury2;
	
	public AudioClip explosionSoundClip;
	AudioSource explosionSoundSource;
	
	MissionManager_GR missionManager;
	Ctrl_SpaceCenter_GR spaceCenter;
	
	public int signal_ObjectDestroyed;
	public int signal_ObjectActivated;
	public int signal_AtBattle;
	public int signal_ReturnToBase;
	
	public float rocketForce;
	
	float timer_Init;
	float timer_Raser;
	float distanceEarthToMoon;

	/// <summary>
	/// The timers count up by Time.deltaTime until they pass these limits: 3.5 s for the launch
	/// phase and 0.1 s of laser cooldown.
	/// </summary>
	float wait_Init = 3.5f;
	float wait_Raser = 0.1f;

	/// <summary>
	/// One hit is enough: OnTriggerEnter lowers this, and Update explodes the craft once it is at
	/// or below zero.
	/// </summary>
	int hp_Interceptor = 1;

	RebelBomberFleetInfo_GR rebelbomberfleetInfo;
	Ctrl_RebelBomberToEAR_GR rebelBomber;

	/// <summary>
	/// Latch that keeps ExplosionAndDestroy from running more than once.
	/// </summary>
	int signal_CallOneTime = 1;

	public int affiliation;
	/// <summary>
	/// Set and cleared by StatusUpdater according to distance from the leader;
	/// GuideToFormationLeader reads it.
	/// </summary>
	int signal_ReturnToLeader;
	float turnAngle;
	float waitBattle = 2f;
	float timeBattle;

	int signal_COT_Init = 1;
	int signal_GunReady = 1;

	GUIStyle styleFuel;
	Vector3 pos_Rocket;
	public Texture image_CrosshairGreen;
	Rect rect_CrosshairImage;
	Rect rect_EdgeImage;
	
	// Use this for initialization
	void Start () {
	
		m_rigidbody = GetComponent<Rigidbody> ();
		// Update sets the velocity again in the first frame, so this only holds until then.
		m_rigidbody.velocity = transform.up * 5f;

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
		// These look up the same objects again, this time to read each colony's rebel flag in
		// OnTriggerEnter.
		moon2 = GameObject.Find("Moon_GR").GetComponent<Ctrl_Moon_GR>();
		venus2 = GameObject.Find("Venus_GR").GetComponent<Ctrl_Venus_GR>();
		mars2 = GameObject.Find("Mars_GR").GetComponent<Ctrl_Mars_GR>();
		mercury2 = GameObject.Find("Mercury_GR").GetComponent<Ctrl_Mercury_GR>();
		
		missionManager = GameObject.Find("MissionManager_GR").GetComponent<MissionManager_GR>();
		spaceCenter = GameObject.Find("SpaceCenter_GR").GetComponent<Ctrl_SpaceCenter_GR>();
		
		explosionSoundSource = gameObject.AddComponent<AudioSource>();
		explosionSoundSource.clip = explosionSoundClip;
		explosionSoundSource.volume = 1f;

		// A third of the Earth–Moon distance at start, used as the unit for every range. For
		// example, a distance of 9 gives a unit of 3: laser range 1.5, rejoin past 0.6, settle
		// inside 0.2.
		distanceEarthToMoon = Vector3.Distance(earth.position, moon.position) * 1f / 3f;
		
		signal_ObjectDestroyed = 0;
		signal_ObjectActivated= 1;
		signal_AtBattle = 0;
		signal_ReturnToBase = 0;
		
		rocketForce = 2f; 

		boosterL.SetActive(true);
		boosterM.SetActive(true);
		boosterR.SetActive(true);

		burningEffect.SetActive(false);

		// The escort belongs to its leader's colony: 1 Moon, 2 Venus, 3 Mars, 4 Mercury.
		affiliation = armadaLeader.GetComponent<Ctrl_RebelBomberToEAR_GR>().affiliation;

		// With int arguments Random.Range leaves out the maximum, so each escort turns 2 or 3
		// degrees per steering frame.
		turnAngle = Random.Range(2, 4);
		Init_GUI();

		rebelbomberfleetInfo = armadaInfo.GetComponent<RebelBomberFleetInfo_GR>();
		rebelBomber = armadaInfo.GetComponent<RebelBomberFleetInfo_GR>().armadaLeader.GetComponent<Ctrl_RebelBomberToEAR_GR>();
	}

	void Init_GUI()
	{
		styleFuel = new GUIStyle();
		styleFuel.richText = true;
		styleFuel.fontSize = Screen.height/60;
		styleFuel.fontStyle = FontStyle.BoldAndItalic;
		styleFuel.normal.textColor = Color.white;
	}
	
	void OnGUI()
	{
		// Screen y counts up from the bottom, while GUI rects count down from the top, hence the
		// Screen.height - y flip below.
		pos_Rocket = Camera.main.WorldToScreenPoint(transform.position);

		if(signal_ObjectDestroyed == 0 && missionManager.missionEnded == 0 && spaceCenter.colonyWarOn == 0)
		{
			// Skips drawing when x is outside [height/20, width - height/20] or y is above the top
			// edge.
			if(pos_Rocket.x < 0 || pos_Rocket.x > Screen.width - Screen.height/20 || pos_Rocket.x < Screen.height/20 || pos_Rocket.y > Screen.height)
			{
				return;
			}

			// Centres a square of height/25 on the craft using integer division. For example, with
			// a height of 1000 the square is 40 px, offset by 20 px.
			rect_CrosshairImage = new Rect(pos_Rocket.x-Screen.height/50, Screen.height - pos_Rocket.y-Screen.height/50, Screen.height/25, Screen.height/25);
			GUI.DrawTexture(rect_CrosshairImage, image_CrosshairGreen, ScaleMode.StretchToFill, true, 0);
		}
	}

	public void ExplosionAndDestroy(float deathTime)
	{
		if(signal_CallOneTime == 1)
		{
			explosionSoundSource.Play();
			Instantiate(explosion, transform.position, transform.rotation);
			// Setting this flag stops the crosshair and makes Update move the craft to z = 2000,
			// while the object lives on for deathTime so the sound can play.
			signal_ObjectDestroyed = 1;
			Destroy(gameObject, deathTime);
			signal_CallOneTime = 0;
		}
	}

	public void GravitySun()
	{
		// The Sun exerts no pull here. Within 11.4 the burning effect shows, and at 4.2 or closer
		// the craft explodes.
		if(Vector3.Distance(rocketRT.position, sun.position) < 11.4f)
		{	
			burningEffect.SetActive(true);

			if(Vector3.Distance(rocketRT.position, sun.position) < 5.4f)
			{
			}
		}
		else
		{
			burningEffect.SetActive(false);
		}

		if(Vector3.Distance(rocketRT.position, sun.position) <= 4.2f)
		{
			ExplosionAndDestroy(2f);
		}
	}

	public void GravityMercury()
	{
		if(Vector3.Distance(rocketRT.position, mercury.position) < 8.4f)
		{		
			// The direction is not normalised and has length d, so the force is about k/d. For
			// example, Mercury with k = 20 at d = 4 gives 5.
			m_rigidbody.AddForce((mercury.position - transform.position)*20f/(Vector3.Distance(rocketRT.position, mercury.position)*Vector3.Distance(rocketRT.position, mercury.position)));
		}



		// Only Mercury-affiliated escorts (affiliation 4) vanish on arrival, with no explosion;
		// other escorts just keep feeling the pull.
		if(Vector3.Distance(rocketRT.position, mercury.position) <= 0.2f && affiliation == 4)
		{
			Destroy(this.gameObject, 0.1f);
		}	
	}

	public void GravityVenus()
	{
		if(Vector3.Distance(rocketRT.position, venus.position) < 5f)
		{		
			m_rigidbody.AddForce((venus.position - transform.position)*120f/(Vector3.Distance(rocketRT.position, venus.position)*Vector3.Distance(rocketRT.position, venus.position)));
		}
		
		if(Vector3.Distance(rocketRT.position, venus.position) <= 0.3f && affiliation == 2)
		{
			Destroy(this.gameObject, 0.1f);
		}	
	}

	public void GravityEarth()
	{
		if(Vector3.Distance(rocketRT.position, earth.position) < 8.4f)
		{		
			m_rigidbody.AddForce((earth.position - transform.position)*10f/(Vector3.Distance(rocketRT.position, earth.position)*Vector3.Distance(rocketRT.position, earth.position)));
			// Besides the pull, Earth adds a constant forward push while the craft is within
			// range.
			m_rigidbody.AddForce(transform.up * 6f);
		}
		
		if(Vector3.Distance(rocketRT.position, earth.position) <= 0.4f)
		{

		}
	}

	public void GravityMoon()
	{
		if(Vector3.Distance(rocketRT.position, moon.position) < 6f)
		{		
			m_rigidbody.AddForce((moon.position - transform.position)*30f/(Vector3.Distance(rocketRT.position, moon.position)*Vector3.Distance(rocketRT.position, moon.position)));
		}
		
		if(Vector3.Distance(rocketRT.position, moon.position) <= 0.2f && affiliation == 1)
		{
			Destroy(this.gameObject, 0.1f);
		}		
	}

	public void GravityMars()
	{
		if(Vector3.Distance(rocketRT.position, mars.position) < 8.54f)
		{		
			m_rigidbody.AddForce((mars.position - transform.position)*120f/(Vector3.Distance(rocketRT.position, mars.position)*Vector3.Distance(rocketRT.position, mars.position)));
		}
		
		else
		{

		}		
		
		if(Vector3.Distance(rocketRT.position, mars.position) <= 0.3f && affiliation == 3)
		{	
			Destroy(this.gameObject, 0.1f);
		}
	}

	public void GravityJupiter()
	{
		if(Vector3.Distance(rocketRT.position, jupiter.position) < 15.4f)
		{		
			m_rigidbody.AddForce((jupiter.position - transform.position)*150f/(Vector3.Distance(rocketRT.position, jupiter.position)*Vector3.Distance(rocketRT.position, jupiter.position)));
		}
		// The outer giants have no home colony and explode any craft that comes within their
		// radius.
		if(Vector3.Distance(rocketRT.position, jupiter.position) <= 4.5f)
		{
			ExplosionAndDestroy(2f);
		}
	}

	public void GravitySaturn()
	{
		if(Vector3.Distance(rocketRT.position, saturn.position) < 15.4f)
		{		
			m_rigidbody.AddForce((saturn.position - transform.position)*110f/(Vector3.Distance(rocketRT.position, saturn.position)*Vector3.Distance(rocketRT.position, saturn.position)));
		}
		if(Vector3.Distance(rocketRT.position, saturn.position) <= 6f)
		{
			ExplosionAndDestroy(2f);
		}
	}

	public void GravityUranus()
	{
		if(Vector3.Distance(rocketRT.position, uranus.position) < 10.4f)
		{		
			m_rigidbody.AddForce((uranus.position - transform.position)*80f/(Vector3.Distance(rocketRT.position, uranus.position)*Vector3.Distance(rocketRT.position, uranus.position)));
		}
		if(Vector3.Distance(rocketRT.position, uranus.position) <= 2f)
		{
			ExplosionAndDestroy(2f);
		}
	}

	public void GravityNeptune()
	{
		if(Vector3.Distance(rocketRT.position, neptune.position) < 10.4f)
		{		
			m_rigidbody.AddForce((neptune.position - transform.position)*75f/(Vector3.Distance(rocketRT.position, neptune.position)*Vector3.Distance(rocketRT.position, neptune.position)));
		}
		if(Vector3.Distance(rocketRT.position, neptune.position) <= 2f)
		{
			ExplosionAndDestroy(2f);
		}
	}

	void OnTriggerEnter(Collider other)
	{
		if(other.gameObject.tag == "Asteroid" || other.gameObject.tag == "SpaceMine")
		{
			ExplosionAndDestroy(2f);
		}
		
		// Hostile tags cost one hit point; the explosion itself happens in Update.
		if(other.gameObject.tag == "Alien" || other.gameObject.tag == "Rocket")
		{
			hp_Interceptor--;
		}

		// Colony forces count as hostile only while that colony's rebel flag is 1.
		if(moon2.signal_IsRebel == 1 && other.gameObject.tag == "MoonArmy")
		{
			hp_Interceptor--;
		}

		if(venus2.signal_IsRebel == 1 && other.gameObject.tag == "VenusArmy")
		{
			hp_Interceptor--;
		}

		if(mars2.signal_IsRebel == 1 && other.gameObject.tag == "MarsArmy")
		{
			hp_Interceptor--;
		}

		if(mercury2.signal_IsRebel == 1 && other.gameObject.tag == "MercuryArmy")
		{
			hp_Interceptor--;
		}
	}

	public void GuideToBase()
	{
		// Once the leader is gone this latches; nothing shown sets it back to 0.
		if(rebelbomberfleetInfo.signal_ExistLeader == 0)
		{
			signal_ReturnToBase = 1;
		}
		
		if(signal_ReturnToBase == 1)
		{
			if(affiliation == 1)
			{
				// The craft steers toward whichever side marker is closer to the target, turning
				// by turnAngle each frame. When both distances are equal it does not turn. The
				// same rule repeats for each colony and in the other steering methods.
				if(Vector3.Distance(pointLeft.position, moon.position) > Vector3.Distance(pointRight.position, moon.position))
				{
					transform.Rotate(0f, 0f, -turnAngle);
				}
				
				if(Vector3.Distance(pointLeft.position, moon.position) < Vector3.Distance(pointRight.position, moon.position))
				{
					transform.Rotate(0f, 0f, turnAngle);
				}
			}
			
			if(affiliation == 2)
			{
				if(Vector3.Distance(pointLeft.position, venus.position) > Vector3.Distance(pointRight.position, venus.position))
				{
					transform.Rotate(0f, 0f, -turnAngle);
				}
				
				if(Vector3.Distance(pointLeft.position, venus.position) < Vector3.Distance(pointRight.position, venus.position))
				{
					transform.Rotate(0f, 0f, turnAngle);
				}
			}
			
			if(affiliation == 3)
			{
				if(Vector3.Distance(pointLeft.position, mars.position) > Vector3.Distance(pointRight.position, mars.position))
				{
					transform.Rotate(0f, 0f, -turnAngle);
				}
				
				if(Vector3.Distance(pointLeft.position, mars.position) < Vector3.Distance(pointRight.position, mars.position))
				{
					transform.Rotate(0f, 0f, turnAngle);
				}
			}
			
			if(affiliation == 4)
			{
				if(Vector3.Distance(pointLeft.position, mercury.position) < Vector3.Distance(pointRight.position, mercury.position))
				{
					transform.Rotate(0f, 0f, turnAngle);
				}
				
				if(Vector3.Distance(pointLeft.position, mercury.position) > Vector3.Distance(pointRight.position, mercury.position))
				{
					transform.Rotate(0f, 0f, -turnAngle);
				}
			}
		}
	}

	public void GuideToFormationLeader()
	{
		// Steering stops inside 0.3 units, which leaves room for StatusUpdater to settle the craft
		// into formation.
		if(signal_ReturnToLeader == 1 && rebelBomber.signal_ObjectDestroyed == 0 && signal_ObjectDestroyed == 0 && Vector3.Distance(transform.position, armadaLeader.position) > distanceEarthToMoon*0.3f)
		{
			if(Vector3.Distance(pointLeft.position, armadaLeader.position) > Vector3.Distance(pointRight.position, armadaLeader.position))
			{
				transform.Rotate(0f, 0f, -turnAngle);
			}
			
			if(Vector3.Distance(pointLeft.position, armadaLeader.position) < Vector3.Distance(pointRight.position, armadaLeader.position))
			{
				transform.Rotate(0f, 0f, turnAngle);
			}

			// This runs after Update's speed assignment, so it raises that frame's speed to 9.
			if(Vector3.Distance(transform.position, armadaLeader.position) > distanceEarthToMoon*0.7f)
			{
				m_rigidbody.velocity = transform.up * 9f;
			}
		}
	}

	public void TurnToEnemy(Transform enemy)
	{
		// TurnToEnemy steers only while returning to base. Otherwise TargetAttack just marks the
		// craft as in battle and fires.
		if(signal_ReturnToBase == 1)
		{
			if(Vector3.Distance(pointLeft.position, enemy.position) > Vector3.Distance(pointRight.position, enemy.position))
			{
				transform.Rotate(0f, 0f, -turnAngle);
			}
			
			if(Vector3.Distance(pointLeft.position, enemy.position) < Vector3.Distance(pointRight.position, enemy.position))
			{
				transform.Rotate(0f, 0f, turnAngle);
			}
		}
	}

	void TargetAttack()
	{
		RaycastHit hit;
		
		// Left, centre and right rays reach half a unit. Because || short-circuits, the first ray
		// that hits anything supplies hit, even if what it hit is not a target.
		if(Physics.Raycast(pointRaserGunL.position, pointRaserGunL.up, out hit, distanceEarthToMoon*2f/4f) || Physics.Raycast(transform.position, transform.up, out hit, distanceEarthToMoon*2f/4f) || Physics.Raycast(pointRaserGunR.position, pointRaserGunR.up, out hit, distanceEarthToMoon*2f/4f))
		{
			if(hit.collider.gameObject.tag == "Asteroid" || hit.collider.gameObject.tag == "Alien" || hit.collider.gameObject.tag == "Rocket")
			{
				signal_AtBattle = 1;
				TurnToEnemy(hit.collider.gameObject.transform);

				// Fires from the middle point, then waits for StatusUpdater's 0.1 s cooldown.
				if(signal_GunReady == 1)
				{
					Instantiate(raserGun, pointRaserGunM.position, pointRaserGunM.rotation);
					signal_GunReady = 0;
				}
			}
		}
	}

	void StatusUpdater()
	{
		if(signal_AtBattle == 1)
		{
			// The timer is not reset when a target is seen again, so the flag clears two seconds
			// after it was first set, and TargetAttack sets it again on the next sighting.
			timeBattle += Time.deltaTime;

			if(timeBattle > waitBattle)
			{
				signal_AtBattle = 0;
				timeBattle = 0;
			}
		}

		if(signal_GunReady == 0)
		{
			timer_Raser += Time.deltaTime;
			
			if(timer_Raser > wait_Raser)
			{
				signal_GunReady = 1;
				timer_Raser = 0;
			}
		}

		if(rebelbomberfleetInfo.signal_ExistLeader == 1 && signal_ReturnToBase == 0)
		{

			distanceToArmadaLeader = Vector3.Distance(transform.position, armadaLeader.position);

			// Hysteresis: past 1/5 unit the craft rejoins, inside 1/15 it settles, and in between
			// the previous state holds. With a unit of 3 the limits are 0.6 and 0.2.
			if(distanceToArmadaLeader > distanceEarthToMoon*1f/5f && signal_AtBattle == 0)
			{
				signal_ReturnToLeader = 1;
			}

			if(distanceToArmadaLeader < distanceEarthToMoon*1f/15f && signal_AtBattle == 0)
			{
				signal_ReturnToLeader = 0;
				// Eases toward the leader's heading at a rate of deltaTime*5 each frame, then
				// copies the leader's velocity so the formation holds.
				transform.rotation = Quaternion.Lerp(transform.rotation, armadaLeader.rotation, Time.deltaTime * 5f);
				m_rigidbody.velocity = rebelBomber.m_rigidbody.velocity;
			}
		}
	}

	// Update is called once per frame
	void Update () {

		if(signal_COT_Init == 1)
		{
			timer_Init += Time.deltaTime;
			
			if(timer_Init < wait_Init)
			{
				m_rigidbody.velocity = transform.up * 3f;	
			}
			
			else
			{
				signal_COT_Init = 0;
			}
		}

		// The base speed is 9 in battle and 6 otherwise; later steps in this frame may replace it.
		if(signal_ReturnToBase == 0)
		{
			if(signal_AtBattle == 1)
			{
				m_rigidbody.velocity = transform.up * 9f;
			}
			
			else
			{
				m_rigidbody.velocity = transform.up * 6f;
			}
		}
		
		else
		{
			m_rigidbody.velocity = transform.up * 6f;
		}


		if(hp_Interceptor <= 0)
			{
				ExplosionAndDestroy(2f);
			}
		
		// GuideToBase runs first, so a loss of the leader is noticed before formation steering is
		// considered in the same frame.
		GuideToBase();
		if(signal_ReturnToBase == 0)
		{
			GuideToFormationLeader();
		}
		TargetAttack();
		StatusUpdater();
	
		// Syncs the marker before the distance checks, so rocketRT and transform agree in the
		// gravity methods.
		rocketRT.position = transform.position;

		// A craft past 1.3 times Neptune's distance from the Sun explodes; for example, a Neptune
		// orbit of 100 gives a limit of 130.
		if(signal_ObjectDestroyed == 0 && Vector3.Distance(rocketRT.position, sun.position) >= Vector3.Distance(neptune.position, sun.position) * 1.3f)
		{
			ExplosionAndDestroy(2f);
		}

		Vector3 rotation = transform.position;
		
		if(signal_ObjectDestroyed == 1)
		{
			rotation.z = 2000f;
			transform.position = rotation;
		}
		
		if(signal_ObjectDestroyed == 0)
		{
			rotation.z = -0f;
		}
		
		Quaternion rotation2 = transform.rotation;
		
		if(Mathf.Abs(rotation2.x) != 0 || Mathf.Abs(rotation2.y) != 0)
		{
			rotation.z = -0.05f;
		}
		

			// Each body is checked every frame, even after destruction has begun. The once-only
			// latch in ExplosionAndDestroy keeps repeated hits from spawning more explosions.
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
