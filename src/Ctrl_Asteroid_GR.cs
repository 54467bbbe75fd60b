/*
 * Drives one asteroid through a scene with a sun, planets and a moon. Start finds the bodies and
 * controllers by object name and gives the rigidbody a slow drift and a random spin. Each Update
 * pulls the asteroid toward Earth, then runs the ten Gravity methods, which add pull near each
 * body and end the asteroid on contact. Rocket, mine or enemy hits lower hp through
 * OnTriggerEnter, and Update explodes the asteroid once hp reaches zero. GravityEarth raises the
 * detected flag, which OnGUI reads to draw a crosshair on screen or, when off screen, an edge
 * marker showing the distance to Earth.
 */
using UnityEngine;

public class Ctrl_Asteroid_GR : MonoBehaviour
{
    private Rigidbody m_rigidbody;
    /// <summary>
    /// Update keeps this at the asteroid's own position, and most distance checks in the Gravity
    /// methods measure from it.
    /// </summary>
    public Transform asteroidRT;
    public GameObject explosion;
    public GameObject scoreAsteroids;
    
    private Transform sun;
    private Transform mercury;
    private Transform venus;
    private Transform earth, moon;
    private Transform mars;
    private Transform jupiter;
    private Transform saturn;
    private Transform uranus;
    private Transform neptune;
    
    public AudioClip explosionSoundClip;
    private AudioSource explosionSoundSource;
    
    /// <summary>
    /// This is 0 while the asteroid is live and 1 once ExplosionAndDestroy has run. OnGUI stops
    /// drawing when it is 1, and Update then moves the asteroid to z 2000.
    /// </summary>
    public int signal_ObjectDestroyed;
    
    private Transform missionManager;
	private Ctrl_SpaceCenter_GR spaceCenter;
    
    private Vector3 pos_Asteroid;
    
    public Texture image_CrosshairRed;
    public Texture image_Asteroid;
	private Rect rect_CrosshairImage;
    private Rect rect_EdgeImage;
    
    /// <summary>
    /// GravityEarth sets this to 1 while the asteroid is under 79 units from Earth and back to 0
    /// beyond 79. OnGUI draws the crosshair or the distance label only while it is 1.
    /// </summary>
    public int signal_IamDetected;
	/// <summary>
	/// Makes GravityEarth send signal_IncomingAsteroids to the space center once per entry into the
	/// 79-unit zone rather than every frame.
	/// </summary>
	private int signal_Onetime;
	
	private int hp;
	
	private GUIStyle styleforlabel;
	
    // Use this for initialization
    void Start ()
    {
        m_rigidbody = GetComponent<Rigidbody>();
        // Starts with a drift of 0.5 along the local up axis. The spin is a random vector of
        // length up to 5, since insideUnitSphere has length at most 1.
        m_rigidbody.velocity = transform.up * 0.5f;
        m_rigidbody.angularVelocity = 5 * Random.insideUnitSphere;
        
        // Each named object must exist when Start runs, because Find returns null otherwise and
        // the chained GetComponent call throws.
        missionManager = GameObject.Find("MissionManager_GR").GetComponent<Transform>();
		spaceCenter = GameObject.Find("SpaceCenter_GR").GetComponent<Ctrl_SpaceCenter_GR>();
        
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
		
		// One hit is enough. OnTriggerEnter subtracts 1 per rocket, mine or enemy contact, and
		// Update explodes the asteroid at 0 or below.
		hp = 1;
        
        // The sound sits on its own child object so ExplosionAndDestroy can detach it and let it
        // finish after the asteroid is gone. Its range is 1.2 times the Earth–Moon distance at
        // start.
        explosionSoundSource = new GameObject("ExplosionSound").AddComponent<AudioSource>();
        explosionSoundSource.transform.SetParent(transform, false);
        explosionSoundSource.clip = explosionSoundClip;
        explosionSoundSource.maxDistance = Vector3.Distance(earth.position, moon.position) * 1.2f;
        
        signal_ObjectDestroyed = 0;
        
        // Removes the asteroid after 360 seconds even if nothing hits it.
        Destroy(this.gameObject, 360);
        
        Init_GUI();
    }
    
    void Init_GUI()
    {
        styleforlabel = new GUIStyle();
        styleforlabel.richText = true;
        // Label size scales with screen height through integer division, e.g. 1080 pixels gives
        // font size 30.
        styleforlabel.fontSize = Screen.height/35;
        styleforlabel.fontStyle = FontStyle.BoldAndItalic;
        styleforlabel.normal.textColor = Color.white;
    }
    
    void OnGUI ()
    {
        // WorldToScreenPoint measures y from the bottom, so the rects below use Screen.height
        // minus y for GUI space, which measures from the top.
        pos_Asteroid = Camera.main.WorldToScreenPoint(transform.position);
        // Nothing is drawn after the asteroid is destroyed, after the mission ends, or while the
        // colony war is on.
        if( signal_ObjectDestroyed == 0 && missionManager.GetComponent<MissionManager_GR>().missionEnded == 0 && spaceCenter.colonyWarOn == 0 )
		{
            if (pos_Asteroid.x < 0 || pos_Asteroid.x > Screen.width
                || pos_Asteroid.y < 0 || pos_Asteroid.y > Screen.height)
            {
                // An off-screen marker goes where the line from screen centre toward the asteroid
                // meets the border, found from that line's slope. On 1920 by 1080 with the
                // asteroid at (-200, 900), the slope is (900-540)/(-200-960), about -0.31. Times
                // -960 that gives about 298, and adding 540 and the 60-pixel icon size puts y near
                // 898 at x 0.
                if(pos_Asteroid.x < 0) {
                    pos_Asteroid.x = 0;
                    pos_Asteroid.y = ((Camera.main.WorldToScreenPoint(transform.position).y-Screen.height/2) 
                    / (Camera.main.WorldToScreenPoint(transform.position).x-Screen.width/2)) 
                    * -(Screen.width/2) + Screen.height / 2 + Screen.height / 18;
                }
                // The right limit subtracts the icon width, Screen.height/18, so the icon stays
                // fully on screen.
                if(pos_Asteroid.x > Screen.width - Screen.height / 18) {
                    pos_Asteroid.x = Screen.width - Screen.height / 18;
                    pos_Asteroid.y = ((Camera.main.WorldToScreenPoint(transform.position).y-Screen.height/2) 
                    / (Camera.main.WorldToScreenPoint(transform.position).x-Screen.width/2)) 
                    * (Screen.width-Screen.width/2) + Screen.height/2 + Screen.height / 18;
                }
                // The y checks run after the x checks and test the already adjusted values, so a
                // corner position can be moved twice.
                if(pos_Asteroid.y < Screen.height / 18) {
                    pos_Asteroid.y = Screen.height / 18;
                    pos_Asteroid.x = ((Camera.main.WorldToScreenPoint(transform.position).x - Screen.width/2) 
                    / (Camera.main.WorldToScreenPoint(transform.position).y-Screen.height/2)) 
                    * (Screen.height / 18 - Screen.height / 2) + Screen.width / 2 - Screen.height / 18;
                }
                if(pos_Asteroid.y > Screen.height) {
                    pos_Asteroid.y = Screen.height;
                    pos_Asteroid.x = ((Camera.main.WorldToScreenPoint(transform.position).x - Screen.width/2) 
                    / (Camera.main.WorldToScreenPoint(transform.position).y-Screen.height/2))
                    * (Screen.height-Screen.height/2) + Screen.width / 2 - Screen.height / 18;
                    // Clamps x again after the top-edge case so the recomputed x cannot push the
                    // icon past either side.
                    if(pos_Asteroid.x < 0) {
                        pos_Asteroid.x = 0;
                    }
                    if(pos_Asteroid.x > Screen.width - Screen.height / 18) {
                        pos_Asteroid.x = Screen.width - Screen.height / 18;
                    }
                }
                
                // Edge icon is Screen.height/18 pixels square, placed at the flipped y.
                rect_EdgeImage = new Rect(pos_Asteroid.x, Screen.height - pos_Asteroid.y, Screen.height / 18, Screen.height / 18);
                GUI.DrawTexture(rect_EdgeImage, image_Asteroid);
                if( signal_IamDetected == 1 )
                {
                    // The int cast truncates the distance to Earth to a whole number for the
                    // label.
                    GUI.Label(rect_EdgeImage, ((int)Vector3.Distance(asteroidRT.position, earth.position)).ToString(), styleforlabel);
                }
            }
            else
            {
                // The crosshair is Screen.height/26 square and shifted back by Screen.height/52 so
                // it centres on the asteroid. At 1080 pixels that is a 41-pixel box shifted by 20.
                rect_CrosshairImage = new Rect(pos_Asteroid.x- Screen.height / 52, Screen.height - pos_Asteroid.y - Screen.height / 52, Screen.height / 26, Screen.height / 26);
                if( signal_IamDetected == 1 )
                {
                    GUI.DrawTexture(rect_CrosshairImage, image_CrosshairRed);
                }
            }
        }
    }

    /// <summary>
    /// Plays the explosion sound only near screen centre and only if it is not already playing. It
    /// then spawns the explosion effect with a random rotation, marks the asteroid destroyed and
    /// removes it after time seconds.
    /// </summary>
    public void ExplosionAndDestroy(float time)
    {
        pos_Asteroid = Camera.main.WorldToScreenPoint(transform.position);
        Vector3 centerScreen;
        centerScreen.x = Screen.width / 2;
        centerScreen.y = Screen.height / 2;
        centerScreen.z = 0;
        
        // WorldToScreenPoint puts camera depth in z while centerScreen has z 0, so depth adds to
        // the pixel offset in this comparison against half the screen width.
        if(Vector3.Distance(centerScreen, pos_Asteroid) <= Screen.width / 2 && !explosionSoundSource.isPlaying)
        {
            // Detaching lets the sound keep playing after the asteroid is removed, and the sound
            // object removes itself after the clip length.
            explosionSoundSource.transform.SetParent(null);
            explosionSoundSource.Play();
            Destroy(explosionSoundSource.gameObject, explosionSoundClip.length);
        }
        Instantiate(explosion, transform.position, Random.rotation);
        signal_ObjectDestroyed = 1;
        Destroy(this.gameObject, time);
    }
	
	/// <summary>
	/// Pull applies only within 200 units. The offset vector has length d, so dividing by d squared
	/// gives a force of 50/d toward the Sun: 5 at d 10, 25 at d 2. Within 2 units the asteroid
	/// explodes.
	/// </summary>
	public void GravitySun()
	{
	    if (Vector3.Distance(asteroidRT.position, sun.position) < 200)
        {
            m_rigidbody.AddForce((sun.position - transform.position) * 50/(Vector3.Distance(asteroidRT.position, sun.position) * Vector3.Distance(asteroidRT.position, sun.position)));
        }
        if (Vector3.Distance(asteroidRT.position, sun.position) <= 2)
        {
            ExplosionAndDestroy(0.05f);
        }
	}

	/// <summary>
	/// Follows the GravitySun pattern with strength 20 and a 15.4-unit range. On impact it also
	/// raises the space center's Mercury warning, but only while Mercury's activated flag is 1.
	/// </summary>
	public void GravityMercury()
	{
	    if (Vector3.Distance(asteroidRT.position, mercury.position) < 15.4f)
        {
            m_rigidbody.AddForce((mercury.position - transform.position) * 20/(Vector3.Distance(asteroidRT.position, mercury.position) * Vector3.Distance(asteroidRT.position, mercury.position)));
        }
        if (Vector3.Distance(asteroidRT.position, mercury.position) <= 0.45f)
        {
            if( spaceCenter.signal_isActivatedMercury == 1 )
            {
                spaceCenter.signal_WarningOnMercury = 1;
            }
            ExplosionAndDestroy(0.05f);
        }
	}

	/// <summary>
	/// A Venus impact raises the Venus warning when activated. It removes the asteroid after 0.1
	/// seconds through Destroy alone, with no explosion effect, no sound and no change to
	/// signal_ObjectDestroyed.
	/// </summary>
	public void GravityVenus()
	{
        if (Vector3.Distance(asteroidRT.position, venus.position) < 12.4f)
        {
            m_rigidbody.AddForce((venus.position - transform.position) * 150 / (Vector3.Distance(asteroidRT.position, venus.position) * Vector3.Distance(asteroidRT.position, venus.position)));
        }
        if (Vector3.Distance(asteroidRT.position, venus.position) <= 0.95f)
        {
            if( spaceCenter.signal_isActivatedVenus == 1 )
            {
                spaceCenter.signal_WarningOnVenus = 1;
            }
            Destroy(this.gameObject, 0.1f);
        }
	}

	/// <summary>
	/// Besides pull, this tracks detection using transform.position. Within 79 units the asteroid
	/// is marked detected and the space center is told once. Beyond 79 both flags reset, so the
	/// next approach notifies again. At exactly 79 neither branch runs.
	/// </summary>
	public void GravityEarth()
	{
	    if(Vector3.Distance(transform.position, earth.position) < 79)
        {
            signal_IamDetected = 1;
            if( signal_Onetime == 0 )
            {
                spaceCenter.signal_IncomingAsteroids = 1;
                signal_Onetime = 1;
            }
        }
        
        if( signal_IamDetected == 1 && signal_Onetime == 1 && Vector3.Distance(transform.position, earth.position) > 79)
        {
            signal_IamDetected = 0;
            signal_Onetime = 0;
        }
          
        if (Vector3.Distance(asteroidRT.position, earth.position) < 12)
        {
            m_rigidbody.AddForce((earth.position - transform.position) * 80 / (Vector3.Distance(asteroidRT.position, earth.position) * Vector3.Distance(asteroidRT.position, earth.position)));
        }
        // Within 3 units both pull blocks run, doubling the force to 160/d.
        if (Vector3.Distance(asteroidRT.position, earth.position) < 3)
        {
            m_rigidbody.AddForce((earth.position - transform.position) * 80 / (Vector3.Distance(asteroidRT.position, earth.position) * Vector3.Distance(asteroidRT.position, earth.position)));
        }
        // Reaching Earth both explodes the asteroid and fails the mission.
        if (Vector3.Distance(asteroidRT.position, earth.position) <= 0.34f)
        {
            ExplosionAndDestroy(0.05f);
            missionManager.GetComponent<MissionManager_GR>().MissionFail();
        }
        
        // Drifting 120 or more units from Earth removes the asteroid with an explosion.
        if (Vector3.Distance(asteroidRT.position, earth.position) >= 120)
        {
            ExplosionAndDestroy(0.05f);
        }
	}

	/// <summary>
	/// Strength 120 over 6.4 units, with the Moon warning on impact while the Moon is activated.
	/// </summary>
	public void GravityMoon()
	{
        if (Vector3.Distance(asteroidRT.position, moon.position) < 6.4f)
        {
            m_rigidbody.AddForce((moon.position - transform.position) * 120 / (Vector3.Distance(asteroidRT.position, moon.position) * Vector3.Distance(asteroidRT.position, moon.position)));
        }
        if (Vector3.Distance(asteroidRT.position, moon.position) <= 0.31f)
        {
            if( spaceCenter.signal_isActivatedMoon == 1 )
            {
                spaceCenter.signal_WarningOnMoon = 1;
            }
            ExplosionAndDestroy(0.05f);
        }
	}

	/// <summary>
	/// Like GravityVenus, Mars raises its warning when activated and then removes the asteroid
	/// after 0.1 seconds without the explosion.
	/// </summary>
	public void GravityMars()
	{
        if (Vector3.Distance(asteroidRT.position, mars.position) < 12.54f)
        {
            m_rigidbody.AddForce((mars.position - transform.position) * 150 / (Vector3.Distance(asteroidRT.position, mars.position) * Vector3.Distance(asteroidRT.position, mars.position)));
        }
        if (Vector3.Distance(asteroidRT.position, mars.position) <= 0.54f)
        {
            if( spaceCenter.signal_isActivatedMars == 1 )
            {
                spaceCenter.signal_WarningOnMars = 1;
            }
            Destroy(this.gameObject, 0.1f);
        }
	}

	/// <summary>
	/// The outer planets only pull, then remove the asteroid after 0.1 seconds on contact, with no
	/// warning or explosion. Jupiter's strength of 200 over 20.4 units is the largest of them.
	/// </summary>
	public void GravityJupiter()
	{
        if (Vector3.Distance(asteroidRT.position, jupiter.position) < 20.4f)
        {
            m_rigidbody.AddForce((jupiter.position - transform.position) * 200 / (Vector3.Distance(asteroidRT.position, jupiter.position) * Vector3.Distance(asteroidRT.position, jupiter.position)));
        }
        if (Vector3.Distance(asteroidRT.position, jupiter.position) <= 5)
        {
            Destroy(this.gameObject, 0.1f);
        }
	}

	public void GravitySaturn()
	{
        if (Vector3.Distance(asteroidRT.position, saturn.position) < 15.4f)
        {
            m_rigidbody.AddForce((saturn.position - transform.position) * 150 / (Vector3.Distance(asteroidRT.position, saturn.position) * Vector3.Distance(asteroidRT.position, saturn.position)));
        }
        if (Vector3.Distance(asteroidRT.position, saturn.position) <= 4.8f)
        {
            Destroy(this.gameObject, 0.1f);
        }
	}

	/// <summary>
	/// Uranus and Neptune share strength 100, a 10.4-unit range and a 2-unit contact radius.
	/// </summary>
	public void GravityUranus()
	{
        if (Vector3.Distance(asteroidRT.position, uranus.position) < 10.4f)
        {
            m_rigidbody.AddForce((uranus.position - transform.position) * 100 / (Vector3.Distance(asteroidRT.position, uranus.position) * Vector3.Distance(asteroidRT.position, uranus.position)));
        }
        if (Vector3.Distance(asteroidRT.position, uranus.position) <= 2)
        {
            Destroy(this.gameObject, 0.1f);
        }
	}

	public void GravityNeptune()
	{
        if (Vector3.Distance(asteroidRT.position, neptune.position) < 10.4f)
        {
            m_rigidbody.AddForce((neptune.position - transform.position) * 100 / (Vector3.Distance(asteroidRT.position, neptune.position) * Vector3.Distance(asteroidRT.position, neptune.position)));
        }
        if (Vector3.Distance(asteroidRT.position, neptune.position) <= 2)
        {
            Destroy(this.gameObject, 0.1f);
        }
	}
    
	/// <summary>
	/// Each rocket, mine or enemy contact spawns the score object and costs 1 hp, and the explosion
	/// itself waits for Update. Contact with a planet, moon or colony army tag explodes the
	/// asteroid at once.
	/// </summary>
	void OnTriggerEnter(Collider other)
    {
        if(other.gameObject.tag == "Rocket" || other.gameObject.tag == "SpaceMine" || other.gameObject.tag == "Enemy")
        {
            Instantiate(scoreAsteroids, transform.position, transform.rotation);
			hp--;
        }
        if(other.gameObject.tag == "Earth" || other.gameObject.tag == "Planet" || other.gameObject.tag == "Planet"
        || other.gameObject.tag == "Venus" || other.gameObject.tag == "Moon" | other.gameObject.tag == "Mars" 
        || other.gameObject.tag == "Mercury" || other.gameObject.tag == "VenusArmy" || other.gameObject.tag == "MoonArmy" 
        || other.gameObject.tag == "MarsArmy" || other.gameObject.tag == "MercuryArmy")
        {
            ExplosionAndDestroy(0.05f);
        }
    }
    
	void Update ()
    {
		// hp is checked every frame, so a fatal hit from OnTriggerEnter explodes the asteroid on
		// the next Update.
		if( hp <= 0 )
		{
            ExplosionAndDestroy(0.05f);
		}
        // Copied before the Gravity methods run so they measure from this frame's position.
        asteroidRT.position = transform.position;
        
        // Within twice the Earth–Moon distance, an asteroid slower than 2 gets a pull of 0.5 times
        // its offset from Earth. Farther out the pull is 0.01 times the offset, so it grows with
        // distance, e.g. 1 at 100 units.
        if (Vector3.Distance(earth.position, transform.position) <= Vector3.Distance(earth.position, moon.position) *2)
        {
            if (m_rigidbody.velocity.magnitude < 2)
            {
                m_rigidbody.AddForce((earth.position - transform.position) * 0.5f);
            }
        }
        else
        {
            m_rigidbody.AddForce((earth.position - transform.position) * 0.01f);
        }
        
        // A destroyed asteroid is pushed to z 2000, off the play plane, for the time left before
        // removal, and a live one is held at z -0.05.
        Vector3 pos = transform.position;

        if (signal_ObjectDestroyed == 1)
        {
            pos.z = 2000f;
        }

        if (signal_ObjectDestroyed == 0)
        {
            pos.z = -0.05f;
        }

        transform.position = pos;

        Quaternion rot = transform.rotation;
        if (Mathf.Abs(rot.x) != 0 || Mathf.Abs(rot.y) != 0)
        {
            pos.z = -0.05f;
        }
        
        // The bodies are checked in this order, and nothing stops later checks in the same frame
        // after an impact on an earlier body.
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
