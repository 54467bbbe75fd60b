/*
 * Flies a homing projectile tied to the Mercury controller: it moves along its up axis at speed 7,
 * steers toward targets seen by three rays and explodes on hostile contact. Start caches the
 * rigidbody and the Mercury controller and schedules removal after 3.5 seconds; each frame, Update
 * re-aims the velocity and calls GuideToTarget. Mercury's signal_IsRebel, read live, picks whether
 * Rocket or Enemy tags are steered at.
 */
using UnityEngine;

public class Ctrl_DGM_MER_GR: MonoBehaviour {

	private Rigidbody m_rigidbody;

	public GameObject explosion;
	public GameObject booster;
	public Transform pointLeft;
	public Transform pointRight;
	
	public Transform pointTD1;
	public Transform pointTD2;
	public Transform pointTD3;

	private Ctrl_Mercury_GR mercury2;

	public AudioClip explosionSoundClip;
	private AudioSource explosionSoundSource;

	private int signal_CallOneTime = 1;
	public int signal_ObjectDestroyed;
	private Rect rect_EdgeImage;

	void Start (){
		
		m_rigidbody = GetComponent<Rigidbody> ();
		m_rigidbody.velocity = transform.up * 5;

		// The object is found by name; if Mercury_GR is absent, GetComponent on the null Find
		// result throws.
		mercury2 = GameObject.Find("Mercury_GR").GetComponent<Ctrl_Mercury_GR>();
		
		explosionSoundSource = gameObject.AddComponent<AudioSource>();
		explosionSoundSource.clip = explosionSoundClip;
		explosionSoundSource.volume = 1f;

		signal_ObjectDestroyed = 0;
		Destroy (gameObject, 3.5f);
		
		booster.SetActive (true);
	}
	
	/// <summary>
	/// Only the first call acts, because of the latch; the deathTime delay keeps the object and its
	/// AudioSource alive while Update moves it to z 2000.
	/// </summary>
	public void ExplosionAndDestroy(float deathTime){
		if (signal_CallOneTime == 1) {
			explosionSoundSource.Play();
			
			Instantiate (explosion, transform.position, transform.rotation);
			
			signal_ObjectDestroyed = 1;
			signal_CallOneTime = 0;
			Destroy (gameObject, deathTime);
		}
		
	}
	
	void OnTriggerEnter( Collider other){
		// This hazard list ignores the flag and includes the Moon, Venus and Mars army tags but
		// not MercuryArmy.
		if (other.gameObject.tag == "Rocket" || other.gameObject.tag == "SpaceMine" || 
			other.gameObject.tag == "Planet" || other.gameObject.tag == "Earth" || other.gameObject.tag == "Moon" ||
			other.gameObject.tag == "Satellite" || other.gameObject.tag == "Enemy" || other.gameObject.tag == "MoonArmy" || other.gameObject.tag == "VenusArmy" || other.gameObject.tag == "MarsArmy") {
			ExplosionAndDestroy(2);
		}
		
	}
	
	public void GuideToTarget(){
		
		RaycastHit hit;
		
		// The first hitting ray short-circuits the ||, so hit describes that ray alone; the range
		// is Screen.width world units.
		if (Physics.Raycast (pointTD1.position, pointTD1.up, out hit, Screen.width) || 
		    Physics.Raycast (pointTD2.position, pointTD2.up, out hit, Screen.width) || 
		    Physics.Raycast (pointTD3.position, pointTD3.up, out hit, Screen.width)){
			
			// With flag 1, Rocket, Alien and Asteroid are targets; with 0, Enemy, Alien and
			// Asteroid are; other values give no steering.
			if(mercury2.signal_IsRebel == 1){
				if (hit.collider.gameObject.tag == "Rocket" || hit.collider.gameObject.tag == "Alien" || hit.collider.gameObject.tag == "Asteroid") {
					// The object rotates -5 degrees about z when the target is nearer pointRight,
					// +5 when it is nearer pointLeft, and not at all on a tie.
					if (Vector3.Distance (hit.collider.gameObject.transform.position, pointLeft.position) > Vector3.Distance (hit.collider.gameObject.transform.position, pointRight.position)) {
						transform.Rotate (0f, 0f, -5);
					}
					if (Vector3.Distance (hit.collider.gameObject.transform.position, pointLeft.position) < Vector3.Distance (hit.collider.gameObject.transform.position, pointRight.position)) {
						transform.Rotate (0f, 0f, 5);
					} 
				}
			}

			if(mercury2.signal_IsRebel == 0){
				if (hit.collider.gameObject.tag == "Enemy" || hit.collider.gameObject.tag == "Alien" || hit.collider.gameObject.tag == "Asteroid") {
					if (Vector3.Distance (hit.collider.gameObject.transform.position, pointLeft.position) > Vector3.Distance (hit.collider.gameObject.transform.position, pointRight.position)) {
						transform.Rotate (0f, 0f, -5);
					}
					if (Vector3.Distance (hit.collider.gameObject.transform.position, pointLeft.position) < Vector3.Distance (hit.collider.gameObject.transform.position, pointRight.position)) {
						transform.Rotate (0f, 0f, 5);
					} 
				}
			}
			
			
		}
		
	}
	
	void Update () {
		
		// The velocity is rebuilt from the current up axis every frame, so each turn redirects
		// motion immediately.
		m_rigidbody.velocity = transform.up * 7;
		
		GuideToTarget ();
		
		Vector3 pos = transform.position;
		
		if (signal_ObjectDestroyed == 1) {
			pos.z = 2000;
			transform.position = pos;
		}
		
		if (signal_ObjectDestroyed == 0) {
			pos.z = -0.05f;
		}
		
		Quaternion q = transform.rotation;
		
		if (Mathf.Abs (q.x) != 0 || Mathf.Abs (q.y) != 0) {
			pos.z = -0.05f;
		}
	}

}
