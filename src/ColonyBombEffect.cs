using UnityEngine;

/***********************
 * [Script name] ColonyBombEffect.
 * This script was made for boss bomb effect.
 * [Script description]::
 * 1. This script was made for boss bomb effect.
 * 
 * This script was finished in {2015. 09. 12}
 */

public class ColonyBombEffect : MonoBehaviour {


	public AudioClip explosionSoundClip;
	private AudioSource explosionSoundSource;
	
	public GameObject explosionHole;
	
	private float timeCall;
	private float time = 8f;
	private int signal_CallOneTime = 1;
	private float waitCall = 0.1f;
	

	
	// Use this for initialization
	void Awake() {

		explosionSoundSource = gameObject.AddComponent<AudioSource>();
		explosionSoundSource.clip = explosionSoundClip;
		explosionSoundSource.volume = 1f;
		explosionSoundSource.Play();

		// The whole effect, sound included, lasts eight seconds.
		Destroy (gameObject,time);


	}
	
	
	
	void Update () {

		// Flag guards the hole spawn so only one hole is made per bomb.
		if(signal_CallOneTime == 1){
			
			timeCall += Time.deltaTime;
			
			// if Time is over 'waitCall' ==> explosion hole spawn.
			if(timeCall>waitCall){
				
				// Hole appears a tenth of a second after the blast, tilted one degree about X.
				Instantiate (explosionHole, transform.position, Quaternion.Euler(-1,0,0));
				
				signal_CallOneTime = 0;
				timeCall = 0;
				
			}
			
		}

	}


}
