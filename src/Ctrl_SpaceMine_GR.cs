/*
 * Drives a drifting mine that emits a radar pulse on a timer, settles onto its play depth, and is
 * pulled each frame toward whichever of ten scene bodies, found by name in Start, lie within range
 * of rocketRT. Each Gravity method works the same way: inside an outer range it adds a force
 * toward the body, scaled by a constant over the squared distance, and at or below a smaller
 * radius it explodes the mine. Touching any listed tag also calls ExplosionAndDestroy, which sets
 * signal_ObjectDestroyed so Update pushes the mine out of view until the delayed Destroy runs.
 */
using UnityEngine;

public class Ctrl_SpaceMine_GR : MonoBehaviour
{
    Rigidbody m_rigidbody;
    public Transform rocketRT;
    public AudioClip explosionSoundClip;
    AudioSource explosionSoundSource;
    public GameObject explosion, burningEffect, radarEffect;
    Transform sun, mercury, venus, earth, moon, mars, jupiter, saturn, uranus, neptune;
    /// <summary>
    /// Set to 1 by ExplosionAndDestroy; Update moves the mine to z -2000 when it is 1 and settles
    /// its depth when it is 0, and any other value leaves depth alone.
    /// </summary>
    public int signal_ObjectDestroyed;
    /// <summary>
    /// time_Radar holds the seconds since the last radar pulse, and wait_Radar is the interval
    /// between pulses.
    /// </summary>
    float time_Radar, wait_Radar=1.5f;

	void Start ()
    {
        m_rigidbody = GetComponent<Rigidbody>();
        explosionSoundSource = gameObject.AddComponent<AudioSource>();
        explosionSoundSource.clip = explosionSoundClip;
        explosionSoundSource.volume = 1;

        // Every name must match an object in the scene, or GetComponent is called on null and
        // Start throws before the lifetime Destroy below is scheduled.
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

        // Caps the mine's life at 20 seconds even if nothing ever hits it.
        Destroy(gameObject, 20);
    }

    /// <summary>
    /// Plays the sound, spawns the explosion prefab at the mine, flags it destroyed for Update and
    /// schedules removal after deathTime seconds. Every caller here passes 2.
    /// </summary>
    void ExplosionAndDestroy (float deathTime)
    {
        explosionSoundSource.Play();
        explosionSoundSource.Play();

        Instantiate(explosion, transform.position, transform.rotation);
        signal_ObjectDestroyed = 1;
        Destroy(gameObject, deathTime);
    }

    public void GravitySun()
    {
        // Distances are measured from rocketRT, while the force direction uses this mine's own
        // position.
        if (Vector3.Distance(rocketRT.position, sun.position) < 26)
        {
            // For example, at distance 20 the displacement is scaled by 300/400 = 0.75. Inside 22
            // a second term adds 50/400 = 0.125, so the total is 0.875.
            m_rigidbody.AddForce((sun.position - transform.position) * (300) / (Vector3.Distance(rocketRT.position, sun.position) * Vector3.Distance(rocketRT.position, sun.position)));

            // The burning effect stays on for as long as rocketRT is within 26 of the sun and
            // switches off once it leaves that range.
            burningEffect.SetActive(true);

            if (Vector3.Distance(rocketRT.position, sun.position) < 22)
            {
                m_rigidbody.AddForce((sun.position - transform.position) * (50) / (Vector3.Distance(rocketRT.position, sun.position) * Vector3.Distance(rocketRT.position, sun.position)));
            }
        }
        else
        {
            burningEffect.SetActive(false);
        }

        // The explosion check runs after the pull, so a frame that crosses 12 both applies the
        // force and triggers the explosion.
        if (Vector3.Distance(rocketRT.position, sun.position) <= 12)
        {
            ExplosionAndDestroy(2);
        }
    }

    public void GravityMercury()
    {
        if (Vector3.Distance(rocketRT.position, mercury.position) < 16)
        {
            // Same law as the sun with a weaker constant. For example, at distance 8 the
            // displacement is scaled by 50/64, about 0.78.
            m_rigidbody.AddForce((mercury.position - transform.position) * (50) / (Vector3.Distance(rocketRT.position, mercury.position) * Vector3.Distance(rocketRT.position, mercury.position)));
        }
        if (Vector3.Distance(rocketRT.position, mercury.position) <= 2)
        {
            ExplosionAndDestroy(2);
        }
    }

    public void GravityVenus ()
    {
        if (Vector3.Distance(rocketRT.position, venus.position) < 18)
        {
            m_rigidbody.AddForce((venus.position - transform.position) * (150) / (Vector3.Distance(rocketRT.position,venus.position) * Vector3.Distance(rocketRT.position,venus.position)));
        }
        if (Vector3.Distance(rocketRT.position, venus.position) <= 2)
        {
            ExplosionAndDestroy(2);
        }
    }

    public void GravityEarth()
    {
        if (Vector3.Distance(rocketRT.position, earth.position) < 16.5f)
        {
            m_rigidbody.AddForce((earth.position - transform.position) * (90) / (Vector3.Distance(rocketRT.position, earth.position) * Vector3.Distance(rocketRT.position, earth.position)));
            // Earth adds a constant push of 3 along the mine's own up axis for as long as it is in
            // range.
            m_rigidbody.AddForce(transform.up * 3);
        }
        if (Vector3.Distance(rocketRT.position, earth.position) <= 2.4f)
        {
            ExplosionAndDestroy(2);
        }
    }

    public void GravityMoon()
    {
        if (Vector3.Distance(rocketRT.position, moon.position) < 15)
        {
            m_rigidbody.AddForce((moon.position - transform.position) * (80) / (Vector3.Distance(rocketRT.position, moon.position) * Vector3.Distance(rocketRT.position, moon.position)));
        }
        if (Vector3.Distance(rocketRT.position, moon.position) <= 1)
        {
            ExplosionAndDestroy(2);
        }
    }

    public void GravityMars()
    {
        if (Vector3.Distance(rocketRT.position, mars.position) < 15)
        {
            m_rigidbody.AddForce((mars.position - transform.position) * (150) / (Vector3.Distance(rocketRT.position, mars.position) * Vector3.Distance(rocketRT.position, mars.position)));
        }

        if (Vector3.Distance(rocketRT.position, mars.position) <= 1)
        {
            ExplosionAndDestroy(2);
        }
    }

    public void GravityJupiter()
    {
        if (Vector3.Distance(rocketRT.position, jupiter.position) < 15.4f)
        {
            m_rigidbody.AddForce((jupiter.position - transform.position) * (200) / (Vector3.Distance(rocketRT.position, jupiter.position) * Vector3.Distance(rocketRT.position, jupiter.position)));
        }
        if (Vector3.Distance(rocketRT.position, jupiter.position) <= 5)
        {
            ExplosionAndDestroy(2);
        }
    }

    public void GravitySaturn()
    {
        if (Vector3.Distance(rocketRT.position, saturn.position) < 15.4f)
        {
            m_rigidbody.AddForce((saturn.position - transform.position) * (150) / (Vector3.Distance(rocketRT.position, saturn.position) * Vector3.Distance(rocketRT.position, saturn.position)));
        }
        if (Vector3.Distance(rocketRT.position, saturn.position) <= 6)
        {
            ExplosionAndDestroy(2);
        }
    }

    public void GravityUranus()
    {
        if (Vector3.Distance(rocketRT.position, uranus.position) < 10.4f)
        {
            m_rigidbody.AddForce((uranus.position - transform.position) * (100) / (Vector3.Distance(rocketRT.position, uranus.position) * Vector3.Distance(rocketRT.position, uranus.position)));
        }
        if (Vector3.Distance(rocketRT.position, uranus.position) <= 2)
        {
            ExplosionAndDestroy(2);
        }
    }
    public void GravityNeptune()
    {
        if (Vector3.Distance(rocketRT.position, neptune.position) < 10.4f)
        {
            m_rigidbody.AddForce((neptune.position - transform.position) * (100) / (Vector3.Distance(rocketRT.position, neptune.position) * Vector3.Distance(rocketRT.position, neptune.position)));
        }

        if (Vector3.Distance(rocketRT.position, neptune.position) <= 2)
        {
            ExplosionAndDestroy(2);
        }
    }

    void OnTriggerEnter(Collider other)
    {
        // Only these tags make the mine explode; contact with any other tag is ignored.
        if (other.gameObject.tag == "Asteroid" || other.gameObject.tag == "Alien" || other.gameObject.tag == "Enemy" || other.gameObject.tag == "Rocket" || other.gameObject.tag == "Earth" || 
            other.gameObject.tag == "Planet" || other.gameObject.tag == "MoonArmy" || other.gameObject.tag == "VenusArmy" || other.gameObject.tag == "MarsArmy" || other.gameObject.tag == "MercuryArmy")
        {
            ExplosionAndDestroy(2);
        }
    }

    void Update()
    {
        // Time.deltaTime is summed here, so the pulse interval follows elapsed time rather than
        // frame count.
        time_Radar = time_Radar + Time.deltaTime;

        if (time_Radar > wait_Radar)
        {
            Instantiate(radarEffect, transform.position, transform.rotation);
            // The timer resets to zero rather than subtracting the interval, so any time past 1.5
            // is dropped.
            time_Radar = 0;
        }

        Vector3 lifeV3 = transform.position;
        if (signal_ObjectDestroyed == 1)
        {
            // Once the mine is flagged, it is moved far off the play plane each frame until
            // Destroy removes it.
            lifeV3.z = -2000;
            transform.position = lifeV3;
        }
        else if (signal_ObjectDestroyed == 0)
        {
            // A live mine sinks 0.2 per frame until its z is -0.05 or lower. Starting at z 0, one
            // step reaches -0.2 and it stops.
            if (lifeV3.z > -0.05f)
            {
                lifeV3.z = lifeV3.z - 0.2f;
                transform.position = lifeV3;
            }
        }
        

        // The forces add up within the frame. Any call can trigger an explosion, and the calls
        // after it still run.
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
