/*
 * Draws the Sun's IMGUI marker, world-view tags and info panel, spawns a steady stream of sun
 * effect clones, and switches on solar power station satellites. Start finds the mission manager,
 * view, Earth and space center objects by name, hides all ten satellites and builds the text
 * styles. After that, OnGUI reads the view position on every call to slide the info panel in or
 * park it off screen. Update reads Earth's solar power tech level to pick which satellite to show.
 * The scene must contain those named objects before Start runs, or the lookups fail.
 */
using UnityEngine;

public class Ctrl_Sun_GR : MonoBehaviour {

	/// <summary>
	/// Cloned by Update at pointSunEffect's position, each clone with a random rotation.
	/// </summary>
	public GameObject sunEffect;
	public Transform pointSunEffect;
	/// <summary>
	/// Ten station satellites matched to Earth's solar power tech level 1 to 10; Update turns on
	/// the one whose number equals the level.
	/// </summary>
	public GameObject satellite1;
	public GameObject satellite2;
	public GameObject satellite3;
	public GameObject satellite4;
	public GameObject satellite5;
	public GameObject satellite6;
	public GameObject satellite7;
	public GameObject satellite8;
	public GameObject satellite9;
	public GameObject satellite10;

	public float gravity;
	private MissionManager_GR missionManager;
	private Ctrl_View_GR view;
	private Ctrl_Earth_GR earth;
	private Ctrl_SpaceCenter_GR spaceCenter;

	// PLANET INFO

	private Vector3 pos_PlanetImage; // Planet Info

	public Texture image_Planet; // Planet Info

	public Texture image_GravityRange; // Planet Info

	private Rect rect_EdgeImage; // Planet Info

	/// <summary>
	/// While 1, Update activates the satellite for the current tech level; Start resets it to 0 and
	/// the Alpha8 or seven-touch shortcut sets it to 1.
	/// </summary>
	public int signal_SolarPowerStationOn; // Planet Info

	public float alphaPlanetTag = 1; // Planet Info

	float xPos_Title; // Planet Info
	float xPos_Info;  // Planet Info

	private GUIStyle styleTitle; // Planet Info
	private GUIStyle styleInfo;  // Planet Info

	private Rect rect_WorldView; // Planet Info

	/// <summary>
	/// Seconds since the last sun effect clone, checked against waitSun; at 60 fps the fifth frame
	/// passes 0.08 s, so about 12 clones a second.
	/// </summary>
	float timeSun;
	float waitSun = 0.08f;
		
	void Start () {

		missionManager = GameObject.Find("MissionManager_GR").GetComponent<MissionManager_GR>();
		view = GameObject.Find("MissionView_SC").GetComponent<Ctrl_View_GR>();
		earth = GameObject.Find("Earth_GR").GetComponent<Ctrl_Earth_GR>(); // Planet Info
		spaceCenter = GameObject.Find("SpaceCenter_GR").GetComponent<Ctrl_SpaceCenter_GR>(); // Planet Info

		// Satellites start hidden; only Update shows them again, and nothing here hides them
		// later.
		satellite1.SetActive(false);
		satellite2.SetActive(false);
		satellite3.SetActive(false);
		satellite4.SetActive(false);
		satellite5.SetActive(false);
		satellite6.SetActive(false);
		satellite7.SetActive(false);
		satellite8.SetActive(false);
		satellite9.SetActive(false);
		satellite10.SetActive(false);
		signal_SolarPowerStationOn = 0;

		Init_GUI();
	}

	/// <summary>
	/// When view 9 is not active, the title and info columns are parked left of the screen at -0.32
	/// of its width. While view 9 is active, they move 32 px per call until reaching width/8 and
	/// width/9. At 1920 px, info goes from -614.4 to past 213 in about 26 calls.
	/// </summary>
	void PlanetInfoPosition(){ // Planet Info
		
		if(view.viewPosition != 9){
			xPos_Title = (Screen.width*-0.32f) + Screen.width/8-Screen.width/9;
			xPos_Info = (Screen.width*-0.32f);
		}
		if(view.viewPosition == 9){
			if(xPos_Title< Screen.width/8){
				xPos_Title += 32;
			}
			if(xPos_Info < Screen.width/9){
				xPos_Info += 32;
			}
		}
	}
	
	/// <summary>
	/// Font sizes come from Screen.height at Start, e.g. 1080 px gives a 72 px title and 43 px info
	/// text; a later resize does not change them.
	/// </summary>
	void Init_GUI(){ // Planet Info
		
		styleTitle = new GUIStyle();
		styleTitle.richText = true;
		styleTitle.fontSize = Screen.height/15;
		styleTitle.fontStyle = FontStyle.Bold;
		styleTitle.normal.textColor = Color.green;
		
		styleInfo = new GUIStyle();
		styleInfo.richText = true;
		styleInfo.fontSize = Screen.height/25;
		styleInfo.fontStyle = FontStyle.Bold;
		styleInfo.normal.textColor = Color.white;
	}
	
	void OnGUI(){ // Planet Info
		// Runs on every OnGUI event, so the 32 px slide advances per event, and Unity sends at
		// least layout and repaint events each frame.
		PlanetInfoPosition();
		
		// Nothing is drawn once the mission has ended or while the colony war is on.
		if(missionManager.missionEnded == 0 && spaceCenter.colonyWarOn == 0){
			pos_PlanetImage = Camera.main.WorldToScreenPoint(transform.position);
			
			// When the Sun projects off screen, the marker is moved along the line from the screen
			// centre toward that point until it meets an edge. The checks run in sequence, so a
			// later edge can override an earlier one.
			if(pos_PlanetImage.x < 0 || pos_PlanetImage.x > Screen.width || pos_PlanetImage.y < 0 || pos_PlanetImage.y > Screen.height){
				if(pos_PlanetImage.x < 0){
					pos_PlanetImage.x = 0;
					// Left edge: y is the centre line's height at x = -width/2, plus a height/18
					// icon offset. At 1920x1080 with the point at (-480, 1080), the slope is 540 /
					// -1440 = -0.375, so y = 360 + 540 + 60 = 960.
					pos_PlanetImage.y = (Camera.main.WorldToScreenPoint(transform.position).y - Screen.height/2)
						/ (Camera.main.WorldToScreenPoint(transform.position).x - Screen.width/2) * -(Screen.width/2) + Screen.height/2+Screen.height/18;
				}
				if(pos_PlanetImage.x > Screen.width-Screen.height/18){
					pos_PlanetImage.x = Screen.width-Screen.height/18;
					pos_PlanetImage.y = (Camera.main.WorldToScreenPoint(transform.position).y - Screen.height/2)
						/ (Camera.main.WorldToScreenPoint(transform.position).x - Screen.width/2) * (Screen.width-Screen.width/2) + Screen.height/2+Screen.height/18;
				}
				if(pos_PlanetImage.y < Screen.height/18){
					pos_PlanetImage.y = Screen.height/18;
					pos_PlanetImage.x = (Camera.main.WorldToScreenPoint(transform.position).x - Screen.width/2)
						/ (Camera.main.WorldToScreenPoint(transform.position).y - Screen.height/2) * (Screen.height/18-Screen.height/2) + Screen.width/2-Screen.height/18;
				}
				if(pos_PlanetImage.y > Screen.height){
					pos_PlanetImage.y = Screen.height;
					pos_PlanetImage.x = (Camera.main.WorldToScreenPoint(transform.position).x - Screen.width/2)
						/ (Camera.main.WorldToScreenPoint(transform.position).y - Screen.height/2) * (Screen.height-Screen.height/2) + Screen.width/2-Screen.height/18;
					// After moving to the top edge, x is clamped again so a marker near a corner
					// stays fully on screen.
					if(pos_PlanetImage.x < 0){
						pos_PlanetImage.x = 0;
					}
					if(pos_PlanetImage.x > Screen.width -Screen.height/18){
						pos_PlanetImage.x = Screen.width-Screen.height/18;
					}
				}
				// GUI rects grow y downward while screen points grow upward, hence Screen.height
				// minus y.
				rect_EdgeImage = new Rect(pos_PlanetImage.x, Screen.height-pos_PlanetImage.y, Screen.height/18, Screen.height/18);
				GUI.DrawTexture(rect_EdgeImage, image_Planet, ScaleMode.StretchToFill, true);
			}
			
			// Uses the same pos_PlanetImage, so an off-screen Sun has its icon and both gravity
			// range rings drawn at the clamped edge point. The big ring is height + height/8 wide,
			// centred on the point.
			if(view.viewPosition == CameraView.WorldView){
				rect_WorldView = new Rect(pos_PlanetImage.x - Screen.height/40, Screen.height-pos_PlanetImage.y -Screen.height/40, Screen.height/20 , Screen.height/20);
				GUI.Label (rect_WorldView, image_Planet);
				GUI.Label (new Rect(pos_PlanetImage.x- Screen.height/2 - Screen.height/16, Screen.height-pos_PlanetImage.y -Screen.height/2 - Screen.height/16
				                                , Screen.height+Screen.height/8 , Screen.height+Screen.height/8), image_GravityRange);
				GUI.Label (new Rect(pos_PlanetImage.x - Screen.height/16, Screen.height-pos_PlanetImage.y -Screen.height/16, Screen.height/8 , Screen.height/8), image_GravityRange);
				
				GUIStyle styleLabel = new GUIStyle();
				styleLabel.richText = true;
				styleLabel.fontSize = Screen.height/55;
				styleLabel.fontStyle = FontStyle.BoldAndItalic;
				styleLabel.normal.textColor = new Color(255,255,255,alphaPlanetTag);
				GUI.Label (new Rect(pos_PlanetImage.x - Screen.height/50, Screen.height-pos_PlanetImage.y -Screen.height/20, Screen.height/25 , Screen.height/25), "SUN", styleLabel);
			}
			
			if(view.viewPosition == 9){
				
				GUI.Label (new Rect(xPos_Title, Screen.height*6/20, Screen.height/10, Screen.height/10), "SUN", styleTitle);
				GUI.Label (new Rect(xPos_Info, Screen.height*8/20, Screen.height/10, Screen.height/10), "SP Stations: "+earth.levelSolarPowerTech, styleInfo);
				// Shown as the tech level times a random whole number from 11 to 15, drawn again
				// on every OnGUI call, so level 3 flickers between 33% and 45%.
				GUI.Label (new Rect(xPos_Info, Screen.height*9/20, Screen.height/10, Screen.height/10), "GE: "+(earth.levelSolarPowerTech*Random.Range(11,16))+"%", styleInfo);
				GUI.Label (new Rect(xPos_Info, Screen.height*10/20, Screen.height/10, Screen.height/10), "", styleInfo);
				GUI.Label (new Rect(xPos_Info, Screen.height*11/20, Screen.height/10, Screen.height/10), "", styleInfo);
				
			}
			
		}
	}
	
	void Update () {
		if(Time.timeScale == 1){
		// Effects spawn only at normal time scale and only in view 9 or the Dcs view; timeSun
		// keeps its value while other views are active.
		if(view.viewPosition ==9 || view.viewPosition == CameraView.Dcs){
			timeSun += Time.deltaTime;
			if(timeSun > waitSun){
				Instantiate(sunEffect, pointSunEffect.position, Random.rotation);
				timeSun = 0;
			}
		}
		}

		// Only the satellite whose number equals the level is switched on, and earlier ones stay
		// active. A level outside 1 to 10 turns on none.
		if(signal_SolarPowerStationOn == 1){

			if(earth.levelSolarPowerTech == 1){
				satellite1.SetActive(true);
			}
			if(earth.levelSolarPowerTech == 2){
				satellite2.SetActive(true);
			}
			if(earth.levelSolarPowerTech == 3){
				satellite3.SetActive(true);
			}
			if(earth.levelSolarPowerTech == 4){
				satellite4.SetActive(true);
			}
			if(earth.levelSolarPowerTech == 5){
				satellite5.SetActive(true);
			}
			if(earth.levelSolarPowerTech == 6){
				satellite6.SetActive(true);
			}
			if(earth.levelSolarPowerTech == 7){
				satellite7.SetActive(true);
			}
			if(earth.levelSolarPowerTech == 8){
				satellite8.SetActive(true);
			}
			if(earth.levelSolarPowerTech == 9){
				satellite9.SetActive(true);
			}
			if(earth.levelSolarPowerTech == 10){
				satellite10.SetActive(true);
			}
		}
		
		// Pressing 8 or touching with exactly seven fingers sets the signal and shows all ten
		// satellites at once.
		if(Input.GetKeyDown(KeyCode.Alpha8) || Input.touchCount == 7){
			signal_SolarPowerStationOn =1;
			satellite1.SetActive(true);
			satellite2.SetActive(true);
			satellite3.SetActive(true);
			satellite4.SetActive(true);
			satellite5.SetActive(true);
			satellite6.SetActive(true);
			satellite7.SetActive(true);
			satellite8.SetActive(true);
			satellite9.SetActive(true);
			satellite10.SetActive(true);
		}
	}
}
