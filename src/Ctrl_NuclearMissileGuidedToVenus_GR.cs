/*
 * Flies a missile forward at a fixed speed, turns its heading toward Venus each frame, and pulls
 * it toward the Sun and planets with forces that weaken with distance. The bodies are looked up by
 * scene name in Start. Each Update sets the velocity, steers once the launch delay has passed,
 * burns fuel, checks the range and empty-tank limits, then runs the gravity methods. Every gravity
 * method except GravityVenus ends the missile through ExplosionAndDestroy inside that body's kill
 * radius. OnTriggerEnter ends it on contact with hazards, listed bodies, or the armies of rebel
 * bodies. OnGUI labels the missile on screen, or draws an edge icon when it is off screen, until
 * signal_ObjectDestroyed is set.
 */
using UnityEngine;

public class Ctrl_NuclearMissileGuidedToVenus_GR : MonoBehaviour 
{
	public Rigidbody m_rigidbody;
	public Transform rocketRT;
	public Transform pointLeft;
	public Transform pointRight;

	public GameObject 	explosion;
	public GameObject 	booster;
	public GameObject 	burningEffect;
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

	public AudioClip 	explosionSoundClip;
	public AudioSource 	explosionSoundSource;

	//===================CONNECTION===================
	public MissionManager_GR 	missionManager;
	public Ctrl_View_GR 		cameraPosition;
	public Ctrl_SpaceCenter_GR 	spaceCenter;

	public int		signal_ObjectDestroyed;	//Warning! Destroy/Not.. 
	public int		signal_RocketControlOn;

	/// <summary>
	/// Engine thrust per frame is rocketForce times 10, so Start's value of 2 gives a force of 20
	/// along local up.
	/// </summary>
	public float	rocketForce;
	public int		signal_EngineOn;
	/// <summary>
	/// Starts at 90. An engine frame costs 0.02 and a steering turn costs 0.01. Near the Sun it
	/// refills by 0.4 per frame while below 21. At zero or below, a 5-second countdown ends the
	/// missile.
	/// </summary>
	public float	fuelForRocket;
	/// <summary>
	/// timer_Destroy counts seconds with an empty tank, and waitingTime_Destroy is the limit it
	/// must pass.
	/// </summary>
	float timer_Destroy, waitingTime_Destroy;
	public Rect rect_EdgeImage;
	public Texture image_NuclearMissile;
	/// <summary>
	/// Seconds after launch before full speed, the booster and Venus steering begin.
	/// </summary>
	float wait_Init = 1.1f;
	float timer_Init;
	/// <summary>
	/// Degrees turned per steering frame. It is fixed per missile in Start, between 0.8 and 1.5.
	/// </summary>
	float angleRandom;

	public Vector3 pos_Rocket;

	public Texture image_CrosshairGreen;
	Rect rect_CrosshairImage;

	//===============================================
		
	//===============================================

	void Start () 
	{
		
		m_rigidbody = GetComponent<Rigidbody>();
		// This launch velocity lasts only until the first Update, which reassigns it every frame.
		m_rigidbody.velocity = transform.up*5;

		// Each lookup needs an object with exactly this name, since GetComponent on a null result
		// from Find throws.
		sun = GameObject.Find ("Sun_GR").GetComponent<Transform> ();	//INSPECT.
		mercury = GameObject.Find ("Mercury_GR").GetComponent<Transform> ();
		venus = GameObject.Find ("Venus_GR").GetComponent<Transform> ();
		earth = GameObject.Find ("Earth_GR").GetComponent<Transform>();		
		moon = GameObject.Find ("Moon_GR").GetComponent<Transform> ();
		mars = GameObject.Find ("Mars_GR").GetComponent<Transform>();
		jupiter = GameObject.Find ("Jupiter_GR").GetComponent<Transform> ();		
		saturn = GameObject.Find ("Saturn_GR").GetComponent<Transform> ();
		uranus = GameObject.Find ("Uranus_GR").GetComponent<Transform> ();
		neptune = GameObject.Find ("Neptune_GR").GetComponent<Transform> ();

		//===============================
		missionManager = GameObject.Find ("MissionManager_GR").GetComponent<MissionManager_GR> ();	//INSPECT.
		cameraPosition = GameObject.Find ("MissionView_SC").GetComponent<Ctrl_View_GR> ();
		spaceCenter = GameObject.Find ("SpaceCenter_GR").GetComponent<Ctrl_SpaceCenter_GR> ();
		//=======================================
		
		explosionSoundSource = gameObject.AddComponent<AudioSource> ();
		explosionSoundSource.clip = explosionSoundClip;
		explosionSoundSource.volume = 1;

		signal_ObjectDestroyed = 0;
		signal_RocketControlOn = 1;
		rocketForce = 2;
		fuelForRocket = 90.0f;
		// Fuel starts at 90 and the empty-tank countdown starts at 0 with a 5-second limit.
		timer_Destroy = 0; waitingTime_Destroy = 5;

		//==CALL FUNCTION=============================================
		angleRandom = Random.Range(0.8f, 1.5f);
		//============================================================

		//===============================
		burningEffect.SetActive (false);
		//===============================



	}


	#region = EDGE RETICLE =
	void OnGUI()
	{
		// Screen y counts up from the bottom, so every GUI rect below uses Screen.height minus y
		// to flip it into GUI's top-down space.
		pos_Rocket = Camera.main.WorldToScreenPoint (transform.position);

		GUIStyle style_Rocketname = new GUIStyle ();
		style_Rocketname.richText = true;
		style_Rocketname.fontSize = Screen.height / 60;
		style_Rocketname.fontStyle = FontStyle.BoldAndItalic;
		style_Rocketname.normal.textColor = Color.white;
		if(signal_ObjectDestroyed == 0 && missionManager.missionEnded == 0)
		{
			GUI.Label (new Rect (pos_Rocket.x, Screen.height - pos_Rocket.y, Screen.height / 15, Screen.height / 15), "Venus Ops.", style_Rocketname);	//Show ID.
		}

		
		// The edge icon and crosshair are drawn only while colonyWarOn is 0, while the name label
		// above ignores it.
		if(signal_ObjectDestroyed == 0 && missionManager.missionEnded == 0 && spaceCenter.colonyWarOn == 0)
		{
			// The right and upper bounds subtract Screen.height/20, the icon size, so the whole
			// icon stays visible.
			if(pos_Rocket.x < 0 
				|| pos_Rocket.x > Screen.width - Screen.height / 20 
				|| pos_Rocket.y < Screen.height / 20
				|| pos_Rocket.y > Screen.height)	//If you cannot see objects, the marker will be indicated on the edge of the screen.
			{
				//Left
				if(pos_Rocket.x < 0)
				{
					pos_Rocket.x = 0;
					// Projects the line from screen centre toward the rocket onto the left edge
					// and adds the icon offset. With a 1600x900 screen and the rocket at (-200,
					// 600), the slope is 150/-1000 = -0.15, so y = 120 + 450 + 45 = 615.
					pos_Rocket.y = (Camera.main.WorldToScreenPoint (transform.position).y - (Screen.height / 2)) / 
						(Camera.main.WorldToScreenPoint (transform.position).x - (Screen.width / 2)) * 
							-(Screen.width / 2) + Screen.height / 2 + (Screen.height / 20);
				}
				
				//Right
				if(pos_Rocket.x > Screen.width - Screen.height / 20)
				{
					pos_Rocket.x = Screen.width - Screen.height / 20;
					// Same projection onto the right edge using +width/2. x is pulled in by one
					// icon width.
					pos_Rocket.y = ((Camera.main.WorldToScreenPoint (transform.position).y - (Screen.height / 2)) / 
						(Camera.main.WorldToScreenPoint (transform.position).x - (Screen.width / 2)) * (Screen.width - Screen.width / 2)) + 
							Screen.height / 2 + Screen.height / 20;
				}
				
				//Top
				if(pos_Rocket.y < Screen.height / 20)
				{
					pos_Rocket.y = Screen.height / 20;
					// For a screen y below Screen.height/20, the rocket's x offset is scaled by
					// the ratio (Screen.height/20 - Screen.height/2) over its y offset. The icon
					// width is then subtracted.
					pos_Rocket.x = ((Camera.main.WorldToScreenPoint (transform.position).x - (Screen.width / 2)) / 
						(Camera.main.WorldToScreenPoint (transform.position).y - (Screen.height / 2)) * 
							((Screen.height / 20) - (Screen.height / 2))) + (Screen.width / 2) - (Screen.height / 20);
				}
				
				//Bottom
				if(pos_Rocket.y > Screen.height)
				{	
					pos_Rocket.y = Screen.height;
					// Same projection onto the row at full screen height. x is then clamped below
					// so the icon cannot leave the sides.
					pos_Rocket.x = ((Camera.main.WorldToScreenPoint (transform.position).x - (Screen.width / 2)) / 
						(Camera.main.WorldToScreenPoint (transform.position).y - (Screen.height / 2)) * (Screen.height - (Screen.height / 2))) + 
							(Screen.width / 2) - (Screen.height / 20);
							
					if(pos_Rocket.x < 0)
					{
						pos_Rocket.x = 0;
					}					
					if(pos_Rocket.x > Screen.width - Screen.height / 20)
					{
						pos_Rocket.x = Screen.width - Screen.height / 20;
					}
				}
				
				// The branches run in order, so a corner position is changed by both a side branch
				// and a row branch, and the later one wins for its coordinate.
				rect_EdgeImage = new Rect(pos_Rocket.x, Screen.height - pos_Rocket.y, Screen.height / 20, Screen.height / 20);
				// The edge icon disappears once fuel is nearly gone, even though the missile may
				// still be flying.
				if(fuelForRocket > 0.1f)
				{
					GUI.DrawTexture(rect_EdgeImage, image_NuclearMissile, ScaleMode.StretchToFill, true, 0);
				}



			}
			else	//Show Target Reticle.
			{
				//This enemy: Green icon.
				rect_CrosshairImage = new Rect (pos_Rocket.x - (Screen.height / 50), Screen.height - pos_Rocket.y - (Screen.height / 50), 
					Screen.height / 25, Screen.height / 25);
				// Crosshair of Screen.height/25 pixels, centred on the rocket by offsetting half
				// its size.
				GUI.DrawTexture (rect_CrosshairImage, image_CrosshairGreen, ScaleMode.StretchToFill, true, 0);
			}//Inside screen.

		}
		
	}


	#endregion



	//=============
	# region = FUNCTIONS =
	public void ExplosionAndDestroy(float deathTime)
	{
		explosionSoundSource.Play ();
		explosionSoundSource.Play ();

		// The explosion prefab appears at the current pose right away, while Destroy waits
		// deathTime seconds. Meanwhile Update parks the object at z 2000.
		Instantiate (explosion, transform.position, transform.rotation);

		// Setting this flag stops the labels, the range check and the empty-tank countdown.
		signal_ObjectDestroyed = 1;
		Destroy(gameObject, deathTime);
	}//Function.

	public void GravitySun()
	{
		//Gravity of Sun effect to missile.
		if (Vector3.Distance (rocketRT.position, sun.position) < 12.4f) 
		{
			// (sun - position) * 180 / d² has magnitude 180/d, so the pull grows as the missile
			// nears. At d = 10 it is 18.
			m_rigidbody.AddForce ((sun.position - transform.position) * 180.0f / 
				(Vector3.Distance (rocketRT.position, sun.position) * Vector3.Distance (rocketRT.position, sun.position)));

			// The burning effect shows for as long as the missile is inside the 12.4 zone.
			burningEffect.SetActive (true);

			if (fuelForRocket < 21) 
			{
				// Adds 0.4 per frame in the zone, so fuel can reach just over 21.
				fuelForRocket += 0.4f;
			}

			if (Vector3.Distance (rocketRT.position, sun.position) < 5.4f) 
			{
				// Inside 5.4 units a second pull of 50/d is added. At d = 5 the total is 36 + 10 =
				// 46.
				m_rigidbody.AddForce ((sun.position - transform.position) * 50.0f / 
					(Vector3.Distance (rocketRT.position, sun.position) * Vector3.Distance (rocketRT.position, sun.position)));
				
			}
		} 
		else 
		{
			burningEffect.SetActive (false);
		}
		// This kill radius is checked whether or not the missile is in the pull zone.
		if (Vector3.Distance (rocketRT.position, sun.position) <= 4.2f) 
		{
			ExplosionAndDestroy (2);
			
		}


	}//Function.

	public void GravityMercury()
	{
		//Gravity of Mercury effect to missile.
		if (Vector3.Distance (rocketRT.position, mercury.position) < 8.4f) 
		{
			// Same inverse-distance pull with strength 20 within 8.4 units. The kill radius is
			// 0.25.
			m_rigidbody.AddForce ((mercury.position - transform.position) * 20.0f / 
				(Vector3.Distance (rocketRT.position, mercury.position) * Vector3.Distance (rocketRT.position, mercury.position)));

		} 
		else 
		{
			
		}
		if (Vector3.Distance (rocketRT.position, mercury.position) <= 0.25f) 
		{
			ExplosionAndDestroy (2);
			
		}
	}//Function.

	public void GravityVenus()
	{
		//Gravity of Venus effect to missile, and steering toward Venus.
		if (Vector3.Distance (rocketRT.position, venus.position) < 5) 
		{
			// Venus pulls only within 5 units and has no kill radius here. Impact is left to
			// OnTriggerEnter.
			m_rigidbody.AddForce ((venus.position - transform.position) * 150.0f / 
				(Vector3.Distance (rocketRT.position, venus.position) * Vector3.Distance (rocketRT.position, venus.position)));

		} 

        // Compares how far the two side markers are from Venus and turns about z toward the nearer
        // one, paying 0.01 fuel. When both distances are equal, neither branch runs, so there is
        // no turn and no cost.
        if (Vector3.Distance(venus.position, pointLeft.position) > Vector3.Distance(venus.position, pointRight.position))
        {
            fuelForRocket -= 0.01f;
            transform.Rotate(0, 0, -angleRandom);
        }
        if (Vector3.Distance(venus.position, pointLeft.position) < Vector3.Distance(venus.position, pointRight.position))
        {
            fuelForRocket -= 0.01f;
            transform.Rotate(0, 0, angleRandom);
        }

    }//Function.

	public void GravityEarth()
	{
		//Gravity of earth effect to missile.
		if (Vector3.Distance (rocketRT.position, earth.position) < 8.4f) 
		{
			m_rigidbody.AddForce ((earth.position - transform.position) * 10.0f / 
				(Vector3.Distance (rocketRT.position, earth.position) * Vector3.Distance (rocketRT.position, earth.position)));

			// Besides the pull, the missile gets a forward push of 5 while near Earth.
			m_rigidbody.AddForce(transform.up * 5.0f);
		} 
		else 
		{
		}

		if (Vector3.Distance (rocketRT.position, earth.position) <= 0.4f) 
		{
			ExplosionAndDestroy (2);
		}
			
	}//Function.

	public void GravityMoon()
	{
		//Gravity of Moon effect to missile.
		if (Vector3.Distance (rocketRT.position, moon.position) < 6.0f) 
		{
			// The Moon pulls at strength 80 within 6 units. At d = 4 that is 20.
			m_rigidbody.AddForce ((moon.position - transform.position) * 80.0f / 
				(Vector3.Distance (rocketRT.position, moon.position) * Vector3.Distance (rocketRT.position, moon.position)));

		} 
		else 
		{		
		}
		if (Vector3.Distance (rocketRT.position, moon.position) <= 0.25f) 
		{
			ExplosionAndDestroy (2);
			
		}

	}//Function.

	public void GravityMars()
	{
		//Gravity of Mars effect to missile.
		if (Vector3.Distance (rocketRT.position, mars.position) < 8.54f) 
		{
			// Mars pulls at strength 150 within 8.54 units and destroys inside 0.38.
			m_rigidbody.AddForce ((mars.position - transform.position) * 150.0f / 
				(Vector3.Distance (rocketRT.position, mars.position) * Vector3.Distance (rocketRT.position, mars.position)));


		} 
		else 
		{			
		}
		if (Vector3.Distance (rocketRT.position, mars.position) <= 0.38f) 
		{
			ExplosionAndDestroy (2);
		}

	}//Function.


	public void GravityJupiter()
	{
		//Gravity of Jupiter effect to missile.
		if (Vector3.Distance (rocketRT.position, jupiter.position) < 15.4f) 
		{
			// The largest pull and zone, strength 200 within 15.4 units, with a 5-unit kill
			// radius.
			m_rigidbody.AddForce ((jupiter.position - transform.position) * 200.0f / 
				(Vector3.Distance (rocketRT.position, jupiter.position) * Vector3.Distance (rocketRT.position, jupiter.position)));
		} 
		if (Vector3.Distance (rocketRT.position, jupiter.position) <= 5.0f) 
		{
			ExplosionAndDestroy (2);			
		}


	}//Function.

	public void GravitySaturn()
	{
		//Gravity of Saturn effect to missile.
		if (Vector3.Distance (rocketRT.position, saturn.position) < 15.4f) 
		{
			// Saturn pulls at strength 150 within 15.4 units and destroys inside 4.
			m_rigidbody.AddForce ((saturn.position - transform.position) * 150.0f / 
				(Vector3.Distance (rocketRT.position, saturn.position) * Vector3.Distance (rocketRT.position, saturn.position)));
		} 
		if (Vector3.Distance (rocketRT.position, saturn.position) <= 4.0f) 
		{
			ExplosionAndDestroy (2);	
		}

	}//Function.

	public void GravityUranus()
	{
		//Gravity of Uranus effect to missile.
		if (Vector3.Distance (rocketRT.position, uranus.position) < 10.4f) 
		{
			// Uranus and Neptune share strength 100, a 10.4-unit zone and a 2-unit kill radius.
			m_rigidbody.AddForce ((uranus.position - transform.position) * 100.0f / 
				(Vector3.Distance (rocketRT.position, uranus.position) * Vector3.Distance (rocketRT.position, uranus.position)));
		} 
		if (Vector3.Distance (rocketRT.position, uranus.position) <= 2.0f) 
		{
			ExplosionAndDestroy (2);
		}

	}//Function.

	public void GravityNeptune()
	{
		//Gravity of Neptune effect to missile.
		if (Vector3.Distance (rocketRT.position, neptune.position) < 10.4f) 
		{
			m_rigidbody.AddForce ((neptune.position - transform.position) * 100.0f / 
				(Vector3.Distance (rocketRT.position, neptune.position) * Vector3.Distance (rocketRT.position, neptune.position)));
			
		} 
		if (Vector3.Distance (rocketRT.position, neptune.position) <= 2.0f) 
		{
			ExplosionAndDestroy (2);		
		}
		
	}//Function.

	#endregion
	//========================


	#region = COLLISION DETECTING =

	void OnTriggerEnter(Collider other)
	{
		//BOOSTER==========
		if (other.gameObject.tag == "Asteroid" || 
			other.gameObject.tag == "SpaceMine" || 
			other.gameObject.tag == "Alien" || 
			other.gameObject.tag == "Enemy") 
		{
			// Hazard contact adds 35 to Earth's numSDF_EAR before the missile explodes.
			earth.GetComponent<Ctrl_Earth_GR> ().numSDF_EAR += 35;

			ExplosionAndDestroy(2);
		}
	   
		// Each of these tags explodes the missile. Before that, only the four named colony bodies
		// get their colonyInformation text replaced.
		if (other.gameObject.tag == "Planet" || 
		    other.gameObject.tag == "Moon" || 
		    other.gameObject.tag == "Venus" || 
		    other.gameObject.tag == "Mercury" || 
		    other.gameObject.tag == "Mars") 
		{
			//If the green planets are occupied, the information is updated as rebellion.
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
			ExplosionAndDestroy(2);
		}

		//Land Forces==========
		if(moon.GetComponent<Ctrl_Moon_GR>().signal_IsRebel == 1 && 
		   other.gameObject.tag == "MoonArmy")
		{
			// Army contact ends the missile only while the matching body's signal_IsRebel is 1.
			// Otherwise the missile passes through.
			ExplosionAndDestroy(2);
		}

		if(venus.GetComponent<Ctrl_Venus_GR>().signal_IsRebel == 1 && 
		   other.gameObject.tag == "VenusArmy")
		{
			ExplosionAndDestroy(2);
		}

		if(mars.GetComponent<Ctrl_Mars_GR>().signal_IsRebel == 1 && 
		   other.gameObject.tag == "MarsArmy")
		{
			ExplosionAndDestroy(2);
		}

		if(mercury.GetComponent<Ctrl_Mercury_GR>().signal_IsRebel == 1 && 
		   other.gameObject.tag == "MercuryArmy")
		{
			ExplosionAndDestroy(2);
		}
	    
	}

	#endregion
	//===================================


	//=============

	//=============
	#region = CONTROL ZONE =

	void Update ()
	{
		timer_Init += Time.deltaTime;
		if (timer_Init < wait_Init) 
		{
			// For the first 1.1 seconds the missile crawls at speed 3 with the booster hidden and
			// does not steer.
			m_rigidbody.velocity = transform.up*3;
			booster.SetActive (false);
		} 
		else 
		{
			// Velocity is reassigned every frame. Engine and gravity forces therefore only bend
			// the path until the next Update, and lasting heading changes come from the Rotate
			// calls.
			m_rigidbody.velocity = transform.up*5;
			booster.SetActive (true);
			GravityVenus();
			
		}

		//Update rocket position.
		rocketRT.position = transform.position;
		
		// The engine fires only while signal_EngineOn is 1 and fuel remains.
		if(signal_EngineOn == 1 && fuelForRocket > 0)
		{
			fuelForRocket -= 0.02f;	
			m_rigidbody.AddForce(transform.up * rocketForce * 10);		

			booster.SetActive (true);			
		}

		// The range limit follows Neptune's current distance from the Sun: 1.3 times it. If
		// Neptune sits 100 units out, the missile ends beyond 130.
		if (signal_ObjectDestroyed == 0 && 
		    Vector3.Distance (rocketRT.position, sun.position) >= 
		    Vector3.Distance (neptune.position, sun.position) * 1.3f)
		{
			ExplosionAndDestroy(2);
		}

		//At the east side of the scene, if this missile go out of view-------
		Vector3 mpos = transform.position;

		// Once exploded, the object is moved far along z for the rest of its life.
		if(signal_ObjectDestroyed == 1)
		{
			mpos.z = 2000.0f;
			transform.position = mpos;
		}

		if(signal_ObjectDestroyed == 0)
		{
			mpos.z = -0.05f;
		}
		
		// The countdown runs only while the tank is empty and the missile still exists. After 5
		// seconds it explodes with a 1-second delay.
		if(signal_ObjectDestroyed == 0 && fuelForRocket <= 0)
		{
			timer_Destroy += Time.deltaTime;
			if(timer_Destroy > waitingTime_Destroy)
			{
				ExplosionAndDestroy(1);
				timer_Destroy = 0;
			}

		}
		//---------------------------------------------------------------------

		Quaternion rquat = transform.rotation;
		if(Mathf.Abs (rquat.x) != 0 || Mathf.Abs (rquat.y) != 0)
		{
			mpos.z = -0.05f;
		}

		//Gravity
		GravitySun();
		// Each gravity method measures distance from rocketRT but aims its force from
		// transform.position, so these calls rely on rocketRT having been synced above.
		GravityMercury();
		GravityEarth();
		GravityMoon();
		GravityMars();
		GravityJupiter();
		GravitySaturn();
		GravityUranus();
		GravityNeptune();
	}//Function.


	#endregion
	//==========================
}
