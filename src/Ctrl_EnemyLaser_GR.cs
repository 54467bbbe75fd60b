/*
 * A laser shot. It plays its fire sound on spawn, flies along its local up axis at gunVelocity,
 * and lasts at most five seconds.
 */
using UnityEngine;

public class Ctrl_EnemyLaser_GR : MonoBehaviour {


	Rigidbody m_rigidbody;
	
	public AudioClip fireSoundClip;
	AudioSource fireSoundSource;
	
	
	
	/// <summary>
	/// Velocity is reassigned every frame, so collisions and forces cannot change the shot's speed
	/// or heading.
	/// </summary>
	public float gunVelocity = 6f;
	
	
	// Use this for initialization
	void Start () {
		
		
		m_rigidbody = gameObject.GetComponent<Rigidbody>(); 

		fireSoundSource = gameObject.AddComponent<AudioSource>();
		fireSoundSource.clip = fireSoundClip;
		fireSoundSource.volume = 1f;
		fireSoundSource.Play();
		
		Destroy(gameObject,5f);
		
		
		
	}


	void OnTriggerEnter(Collider other){

		if(other.gameObject.tag == "Rocket"){

			Vector3 pos = transform.position;
			// On hitting a Rocket the shot jumps 2000 units along z, out of play, and is removed
			// 1.5 seconds later.
			pos.z += 2000f;
			transform.position = pos;

			Destroy(gameObject,1.5f);

		}

	}
	
	
	
	// Update is called once per frame
	void Update () {

	
		// Set Velocity
		m_rigidbody.velocity = transform.up * gunVelocity;
		
		
		
		
	}
}
