/*
 * Adds an AudioSource at Awake and plays the assigned intro clip at full volume.
 */
using UnityEngine;

public class IntroSound_GR : MonoBehaviour {

	public AudioClip introSoundClip;
	AudioSource introSoundSource;

	void Awake () {
		introSoundSource = gameObject.AddComponent <AudioSource>();
		introSoundSource.clip = introSoundClip;
		introSoundSource.volume = 1f;
		introSoundSource.Play ();
	}
}
