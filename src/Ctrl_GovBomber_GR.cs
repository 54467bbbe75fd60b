/*
 * Steers a bomber that flies along its local right axis while turning slowly, and drops a bomb
 * when a ray from its weapon point hits an object tagged "Enemy". Awake offsets the spawn
 * position, picks a turn rate, starts the jet sound and schedules removal after 12 seconds.
 * UnitDestroyed only spawns the explosion and sets flags. The next Update removes the object.
 */
using UnityEngine;

public class Ctrl_GovBomber_GR : MonoBehaviour
{

    Rigidbody m_rigidbody;

    public AudioClip jetSoundClip;
    AudioSource jetSoundSource;
    public GameObject explosion;
    public GameObject bomb;

    public Transform point_Weapon;

    float randAngle;
    float timer_Fire;

    public float velocity = 0.8f;

    int unit_state = 1;
    float wait_Fire = 0.08f;
    int signal_GunReady = 1;
    int signal_ObjectDestroyed = 0;

    void Awake()
    {
        m_rigidbody = gameObject.GetComponent<Rigidbody>();

        Vector3 p = transform.position;
        p.z += -0.03f;
        p.y += -0.1f;
        transform.position = p;

        // Scaled by 0.2 in Update. For example, 0.25 gives 0.05 degrees per frame, or 3 degrees
        // per second at 60 frames per second. Most values are positive, so most bombers curve the
        // same way.
        randAngle = Random.Range(-0.01f, 0.3f);

        jetSoundSource = gameObject.AddComponent<AudioSource>();
        jetSoundSource.clip = jetSoundClip;
        jetSoundSource.volume = 0.7f;
        jetSoundSource.Play();

        Destroy(gameObject, 12.0f);
    }

    void UnitDestroyed()
    {
        unit_state = 0;
        Instantiate(explosion, transform.position, transform.rotation);
        signal_ObjectDestroyed = 1;
    }

	void Update ()
    {
        transform.Rotate(0.0f, 0.0f, randAngle * 0.2f);

        if(unit_state == 1) {
            m_rigidbody.velocity = transform.right * velocity;
        }
        if(unit_state == 0) {
            m_rigidbody.velocity = transform.right * 0.0f;
        }
        if(signal_ObjectDestroyed == 1) {
            Destroy(gameObject);
        }

        if (Input.GetKey(KeyCode.F3)) {
            UnitDestroyed();
        }

        if(signal_GunReady == 0) {
            timer_Fire += Time.deltaTime;
            // The timer restarts at zero, which drops any overshoot past the 0.08 second wait.
            if(timer_Fire > wait_Fire) {
                signal_GunReady = 1;
                timer_Fire = 0.0f;
            }
        }

        RaycastHit hit = new RaycastHit();
        // Screen.width, a pixel count, is used as the ray length in world units.
        if (Physics.Raycast(point_Weapon.position, point_Weapon.up, out hit, Screen.width))
        {
            if (hit.collider.gameObject.tag == "Enemy"
                && signal_GunReady == 1)
            {
                Instantiate(bomb, point_Weapon.position, point_Weapon.rotation);
                signal_GunReady = 0;
            }
        }

    }
}
