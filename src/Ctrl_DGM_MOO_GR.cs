/*
 * Flies a homing projectile tied to the Moon controller: it moves along its up axis at speed 7,
 * steers toward targets seen by three rays and explodes on hostile contact. Start caches the
 * rigidbody and the Moon controller and caps the lifetime at 3.5 seconds; each frame, Update
 * re-aims the velocity and calls GuideToTarget. The Moon's signal_IsRebel, read live, decides
 * whether Rocket or Enemy tags are steered at.
 */
using UnityEngine;

public class Ctrl_DGM_MOO_GR: MonoBehaviour {
	private Rigidbody m_rigidbody;

	public GameObject explosion;
	public GameObject booster;
	public Transform pointLeft;
	public Transform pointRight;

	public Transform pointTD1;
	public Transform pointTD2;
	public Transform pointTD3;

	private Ctrl_Moon_GR moon2;

	public AudioClip explosionSoundClip;
	private AudioSource explosionSoundSource;

	private int signal_CallOneTime = 1;
	public int signal_ObjectDestroyed;
	private Rect rect_EdgeImage;

	void Start (){
		
		m_rigidbody = GetComponent<Rigidbody> ();
		m_rigidbody.velocity = transform.up * 5;

		// The object is found by name; a missing Moon_GR object makes GetComponent on the null
		// Find result throw.
		moon2 = GameObject.Find("Moon_GR").GetComponent<Ctrl_Moon_GR>();
		
		explosionSoundSource = gameObject.AddComponent<AudioSource>();
		explosionSoundSource.clip = explosionSoundClip;
		explosionSoundSource.volume = 1f;

		signal_ObjectDestroyed = 0;
		Destroy (gameObject, 3.5f);
		
		booster.SetActive (true);
	}
	
	/// <summary>
	/// The latch allows one explosion per object; the deathTime delay keeps the object and its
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
		// These hazards apply regardless of the flag; the Venus, Mars and Mercury army tags are
		// listed, but MoonArmy is not.
		if (other.gameObject.tag == "Rocket" || other.gameObject.tag == "SpaceMine" || 
			other.gameObject.tag == "Planet" || other.gameObject.tag == "Earth" || other.gameObject.tag == "Moon" ||
			other.gameObject.tag == "Satellite" || other.gameObject.tag == "Enemy" || other.gameObject.tag == "VenusArmy" || other.gameObject.tag == "MarsArmy" || other.gameObject.tag == "MercuryArmy") {
			ExplosionAndDestroy(2);
		}
		
	}

	public void GuideToTarget(){

		RaycastHit hit;
		
		// The || uses the first ray that hits and skips the rest; the range is Screen.width world
		// units.
		if (Physics.Raycast (pointTD1.position, pointTD1.up, out hit, Screen.width) || 
		    Physics.Raycast (pointTD2.position, pointTD2.up, out hit, Screen.width) || 
		    Physics.Raycast (pointTD3.position, pointTD3.up, out hit, Screen.width)){
			
			// Flag 1 targets Rocket, Alien and Asteroid; flag 0 replaces Rocket with Enemy; any
			// other value steers at nothing.
			if(moon2.signal_IsRebel == 1){
				if (hit.collider.gameObject.tag == "Rocket" || hit.collider.gameObject.tag == "Alien" || hit.collider.gameObject.tag == "Asteroid") {
					// The object turns -5 degrees about z when the target is farther from
					// pointLeft, +5 when it is farther from pointRight, and not at all when the
					// distances are equal.
					if (Vector3.Distance (hit.collider.gameObject.transform.position, pointLeft.position) > Vector3.Distance (hit.collider.gameObject.transform.position, pointRight.position)) {
						transform.Rotate (0f, 0f, -5);
					}
					if (Vector3.Distance (hit.collider.gameObject.transform.position, pointLeft.position) < Vector3.Distance (hit.collider.gameObject.transform.position, pointRight.position)) {
						transform.Rotate (0f, 0f, 5);
					} 
				}
			}

			if(moon2.signal_IsRebel == 0){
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

		// The velocity is re-set every frame from the current up axis at speed 7, so steering
		// redirects the flight at once.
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
