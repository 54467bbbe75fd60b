/*
 * Flies a short-lived guided missile. Start gives it a forward speed, finds the four colony
 * controllers by object name, plays the launch sound and schedules removal after 3.5 seconds. Each
 * Update resets the velocity along the local up axis, and GuideToTarget turns the missile 5
 * degrees toward a target one of three rays has hit. OnTriggerEnter explodes it on hostile objects
 * and on any planet or moon, but on a colony's army only while that colony's signal_IsRebel is 1.
 */
using UnityEngine;

public class Ctrl_DGM_Battleship_GR : MonoBehaviour
{
    private Rigidbody m_rigidbody;
    public GameObject explosion;
    public GameObject booster;
    /// <summary>
    /// GuideToTarget compares the target's distance to these two side markers to pick the turn
    /// direction.
    /// </summary>
    public Transform pointLeft, pointRight;
    /// <summary>
    /// Ray origins, each casting along its own up axis.
    /// </summary>
    public Transform pointTD1, pointTD2, pointTD3;
    
    private Ctrl_Moon_GR moon2;
    private Ctrl_Venus_GR venus2;
    private Ctrl_Mars_GR mars2;
    private Ctrl_Mercury_GR mercury2;
    
    public AudioClip explosionSoundClip;
    private AudioSource explosionSoundSource;
    
    public AudioClip launchingSoundClip;
    private AudioSource launchingSoundSource;
    
    public int signal_ObjectDestroyed;
    /// <summary>
    /// Stays 1 until ExplosionAndDestroy first runs, then drops to 0 so later calls do nothing.
    /// </summary>
    private int signal_CallOneTime = 1;
    
    private Rect rect_EdgeImage;
    
    /// <summary>
    /// Update sets the speed to 3.5 times this value every frame.
    /// </summary>
    public float velocity_Rocket;

    // Use this for initialization
    void Start ()
    {
        m_rigidbody = GetComponent<Rigidbody>();
        // This launch speed of 5 lasts only until the first Update overwrites it.
        m_rigidbody.velocity = transform.up * 5;
        
        // These objects and components must exist, and their rebel flags decide which colony
        // armies count as hits and targets.
        moon2 = GameObject.Find("Moon_GR").GetComponent<Ctrl_Moon_GR>();
        venus2 = GameObject.Find("Venus_GR").GetComponent<Ctrl_Venus_GR>();
        mars2 = GameObject.Find("Mars_GR").GetComponent<Ctrl_Mars_GR>();
        mercury2 = GameObject.Find("Mercury_GR").GetComponent<Ctrl_Mercury_GR>();
        
        explosionSoundSource = gameObject.AddComponent<AudioSource>();
        explosionSoundSource.clip = explosionSoundClip;
        explosionSoundSource.volume = 1;
        
        launchingSoundSource = gameObject.AddComponent<AudioSource>();
        launchingSoundSource.clip = launchingSoundClip;
        launchingSoundSource.volume = 0.5f;
        launchingSoundSource.Play();
        
        signal_ObjectDestroyed = 0;
        
        // Caps the missile's life at 3.5 seconds whether or not it hits anything.
        Destroy(this.gameObject, 3.5f);
        
        booster.SetActive(true);
    }

    /// <summary>
    /// Marks the missile destroyed, so Update moves it to z 2000 for the rest of deathTime before
    /// removal.
    /// </summary>
    public void ExplosionAndDestroy(float deathTime)
    {
		if( signal_CallOneTime == 1 )
		{
            explosionSoundSource.Play();
            explosionSoundSource.Play();
            Instantiate(explosion, transform.position, transform.rotation);
            signal_ObjectDestroyed = 1;

            signal_CallOneTime = 0;
            Destroy(this.gameObject, deathTime);
		}
    }
    
    void OnTriggerEnter(Collider other)
    {
        // Asteroids, mines, aliens, enemies and any planet or moon always destroy the missile,
        // with a 2-second delay.
        if (other.gameObject.tag == "Asteroid" || other.gameObject.tag == "SpaceMine" || other.gameObject.tag == "Alien"
        || other.gameObject.tag == "Earth" || other.gameObject.tag == "Moon" 
        || other.gameObject.tag == "Mercury" || other.gameObject.tag == "Venus" || other.gameObject.tag == "Mars"
        || other.gameObject.tag == "Planet" || other.gameObject.tag == "Enemy" )
        
        {
            ExplosionAndDestroy(2f);
        }
        
        // Colony armies count as hits only while their colony's rebel flag is 1.
        if(moon2.signal_IsRebel == 1)
        {
             if(other.gameObject.tag == "MoonArmy")
            {
                ExplosionAndDestroy(2f);
            }
        }
        
        if(venus2.signal_IsRebel == 1)
        {
             if(other.gameObject.tag == "VenusArmy")
            {
                ExplosionAndDestroy(2f);
            }
        }
        
        if(mars2.signal_IsRebel == 1)
        {
             if(other.gameObject.tag == "MarsArmy")
            {
                ExplosionAndDestroy(2f);
            }
        }
        
        if(mercury2.signal_IsRebel == 1)
        {
             if(other.gameObject.tag == "MercuryArmy")
            {
                ExplosionAndDestroy(2f);
            }
        }
    }
    
    /// <summary>
    /// Casts up to three rays of length Screen.width in order, and || stops at the first that hits,
    /// so hit holds that ray's result. The missile then turns about z toward the side marker nearer
    /// the hit object: nearer pointRight turns -5 degrees, nearer pointLeft turns +5, and equal
    /// distances give no turn.
    /// </summary>
    public void GuideToTarget()
    {
        RaycastHit hit;
        if( Physics.Raycast(pointTD1.position, pointTD1.up, out hit, Screen.width) || Physics.Raycast(pointTD2.position, pointTD2.up, out hit, Screen.width) || Physics.Raycast(pointTD3.position, pointTD3.up, out hit, Screen.width))
        {
            // Enemies, aliens and asteroids are always steered toward, and the later blocks add
            // rebel colonies and their armies.
            if( hit.collider.gameObject.tag == "Enemy" || hit.collider.gameObject.tag == "Alien" || hit.collider.gameObject.tag == "Asteroid")
            {
                if(Vector3.Distance(hit.collider.gameObject.transform.position, pointLeft.position) > Vector3.Distance(hit.collider.gameObject.transform.position, pointRight.position))
                {
                    transform.Rotate(0,0,-5);
                }
                if(Vector3.Distance(hit.collider.gameObject.transform.position, pointLeft.position) < Vector3.Distance(hit.collider.gameObject.transform.position, pointRight.position))
                {
                    transform.Rotate(0,0,5);
                }
            }
            if(moon2.signal_IsRebel == 1)
            {
                if( hit.collider.gameObject.tag == "MoonArmy" || hit.collider.gameObject.tag == "Moon")
                {
                    if(Vector3.Distance(hit.collider.gameObject.transform.position, pointLeft.position) > Vector3.Distance(hit.collider.gameObject.transform.position, pointRight.position))
                    {
                        transform.Rotate(0,0,-5);
                    }
                    if(Vector3.Distance(hit.collider.gameObject.transform.position, pointLeft.position) < Vector3.Distance(hit.collider.gameObject.transform.position, pointRight.position))
                    {
                        transform.Rotate(0,0,5);
                    }
                }
            }
            if(venus2.signal_IsRebel == 1)
            {   
                if( hit.collider.gameObject.tag == "VenusArmy" || hit.collider.gameObject.tag == "Venus")
                {
                    if(Vector3.Distance(hit.collider.gameObject.transform.position, pointLeft.position) > Vector3.Distance(hit.collider.gameObject.transform.position, pointRight.position))
                    {
                        transform.Rotate(0,0,-5);
                    }
                    if(Vector3.Distance(hit.collider.gameObject.transform.position, pointLeft.position) < Vector3.Distance(hit.collider.gameObject.transform.position, pointRight.position))
                    {
                        transform.Rotate(0,0,5);
                    }
                }
            }
            if(mars2.signal_IsRebel == 1)
            {   
                if( hit.collider.gameObject.tag == "MarsArmy" || hit.collider.gameObject.tag == "Mars")
                {
                    if(Vector3.Distance(hit.collider.gameObject.transform.position, pointLeft.position) > Vector3.Distance(hit.collider.gameObject.transform.position, pointRight.position))
                    {
                        transform.Rotate(0,0,-5);
                    }
                    
                    if(Vector3.Distance(hit.collider.gameObject.transform.position, pointLeft.position) < Vector3.Distance(hit.collider.gameObject.transform.position, pointRight.position))
                    {
                        transform.Rotate(0,0,5);
                    }
                }
            }
            if(mercury2.signal_IsRebel == 1)
            {
                if( hit.collider.gameObject.tag == "MercuryArmy" || hit.collider.gameObject.tag == "Mercury")
                {
                    if(Vector3.Distance(hit.collider.gameObject.transform.position, pointLeft.position) > Vector3.Distance(hit.collider.gameObject.transform.position, pointRight.position))
                    {
                        transform.Rotate(0,0,-5);
                    }
                    
                    if(Vector3.Distance(hit.collider.gameObject.transform.position, pointLeft.position) < Vector3.Distance(hit.collider.gameObject.transform.position, pointRight.position))
                    {
                        transform.Rotate(0,0,5);
                    }
                }
            }
        }
    }
	
	void Update () 
	{
	    // Velocity is rebuilt each frame from the current facing, so the turns from GuideToTarget
	    // bend the path. Each call turns at most 5 degrees, so the turn rate follows the frame
	    // rate.
	    m_rigidbody.velocity = (transform.up * 3.5f) * velocity_Rocket;
	    GuideToTarget();
	    
	    Vector3 pos = transform.position;
	    
	    // Only this case writes the position back, moving the destroyed missile to z 2000 while it
	    // waits for removal.
	    if(signal_ObjectDestroyed == 1)
	    {
           pos.z = 2000;
           transform.position = pos;
	    }
	   
	    if(signal_ObjectDestroyed == 0)
	    {
	        pos.z = -0.05f;
	    }
        
        Quaternion rot = transform.rotation;
        if(Mathf.Abs(rot.x) != 0 || Mathf.Abs(rot.y) != 0)
        {
            pos.z = -0.05f;
        }
	}
}
