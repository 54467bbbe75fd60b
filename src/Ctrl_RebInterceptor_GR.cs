/*
 * Moves a short-lived flying unit along its local negative x axis while turning it slowly, plays a
 * jet sound from spawn, and shoots laser prefabs at Rocket-tagged objects on its weapon ray with a
 * 0.1-second cooldown; the object destroys itself five seconds after Awake.
 */
using UnityEngine;

public class Ctrl_RebInterceptor_GR : MonoBehaviour {

    private Rigidbody m_rigidbody; 
    private int signal_ObjectDestroyed;
    public float velocity = 1f;
    private int unit_state = 1; // 1:fly 0:stop
    public AudioClip jetSoundClip;
    private AudioSource jetSoundSource; 
    public GameObject explosion;    
    public GameObject laser;            
    public Transform point_Weapon; 
    private float randAngle;
    private float wait_Fire = 0.1f;
    private float timer_Fire; 
    private int signal_GunReady = 1;


    // Use this for initialization
    void Awake () {

        m_rigidbody = this.gameObject.GetComponent<Rigidbody>();

        // Turn per frame is randAngle times -0.2 degrees about z, from 0.002 to -0.06; it is
        // applied per frame rather than per second, so the curve tightens at higher frame rates.
        randAngle = Random.Range (-0.01f,0.3f);

        Vector3 pos = this.transform.position;
        pos.y += -0.1f;
        this.transform.position = pos;

        jetSoundSource = gameObject.AddComponent<AudioSource>();
        jetSoundSource.clip = jetSoundClip;
        jetSoundSource.volume = 0.7f;
        jetSoundSource.Play();

        Destroy (this.gameObject, 5f);
    }

    /// <summary>
    /// Stops motion, spawns the explosion and flags Update to destroy the object 0.1 seconds later.
    /// </summary>
    private void UnitDestroyed(){

        unit_state = 0;

        GameObject exp=Instantiate(explosion, this.transform.position, this.transform.rotation); 

        signal_ObjectDestroyed = 1;
    }

    void Update () {

        this.transform.Rotate (0, 0, randAngle*-0.2f);

        if(unit_state == 1) {
            m_rigidbody.velocity = this.transform.right * velocity * -1;
        }

        if(unit_state == 0) {
            m_rigidbody.velocity = this.transform.right * 0;
        }

        if(signal_ObjectDestroyed == 1) {
            Destroy (this.gameObject, 0.1f);
        }


        if(signal_GunReady == 0) {
            timer_Fire += Time.deltaTime;
            if(timer_Fire > wait_Fire) {
                signal_GunReady = 1;
                timer_Fire = 0;
            }
        }


        RaycastHit hit;
        // The ray length is the screen width in pixels used as a world distance, so the reach
        // changes with resolution.
        if(Physics.Raycast(point_Weapon.position, point_Weapon.up, out hit, Screen.width)){
            if(hit.collider.gameObject.tag == "Rocket") {
                if(signal_GunReady == 1) {
                    GameObject Gun=Instantiate(laser, point_Weapon.position, point_Weapon.rotation); 
                    signal_GunReady = 0;
                }
            }
        }
    }
}
