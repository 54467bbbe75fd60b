/*
 * Adds an AudioSource and plays satelliteSoundClip at half volume, then removes the whole object
 * after three seconds.
 */
using UnityEngine;

public class SatelliteSoundEffect : MonoBehaviour {

	public AudioClip satelliteSoundClip;

	private AudioSource satelliteSoundSource;

	// Use this for initialization
	void Start () {

		satelliteSoundSource = gameObject.AddComponent<AudioSource>();

		satelliteSoundSource.clip = satelliteSoundClip;
		satelliteSoundSource.volume = 0.5f; 

		satelliteSoundSource.Play();
	
		Destroy(gameObject, 3.0f);
	}
}
