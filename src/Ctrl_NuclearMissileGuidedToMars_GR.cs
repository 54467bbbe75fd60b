/*
 * Flies a missile object that steers itself toward Mars across a solar-system scene. Start finds
 * the planets, mission manager, view and space center by name and sets the fuel, force and a
 * random turn rate. Each frame, Update resets forward velocity, steers toward Mars after a short
 * delay, applies thrust while the engine signal is on, checks escape and fuel timeout, then calls
 * the per-body gravity methods. Each gravity method pulls the rocket inside a radius and blows it
 * up when too close. OnGUI draws a label and either a crosshair or an edge marker, and stops once
 * signal_ObjectDestroyed is 1.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using UnityEngine.Advertisements;

public class Ctrl_NuclearMissileGuidedToMars_GR : MonoBehaviour 
{
	//Rocket Controll.

	public Rigidbody m_rigidbody;
	/// <summary>
	/// Copied from the rocket's position in Update; every distance check below measures from this
	/// transform.
	/// </summary>
	public Transform rocketRT;
	/// <summary>
	/// GravityMars compares how far this point and pointRight are from Mars and turns the rocket
	/// toward the nearer side.
	/// </summary>
	public Transform pointLeft;
	public Transform pointRight;
	public GameObject explosion;
	public GameObject booster;
	public GameObject burningEffect;
	/// <summary>
	/// Filled in Start by exact scene object name; if any of these objects is missing, the chained
	/// GetComponent call throws on null.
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

	public AudioClip explosionSoundClip;
	public AudioSource explosionSoundSource;

	//Mission Conditions.
	public MissionManager_GR missionManager;
	public Ctrl_View_GR cameraPosition;
	public Ctrl_SpaceCenter_GR spaceCenter;

	/// <summary>
	/// 0 while flying, 1 after ExplosionAndDestroy; this gates the GUI, the escape check and the
	/// fuel timeout.
	/// </summary>
	public int signal_ObjectDestroyed;
	
	public int signal_RocketControlOn;
	public float rocketForce;
	
	public int signal_EngineOn;//engine On signal, Off signal
	public float fuelForRocket;
	
	private float timer_Destroy;
	private float waitingTime_Destroy;//after this time without fuel, gameobject will Explosion. in Update function.
	
	//Mission Image
	public Rect rect_EdgeImage;
	public Texture image_NuclearMissile;
	public Vector3 pos_Rocket;
	public Texture image_CrosshairGreen;
	private Rect rect_CrosshairImage;
	private float timer_Init;
	/// <summary>
	/// Seconds after spawn spent at low speed with the booster hidden before steering toward Mars
	/// begins.
	/// </summary>
	private float wait_Init = 1.1f;
	/// <summary>
	/// Degrees turned per frame while steering, fixed per rocket in Start.
	/// </summary>
	private float angleRandom;

	void Start () 
	{
		m_rigidbody = GetComponent <Rigidbody>();
		// Update reassigns velocity every frame, so forces added later only change motion until
		// the next Update.
		m_rigidbody.velocity = transform.up * 5.0f;
		sun = GameObject.Find ("Sun_GR").GetComponent<Transform>();
		mercury = GameObject.Find ("Mercury_GR").GetComponent<Transform>();
		venus = GameObject.Find ("Venus_GR").GetComponent<Transform>();
		earth = GameObject.Find ("Earth_GR").GetComponent<Transform>();
		moon = GameObject.Find ("Moon_GR").GetComponent<Transform>();
		mars = GameObject.Find ("Mars_GR").GetComponent<Transform>();
		jupiter = GameObject.Find ("Jupiter_GR").GetComponent<Transform>();
		saturn = GameObject.Find ("Saturn_GR").GetComponent<Transform>();
		uranus = GameObject.Find ("Uranus_GR").GetComponent<Transform>();
		neptune = GameObject.Find ("Neptune_GR").GetComponent<Transform>();
		missionManager = GameObject.Find ("MissionManager_GR").GetComponent<MissionManager_GR>();
		
		cameraPosition = GameObject.Find ("MissionView_SC").GetComponent<Ctrl_View_GR>();
		spaceCenter = GameObject.Find ("SpaceCenter_GR").GetComponent<Ctrl_SpaceCenter_GR>();


		explosionSoundSource = gameObject.AddComponent<AudioSource>();
		explosionSoundSource.clip = explosionSoundClip;
		explosionSoundSource.volume = 1.0f;

		signal_ObjectDestroyed = 0;

		signal_RocketControlOn = 1;
		rocketForce = 2.0f;
		
		fuelForRocket = 90.0f;
		
		timer_Destroy = 0.0f;
		waitingTime_Destroy = 5.0f;
		// A rate between 0.8 and 1.5 degrees per frame gives each missile a different turning
		// radius.
		angleRandom = UnityEngine.Random.Range(0.8f, 1.5f);

		burningEffect.SetActive(false);
	}
	
	void OnGUI()
	{
		// WorldToScreenPoint measures y up from the bottom, while GUI rects measure down from the
		// top, hence the Screen.height minus y below.
		pos_Rocket = Camera.main.WorldToScreenPoint(transform.position);
		
		GUIStyle boxLabel = new GUIStyle();
		boxLabel.richText = true;
		// Integer division: at 1080 pixels high the font size is 18.
		boxLabel.fontSize = Screen.height/60;
		boxLabel.fontStyle = FontStyle.BoldAndItalic;
		boxLabel.normal.textColor = Color.white;
		
		if(signal_ObjectDestroyed == 0 && missionManager.missionEnded == 0)
		{
			GUI.Label (new Rect(pos_Rocket.x, Screen.height-pos_Rocket.y, Screen.height/15, Screen.height/15), "Mars Ops.", boxLabel);
		}
		// Markers also hide while the space center's colonyWarOn is nonzero.
		if(signal_ObjectDestroyed == 0 && missionManager.missionEnded == 0 && spaceCenter.colonyWarOn == 0)
		{
			// Off-screen test with a margin of Screen.height/20 (54 at 1080 high) so the marker
			// stays fully visible.
			if(pos_Rocket.x < 0 || pos_Rocket.x > Screen.width-Screen.height/20 ||pos_Rocket.y < Screen.height/20 || pos_Rocket.y > Screen.height)
			{
				if(pos_Rocket.x <0)
				{
					pos_Rocket.x = 0;
					// Slides the marker along the line from screen center to the rocket until it
					// meets the left edge. Example at 1920x1080 with the rocket at (-480, 1000):
					// slope 460/-1440 times -960 gives about 307, plus 540 plus 54 puts the marker
					// near y 901.
					pos_Rocket.y = (Camera.main.WorldToScreenPoint(transform.position).y - Screen.height/2)/(Camera.main.WorldToScreenPoint(transform.position).x-Screen.width/2)*-(Screen.width/2)+Screen.height/2+Screen.height/20;
				}
				if(pos_Rocket.x > Screen.width-Screen.height/20)
				{
					pos_Rocket.x = Screen.width-Screen.height/20;
					pos_Rocket.y = (Camera.main.WorldToScreenPoint(transform.position).y - Screen.height/2)/(Camera.main.WorldToScreenPoint(transform.position).x-Screen.width/2)*(Screen.width-Screen.width/2)+Screen.height/2+Screen.height/20;
				}
				
				if(pos_Rocket.y < Screen.height/20)
				{
					pos_Rocket.y = Screen.height/20;
					// Same projection for the bottom edge, solving for x instead of y.
					pos_Rocket.x =  (Camera.main.WorldToScreenPoint(transform.position).x-Screen.width/2)/(Camera.main.WorldToScreenPoint(transform.position).y - Screen.height/2)*(Screen.height/20-Screen.height/2)+Screen.width/2-Screen.height/20;
				}
				if(pos_Rocket.y > Screen.height)
				{
					pos_Rocket.y = Screen.height;
					pos_Rocket.x =  (Camera.main.WorldToScreenPoint(transform.position).x-Screen.width/2)/(Camera.main.WorldToScreenPoint(transform.position).y - Screen.height/2)*(Screen.height-Screen.height/2)+Screen.width/2-Screen.height/20;
					// The top-edge projection can land past a corner, so x is clamped back into
					// the screen.
					if(pos_Rocket.x < 0)
					{
						pos_Rocket.x = 0;
					}
					if(pos_Rocket.x > Screen.width-Screen.height/20)
					{
						pos_Rocket.x = Screen.width-Screen.height/20;
					}
				}
			
				rect_EdgeImage = new Rect(pos_Rocket.x, Screen.height-pos_Rocket.y, Screen.height/20, Screen.height/20);
				// The edge marker is only drawn while fuel remains above 0.1.
				if(fuelForRocket > 0.1f)
				{
					GUI.DrawTexture(rect_EdgeImage, image_NuclearMissile);
				}
			}
			else
			{
				// Crosshair is Screen.height/25 wide, offset by half that size so it centers on
				// the rocket.
				rect_CrosshairImage = new Rect(pos_Rocket.x - Screen.height/50, Screen.height-pos_Rocket.y - Screen.height/50, Screen.height/25, Screen.height/25);
				GUI.DrawTexture(rect_CrosshairImage, image_CrosshairGreen);
			}
		}//end Mission Image
	}

	/// <summary>
	/// Spawns the explosion at the current pose and sets the destroyed flag. The object lives on
	/// for deathTime seconds, and Update keeps running during that time.
	/// </summary>
	public void ExplosionAndDestroy(float deathTime)
	{
		explosionSoundSource.Play();
		explosionSoundSource.Play();
		Instantiate (explosion, transform.position, transform.rotation);//destroy own final Position.
		signal_ObjectDestroyed = 1;
		Destroy (gameObject, deathTime);//deathTime after, gameObject will be Destroyed.
	}
	
	public void GravitySun()
	{
		if(Vector3.Distance (rocketRT.position, sun.position) < 12.4f)
		{
			// The offset vector has length d and is divided by d squared, so the pull falls off as
			// 180/d. At d = 12.2 it is about 14.8.
			m_rigidbody.AddForce ((sun.position - transform.position) *180 / (Vector3.Distance(rocketRT.position , sun.position) * Vector3.Distance(rocketRT.position , sun.position)));
			burningEffect.SetActive(true);
			// While within 12.4 of the sun, fuel tops up by 0.4 per frame until it reaches at
			// least 21.
			if(fuelForRocket < 21.0f)
			{
				fuelForRocket += 0.4f;
			}
			if(Vector3.Distance (rocketRT.position, sun.position) < 5.4f)
			{
				m_rigidbody.AddForce ((sun.position - transform.position) *50 / (Vector3.Distance(rocketRT.position , sun.position) * Vector3.Distance(rocketRT.position , sun.position)));
			}
		}
		else
		{
			burningEffect.SetActive(false);
		}
		// Any distance up to 12 explodes the rocket, so the pull alone acts only in the band from
		// 12 to 12.4.
		if(Vector3.Distance (rocketRT.position, sun.position) <= 12)
		{
			ExplosionAndDestroy(2.0f);
		}
	}
	public void GravityMercury()
	{
		if(Vector3.Distance (rocketRT.position, mercury.position) < 8.4f)
		{
			m_rigidbody.AddForce ((mercury.position - transform.position) *20 / (Vector3.Distance(rocketRT.position , mercury.position) * Vector3.Distance(rocketRT.position , mercury.position)));
		}
		else
		{
		}
		if(Vector3.Distance (rocketRT.position, mercury.position) <= 0.25f)
		{
			ExplosionAndDestroy(2.0f);
		}
	}
	public void GravityVenus()
	{
		if(Vector3.Distance (rocketRT.position, venus.position) < 5.0f)
		{
			m_rigidbody.AddForce ((venus.position - transform.position) *150 / (Vector3.Distance(rocketRT.position , venus.position) * Vector3.Distance(rocketRT.position , venus.position)));
		}
		else
		{
		}
		if(Vector3.Distance (rocketRT.position, venus.position) <= 0.35f)
		{
			ExplosionAndDestroy(2.0f);
		}
	}
	public void GravityEarth()
	{
		if(Vector3.Distance (rocketRT.position, earth.position) < 8.4f)
		{
			m_rigidbody.AddForce ((earth.position - transform.position) *10 / (Vector3.Distance(rocketRT.position , earth.position) * Vector3.Distance(rocketRT.position , earth.position)));
			// Near Earth the rocket also gets a constant forward push of 5 along its nose.
			m_rigidbody.AddForce (transform.up * (5.0f) );
		}
		if(Vector3.Distance (rocketRT.position, earth.position) <= 0.4f)
		{
			ExplosionAndDestroy(2.0f);
		}
	}
	public void GravityMoon()
	{
		if(Vector3.Distance (rocketRT.position, moon.position) < 6.0f)
		{
			m_rigidbody.AddForce ((moon.position - transform.position) *80 / (Vector3.Distance(rocketRT.position , moon.position) * Vector3.Distance(rocketRT.position , moon.position)));
		}
		if(Vector3.Distance (rocketRT.position, moon.position) <= 0.25f)
		{
			ExplosionAndDestroy(2.0f);
		}
	}
	/// <summary>
	/// Steers without a proximity explosion; hitting Mars is handled through the "Mars" tag in
	/// OnTriggerEnter.
	/// </summary>
	public void GravityMars()
	{
		if(Vector3.Distance(rocketRT.position, mars.position) < 8.54f)
		{
			m_rigidbody.AddForce ((mars.position - transform.position) *150 / (Vector3.Distance(rocketRT.position , mars.position) * Vector3.Distance(rocketRT.position , mars.position)));
		}
		// If pointRight is nearer to Mars, the rocket rotates by -angleRandom; if pointLeft is
		// nearer, by +angleRandom. Equal distances cause no turn and no fuel use.
		if(Vector3.Distance(mars.position, pointLeft.position) > Vector3.Distance (mars.position, pointRight.position))
		{
			// Steering fuel is charged per frame, not per second. At 60 fps, turning costs 0.6 per
			// second, so 90 fuel lasts about 150 s.
			fuelForRocket -= 0.01f;
			transform.Rotate(0,0,-angleRandom);
		}
		if(Vector3.Distance(mars.position, pointLeft.position) < Vector3.Distance (mars.position, pointRight.position))
		{
			fuelForRocket -= 0.01f;
			transform.Rotate(0,0,angleRandom);
		}
	}
	public void GravityJupiter()
	{
		if(Vector3.Distance (rocketRT.position, jupiter.position) < 15.4f)
		{
			m_rigidbody.AddForce ((jupiter.position - transform.position) *200 / (Vector3.Distance(rocketRT.position , jupiter.position) * Vector3.Distance(rocketRT.position , jupiter.position)));
		}
		if(Vector3.Distance (rocketRT.position, jupiter.position) <= 5.0f)
		{
			ExplosionAndDestroy(2.0f);
		}
	}
	public void GravitySaturn()
	{
		if(Vector3.Distance (rocketRT.position, saturn.position) < 15.4f)
		{
			m_rigidbody.AddForce ((saturn.position - transform.position) *150 / (Vector3.Distance(rocketRT.position , saturn.position) * Vector3.Distance(rocketRT.position , saturn.position)));
		}
		if(Vector3.Distance (rocketRT.position, saturn.position) <= 4.0f)
		{
			ExplosionAndDestroy(2.0f);
		}
	}
	public void GravityUranus()
	{
		if(Vector3.Distance (rocketRT.position, uranus.position) < 10.4f)
		{
			m_rigidbody.AddForce ((uranus.position - transform.position) * 100 / (Vector3.Distance(rocketRT.position , uranus.position) * Vector3.Distance(rocketRT.position , uranus.position)));
		}
		if(Vector3.Distance (rocketRT.position, uranus.position) <= 2.0f)
		{
			ExplosionAndDestroy(2.0f);
		}
	}
	public void GravityNeptune()
	{
		if(Vector3.Distance (rocketRT.position, neptune.position) < 10.4f)
		{
			m_rigidbody.AddForce ((neptune.position - transform.position) *100 / (Vector3.Distance(rocketRT.position , neptune.position) * Vector3.Distance(rocketRT.position , neptune.position)));
		}
		if(Vector3.Distance (rocketRT.position, neptune.position) <= 2.0f)
		{
			ExplosionAndDestroy(2.0f);
		}
	}
	
	/// <summary>
	/// Each block is checked separately, so one contact can trigger several reactions and explosion
	/// calls.
	/// </summary>
	void OnTriggerEnter(Collider other)
	{
		if(other.gameObject.tag == "Asteroid" || other.gameObject.tag == "SpaceMine" || other.gameObject.tag == "Alien" || other.gameObject.tag == "Enemy")
		{
			// Hazard hits add 35 to Earth's numSDF_EAR before exploding.
			earth.GetComponent<Ctrl_Earth_GR>().numSDF_EAR += 35f;
			ExplosionAndDestroy(2.0f);
		}
		
		if(other.gameObject.tag == "Planet" || other.gameObject.tag == "Moon" || other.gameObject.tag == "Venus" || other.gameObject.tag == "Mercury" || other.gameObject.tag == "Mars")
		{
			// For the four named colony bodies, the attack is recorded in their colonyInformation
			// text; other tagged bodies just cause the explosion.
			if(other.gameObject.name == "Moon_GR")
			{
				other.gameObject.GetComponent<Ctrl_Moon_GR>().colonyInformation = "Attacked by Central Gov.";
			}
			if(other.gameObject.name == "Venus_GR")
			{
				other.gameObject.GetComponent<Ctrl_Venus_GR>().colonyInformation = "Attacked by Central Gov.";
			}
			if(other.gameObject.name == "Mars_GR")
			{
				other.gameObject.GetComponent<Ctrl_Mars_GR>().colonyInformation = "Attacked by Central Gov.";
			}
			if(other.gameObject.name == "Mercury_GR")
			{
				other.gameObject.GetComponent<Ctrl_Mercury_GR>().colonyInformation = "Attacked by Central Gov.";
			}
			ExplosionAndDestroy(2.0f);
		}
		//On Planet
		if(moon.GetComponent<Ctrl_Moon_GR>().signal_IsRebel == 1 && other.gameObject.tag == "MoonArmy")
		{
			ExplosionAndDestroy(2.0f);
		}
		if(venus.GetComponent<Ctrl_Venus_GR>().signal_IsRebel == 1 && other.gameObject.tag == "VenusArmy")
		{
			ExplosionAndDestroy(2.0f);
		}
		if(mars.GetComponent<Ctrl_Mars_GR>().signal_IsRebel == 1 && other.gameObject.tag == "MarsArmy")
		{
			ExplosionAndDestroy(2.0f);
		}
		if(mercury.GetComponent<Ctrl_Mercury_GR>().signal_IsRebel == 1 && other.gameObject.tag == "MercuryArmy")
		{
			ExplosionAndDestroy(2.0f);
		}
	}

	void Update()
	{
		timer_Init += Time.deltaTime;
		if(timer_Init<wait_Init)
		{
			// Launch phase: slow fixed speed for the first 1.1 s, then 5 units per second with
			// steering on.
			m_rigidbody.velocity = transform.up * 3.0f;
			booster.SetActive(false);
		}
		else
		{
			m_rigidbody.velocity = transform.up * 5.0f;
			booster.SetActive(true);
			GravityMars();
		}
		
		// This must run before the sun and planet checks below, which measure from rocketRT.
		// GravityMars above still sees last frame's position.
		rocketRT.position = transform.position;//Monitoring the position of rocket
		
		if(signal_EngineOn == 1 && fuelForRocket > 0)//When you push the signal_EngineOn button, the rocket engine will work.
		{
			// Fuel is checked against zero before each 0.02 deduction, so it can dip slightly
			// below zero.
			fuelForRocket -= 0.02f;//engine work, fuelConsumption.
			m_rigidbody.AddForce (transform.up *rocketForce *10);//rocketForce.
			booster.SetActive(true);
		}
		// Explodes once the rocket is 1.3 times as far from the sun as Neptune is. With Neptune
		// 100 away, that limit is 130.
		if(signal_ObjectDestroyed == 0 && Vector3.Distance(rocketRT.position , sun.position) >= Vector3.Distance(neptune.position , sun.position)*1.3f)//if signal_ObjectDestroyed == 0 and the rocket deviates from system.
		{
			ExplosionAndDestroy(2.0f);//blast and destroyed.
		}




		//gameObject.z Convert
		Vector3 convertPos = transform.position;
		// During the explosion delay the object is moved to z 2000.
		if(signal_ObjectDestroyed == 1)//adjustment of gameObject.z
		{
			convertPos.z = 2000;
			transform.position = convertPos;
		}
		if(signal_ObjectDestroyed == 0)//adjustment of gameObject.z
		{
			convertPos.z = -0.05f;
		}
		
		
		//destroy after waitingTime_Destroy once the fuel is used up.
		if(signal_ObjectDestroyed == 0 && fuelForRocket <= 0)
		{
			// Once fuel runs out, the rocket explodes with a 1 s delay after 5 s more of flight.
			timer_Destroy += Time.deltaTime;
			if(timer_Destroy > waitingTime_Destroy)
			{
				ExplosionAndDestroy(1.0f);
				timer_Destroy = 0;
			}
		}
		
		Quaternion convertLotPos = transform.rotation;
		if(Mathf.Abs(convertLotPos.x) != 0|| Mathf.Abs(convertLotPos.y) != 0)
		{
			convertPos.z = -0.05f;
		}
		// The sun's check runs every frame even after destruction, so burningEffect and refuelling
		// still respond during the delay.
		GravitySun();//for Location correction.
		GravityMercury();
		GravityVenus();
		GravityEarth();
		GravityMoon();
		GravityJupiter();
		GravitySaturn();
		GravityUranus();
		GravityNeptune();
		
	}
}
