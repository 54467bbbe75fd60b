/*
 * Drives one interceptor missile. Start sets a launch speed, finds the planet controllers and
 * schedules removal after 10 seconds. Each Update pushes the missile along its up axis and calls
 * GuideToTarget, which turns it toward a target that is valid for Venus's current side. A trigger
 * contact with a listed tag calls ExplosionAndDestroy, which sets signal_ObjectDestroyed so that
 * Update moves the body away until the delayed Destroy runs.
 */
using UnityEngine;

public class InterceptorMissile_VEN_GR : MonoBehaviour
{
    Rigidbody m_rigidbody;

    public GameObject explosion;

    /// <summary>
    /// Steering references: the missile turns according to which of these two points is closer to
    /// the target.
    /// </summary>
    public Transform pointLeft;
    public Transform pointRight;

    /// <summary>
    /// Origins of the three detection rays; each ray is cast along its point's own up axis.
    /// </summary>
    public Transform pointTD1;
    public Transform pointTD2;
    public Transform pointTD3;

    Transform earth;
    Transform venus;

    Ctrl_Mercury_GR mercury2;
    Ctrl_Moon_GR moon2;
    Ctrl_Mars_GR mars2;

    public AudioClip explosionSoundClip;
    AudioSource explosionSoundSource;

    /// <summary>
    /// Once-only guard for ExplosionAndDestroy: it is 1 until the first call and 0 after it, so
    /// later calls do nothing.
    /// </summary>
    int signal_CallOneTime = 1;

    public int signal_ObjectDestroyed;

    Rect rect_EdgeImage;

    // -----

    void Start()
    {

        m_rigidbody = GetComponent<Rigidbody>();
        // This speed of 5 lasts only until the first Update, which overwrites the velocity with 11
        // every frame.
        m_rigidbody.velocity = transform.up * (5.0f);

        // -----

        venus = GameObject.Find("Venus_GR").GetComponent<Transform>();

        // Each named object must exist when Start runs, or GetComponent on the missing result
        // throws; GuideToTarget reads their signal_IsRebel flags every frame.
        mercury2 = GameObject.Find("Mercury_GR").GetComponent<Ctrl_Mercury_GR>();
        moon2 = GameObject.Find("Moon_GR").GetComponent<Ctrl_Moon_GR>();
        mars2 = GameObject.Find("Mars_GR").GetComponent<Ctrl_Mars_GR>();

        // -----

        explosionSoundSource = gameObject.AddComponent<AudioSource>();

        explosionSoundSource.clip = explosionSoundClip;

        explosionSoundSource.volume = 1.0f;

        // -----

        signal_ObjectDestroyed = 0;

        // -----

        Destroy(gameObject, 10.0f);
    }

    /// <summary>
    /// deathTime delays removal so the explosion sound on this object can keep playing; an earlier
    /// scheduled Destroy, such as the 10 second one from Start, still removes the object at
    /// whichever time comes first.
    /// </summary>
    public void ExplosionAndDestroy(float deathTime)
    {
        if (signal_CallOneTime == 1)
        {
            explosionSoundSource.Play();

            Instantiate(explosion, transform.position, transform.rotation);

            signal_CallOneTime = 0;

            signal_ObjectDestroyed = 1;

            Destroy(gameObject, deathTime);
        }
    }

    void OnTriggerEnter(Collider other)
    {
        // Any one of these tags detonates the missile; "VenusArmy", its own side, is not among
        // them. Comparing strings with == needs exact tag names.
        if (other.gameObject.tag == "Rocket" || other.gameObject.tag == "Planet" ||
            other.gameObject.tag == "Earth" || other.gameObject.tag == "Moon" ||
            other.gameObject.tag == "Satellite" || other.gameObject.tag == "Enemy" ||
            other.gameObject.tag == "MoonArmy" ||
            other.gameObject.tag == "MarsArmy" || other.gameObject.tag == "MercuryArmy")
        {
            ExplosionAndDestroy(1.0f);
        }
    }

    public void GuideToTarget()
    {
        RaycastHit hit;

        // The rays are tried in order TD1, TD2, TD3 and the || stops at the first hit, so hit
        // holds that ray's result. Screen.width, a pixel count, serves as the ray length in world
        // units, so a 1080-wide display gives a range of 1080.
        if (Physics.Raycast(pointTD1.position, pointTD1.up, out hit, Screen.width)
           || Physics.Raycast(pointTD2.position, pointTD2.up, out hit, Screen.width)
           || Physics.Raycast(pointTD3.position, pointTD3.up, out hit, Screen.width))
        {
            // Rebel
            if (venus.GetComponent<Ctrl_Venus_GR>().signal_IsRebel == 1)
            {
                // Rocket, Earth, Alien, Asteroid
                if (hit.collider.gameObject.tag == "Rocket" || hit.collider.gameObject.tag == "Earth" ||
                    hit.collider.gameObject.tag == "Alien" || hit.collider.gameObject.tag == "Asteroid")
                {
                    // A target farther from pointLeft than from pointRight gives -5 degrees about
                    // local z, and the mirror case below gives +5. Equal distances leave the
                    // heading unchanged. The step is per frame and not scaled by time.
                    if (Vector3.Distance(hit.collider.gameObject.transform.position, pointLeft.position) >
                        Vector3.Distance(hit.collider.gameObject.transform.position, pointRight.position))
                    {
                        transform.Rotate(0.0f, 0.0f, -5.0f);
                    }

                    if (Vector3.Distance(hit.collider.gameObject.transform.position, pointLeft.position) <
                        Vector3.Distance(hit.collider.gameObject.transform.position, pointRight.position))
                    {
                        transform.Rotate(0.0f, 0.0f, 5.0f);
                    }
                }

                // Moon, MoonArmy
                if (hit.collider.gameObject.tag == "MoonArmy" && moon2.signal_IsRebel == 1)
                {
                    // Another planet's army is a target only while that planet's own
                    // signal_IsRebel is 1, in addition to Venus being rebel.
                    if (Vector3.Distance(hit.collider.gameObject.transform.position, pointLeft.position) >
                        Vector3.Distance(hit.collider.gameObject.transform.position, pointRight.position))
                    {
                        transform.Rotate(0.0f, 0.0f, -5.0f);
                    }

                    if (Vector3.Distance(hit.collider.gameObject.transform.position, pointLeft.position) <
                        Vector3.Distance(hit.collider.gameObject.transform.position, pointRight.position))
                    {
                        transform.Rotate(0.0f, 0.0f, 5.0f);
                    }
                }

                // Mars, MarsArmy
                if (hit.collider.gameObject.tag == "MarsArmy" && mars2.signal_IsRebel == 1)
                {
                    if (Vector3.Distance(hit.collider.gameObject.transform.position, pointLeft.position) >
                        Vector3.Distance(hit.collider.gameObject.transform.position, pointRight.position))
                    {
                        transform.Rotate(0.0f, 0.0f, -5.0f);
                    }

                    if (Vector3.Distance(hit.collider.gameObject.transform.position, pointLeft.position) <
                        Vector3.Distance(hit.collider.gameObject.transform.position, pointRight.position))
                    {
                        transform.Rotate(0.0f, 0.0f, 5.0f);
                    }
                }

                // Mercury, MercuryArmy
                if (hit.collider.gameObject.tag == "MercuryArmy" && mercury2.signal_IsRebel == 1)
                {
                    if (Vector3.Distance(hit.collider.gameObject.transform.position, pointLeft.position) >
                        Vector3.Distance(hit.collider.gameObject.transform.position, pointRight.position))
                    {
                        transform.Rotate(0.0f, 0.0f, -5.0f);
                    }

                    if (Vector3.Distance(hit.collider.gameObject.transform.position, pointLeft.position) <
                        Vector3.Distance(hit.collider.gameObject.transform.position, pointRight.position))
                    {
                        transform.Rotate(0.0f, 0.0f, 5.0f);
                    }
                }
            }

            // Earth
            if (venus.GetComponent<Ctrl_Venus_GR>().signal_IsRebel == 0)
            {
                // Enemy, Alien, Asteroid
                if (hit.collider.gameObject.tag == "Enemy" || hit.collider.gameObject.tag == "Alien"
                   || hit.collider.gameObject.tag == "Asteroid")
                {
                    // With Venus not rebel, only Enemy, Alien and Asteroid draw the missile;
                    // Rocket and Earth are ignored, the reverse of the rebel list.
                    if (Vector3.Distance(hit.collider.gameObject.transform.position, pointLeft.position) >
                        Vector3.Distance(hit.collider.gameObject.transform.position, pointRight.position))
                    {
                        transform.Rotate(0.0f, 0.0f, -5.0f);
                    }

                    if (Vector3.Distance(hit.collider.gameObject.transform.position, pointLeft.position) <
                        Vector3.Distance(hit.collider.gameObject.transform.position, pointRight.position))
                    {
                        transform.Rotate(0.0f, 0.0f, 5.0f);
                    }
                }
            }

        }
    }


    void Update()
    {
        // The velocity is reset along the current up axis every frame, so each turn from
        // GuideToTarget at once redirects the full speed of 11.
        m_rigidbody.velocity = transform.up * (11.0f);

        // ---

        GuideToTarget();

        // ---

        Vector3 vec;

        vec = transform.position;

        // After ExplosionAndDestroy, z is forced to 2000 and written back every frame. This shifts
        // the missile far from its previous depth while the sound finishes.
        if (signal_ObjectDestroyed == 1)
        {
            vec.z = 2000.0f;

            transform.position = vec;
        }

        if (signal_ObjectDestroyed == 0)
        {
            vec.z = -0.05f;
        }

        Quaternion quat = transform.rotation;

        if (Mathf.Abs(quat.x) != 0.0f || Mathf.Abs(quat.y) != 0.0f)
        {
            vec.z = -0.05f;
        }
    }
}
