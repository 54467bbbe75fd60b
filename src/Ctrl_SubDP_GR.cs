/*
 * Moves a body along its up axis at a fixed speed and copies its position into rocketRT every
 * frame, so code that reads rocketRT follows it. Its lifetime comes from levelDPUpgrading on
 * Earth_GR's Ctrl_Earth_GR. Hazard tags, or a body's army tag while that body's signal_IsRebel is
 * 1, call ExplosionAndDestroy, which flags it so Update moves it to z 2000 until removal.
 */
using UnityEngine;

public class Ctrl_SubDP_GR : MonoBehaviour
{
    Rigidbody m_rigidbody;
    public Transform rocketRT;
    public GameObject explosion;
    public GameObject booster, burningEffect;
    Transform earth, moon, venus, mars, mercury;
    public AudioClip explosionSoundClip;
    AudioSource explosionSoundSource;
    public int signal_ObjectDestroyed;

    // Use this for initialization
    void Start()
    {
        m_rigidbody = GetComponent<Rigidbody>();
        // This starting speed of 5 lasts only until the first Update, which sets the speed to 12.
        m_rigidbody.velocity = transform.up * 5;

        earth = GameObject.Find("Earth_GR").GetComponent<Transform>();
        moon= GameObject.Find("Moon_GR").GetComponent<Transform>();
        venus = GameObject.Find("Venus_GR").GetComponent<Transform>();
        mars = GameObject.Find("Mars_GR").GetComponent<Transform>();
        mercury = GameObject.Find("Mercury_GR").GetComponent<Transform>();

        explosionSoundSource = gameObject.AddComponent<AudioSource>();
        explosionSoundSource.clip = explosionSoundClip;
        explosionSoundSource.volume = 1;

        signal_ObjectDestroyed = 0;

        // The Earth controller's levelDPUpgrading value is used directly as the lifetime in
        // seconds.
        Destroy(gameObject, earth.GetComponent<Ctrl_Earth_GR>().levelDPUpgrading);

        booster.SetActive(true);
        burningEffect.SetActive(false);
    }

    public void ExplosionAndDestroy(float deathTime)
    {
        explosionSoundSource.Play();

        Instantiate(explosion, transform.position, transform.rotation);
        signal_ObjectDestroyed = 1;
        Destroy(gameObject, deathTime);
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Asteroid" || other.gameObject.tag == "SpaceMine" || other.gameObject.tag == "Alien" || other.gameObject.tag=="Enemy")
        {
            // Only hazard hits add 25 to Earth's numSDF_EAR; army hits below do not.
            earth.GetComponent<Ctrl_Earth_GR>().numSDF_EAR = earth.GetComponent<Ctrl_Earth_GR>().numSDF_EAR + 25.0f;

            ExplosionAndDestroy(2);
        }

        // Each army tag is deadly only while its own body's signal_IsRebel is 1; at any other
        // value the contact is ignored.
        if ((moon.GetComponent<Ctrl_Moon_GR>().signal_IsRebel == 1) && (other.gameObject.tag == "MoonArmy"))
        {
            ExplosionAndDestroy(2);
        }

        if ((venus.GetComponent<Ctrl_Venus_GR>().signal_IsRebel == 1) && (other.gameObject.tag == "VenusArmy"))
        {
            ExplosionAndDestroy(2);
        }

        if ((mars.GetComponent<Ctrl_Mars_GR>().signal_IsRebel == 1) && (other.gameObject.tag == "MarsArmy"))
        {
            ExplosionAndDestroy(2);
        }

        if ((mercury.GetComponent<Ctrl_Mercury_GR>().signal_IsRebel == 1) && (other.gameObject.tag == "MercuryArmy"))
        {
            ExplosionAndDestroy(2);
        }
    }

    // Update is called once per frame
    void Update ()
    {
        // Velocity is reassigned every frame, so other forces cannot change the speed or heading
        // for longer than a frame.
        m_rigidbody.velocity = transform.up * 12;
        // rocketRT is moved to this body every frame, so the mine code's distance checks measure
        // from here.
        rocketRT.position = transform.position;

        Vector3 lifeV3 = transform.position;
        if (signal_ObjectDestroyed == 1)
        {
            // A destroyed body is moved to z 2000, away from the play plane, until its delayed
            // Destroy runs.
            lifeV3.z = 2000;

            transform.position = lifeV3;
        }

        if (signal_ObjectDestroyed == 0)
        {
            lifeV3.z = -0.05f;
        }

        Quaternion qua = transform.rotation;

        if(Mathf.Abs(qua.x)!=0 || Mathf.Abs(qua.y)!=0)
        {
            lifeV3.z = -0.05f;
        }
    }
}
