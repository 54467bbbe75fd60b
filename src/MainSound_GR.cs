using UnityEngine;
using UnityEngine.UI;


/***********************
 * [Script name] MainSound_GR.
 * This script control only Main scene's sound.
 * [Script description]::
 * 1. This script mutes or unmutes bgm by the sound button.
 * 
 * This script was finished in {2015. 04. 22}
 */

public class MainSound_GR : MonoBehaviour {
	
	public AudioClip mainSoundClip;
	

	
	AudioSource mainSoundSource;

	MainClientUI_GR mainClient;
	
	// Use this for initialization
	void Start () {
		
		mainClient = GameObject.Find("MainClientUI_GR").GetComponent<MainClientUI_GR>();

		// Source is created at runtime and always plays; muting works through volume only.
		mainSoundSource = gameObject.AddComponent<AudioSource>();
		mainSoundSource.clip = mainSoundClip;
		mainSoundSource.loop = true;
		mainSoundSource.Play();
		
		
		
	}
	
	// Update is called once per frame
	void Update () {


		// Polled every frame so the menu toggle takes effect at once.
		if(mainClient.soundOn){

			mainSoundSource.volume = 1f;

		}else{

			mainSoundSource.volume = 0f;
		
		}

	
	}
}
