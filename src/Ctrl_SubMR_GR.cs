/*
 * Flies one rocket through a scene of ten named bodies. Each frame, Update applies engine thrust,
 * steering input and a pull toward each body, spending or refilling a fuel value as it goes. Start
 * finds the bodies and managers by scene name, so those objects must exist when the rocket spawns.
 * OnGUI draws the fuel next to the rocket, plus a crosshair on it, or a marker pinned to the
 * screen border when it is off-screen. Every fatal event ends in ExplosionAndDestroy, which sets
 * signal_ObjectDestroyed, the flag that Update and OnGUI read afterwards.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class Ctrl_SubMR_GR : MonoBehaviour {

	private Rigidbody m_rigidbody;
	public Transform rocketRT;
	/// <summary>
	/// For the first wait_Init seconds, Update overrides the velocity with transform.up*3.
	/// </summary>
	private float wait_Init=1.5f;
	public GameObject explosion;
	public GameObject burningEffect;
	public GameObject booster;
	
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
	private AudioSource explosionSoundSource; 
	private MissionManager_GR missionManager;
	private Ctrl_SpaceCenter_GR spaceCenter;
	public int signal_ObjectDestroyed;
	public int signal_RocketControlOn;
	public float rocketForce;
	public int signal_EngineOn;
	/// <summary>
	/// Shown in the GUI as (int)(fuel*10), so the starting 16 reads "160"; the Sun refills it and
	/// steering and the engine spend it.
	/// </summary>
	public float fuelForRocket;
	private float timer_Destroy;
	/// <summary>
	/// Once fuel reaches zero, timer_Destroy counts up to this many seconds before the rocket
	/// explodes.
	/// </summary>
	private float waitingTime_Destroy;
	public Rect rect_EdgeImage;
	public Texture image_MultipleRocket;
	private float timer_Init;
	public Vector3 pos_Rocket;
	public Texture image_CrosshairGreen;
	private Rect rect_CrosshairImage;

	// Use this for initialization
	void Start () {
		m_rigidbody=GetComponent<Rigidbody>();
		// This only lasts one frame, because Update immediately forces the speed to 3 during the
		// start-up window.
		m_rigidbody.velocity=transform.up*5;
		// GameObject.Find returns null for a missing name, so the GetComponent call would throw if
		// any of these objects is absent when the rocket spawns.
		sun=GameObject.Find("Sun_GR").GetComponent<Transform>();
		mercury=GameObject.Find("Mercury_GR").GetComponent<Transform>();
		venus=GameObject.Find("Venus_GR").GetComponent<Transform>();
		earth=GameObject.Find("Earth_GR").GetComponent<Transform>();
		moon=GameObject.Find("Moon_GR").GetComponent<Transform>();
		mars=GameObject.Find("Mars_GR").GetComponent<Transform>();
		jupiter=GameObject.Find("Jupiter_GR").GetComponent<Transform>();
		saturn=GameObject.Find("Saturn_GR").GetComponent<Transform>();
		uranus=GameObject.Find("Uranus_GR").GetComponent<Transform>();
		neptune=GameObject.Find("Neptune_GR").GetComponent<Transform>();

		missionManager = GameObject.Find("MissionManager_GR").GetComponent<MissionManager_GR>();
		spaceCenter = GameObject.Find("SpaceCenter_GR").GetComponent<Ctrl_SpaceCenter_GR>();
		// The explosion sound source is added to the rocket itself, and ExplosionAndDestroy plays
		// it.
		explosionSoundSource = gameObject.AddComponent<AudioSource>();
		explosionSoundSource.clip = explosionSoundClip;
		
		signal_ObjectDestroyed=0;
		signal_RocketControlOn=1;
		rocketForce=2;
		fuelForRocket=16;
		timer_Destroy=0;
		waitingTime_Destroy=5.0f;

		booster.SetActive(false);
		burningEffect.SetActive(false);
	}

	void OnGUI()
	{
		// WorldToScreenPoint measures y from the bottom, while GUI rects measure it from the top,
		// hence the Screen.height - y flips below.
		pos_Rocket = Camera.main.WorldToScreenPoint(transform.position);
		GUIStyle style=new GUIStyle();
		style.richText=true;
		style.fontSize=Screen.height/45;
		style.fontStyle=FontStyle.BoldAndItalic;
		style.normal.textColor=Color.white;
		
		if(signal_ObjectDestroyed==0 && missionManager.missionEnded==0){GUI.Label(new Rect(pos_Rocket.x, Screen.height-pos_Rocket.y, Screen.height/15, Screen.height/15), ((int)(fuelForRocket*10)).ToString(), style);}
		// Off-screen uses a margin of Screen.height/20, the size of the edge marker, on the right
		// and bottom sides so the marker never spills past the border.
		if(signal_ObjectDestroyed==0 && missionManager.missionEnded==0){if(pos_Rocket.x<0 || pos_Rocket.x>Screen.width-Screen.height/20 || pos_Rocket.y<Screen.height/20 || pos_Rocket.y>Screen.height)
		{
			if(pos_Rocket.x<0)
			{pos_Rocket.x=0;
				// Places the marker where the line from the screen centre to the rocket meets the
				// left edge. Example on 1920x1080: a rocket at (-200, 540) gives slope 0, so y =
				// 540 + 54 = 594 and x = 0.
				pos_Rocket.y=(Camera.main.WorldToScreenPoint(transform.position).y-Screen.height/2)/(Camera.main.WorldToScreenPoint(transform.position).x-Screen.width/2)*(0-Screen.width/2)+Screen.height/2+Screen.height/20;
		}
			if(pos_Rocket.x>Screen.width-Screen.height/20)
			{
				pos_Rocket.x=Screen.width-Screen.height/20;
				pos_Rocket.y=(Camera.main.WorldToScreenPoint(transform.position).y-Screen.height/2)/(Camera.main.WorldToScreenPoint(transform.position).x-Screen.width/2)*(Screen.width-Screen.width/2)+Screen.height/2+Screen.height/20;}
			// The four clamps run in order, so in a corner a later clamp overwrites the coordinate
			// an earlier one computed.
			if(pos_Rocket.y<Screen.height/20)
			{
				pos_Rocket.y=Screen.height/20;
				pos_Rocket.x=(Camera.main.WorldToScreenPoint(transform.position).x-Screen.width/2)/(Camera.main.WorldToScreenPoint(transform.position).y-Screen.height/2)*(Screen.height/20-Screen.height/2)+Screen.width/2-Screen.height/20;
			}
			if(pos_Rocket.y>Screen.height)
			{
				pos_Rocket.y=Screen.height;
				pos_Rocket.x=(Camera.main.WorldToScreenPoint(transform.position).x-Screen.width/2)/(Camera.main.WorldToScreenPoint(transform.position).y-Screen.height/2)*(Screen.height-Screen.height/2)+Screen.width/2-Screen.height/20;
			}
			rect_EdgeImage = new Rect(pos_Rocket.x, Screen.height-pos_Rocket.y, Screen.height/20,Screen.height/20);
			// The edge marker is drawn only while fuel exceeds 0.1.
			if(fuelForRocket>0.1f){GUI.DrawTexture(rect_EdgeImage, image_MultipleRocket);}
		}
		else
		{
			// Centres a square Screen.height/25 wide on the rocket by offsetting half that size,
			// Screen.height/50.
			rect_CrosshairImage = new Rect(pos_Rocket.x-Screen.height/50, Screen.height-pos_Rocket.y-Screen.height/50, Screen.height/25,Screen.height/25);
			GUI.DrawTexture(rect_CrosshairImage, image_CrosshairGreen);}
		}
	}

	/// <summary>
	/// Plays the sound, spawns the explosion prefab and schedules removal after deathTime seconds.
	/// In the meantime, Update parks the rocket at z=50.
	/// </summary>
	public void ExplosionAndDestroy(float deathTime)
	{
		explosionSoundSource.Play();
		Instantiate(explosion, transform.position, transform.rotation);
		signal_ObjectDestroyed=1;
		Destroy(gameObject, deathTime);
	}

	public void GravitySun()
	{
		// The direction vector is not normalised, so (sun - pos)*180/d² has magnitude 180/d. At
		// d=10 that is a pull of 18, and it grows as the rocket closes in. The other bodies use
		// the same form with their own range and strength.
		if(Vector3.Distance(rocketRT.position,sun.position)<12.4f){m_rigidbody.AddForce((sun.position-transform.position)*180/(Vector3.Distance(rocketRT.position,sun.position)*Vector3.Distance(rocketRT.position,sun.position)));
			burningEffect.SetActive(true);
			// Refuels 0.1 per frame while within range, stopping once fuel reaches 20.
			if(fuelForRocket<20){fuelForRocket+=0.1f;}
			// Inside 5.4 units an extra 50/d pull stacks on top of the base pull, before the crash
			// radius of 4.2.
			if(Vector3.Distance(rocketRT.position,sun.position)<5.4f){m_rigidbody.AddForce((sun.position-transform.position)*50/(Vector3.Distance(rocketRT.position,sun.position)*Vector3.Distance(rocketRT.position,sun.position)));}
		}
		else
		{burningEffect.SetActive(false);}
		if(Vector3.Distance(rocketRT.position,sun.position)<=4.2f){ExplosionAndDestroy(2);}
	}

	public void GravityMercury()
	{
		if(Vector3.Distance(rocketRT.position,mercury.position)<8.4f){m_rigidbody.AddForce((mercury.position-transform.position)*20/(Vector3.Distance(rocketRT.position,mercury.position)*Vector3.Distance(rocketRT.position,mercury.position)));}
		if(Vector3.Distance(rocketRT.position,mercury.position)<=0.25f){ExplosionAndDestroy(2);}
	}
	
	public void GravityVenus()
	{
		if(Vector3.Distance(rocketRT.position,venus.position)<5f){m_rigidbody.AddForce((venus.position-transform.position)*150/(Vector3.Distance(rocketRT.position,venus.position)*Vector3.Distance(rocketRT.position,venus.position)));}
		if(Vector3.Distance(rocketRT.position,venus.position)<=0.35f){ExplosionAndDestroy(2);}
	}
	
	public void GravityEarth()
	{
		// Besides the pull of 10/d, Earth's range also adds a constant push of 5 along the
		// rocket's own heading.
		if(Vector3.Distance(rocketRT.position,earth.position)<8.4f){m_rigidbody.AddForce((earth.position-transform.position)*10/(Vector3.Distance(rocketRT.position,earth.position)*Vector3.Distance(rocketRT.position,earth.position)));m_rigidbody.AddForce(transform.up*5);}
		if(Vector3.Distance(rocketRT.position,earth.position)<=0.4f){ExplosionAndDestroy(2);}
	}
	
	public void GravityMoon()
	{
		if(Vector3.Distance(rocketRT.position,moon.position)<6f){m_rigidbody.AddForce((moon.position-transform.position)*80/(Vector3.Distance(rocketRT.position,moon.position)*Vector3.Distance(rocketRT.position,moon.position)));}
		if(Vector3.Distance(rocketRT.position,moon.position)<=0.25f){ExplosionAndDestroy(2);}
	}
	
	public void GravityMars()
	{
		if(Vector3.Distance(rocketRT.position,mars.position)<8.54f){m_rigidbody.AddForce((mars.position-transform.position)*150/(Vector3.Distance(rocketRT.position,mars.position)*Vector3.Distance(rocketRT.position,mars.position)));}
		if(Vector3.Distance(rocketRT.position,mars.position)<=0.38f){ExplosionAndDestroy(2);}
	}
	
	public void GravityJupiter()
	{
		// Jupiter pulls with strength 200/d from 15.4 units down to its crash radius of 5, where
		// the pull peaks at 40.
		if(Vector3.Distance(rocketRT.position,jupiter.position)<15.4f){m_rigidbody.AddForce((jupiter.position-transform.position)*200/(Vector3.Distance(rocketRT.position,jupiter.position)*Vector3.Distance(rocketRT.position,jupiter.position)));}
		if(Vector3.Distance(rocketRT.position,jupiter.position)<=5f){ExplosionAndDestroy(2);}
	}
	
	public void GravitySaturn()
	{
		if(Vector3.Distance(rocketRT.position,saturn.position)<15.4f){m_rigidbody.AddForce((saturn.position-transform.position)*150/(Vector3.Distance(rocketRT.position,saturn.position)*Vector3.Distance(rocketRT.position,saturn.position)));}
		if(Vector3.Distance(rocketRT.position,saturn.position)<=4f){ExplosionAndDestroy(2);}
	}
	
	public void GravityUranus()
	{
		if(Vector3.Distance(rocketRT.position,uranus.position)<10.4f){m_rigidbody.AddForce((uranus.position-transform.position)*100/(Vector3.Distance(rocketRT.position,uranus.position)*Vector3.Distance(rocketRT.position,uranus.position)));}
		if(Vector3.Distance(rocketRT.position,uranus.position)<=2f){ExplosionAndDestroy(2);}
	}
	
	public void GravityNeptune()
	{
		if(Vector3.Distance(rocketRT.position,neptune.position)<10.4f){m_rigidbody.AddForce((neptune.position-transform.position)*100/(Vector3.Distance(rocketRT.position,neptune.position)*Vector3.Distance(rocketRT.position,neptune.position)));}
		if(Vector3.Distance(rocketRT.position,neptune.position)<=2f){ExplosionAndDestroy(2);}
	}

	public void RocketController()
	{
		// Only the first touch is read, and only drags in the lower 40% of the screen steer.
		if(signal_RocketControlOn==1 && Input.touchCount>0) //touch
		{
			Touch touch =Input.GetTouch(0);
			if(touch.phase==TouchPhase.Moved)
			{
				if(touch.position.y<Screen.height*4/10&&fuelForRocket>0)
				{
					// Rotation is -0.5 degrees per pixel of horizontal drag, plus a fixed 2.7
					// degrees in the drag direction below.
					transform.Rotate(0,0,touch.deltaPosition.x*(-0.5f));
					fuelForRocket-=0.05f;
					
					if(touch.deltaPosition.x<0)
					{transform.Rotate(0,0,2.7f);
						// For an unrotated rocket, Cross(forward, up) points along -x. A left drag
						// therefore turns the rocket counter-clockwise and pushes it left with
						// rocketForce*10 (20 by default).
						m_rigidbody.AddForce(Vector3.Cross(transform.forward,transform.up)*rocketForce*10);
					}
					
					if(touch.deltaPosition.x>0)
					{transform.Rotate(0,0,-2.7f);
						m_rigidbody.AddForce(Vector3.Cross(transform.up,transform.forward)*rocketForce*10);
					}
				}
			}
		}
		
		// Each key steers every frame it is held, turning 3 degrees, using 0.1 fuel and pushing
		// sideways with rocketForce*5.
		if (Input.GetKey(KeyCode.S) && fuelForRocket>0.1f)
		{
			transform.Rotate(0,0,3);fuelForRocket-=0.1f;
			m_rigidbody.AddForce(Vector3.Cross(transform.forward,transform.up)*rocketForce*5);
		}
		
		if (Input.GetKey(KeyCode.D) && fuelForRocket>0.1f)
		{
			transform.Rotate(0,0,-3);fuelForRocket-=0.1f;
			m_rigidbody.AddForce(Vector3.Cross(transform.up,transform.forward)*rocketForce*5);
		}
		
		if (Input.GetKey(KeyCode.G))
		{signal_EngineOn=1;}
		if (Input.GetKeyUp(KeyCode.G))
		{signal_EngineOn=0;}
	} 

	void OnTriggerEnter(Collider other)
	{	if(other.gameObject.tag=="Asteroid"){earth.GetComponent<Ctrl_Earth_GR>().numSDF_EAR+=15f;ExplosionAndDestroy(2);}

		if(other.gameObject.tag=="SpaceMine"){earth.GetComponent<Ctrl_Earth_GR>().numSDF_EAR+=15f;ExplosionAndDestroy(2);}
		if(other.gameObject.tag=="Alien"){earth.GetComponent<Ctrl_Earth_GR>().numSDF_EAR+=15f;ExplosionAndDestroy(2);}
		if(other.gameObject.tag=="Enemy"){earth.GetComponent<Ctrl_Earth_GR>().numSDF_EAR+=15f;ExplosionAndDestroy(2);}
			
		// An army tag only destroys the rocket while that body's signal_IsRebel is 1.
		if(moon.GetComponent<Ctrl_Moon_GR>().signal_IsRebel==1){if(other.gameObject.tag=="MoonArmy"){ExplosionAndDestroy(2);}}
		if(venus.GetComponent<Ctrl_Venus_GR>().signal_IsRebel==1){if(other.gameObject.tag=="VenusArmy"){ExplosionAndDestroy(2);}}
		if(mars.GetComponent<Ctrl_Mars_GR>().signal_IsRebel==1){if(other.gameObject.tag=="MarsArmy"){ExplosionAndDestroy(2);}}
		if(mercury.GetComponent<Ctrl_Mercury_GR>().signal_IsRebel==1){if(other.gameObject.tag=="MercuryArmy"){ExplosionAndDestroy(2);}}
	}
	
	// Update is called once per frame
	void Update () {
		timer_Init+=Time.deltaTime;
		if(timer_Init<wait_Init){m_rigidbody.velocity=transform.up*3;}
		// Copies the rocket's position into rocketRT before the gravity calls below, because they
		// measure distance from rocketRT but aim the force from transform.position.
		rocketRT.position=transform.position;
		// Engine state comes from the space center's button each frame.
		signal_EngineOn=spaceCenter.signal_BoosterButtonPressed;
		if(signal_EngineOn==1 && fuelForRocket>0)
		{
			// Fuel burn and thrust are applied per frame rather than scaled by deltaTime.
			fuelForRocket-=0.05f;
			m_rigidbody.AddForce(transform.up*rocketForce*10);
			booster.SetActive(true);
		}
		else
		{booster.SetActive(false);}
		
		// Below speed 10, a small free thrust along the heading keeps the rocket moving even with
		// no fuel.
		if(m_rigidbody.velocity.magnitude<10){m_rigidbody.AddForce(transform.up*rocketForce);}
		
		if(signal_ObjectDestroyed==0)
		{if(Vector3.Distance(rocketRT.position,sun.position)>=Vector3.Distance(neptune.position,sun.position)*1.3f){ExplosionAndDestroy(2);}}
		
		Vector3 rocketPos=transform.position;
		if(signal_ObjectDestroyed==1)
		{rocketPos.z=50.0f;transform.position=rocketPos;}
		
		if(signal_ObjectDestroyed==0){rocketPos.z=-0.05f;}
		
		if(signal_ObjectDestroyed==0 && fuelForRocket<=0)
		{timer_Destroy+=Time.deltaTime;
			// After 5 seconds with no fuel, the rocket explodes with a 1-second delay, and the
			// timer resets.
			if(timer_Destroy>waitingTime_Destroy){ExplosionAndDestroy(1);timer_Destroy=0;}
		}
		
		Quaternion rot=transform.rotation;
		if(Mathf.Abs(rot.x)!=0 || Mathf.Abs(rot.y)!=0)
		{rocketPos.z=-0.05f;
		}
		
		// Steering runs before gravity, so each frame's forces stack with this frame's thrust.
		RocketController();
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
