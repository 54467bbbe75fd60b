/*
 * Draws the mission HUD and pause menu with Unity's immediate-mode OnGUI and keeps the music
 * setting in step with the audio manager. OnGUI fades the intro text and shows a "MENU" label.
 * Once the start timer runs out, it replaces that label with a year button that opens and closes
 * the menu. While the menu is open during a running mission, time is frozen. Update copies bgmOn
 * into the audio manager, picks the music button's icon, and on Android or in the Windows editor
 * loads the main menu when Escape is pressed. The styles built in Init_GUI are read by every label
 * and button in OnGUI.
 */
using UnityEngine;
using System.Diagnostics; 
using UnityEngine.SceneManagement;

public class MissionClientUI_GR : MonoBehaviour {
	
	MissionManager_GR                            missionManager;
	Ctrl_Earth_GR                                earth;
	Ctrl_View_GR                                 view;
	Ctrl_SpaceCenter_GR                          spaceCenter;	
	AudioManager_GR                              audioManager;
	Tutorial_GR                                  tutorial;
	public Texture image_MainTitle;
	public Texture	                             button_Back;
	public Texture	                             button_Restart;
	public Texture			                     button_Home;
	Texture                                      button_BGMSelected;
	public Texture			                     button_BGMOn;
	public Texture			                     button_BGMOff;
	public Texture	                             button_Exit;
	GUIStyle                                     styleIntro;
	GUIStyle                                     styleTutorial;
	GUIStyle                                     styleYear;
	GUIStyle                                     styleFund;
	GUIStyle                                     styleMenu;
	GUIStyle                                     styleButton;	
	public float                                 alphaMenu = 1;
	/// <summary>
	/// While true, OnGUI draws the menu and sets Time.timeScale on every call.
	/// </summary>
	public bool                              menuOn;
	float                                        alphaIntro = 1;
	/// <summary>
	/// Update copies this into audioManager.soundOn every frame, so that flag always follows this
	/// one.
	/// </summary>
	public bool						         bgmOn;
	bool                                         yearOn;
	/// <summary>
	/// While true, OnGUI counts up to waitStartEffect, then turns on the year button and clears
	/// this flag. The fund label is hidden while it is true.
	/// </summary>
	public bool						         startEffect;
	public bool						         startEffectRange;
	float                                        waitStartEffect = 5f;
	float                                        timeStartEffect;
	/// <summary>
	/// Read once when the component starts, so a later screen size change does not resize the
	/// menu buttons.
	/// </summary>
	float                                        buttonSize;
	
	void Start()
	{
		// For example, a screen 1080 pixels high gives 324 pixel wide menu buttons that are 97.2
		// pixels tall.
		buttonSize = Screen.height*0.3f;
		missionManager = GameObject.Find("MissionManager_GR").GetComponent<MissionManager_GR>();		
		earth = GameObject.Find("Earth_GR").GetComponent<Ctrl_Earth_GR>();	
		view = GameObject.Find("MissionView_SC").GetComponent<Ctrl_View_GR>();
		spaceCenter = GameObject.Find("SpaceCenter_GR").GetComponent<Ctrl_SpaceCenter_GR>();
		audioManager = GameObject.Find("AudioManager_GR").GetComponent<AudioManager_GR>();
		tutorial = GameObject.Find("Tutorial_GR").GetComponent<Tutorial_GR>();
		Init_GUI();		
	}
		
	/// <summary>
	/// Font sizes use integer division of the screen height; at a height of 1080 they are 43 for
	/// intro, 33 for tutorial, 72 for year, menu and buttons, and 36 for the fund.
	/// </summary>
	void Init_GUI()
	{		
		styleIntro = new GUIStyle();
		styleIntro.richText = true;
		styleIntro.fontSize = Screen.height/25;
		styleTutorial  = new GUIStyle();
		styleTutorial.richText = true;
		styleTutorial.fontSize = Screen.height/32;
		styleTutorial.normal.textColor = Color.white;		
		styleYear  = new GUIStyle();
		styleYear.richText = true;
		styleYear.fontSize = Screen.height/15;
		styleYear.normal.textColor = Color.white;
		styleYear.fontStyle = FontStyle.Bold;
		styleFund = new GUIStyle();
		styleFund.richText = true;
		styleFund.fontSize = Screen.height/30;
		styleFund.normal.textColor = Color.white;
		styleFund.fontStyle = FontStyle.Bold;
		styleMenu  = new GUIStyle();
		styleMenu.richText = true;
		styleMenu.fontSize = Screen.height/15;
		styleMenu.normal.textColor = Color.white;
		styleMenu.fontStyle = FontStyle.Bold;		
		styleButton = new GUIStyle();
		styleButton.richText = true;
		styleButton.fontSize = Screen.height/15;
		styleButton.normal.textColor = Color.green;
		styleButton.fontStyle = FontStyle.Bold;		
	}
	
	void OnGUI()
	{		
		if(startEffect)
		{			
			timeStartEffect += Time.deltaTime;
			if(timeStartEffect > waitStartEffect)
			{
				yearOn = true;
				startEffect = false;
			}            
		}

		// Alpha falls by 0.001 on each OnGUI call and stops once it drops below 0, about 1000
		// calls after it starts at 1.
		styleIntro.normal.textColor = new Color(255,255,255,alphaIntro);
		
		if(alphaIntro >= 0)
		{
			alphaIntro -= 0.001f;
		}	
		
		if(yearOn)
		{
			// Positions mix width and height, and the integer math truncates. At 1920×1080 the
			// button sits at x 1536, y 108 and is 324 by 216.
			Rect rectMenu = new Rect(Screen.width*24/30, Screen.height*2/20, Screen.height*3/10, Screen.height*2/10);
			// Each click flips menuOn and plays the space center's click sound.
			if(GUI.Button (rectMenu, missionManager.updatedYear.ToString(), styleYear))
			{
				if(menuOn == false)
				{
					menuOn = true;
				}
				else
				{
					menuOn = false;
				}
				spaceCenter.ButtonClickSound();
			}
		}
		
		if(missionManager.missionEnded == 0)
		{
			// The cast truncates the fund, so 12.9 is shown as "$12M".
			if(startEffect == false) GUI.Label(new Rect(Screen.width*24/30, Screen.height*2/20 + Screen.height*5/40, Screen.height*3/10, Screen.height*2/10), "SD Fund: $" +  (int)earth.numSDF_EAR +"M", styleFund);
		}
		
		if(tutorial.tutorialProcess < 6)
		{
			// The tutorial's current step, at the bottom left while the tutorial runs.
			GUI.Label(new Rect(Screen.width/30, Screen.height*17/20, Screen.width*2/3, Screen.height/10), tutorial.str_Tutorial, styleTutorial);
		}
		
		if(yearOn == false)
		{
			GUI.Label(new Rect(Screen.width*24/30, Screen.height*2/20, Screen.height*4/10, Screen.height*3/10), "MENU", styleMenu);
		}
		
		// The menu freezes time only while the mission is still running. When the menu is closed,
		// the else branch forces timeScale back to 1 on each call.
		if(menuOn)
		{
			if(missionManager.missionEnded == 0)
			{
				Time.timeScale = 0;
			}
			else
			{
				Time.timeScale = 1;
			}
			GUI.Label(new Rect(Screen.width*0.5f - buttonSize*1f, Screen.height*1.5f/20, buttonSize*2f, buttonSize*2f), image_MainTitle, styleMenu);
			
			// The buttons stack at 3/20 of the height plus k/20. At a height of 1080, Back is at y
			// 324, Restart at 432, Home at 540, Music at 648 and Exit at 810.
			if(GUI.Button (new Rect(Screen.width*0.5f - buttonSize*0.5f, Screen.height*3/20 + Screen.height*3/20,  buttonSize, buttonSize*0.3f), button_Back, styleMenu))
			{
				menuOn = false;	
			}		
			if(GUI.Button (new Rect(Screen.width*0.5f - buttonSize*0.5f, Screen.height*3/20+ Screen.height*5/20, buttonSize, buttonSize*0.3f), button_Restart, styleButton))
			{			
				SceneManager.LoadScene("Mission_SC");							
			}										
			if(GUI.Button (new Rect(Screen.width*0.5f - buttonSize*0.5f, Screen.height*3/20+ Screen.height*7/20, buttonSize, buttonSize*0.3f), button_Home, styleButton))
			{					
				SceneManager.LoadScene("MainMenu_SC");										
			}
			// The icon comes from button_BGMSelected, which Update sets to the off image while
			// music is on and to the on image while it is off.
			if(GUI.Button (new Rect(Screen.width*0.5f - buttonSize*0.5f, Screen.height*3/20+ Screen.height*9/20, buttonSize, buttonSize*0.3f), button_BGMSelected, styleButton))
			{	
				if(bgmOn)
				{
					bgmOn = false;
				}
				else
				{
					bgmOn = true;
				}
			}
			// The Exit button is drawn in the Windows editor too, but there a click does nothing,
			// because the kill only runs on Android outside the editor.
			if(Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.WindowsEditor)
			{
				if(GUI.Button (new Rect(Screen.width*0.5f - buttonSize*0.5f, Screen.height*3/20+ Screen.height*12/20, buttonSize, buttonSize*0.3f), button_Exit, styleButton))
				{
					if(Application.platform == RuntimePlatform.Android)
					{
						if(!Application.isEditor)
						{						
							// Ends the process at once, without Unity's normal quit sequence.
							Process.GetCurrentProcess().Kill();                                                         
						}
					}
				}							 		
			}
		}
		else
		{
			Time.timeScale = 1;
		}					
	}
	
	void Update()
	{
		if(bgmOn)
		{					
			audioManager.soundOn = bgmOn;
			button_BGMSelected = button_BGMOff;
		}
		else
		{					
			audioManager.soundOn = bgmOn;
			button_BGMSelected = button_BGMOn;
		}
		if(Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.WindowsEditor)
		{
			// On Android the back key arrives as KeyCode.Escape, so it leaves for the main menu
			// without opening this menu.
			if(Input.GetKeyDown(KeyCode.Escape))
			{			
				SceneManager.LoadScene("MainMenu_SC");
			}
		}
	}
}
