/*
 * Draws the main menu with IMGUI: a title, Start, Continue when MainDataManager_SC reports a saved
 * mission, Exit on Android or in the Windows editor, and a sound toggle. Start and Continue both
 * set hideClientUI and missionStarted, turn sound off and load the Mission_SC scene. Other scripts
 * read hideClientUI to stop spawning and clear objects, and read soundOn to drive the menu music.
 * Sizes come from the screen height read in Awake.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/***********************
 * [Script name] MainClientUI_GR.
 * This script control GUI Button events in Main scene.
 * [Script description]::
 * 
 * This script was finished in {2015. 06. 03}
 */


public class MainClientUI_GR : MonoBehaviour {

	public Texture image_MainTitle;
	public Texture image_StartButton;
	public Texture image_ContinueButton;
	public Texture image_Exit;
	public Texture image_SoundOn;
	public Texture image_SoundOff;
	public bool missionStarted = false;
	
	MainDataManager_SC mainData;

	GUIStyle styleButton;
	private float buttonSize;
	
	public bool soundOn = false;
	/// <summary>
	/// Once true it is never set back here, so the menu stays hidden until the scene reloads.
	/// </summary>
	public bool hideClientUI = false;


	void Awake () {
		
		mainData = GameObject.Find("MainDataManager_SC").GetComponent<MainDataManager_SC>();

		// Read once, so a later resolution change does not resize the buttons. For example, a
		// 1080-pixel-high screen gives a 216-pixel unit, making Start 345.6 pixels square.
		buttonSize = Screen.height * 0.2f;

		Init_GUI();
	}

	void Init_GUI (){
		
		styleButton = new GUIStyle();
		styleButton.richText = true;
		styleButton.fontSize = Screen.height/35;
		styleButton.normal.textColor = Color.white;
		styleButton.fontStyle = FontStyle.Bold;
		
	}


	void OnGUI () {


		if(hideClientUI == false){

		
			// TITLE
			GUI.Label(new Rect(Screen.width*0.5f - buttonSize*1.5f, Screen.height*0.013f, buttonSize*3f, buttonSize*3f), image_MainTitle, styleButton);
			
		
		
			// Button. [Start]
			if(GUI.Button(new Rect(Screen.width*0.5f - buttonSize*0.8f, Screen.height*14/15 - buttonSize*0.7f, buttonSize*1.6f, buttonSize*1.6f), image_StartButton, styleButton)){
				
				
				hideClientUI = true;
				missionStarted = true;

				// Sound is switched off before leaving for the mission scene.
				soundOn = false;

				LoadMission();

			}

			// Continue is drawn 0.8 units higher than Start and follows the same load path.
			if(mainData.missionSaved){
			// Button. [Continue]
				if(GUI.Button(new Rect(Screen.width*0.5f - buttonSize*0.8f, Screen.height*14/15 - buttonSize*1.5f, buttonSize*1.6f, buttonSize*1.6f), image_ContinueButton, styleButton)){
				
				
				hideClientUI = true;
				missionStarted = true;

				soundOn = false;
				
				LoadMission();
			
				}
			}
			
			
			// The Exit button is drawn in the editor too. The !Application.isEditor test makes a
			// press there do nothing; on Android it kills the current process.
			if(Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.WindowsEditor){
				
				// Button. [Exit]
				if(GUI.Button(new Rect(Screen.width*14/15 - buttonSize*0.5f, Screen.height*14/15 - buttonSize*0.5f, buttonSize*0.5f, buttonSize*0.5f), image_Exit, styleButton) && !Application.isEditor) {
					
					System.Diagnostics.Process.GetCurrentProcess().Kill();	
					
				}
				
			}
			
			
			
			
			// Button. [Sound]
			if(soundOn && GUI.Button(new Rect(Screen.width/15, Screen.height*14/15 - buttonSize*0.5f, buttonSize*0.5f, buttonSize*0.5f), image_SoundOn, styleButton)) {
				
				
				// The two sound buttons share one rect. soundOn chooses which icon is drawn, and a
				// click flips soundOn.
				soundOn = false;
				
			}
			if(!soundOn && GUI.Button(new Rect(Screen.width/15, Screen.height*14/15 - buttonSize*0.5f, buttonSize*0.5f, buttonSize*0.5f), image_SoundOff, styleButton)) {
				
				
				soundOn = true;
				
			}

			
		}
		
		
	}
	
	
	/// <summary>
	/// Loads by name, so Mission_SC must be in the build's scene list.
	/// </summary>
	void LoadMission (){
		
		SceneManager.LoadScene("Mission_SC");
	
	}
}
