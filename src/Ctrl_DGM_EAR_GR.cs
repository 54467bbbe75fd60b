/*
 * Flies a homing projectile along its own up axis, turning it toward tagged targets seen by three
 * rays and exploding when it touches a hostile tag. Start caches the rigidbody, four planet
 * controllers and two added audio sources, and caps the object's lifetime at 3.5 seconds. Each
 * frame, Update re-aims the velocity and calls GuideToTarget, while OnTriggerEnter calls
 * ExplosionAndDestroy. The planets' signal_IsRebel flags are read live, so a planet's army tag
 * counts only while that planet's flag is 1.
 */
using UnityEngine;

public class Ctrl_DGM_EAR_GR: MonoBehaviour {

	private Rigidbody m_rigidbody;

	public GameObject explosion;
	public GameObject booster;
	public Transform pointLeft;
	public Transform pointRight;

	public Transform pointTD1;
	public Transform pointTD2;
	public Transform pointTD3;

	/// <summary>
	/// Start looks these up by object name; if any of those objects is missing, GetComponent on the
	/// null Find result throws and the rest of Start never runs.
	/// </summary>
	private Ctrl_Moon_GR moon2;
	private Ctrl_Venus_GR venus2;
	private Ctrl_Mars_GR mars2;
	private Ctrl_Mercury_GR mercury2;

	public AudioClip explosionSoundClip;
	private AudioSource explosionSoundSource;

	public AudioClip launchingSoundClip;
	private AudioSource launchingSoundSource;

	/// <summary>
	/// One-shot latch: it stays 1 until the first ExplosionAndDestroy, then becomes 0 so later hits
	/// spawn no more explosions.
	/// </summary>
	private int signal_CallOneTime = 1;
	public int signal_ObjectDestroyed;
	private Rect rect_EdgeImage;

	void Start (){

		m_rigidbody = GetComponent<Rigidbody> ();
		// This is only the launch speed; Update overwrites the velocity with speed 10 every frame.
		m_rigidbody.velocity = transform.up * 5;

		moon2 = GameObject.Find("Moon_GR").GetComponent<Ctrl_Moon_GR>();
		venus2 = GameObject.Find("Venus_GR").GetComponent<Ctrl_Venus_GR>();
		mars2 = GameObject.Find("Mars_GR").GetComponent<Ctrl_Mars_GR>();
		mercury2 = GameObject.Find("Mercury_GR").GetComponent<Ctrl_Mercury_GR>();

		explosionSoundSource = gameObject.AddComponent<AudioSource>();
		explosionSoundSource.clip = explosionSoundClip;
		explosionSoundSource.volume = 1f;

		launchingSoundSource = gameObject.AddComponent<AudioSource>();
		launchingSoundSource.clip = launchingSoundClip;
		launchingSoundSource.volume = 0.5f;

		signal_ObjectDestroyed = 0;
		// Caps the lifetime whether or not anything is hit; ExplosionAndDestroy schedules a second
		// Destroy, and whichever time comes first removes the object.
		Destroy (gameObject, 3.5f);

		booster.SetActive (true);
		launchingSoundSource.Play();

	}

	/// <summary>
	/// The deathTime delay keeps this object, and its explosion AudioSource, alive after the hit,
	/// while signal_ObjectDestroyed makes Update move it to z 2000.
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
		if (other.gameObject.tag == "Asteroid" || other.gameObject.tag == "Alien" || other.gameObject.tag == "Earth" || 
			other.gameObject.tag == "Moon" || other.gameObject.tag == "Planet" || other.gameObject.tag == "Enemy") {
			ExplosionAndDestroy(2);

		}

		// Army tags are hazards only while the matching planet's flag is exactly 1; several
		// matches in one call still give one explosion because of the latch.
		if (moon2.signal_IsRebel == 1) {
			if (other.gameObject.tag == "MoonArmy") {
				ExplosionAndDestroy(2);
			}
		}

		if (venus2.signal_IsRebel == 1) {
			if (other.gameObject.tag == "VenusArmy") {
				ExplosionAndDestroy(2);
			}
		}

		if (mars2.signal_IsRebel == 1) {
			if (other.gameObject.tag == "MarsArmy") {
				ExplosionAndDestroy(2);
			}
		}

		if (mercury2.signal_IsRebel == 1) {
			if (other.gameObject.tag == "MercuryArmy") {
				ExplosionAndDestroy(2);
			}
		}

	}

	public void GuideToTarget(){
		
		RaycastHit hit;
		
		// The || stops at the first ray that hits, so hit holds that ray's result and the later
		// rays are skipped. The range is Screen.width in world units, for example 1920 for a
		// 1920-pixel-wide window.
		if (Physics.Raycast (pointTD1.position, pointTD1.up, out hit, Screen.width) || 
			Physics.Raycast (pointTD2.position, pointTD2.up, out hit, Screen.width) || 
			Physics.Raycast (pointTD3.position, pointTD3.up, out hit, Screen.width)){
			
			if (hit.collider.gameObject.tag == "Enemy" || hit.collider.gameObject.tag == "Alien" || hit.collider.gameObject.tag == "Asteroid") {
				// If the target is farther from pointLeft than from pointRight, the object turns
				// -5 degrees about z; the reverse gives +5, and equal distances give no turn. The
				// turn happens each frame, so at 60 frames per second it reaches up to 300 degrees
				// per second.
				if (Vector3.Distance (hit.collider.gameObject.transform.position, pointLeft.position) > Vector3.Distance (hit.collider.gameObject.transform.position, pointRight.position)) {
					transform.Rotate (0f, 0f, -5);
				}
				if (Vector3.Distance (hit.collider.gameObject.transform.position, pointLeft.position) < Vector3.Distance (hit.collider.gameObject.transform.position, pointRight.position)) {
					transform.Rotate (0f, 0f, 5);
				} 
			}

			// Rebel armies are steered at by the same rule, but only while the owning planet's
			// flag is 1.
			if(moon2.signal_IsRebel == 1){
				if (hit.collider.gameObject.tag == "MoonArmy") {
					if (Vector3.Distance (hit.collider.gameObject.transform.position, pointLeft.position) > Vector3.Distance (hit.collider.gameObject.transform.position, pointRight.position)) {
						transform.Rotate (0f, 0f, -5);
					}
					if (Vector3.Distance (hit.collider.gameObject.transform.position, pointLeft.position) < Vector3.Distance (hit.collider.gameObject.transform.position, pointRight.position)) {
						transform.Rotate (0f, 0f, 5);
					} 
				}
			}

			if(venus2.signal_IsRebel == 1){
				if (hit.collider.gameObject.tag == "VenusArmy") {
					if (Vector3.Distance (hit.collider.gameObject.transform.position, pointLeft.position) > Vector3.Distance (hit.collider.gameObject.transform.position, pointRight.position)) {
						transform.Rotate (0f, 0f, -5);
					}
					if (Vector3.Distance (hit.collider.gameObject.transform.position, pointLeft.position) < Vector3.Distance (hit.collider.gameObject.transform.position, pointRight.position)) {
						transform.Rotate (0f, 0f, 5);
					} 
				}
			}

			if(mars2.signal_IsRebel == 1){
				if (hit.collider.gameObject.tag == "MarsArmy") {
					if (Vector3.Distance (hit.collider.gameObject.transform.position, pointLeft.position) > Vector3.Distance (hit.collider.gameObject.transform.position, pointRight.position)) {
						transform.Rotate (0f, 0f, -5);
					}
					if (Vector3.Distance (hit.collider.gameObject.transform.position, pointLeft.position) < Vector3.Distance (hit.collider.gameObject.transform.position, pointRight.position)) {
						transform.Rotate (0f, 0f, 5);
					} 
				}
			}

			if(mercury2.signal_IsRebel == 1){
				if (hit.collider.gameObject.tag == "MercuryArmy") {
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

		// The velocity is re-set from the current up axis every frame, so turns from GuideToTarget
		// redirect the flight at once.
		m_rigidbody.velocity = transform.up * 10;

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
