/*
 * Bomber that flies along its negative local right axis while slowly rotating, plays a jet sound,
 * and is removed after 5 seconds. Each frame a ray from point_Weapon checks for a "Rocket". When
 * one is seen and the gun is ready, a bomb is spawned and a 0.1-second cooldown starts.
 * UnitDestroyed stops the bomber, spawns an explosion and sets a flag so Update removes it 0.1
 * seconds later.
 */
using UnityEngine;

public class Ctrl_RebBomber_GR : MonoBehaviour {
	private Rigidbody m_rigidbody;
	private int signal_ObjectDestroyed;
	public float velocity = 0.6f;
	private int unit_state = 1;
	public AudioClip jetSoundClip;
	private AudioSource jetSoundSource;
	public GameObject explosion;
	public GameObject bomb;
	public Transform point_Weapon;
	private float wait_Fire = 0.1f;
	private int signal_GunReady = 1;
	private float randAngle;
	private float timer_Fire;
	
	void Awake(){
		m_rigidbody = gameObject.GetComponent<Rigidbody> ();
		// The range includes small negative values, so the per-frame turn of randAngle * -0.2
		// degrees can go either way.
		randAngle = Random.Range (-0.01f, 0.3f);
		jetSoundSource = gameObject.AddComponent<AudioSource> ();
		jetSoundSource.clip = jetSoundClip;
		jetSoundSource.volume = 0.7f;
		jetSoundSource.Play ();
		Destroy (gameObject, 5);
	}

	void UnitDestroyed(){
		unit_state = 0;
		Instantiate (explosion, transform.position, transform.rotation);
		signal_ObjectDestroyed = 1;
	}

	void Update(){
		transform.Rotate (0, 0, randAngle * -0.2f);
		if (unit_state == 1)
			m_rigidbody.velocity = transform.right * velocity * -1;
		
		if (unit_state == 0)
			m_rigidbody.velocity = transform.right * 0;
		
		if (signal_ObjectDestroyed == 1)
			Destroy (gameObject, 0.1f);
		
		if (signal_GunReady == 0) {
			timer_Fire += Time.deltaTime;
			if (timer_Fire > wait_Fire) {
				signal_GunReady = 1;
				timer_Fire = 0;
			}
		}
		
		RaycastHit hit;
		if (Physics.Raycast (point_Weapon.position, point_Weapon.up, out hit, Screen.width)) {
			if (hit.collider.gameObject.tag == "Rocket") {
				if (signal_GunReady == 1) {
					// The bomb spawns at the weapon point with its rotation, so it starts along
					// the same ray direction.
					Instantiate (bomb, point_Weapon.position, point_Weapon.rotation);
					signal_GunReady = 0;
				}
			}
		}
	}
}
