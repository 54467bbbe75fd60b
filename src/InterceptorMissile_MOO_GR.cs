/*
 * Guides a missile for the Moon side: it flies along its own up axis, turns toward whatever one of
 * three forward rays finds, and explodes on contact with most tagged objects. Start caches the
 * Moon and the controllers of Mercury, Venus and Mars, whose signal_IsRebel values decide which
 * armies count as targets. Update sets the speed each frame and then calls GuideToTarget.
 * ExplosionAndDestroy runs its body once; it sets signal_ObjectDestroyed, which Update reads to
 * move the missile out to z 2000. A 10-second lifetime clears missiles that miss.
 */
using UnityEngine;

public class InterceptorMissile_MOO_GR : MonoBehaviour
{
	private Rigidbody m_rigidbody;
	public GameObject explosion;
	
	public Transform pointLeft;
	public Transform pointRight;
	public Transform pointTD1;
	public Transform pointTD2;
	public Transform pointTD3;
	
	private Transform earth;
	private Transform moon;

	private Ctrl_Mercury_GR mercury2;
	private Ctrl_Venus_GR venus2;
	private Ctrl_Mars_GR mars2;
	
	public AudioClip explosionSoundClip;
	private AudioSource explosionSoundSource;
	
	public int signal_ObjectDestroyed;
	private int signal_CallOneTime = 1;
	private Rect rect_EdgeImage;

	//----------------------------------------------
	// Load codes
	//----------------------------------------------
	void Start()
	{
		m_rigidbody = GetComponent<Rigidbody>();
		// This speed is replaced by 11 in Update, so it holds only until the first Update.
		m_rigidbody.velocity = transform.up * 5;	// intial speed 5 to line up
		
		// Only the Transform is held; each GuideToTarget call fetches the Moon's Ctrl_Moon_GR from
		// it.
		moon = GameObject.Find("Moon_GR").GetComponent<Transform>();
		
		mercury2 = GameObject.Find("Mercury_GR").GetComponent<Ctrl_Mercury_GR>();
		venus2 = GameObject.Find("Venus_GR").GetComponent<Ctrl_Venus_GR>();
		mars2 = GameObject.Find("Mars_GR").GetComponent<Ctrl_Mars_GR>();
		
		explosionSoundSource = gameObject.AddComponent<AudioSource>();
		explosionSoundSource.clip = explosionSoundClip;
		explosionSoundSource.volume = 1f;
		
		signal_ObjectDestroyed = 0;
		
		// An earlier Destroy scheduled by ExplosionAndDestroy removes the object before this
		// 10-second limit.
		Destroy(gameObject, 10f);	// if rocket missed, will destroy later
	}
	
	//----------------------------------------------
	// functions
	//----------------------------------------------
	public void ExplosionAndDestroy(float deathTime)	// destroyed rocket, don't destroy others object 
	{
		// The signal_CallOneTime guard lets the sound, explosion spawn and Destroy happen once,
		// however many triggers arrive.
		if(signal_CallOneTime == 1)
		{
			explosionSoundSource.Play();
			Instantiate(explosion, transform.position, transform.rotation);
			signal_CallOneTime = 0;
			
			// Update reads this flag to move the missile to z 2000 while it waits out deathTime.
			signal_ObjectDestroyed = 1;
			
			Destroy(gameObject, deathTime);
		}
	}
	
	void OnTriggerEnter(Collider other)
	{
		// Any of these tags detonates the missile; "MoonArmy", its own side, is not among them.
		if(other.gameObject.tag == "Rocket" ||
		   other.gameObject.tag == "Planet" ||
		   other.gameObject.tag == "Earth" ||
		   other.gameObject.tag == "Moon" ||
		   other.gameObject.tag == "Satellite" ||
		   other.gameObject.tag == "Enemy" ||
		   other.gameObject.tag == "VenusArmy" ||
		   other.gameObject.tag == "MarsArmy" ||
		   other.gameObject.tag == "MercuryArmy")
		{
			ExplosionAndDestroy(1f);
		}
	}
	
	public void GuideToTarget()
	{
		RaycastHit hit;
		
		// The || short-circuits: TD1 is tried first, then TD2, then TD3, and hit keeps the first
		// ray that struck. The range is Screen.width read as world units, so a 1920-pixel screen
		// gives a 1920-unit ray.
		if( 
		   Physics.Raycast(pointTD1.position, pointTD1.up, out hit, Screen.width) ||
		   Physics.Raycast(pointTD2.position, pointTD2.up, out hit, Screen.width) ||
		   Physics.Raycast(pointTD3.position, pointTD3.up, out hit, Screen.width)
		   )
		{	
			// While the Moon is rebel, rockets, Earth, aliens and asteroids are targets; the Mars,
			// Venus and Mercury armies are targets only if that body is rebel too.
			if ( moon.GetComponent<Ctrl_Moon_GR>().signal_IsRebel == 1 )
			{
				if(hit.collider.gameObject.tag == "Rocket" ||
				   hit.collider.gameObject.tag == "Earth" ||
				   hit.collider.gameObject.tag == "Alien"||
				   hit.collider.gameObject.tag == "Asteroid")
				{
					// The target's distances to pointLeft and pointRight choose the turn: -5
					// degrees about z when pointRight is nearer and +5 when pointLeft is nearer.
					// For example, 6 units to pointLeft and 5 to pointRight gives -5; equal
					// distances give no turn.
					if(Vector3.Distance(hit.collider.gameObject.transform.position, pointLeft.position)
					   > Vector3.Distance(hit.collider.gameObject.transform.position, pointRight.position))
					{
						transform.Rotate(0,0,-5);
					}
					
					if( Vector3.Distance(hit.collider.gameObject.transform.position, pointLeft.position)
					   < Vector3.Distance(hit.collider.gameObject.transform.position, pointRight.position))
					{
						transform.Rotate(0,0,5);
					}
				}
				//-------------------------------
				if(hit.collider.gameObject.tag == "MarsArmy" &&
				   mars2.signal_IsRebel == 1)
				{
					if(Vector3.Distance(hit.collider.gameObject.transform.position, pointLeft.position)
					   > Vector3.Distance(hit.collider.gameObject.transform.position, pointRight.position))
					{
						transform.Rotate(0,0,-5);
					}
					
					if( Vector3.Distance(hit.collider.gameObject.transform.position, pointLeft.position)
					   < Vector3.Distance(hit.collider.gameObject.transform.position, pointRight.position))
					{
						transform.Rotate(0,0,5);
					}
				}
				//---------------------------------
				if(hit.collider.gameObject.tag == "VenusArmy" &&
				   venus2.signal_IsRebel == 1)
				{
					if(Vector3.Distance(hit.collider.gameObject.transform.position, pointLeft.position)
					   > Vector3.Distance(hit.collider.gameObject.transform.position, pointRight.position))
					{
						transform.Rotate(0,0,-5);
					}
					
					if( Vector3.Distance(hit.collider.gameObject.transform.position, pointLeft.position)
					   < Vector3.Distance(hit.collider.gameObject.transform.position, pointRight.position))
					{
						transform.Rotate(0,0,5);
					}
				}
				//-----------------------------------
				if(hit.collider.gameObject.tag == "MercuryArmy" &&
				   mercury2.signal_IsRebel == 1)
				{
					if(Vector3.Distance(hit.collider.gameObject.transform.position, pointLeft.position)
					   > Vector3.Distance(hit.collider.gameObject.transform.position, pointRight.position))
					{
						transform.Rotate(0,0,-5);
					}
					
					if( Vector3.Distance(hit.collider.gameObject.transform.position, pointLeft.position)
					   < Vector3.Distance(hit.collider.gameObject.transform.position, pointRight.position))
					{
						transform.Rotate(0,0,5);
					}
				}
			}
			 
			// While the Moon is loyal, only Enemy, Alien and Asteroid hits steer the missile; a
			// signal_IsRebel other than 0 or 1 matches neither block.
			if ( moon.GetComponent<Ctrl_Moon_GR>().signal_IsRebel == 0 )
			{
				if(hit.collider.gameObject.tag == "Enemy" ||
				   hit.collider.gameObject.tag == "Alien" ||
				   hit.collider.gameObject.tag == "Asteroid")
				{
					if(Vector3.Distance(hit.collider.gameObject.transform.position, pointLeft.position)
					   > Vector3.Distance(hit.collider.gameObject.transform.position, pointRight.position))
					{
						transform.Rotate(0,0,-5);
					}
					if( Vector3.Distance(hit.collider.gameObject.transform.position, pointLeft.position)
					   < Vector3.Distance(hit.collider.gameObject.transform.position, pointRight.position))
					{
						transform.Rotate(0,0,5);
					}
				}
			}
		}
	}
	
	//----------------------------------------------
	// Update is called once per frame
	//----------------------------------------------
	void Update ()
	{
		// GuideToTarget runs after this line, so the velocity here follows last frame's heading
		// and any new turn applies next frame.
		m_rigidbody.velocity = transform.up * 11;
		
		// do not change here.
		GuideToTarget();
		
		// forze to z = 2000;
		Vector3 tag_t = transform.position;
		
		// After the explosion, the missile sits at z 2000 each frame until Destroy removes it.
		if(signal_ObjectDestroyed == 1)
		{
			tag_t.z = 2000;
			transform.position = tag_t;
		}
			
		if(signal_ObjectDestroyed == 0)
		{
			tag_t.z = -0.05f;
		}
		
		Quaternion tag_r = transform.rotation;
		if(Mathf.Abs(tag_r.x) != 0 || Mathf.Abs(tag_r.y) != 0)
		{
			tag_t.z = -0.05f;	
		}
	}
	// end-of-update
}
