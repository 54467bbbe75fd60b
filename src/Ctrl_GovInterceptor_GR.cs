/*
 * Steers an interceptor that flies along its local right axis while turning slowly, and fires a
 * laser when a ray from its weapon point hits an object tagged "Enemy". Awake offsets the spawn
 * position, picks a turn rate, starts the jet sound and schedules removal after 5 seconds.
 * UnitDestroyed only spawns the explosion and sets flags. The next Update removes the object.
 */
using UnityEngine;

public class Ctrl_GovInterceptor_GR : MonoBehaviour
{

    Rigidbody m_rigidbody;

    public AudioClip jetSoundClip;
    AudioSource jetSoundSource;
    public GameObject explosion;
    public GameObject laser;

    public Transform point_Weapon;

    float randAngle;
    float timer_Fire; 

    public float velocity = 1.0f;

    int unit_state = 1;
    float wait_Fire = 0.05f;
    int signal_GunReady = 1;
    int signal_ObjectDestroyed = 0;

    void Awake()
    {
        m_rigidbody = gameObject.GetComponent<Rigidbody>();
        Vector3 p = transform.position;
        p.z += -0.04f;
        p.y += -0.2f;
        transform.position = p;

        // Scaled by 0.2 in Update. For example, 0.1 turns 0.02 degrees per frame. The range
        // reaches only slightly below zero, so most interceptors curve the same way.
        randAngle = Random.Range(-0.01f, 0.3f);

        jetSoundSource = gameObject.AddComponent<AudioSource>();
        jetSoundSource.clip = jetSoundClip;
        jetSoundSource.volume = 0.7f;
        jetSoundSource.Play();

        Destroy(gameObject, 5.0f);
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
            // With a 0.05 second wait and 0.02 second frames, the gun is ready again after the
            // third frame, at 0.06 seconds. The timer then restarts at zero.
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
                Instantiate(laser, point_Weapon.position, point_Weapon.rotation);
                signal_GunReady = 0;
            }
        }

    }
}
