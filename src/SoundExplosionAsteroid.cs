/*
 * Plays explosionSoundClip through an added AudioSource, but only when colonyWarOn is 0. The
 * object is destroyed after half a second, which stops any longer clip.
 */
using UnityEngine;

public class SoundExplosionAsteroid : MonoBehaviour {

	public AudioClip explosionSoundClip;
	
	private AudioSource explosionSoundSource;
	private Ctrl_SpaceCenter_GR spaceCenter;

	// Use this for initialization
	void Start () {

		spaceCenter = GameObject.Find ("SpaceCenter_GR").GetComponent<Ctrl_SpaceCenter_GR>();

		explosionSoundSource = gameObject.AddComponent<AudioSource>();

		explosionSoundSource.clip = explosionSoundClip;

		if ( spaceCenter.colonyWarOn == 0 ){
			explosionSoundSource.Play();
		}
	
		Destroy(gameObject, 0.5f);
	}
}
