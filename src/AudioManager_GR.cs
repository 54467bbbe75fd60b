/*
 * Plays one of six looping stage tracks, picked at random in Start, and sets its volume every
 * frame. The volume depends on a sound toggle and on the mission's menu state. F12 flips the
 * toggle. Objects named MissionManager_GR and MissionClientUI_GR must exist when Start runs.
 */
using UnityEngine;

public class AudioManager_GR : MonoBehaviour {

	MissionManager_GR missionManager;
	MissionClientUI_GR missionClientUI;

	public AudioClip stage1SoundClip;
	public AudioClip stage2SoundClip;
	public AudioClip stage3SoundClip;
	public AudioClip stage4SoundClip;
	public AudioClip stage5SoundClip;
	public AudioClip stage6SoundClip;
	
	AudioSource stageSoundSource;

	/// <summary>
	/// Starts false, so the track plays muted until F12 is pressed.
	/// </summary>
	public bool soundOn = false;

	// Use this for initialization
	void Start () {

		missionManager = GameObject.Find("MissionManager_GR").GetComponent<MissionManager_GR>();
		missionClientUI = GameObject.Find("MissionClientUI_GR").GetComponent<MissionClientUI_GR>();
		stageSoundSource = gameObject.AddComponent<AudioSource>();
		stageSoundSource.loop = true;

		// The int overload excludes the upper bound, so n is 1 to 6 and exactly one line below
		// sets the clip.
		int n = UnityEngine.Random.Range(1,7);

		if(n == 1) stageSoundSource.clip = stage1SoundClip;
		if(n == 2) stageSoundSource.clip = stage2SoundClip;
		if(n == 3) stageSoundSource.clip = stage3SoundClip;
		if(n == 4) stageSoundSource.clip = stage4SoundClip;
		if(n == 5) stageSoundSource.clip = stage5SoundClip;
		if(n == 6) stageSoundSource.clip = stage6SoundClip;

		stageSoundSource.Play();

	}
	
	// Update is called once per frame
	void Update () {

		// && binds tighter than ||. The track is silent whenever soundOn is false, and also while
		// missionEnded is 0 and the menu is open.
		if(missionManager.missionEnded == 0 && missionClientUI.menuOn || soundOn == false){

			stageSoundSource.volume = 0f;

		}else{

			stageSoundSource.volume = 1f;

		}



		if(Input.GetKeyDown(KeyCode.F12)){
			
			
			if(soundOn == false){
				
				soundOn = true;
				
			}else{
				
				soundOn = false;
				
			}
			
		}
	}
}
