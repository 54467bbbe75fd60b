/*
 * Unity component that drives a guided projectile. Awake randomizes its speed, spawn offset, fuse
 * delay, sound delay and which of five explosion prefabs to use, then schedules removal after 20
 * seconds. Each Update pushes it along its local up axis, plays a delayed launch sound once unless
 * signal_ForBomber is set, and turns it toward enemies found by raycasts. Touching an "Enemy"
 * trigger explodes it at once, while touching "Land" arms a fuse that fires after wait_Fuse
 * seconds. After exploding it is pushed 2000 units along z every frame until the delayed Destroy
 * removes it.
 */
using UnityEngine;

public class Ctrl_GovMissile_GR : MonoBehaviour {
	
	private Rigidbody m_rigidbody;
	private int signal_ObjectDestroyed;
	public int signal_ForBomber;
	public GameObject explosionColony1;
	public GameObject explosionColony2;
	public GameObject explosionColony3;
	public GameObject explosionColony4;
	public GameObject explosionColony5;
	public Transform point_LandFinder;
	public Transform point_UnitGuider1;
	public Transform point_UnitGuider2;
	public Transform point_UnitGuider3;
	public Transform pointLeft;
	public Transform pointRight;
	public AudioClip artillerySoundClip;
	private AudioSource artillerySoundSource;
	private GameObject explosion;
	private float randVelocity;
	private int signal_TimeFuseOn;
	private float time_Fuse;
	private float wait_Fuse;
	private float timeArtillerySoundEffect;
	private float waitArtillerySoundEffect;
	private Vector3 target;
	private int signal_ArtillerySoundEffectOn=1;

	void Awake(){
		m_rigidbody = gameObject.GetComponent<Rigidbody> ();
		// Speed applied along local up every frame in Update.
		randVelocity = Random.Range (0.4f, 0.5f);
		Vector3 pos = transform.position;
		pos.x += Random.Range (-0.1f, 0.1f);
		pos.y += Random.Range (-0.05f, -0.01f);
		wait_Fuse = Random.Range (0.0f, 0.3f);
		// The z shift grows with the fuse delay; for example wait_Fuse 0.2 moves it -0.21.
		pos.z += wait_Fuse * -1.05f;
		transform.position = pos;
		Destroy (gameObject, 20);
		artillerySoundSource = gameObject.AddComponent<AudioSource> ();
		artillerySoundSource.clip = artillerySoundClip;
		artillerySoundSource.volume = 0.5f;
		// The integer overload excludes the upper bound, so randNumber is 1 to 5 and exactly one
		// prefab is picked.
		int randNumber = Random.Range(1, 6);
		if (randNumber == 1)
			explosion = explosionColony1;
		if (randNumber == 2)
			explosion = explosionColony2;
		if (randNumber == 3)
			explosion = explosionColony3;
		if (randNumber == 4)
			explosion = explosionColony4;
		if (randNumber == 5)
			explosion = explosionColony5;
		waitArtillerySoundEffect = Random.Range (0.0f, 2.0f);
	}

	void ExplosionAndDestroy(){
		// The flag keeps repeated enemy hits or fuse expiries from spawning more explosions or
		// re-scheduling Destroy.
		if (signal_ObjectDestroyed == 0) {
			Instantiate (explosion, transform.position, transform.rotation);
			signal_ObjectDestroyed = 1;
			Destroy (gameObject, 2);
		}
	}
	//Hit on the ground starts the random fuse timer for self-destruction
	void OnTriggerEnter(Collider other) {
		if (other.gameObject.tag == "Enemy")
			ExplosionAndDestroy ();
		
		// Only arms the fuse; the countdown and explosion happen in Update.
		if (other.gameObject.tag == "Land")
			signal_TimeFuseOn = 1;
	}

	void ArtillerySoundEffect(){
		// Plays at most once, because the flag is cleared after the first Play.
		if (signal_ForBomber == 0 && signal_ArtillerySoundEffectOn == 1) {
			timeArtillerySoundEffect += Time.deltaTime;
			if (timeArtillerySoundEffect > waitArtillerySoundEffect) {
				artillerySoundSource.Play ();
				timeArtillerySoundEffect = 0;
				signal_ArtillerySoundEffectOn = 0;
			}
		}
	}

	void Update(){
		ArtillerySoundEffect ();
		// Velocity is overwritten each frame, so only rotation changes the path.
		m_rigidbody.velocity = transform.up * randVelocity;
		if (signal_TimeFuseOn == 1) {
			time_Fuse += Time.deltaTime;
			if (time_Fuse > wait_Fuse) {
				ExplosionAndDestroy ();
				// Later expiries still call ExplosionAndDestroy, but its guard makes them do
				// nothing.
				time_Fuse = 0;
			}
		}
		
		if (signal_ObjectDestroyed == 1) {
			Vector3 pos = transform.position;
			// Adds 2000 on every frame after the explosion until the 2-second Destroy.
			pos.z += 2000;
			transform.position = pos;
		}
		//Track and guide misile to the target.
		if (signal_ForBomber == 0){
			// Ray length is Screen.height, a pixel count used as a world distance.
			RaycastHit hit;
			// All four rays share one hit; the first ray that hits an enemy wins, so a land hit
			// from the finder does not mask enemies seen by the guiders.
			if ((Physics.Raycast(point_LandFinder.position, point_LandFinder.up, out hit, Screen.height) && hit.collider.gameObject.tag == "Enemy") ||(Physics.Raycast(point_UnitGuider1.position, point_UnitGuider1.up, out hit, Screen.height) && hit.collider.gameObject.tag == "Enemy") ||(Physics.Raycast(point_UnitGuider2.position, point_UnitGuider2.up, out hit, Screen.height) && hit.collider.gameObject.tag == "Enemy") ||(Physics.Raycast(point_UnitGuider3.position, point_UnitGuider3.up, out hit, Screen.height) && hit.collider.gameObject.tag == "Enemy") ){
				if (hit.collider.gameObject.tag == "Enemy") {
					// Turns 1.2 degrees per frame toward the nearer side point; for example, an
					// enemy 3 from pointLeft and 2 from pointRight gives a -1.2 rotation, and
					// equal distances give no turn.
					if (Vector3.Distance (hit.collider.gameObject.transform.position, pointLeft.position) > Vector3.Distance (hit.collider.gameObject.transform.position, pointRight.position) && signal_ForBomber == 0)
						transform.Rotate (0, 0, -1.2f);
					if (Vector3.Distance (hit.collider.gameObject.transform.position, pointLeft.position) < Vector3.Distance (hit.collider.gameObject.transform.position, pointRight.position) && signal_ForBomber == 0)
						transform.Rotate (0, 0, 1.2f);
				}
			}
		}
	}
}
