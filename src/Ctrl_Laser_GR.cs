/*
 * Laser projectile that plays its fire sound on Start and moves at 5 units per second along local
 * up until removed after 5 seconds. Hitting an "Enemy" trigger shifts it 2000 units along z and
 * removes it 1.5 seconds later.
 */
using UnityEngine;

public class Ctrl_Laser_GR : MonoBehaviour {
	private Rigidbody m_rigidbody;
	public AudioClip fireSoundClip;
	private AudioSource fireSoundSource;

	void Start(){
		m_rigidbody = gameObject.GetComponent<Rigidbody> ();
		fireSoundSource = gameObject.AddComponent<AudioSource> ();
		fireSoundSource.clip = fireSoundClip;
		fireSoundSource.volume = 1;
		fireSoundSource.Play ();
		Destroy (gameObject, 5);
	}

	void OnTriggerEnter(Collider other) {
		if (other.gameObject.tag == "Enemy") {
			Vector3 pos = transform.position;
			pos.z += 2000;
			transform.position = pos;
			Destroy (gameObject, 1.5f);
		}
	}
	
	void Update () {
		m_rigidbody.velocity = transform.up * 5;
	}
}
