/*
 * Puts Saturn in orbit around a target and spins it, and lowers its population when asteroids or
 * aliens touch it. It reports the population and the satellite count to the space-center
 * controller. It also draws Saturn's on-screen GUI: an icon pinned to the screen edge when the
 * planet is off screen, a tag in world view, a sliding stats panel, and four sub-planet toggle
 * buttons in view 6. Update picks the button textures from the selection flags, and OnGUI then
 * draws them. Start must first find the three controller objects by name, since every later method
 * uses them.
 */
using UnityEngine;


public class Ctrl_Saturn_GR : MonoBehaviour {
	public Transform target;
	public float rotationVelocity;

	private Ctrl_SpaceCenter_GR spaceCenter;
	private Ctrl_View_GR cameraPosition;
	private MissionManager_GR missionManager;

	/// <summary>
	/// A 0/1 flag that other code sets to 1. The next Update then turns on the six satellites.
	/// </summary>
	public int signal_OrbitSatelliteOnSaturn;
	public GameObject saturnSatellite1, saturnSatellite2, saturnSatellite3, saturnSatellite4, saturnSatellite5, saturnSatellite6;

	/// <summary>
	/// Goes to 1 once the satellites are on. While it stays 1, the satellite step in Update cannot
	/// run again.
	/// </summary>
	public int signal_IsActivated_SpaceStation;
	public float population_SAT, ecoPower_SAT, sciTech_SAT, milPower_SAT;
	public string planetName;
	/// <summary>
	/// Each of these four textures is set every Update by ImageConverter: the full image when its
	/// sub-planet is selected, the small one when it is not.
	/// </summary>
	private Texture image_SubPlanet1Selected;
	public Texture image_SubPlanet1, image_SubPlanet1Small;
	public int signal_SubPlanet1Selected;
	private Texture image_SubPlanet2Selected;
	public Texture image_SubPlanet2, image_SubPlanet2Small;
	public int signal_SubPlanet2Selected;
	private Texture image_SubPlanet3Selected;
	public Texture image_SubPlanet3, image_SubPlanet3Small;
	public int signal_SubPlanet3Selected;
	private Texture image_SubPlanet4Selected;
	public Texture image_SubPlanet4, image_SubPlanet4Small;
	public int signal_SubPlanet4Selected;
	/// <summary>
	/// The side of each square sub-planet button, in pixels. Start sets it to one sixteenth of the
	/// screen width, e.g. 1600 / 16 = 100.
	/// </summary>
	private float sizePlanetAction;

	/// <summary>
	/// The animated screen positions of the stats panel and the button row. PlanetInfoPosition
	/// moves them on each OnGUI call.
	/// </summary>
	private float xPos_Title, xPos_Info, yPos_Buttons;
	private GUIStyle styleTitle, styleInfo, stylePlanetAction;
	public string str_SubPlanet1, str_SubPlanet2, str_SubPlanet3, str_SubPlanet4;
	private Vector2 sizeSubplanet1, sizeSubplanet2, sizeSubplanet3, sizeSubplanet4;

	/// <summary>
	/// The alpha of the world-view "SATURN" tag, used for both the white and the green colour.
	/// </summary>
	public float alphaPlanetTag = 1f;
	private Vector2 pos_PlanetImage;
	public Texture image_Planet;
	public Texture image_GravityRange;
	private Rect rect_EdgeImage;
	private Rect rect_WorldView;






	void Start() {
		// These lookups by object name fail at once if any of the three objects is missing or
		// renamed.
		spaceCenter = GameObject.Find ("SpaceCenter_GR").GetComponent<Ctrl_SpaceCenter_GR> ();
		cameraPosition = GameObject.Find ("MissionView_SC").GetComponent<Ctrl_View_GR> ();
		missionManager = GameObject.Find ("MissionManager_GR").GetComponent<MissionManager_GR> ();
		// The satellites start hidden and appear only through the one-time step in Update.
		saturnSatellite1.SetActive (false);
		saturnSatellite2.SetActive (false);
		saturnSatellite3.SetActive (false);
		saturnSatellite4.SetActive (false);
		saturnSatellite5.SetActive (false);
		saturnSatellite6.SetActive (false);
		planetName = "SAT";
		Init_GUI ();
		sizePlanetAction = Screen.width / 16;


	}

	/// <summary>
	/// Outside view 6 the panel is parked off screen: the title and info to the left, the buttons
	/// below the bottom edge (1.3 × height). In view 6 each value steps toward its resting place on
	/// every OnGUI call, so the panel slides in. Unity can call OnGUI more than once a frame, so
	/// the slide speed depends on how many GUI events occur.
	/// </summary>
	void PlanetInfoPosition() {
		if (cameraPosition.viewPosition != 6) {
			xPos_Title = Screen.width * (-0.32f) + Screen.width / 8 - Screen.width / 9;
			xPos_Info = Screen.width * (-0.32f);
			yPos_Buttons = Screen.height * 1.3f;
		}
		
		
		if (cameraPosition.viewPosition == 6) {
			if (xPos_Title < Screen.width / 8)
				xPos_Title += 32f;
			if (xPos_Info < Screen.width / 9)
				xPos_Info += 32f;
			// Example with height 900: the buttons start at y 1170 and move up 22 px per call
			// until they pass 720 (8/10 of the height).
			if (yPos_Buttons > (Screen.height * 8) / 10)
				yPos_Buttons -= 22f;
		}
	}

	void Init_GUI() {
		styleTitle = new GUIStyle ();
		styleTitle.richText = true;
		// Font sizes scale with the screen height read at startup. They are not recomputed if the
		// resolution changes later.
		styleTitle.fontSize = Screen.height / 15;
		styleTitle.fontStyle = FontStyle.Bold;
		styleTitle.normal.textColor = Color.green;

		styleInfo = new GUIStyle ();
		styleInfo.richText = true;
		styleInfo.fontSize = Screen.height / 25;
		styleInfo.fontStyle = FontStyle.Bold;
		styleInfo.normal.textColor = Color.white;

		stylePlanetAction = new GUIStyle ();
		stylePlanetAction.richText = true;
		stylePlanetAction.fontSize = Screen.height / 40;
		stylePlanetAction.fontStyle = FontStyle.Bold;
		stylePlanetAction.normal.textColor = Color.white;

		// The label text is measured once here, so OnGUI can centre each label under its button by
		// subtracting half its width.
		GUIContent temp = new GUIContent (str_SubPlanet1);
		sizeSubplanet1 = stylePlanetAction.CalcSize (temp);

		GUIContent temp2 = new GUIContent (str_SubPlanet2);
		sizeSubplanet2 = stylePlanetAction.CalcSize (temp2);

		GUIContent temp3 = new GUIContent (str_SubPlanet3);
		sizeSubplanet3 = stylePlanetAction.CalcSize (temp3);

		GUIContent temp4 = new GUIContent (str_SubPlanet4);
		sizeSubplanet4 = stylePlanetAction.CalcSize (temp4);
	}

	void OnGUI() {
		PlanetInfoPosition ();
		// Nothing is drawn after the mission ends or while the colony war is on.
		if (missionManager.missionEnded == 0 && spaceCenter.colonyWarOn == 0) {
			// WorldToScreenPoint puts y = 0 at the bottom of the screen. The Rects below therefore
			// use Screen.height - y, because GUI y counts from the top.
			pos_PlanetImage = Camera.main.WorldToScreenPoint (this.transform.position);
			
			// When the planet is off screen, the icon goes where the line from the screen centre
			// to the planet's screen point crosses the edge. Example on 1600×900 with the planet
			// at (-400, 600): the slope is 150 / -1200 = -0.125, times -800 gives 100, plus 450 +
			// 36 gives y = 586 at x = 0.
			if (pos_PlanetImage.x < 0f || pos_PlanetImage.x > Screen.width || pos_PlanetImage.y < 0f || pos_PlanetImage.y > Screen.height) {
				if (pos_PlanetImage.x < 0f) {
					pos_PlanetImage.x = 0f;
					pos_PlanetImage.y = (Camera.main.WorldToScreenPoint (this.transform.position).y - Screen.height / 2) /
						(Camera.main.WorldToScreenPoint (this.transform.position).x - Screen.width / 2) * -(Screen.width / 2) +
						Screen.height / 2 + Screen.height / 25;
				}
				if (pos_PlanetImage.x > Screen.width - Screen.height / 25) {
					pos_PlanetImage.x = Screen.width - Screen.height / 25;
					pos_PlanetImage.y = (Camera.main.WorldToScreenPoint (this.transform.position).y - Screen.height / 2) /
						(Camera.main.WorldToScreenPoint (this.transform.position).x - Screen.width / 2) * (Screen.width - Screen.width / 2) +
						Screen.height / 2 + Screen.height / 25;
				}
				// The edge checks run in order, so a corner case can be clamped twice. Only the
				// bottom-edge branch clamps x back into range afterwards.
				if (pos_PlanetImage.y < Screen.height / 25) {
					pos_PlanetImage.y = Screen.height / 25;
					pos_PlanetImage.x = (Camera.main.WorldToScreenPoint (this.transform.position).x - Screen.width / 2) /
						(Camera.main.WorldToScreenPoint (this.transform.position).y - Screen.height / 2) * (Screen.height / 25 - Screen.height / 2) +
							Screen.width / 2 - Screen.height / 25;
				}
				if (pos_PlanetImage.y > Screen.height) {
					pos_PlanetImage.y = Screen.height;
					pos_PlanetImage.x = (Camera.main.WorldToScreenPoint (this.transform.position).x - Screen.width / 2) /
						(Camera.main.WorldToScreenPoint (this.transform.position).y - Screen.height / 2) * (Screen.height - Screen.height / 2) +
							Screen.width / 2 - Screen.height / 25;
					if (pos_PlanetImage.x < 0f)
						pos_PlanetImage.x = 0f;
					if (pos_PlanetImage.x > Screen.width - Screen.height / 25)
						pos_PlanetImage.x = Screen.width - Screen.height / 25;
				}
				rect_EdgeImage = new Rect (pos_PlanetImage.x, 
				                                 Screen.height - pos_PlanetImage.y, Screen.height / 20, Screen.height / 20);
				GUI.DrawTexture (rect_EdgeImage,image_Planet,ScaleMode.StretchToFill,true,0);
			}
			
			// In world view the planet icon, its gravity-range ring and a name tag are drawn
			// centred on the projected point. The tag is green when the space center marks Saturn
			// as activated and white otherwise.
			if (cameraPosition.viewPosition == CameraView.WorldView) {
				rect_WorldView = new Rect (pos_PlanetImage.x - Screen.height / 50,
				                                 Screen.height - pos_PlanetImage.y - Screen.height / 50, Screen.height / 25, Screen.height / 25);
				GUI.Label (rect_WorldView, image_Planet);
				GUI.Label (new Rect (pos_PlanetImage.x - Screen.height / 16, Screen.height - pos_PlanetImage.y - Screen.height / 16,
				                                 Screen.height / 8,Screen.height / 8), image_GravityRange);
				GUIStyle style = new GUIStyle ();
				style.richText = true;
				style.fontSize = Screen.height / 55;
				style.fontStyle = FontStyle.BoldAndItalic;
				if (spaceCenter.signal_isActivatedSaturn == 0) {
					style.normal.textColor = new Color (255, 255, 255, alphaPlanetTag);
				} else {
					style.normal.textColor = new Color (0, 255, 0, alphaPlanetTag);
				}
				GUI.Label (new Rect (pos_PlanetImage.x - Screen.height / 56, Screen.height - pos_PlanetImage.y - Screen.height / 20,
				                                 Screen.height / 20, Screen.height / 20), "SATURN", style);
			}

			// The stats panel shows population truncated to an integer. The other three values are
			// shown with float formatting.
			if (cameraPosition.viewPosition == 6) {
				GUI.Label (new Rect (xPos_Title, Screen.height * 6 / 20, Screen.height / 10, Screen.height / 10), "SATURN", styleTitle);
				GUI.Label (new Rect (xPos_Info, Screen.height * 8 / 20, Screen.height / 10, Screen.height / 10), 
				           "Population:  " + ((int)population_SAT).ToString(), styleInfo);
				GUI.Label (new Rect (xPos_Info, Screen.height * 9 / 20, Screen.height / 10, Screen.height / 10), 
				           "Economic Power:  " + ecoPower_SAT.ToString(), styleInfo);
				GUI.Label (new Rect (xPos_Info, Screen.height * 10 / 20, Screen.height / 10, Screen.height / 10), 
				           "Scientific Tech.:  " + sciTech_SAT.ToString(), styleInfo); 
				GUI.Label (new Rect (xPos_Info, Screen.height * 11 / 20, Screen.height / 10, Screen.height / 10), 
				           "Military Power:  " + milPower_SAT.ToString(), styleInfo); 
			}

			// The buttons stay visible on the overview (6) and on each sub-view 61 to 64. Pressing
			// the active button again clears its selection and returns to view 6.
			if (cameraPosition.viewPosition == 6 || cameraPosition.viewPosition == 61 || cameraPosition.viewPosition == 62 || cameraPosition.viewPosition == 63 || cameraPosition.viewPosition == 64) {
				// The four buttons sit at 7/20, 9/20, 11/20 and 13/20 of the screen width, centred
				// by half the button size. Each flag changes only when its own button is pressed.
				if (GUI.Button (new Rect (Screen.width * 7 / 20 - sizePlanetAction / 2f, yPos_Buttons, sizePlanetAction, sizePlanetAction), 
				                new GUIContent (image_SubPlanet1Selected), new GUIStyle ())) {
					spaceCenter.ButtonClickSound ();
					if (signal_SubPlanet1Selected == 0) {
						cameraPosition.viewPosition = 61;
						signal_SubPlanet1Selected = 1;
					}
					else {
						cameraPosition.viewPosition = 6;
						signal_SubPlanet1Selected = 0;
					}
				}
				// The caption sits one tenth of the screen height below the button's top edge.
				GUI.Label (new Rect (Screen.width * 7 / 20 - sizeSubplanet1.x / 2f, yPos_Buttons + Screen.height / 10, 
				                     Screen.width / 4, Screen.width / 4), str_SubPlanet1, stylePlanetAction);
				
				if (GUI.Button (new Rect (Screen.width * 9 / 20 - sizePlanetAction / 2f, yPos_Buttons, sizePlanetAction, sizePlanetAction),
				                new GUIContent (image_SubPlanet2Selected), new GUIStyle ())) {
					spaceCenter.ButtonClickSound ();
					if (signal_SubPlanet2Selected == 0) {
						signal_SubPlanet2Selected = 1;
						cameraPosition.viewPosition = 62;
					} else {
						signal_SubPlanet2Selected = 0;
						cameraPosition.viewPosition = 6;	
					}
				}
				GUI.Label (new Rect (Screen.width * 9 / 20 - sizeSubplanet2.x / 2f, yPos_Buttons + Screen.height / 10, 
				                     Screen.width / 4, Screen.width / 4), str_SubPlanet2, stylePlanetAction);
				
				if (GUI.Button (new Rect (Screen.width * 11 / 20 - sizePlanetAction / 2f, yPos_Buttons, sizePlanetAction, sizePlanetAction), 
				                new GUIContent (image_SubPlanet3Selected), new GUIStyle ())) {
					spaceCenter.ButtonClickSound ();
					if (signal_SubPlanet3Selected == 0) {
						signal_SubPlanet3Selected = 1;
						cameraPosition.viewPosition = 63;
					}
					else {
						signal_SubPlanet3Selected = 0;
						cameraPosition.viewPosition = 6;
					}
				}
				GUI.Label (new Rect (Screen.width * 11 / 20 - sizeSubplanet3.x / 2f, yPos_Buttons + Screen.height / 10, 
				                     Screen.width / 4, Screen.width / 4), str_SubPlanet3, stylePlanetAction);
				
				if (GUI.Button (new Rect (Screen.width * 13 / 20 - sizePlanetAction / 2f, yPos_Buttons, sizePlanetAction, sizePlanetAction),
				                new GUIContent (image_SubPlanet4Selected), new GUIStyle ())) {
					spaceCenter.ButtonClickSound ();
					if (signal_SubPlanet4Selected == 0) {
						signal_SubPlanet4Selected = 1;
						cameraPosition.viewPosition = 64;
					}
					else {
						signal_SubPlanet4Selected = 0;
						cameraPosition.viewPosition = 6;
					}
				}
				GUI.Label (new Rect (Screen.width * 13 / 20 - sizeSubplanet4.x / 2f, yPos_Buttons + Screen.height / 10, 
				                     Screen.width / 4, Screen.width / 4), str_SubPlanet4, stylePlanetAction);
			}
		}
	}

	/// <summary>
	/// Runs from Update, so OnGUI draws with textures chosen from the flags as they stood before
	/// the latest click.
	/// </summary>
	void ImageConverter() {
		if (signal_SubPlanet1Selected == 1) {
			image_SubPlanet1Selected = image_SubPlanet1;
		} else {
			image_SubPlanet1Selected = image_SubPlanet1Small;
		}
		if (signal_SubPlanet2Selected == 1) {
			image_SubPlanet2Selected = image_SubPlanet2;
		} else {
			image_SubPlanet2Selected = image_SubPlanet2Small;
		}
		if (signal_SubPlanet3Selected == 1) {
			image_SubPlanet3Selected = image_SubPlanet3;
		} else {
			image_SubPlanet3Selected = image_SubPlanet3Small;
		}
		if (signal_SubPlanet4Selected == 1) {
			image_SubPlanet4Selected = image_SubPlanet4;
		} else {
			image_SubPlanet4Selected = image_SubPlanet4Small;
		}
	}

	void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.tag == "Asteroid") {
			// With integer arguments Random.Range returns a whole number from 1 to 8. An asteroid
			// takes away population only when it rolls 1, a one-in-eight chance, and then takes
			// exactly 1.
			float n = Random.Range(1, 9);
			if (n == 1f)
				population_SAT = population_SAT - n;
			// Population is clamped at zero. Reaching zero also clears Saturn's activation flag in
			// the space center.
			if (population_SAT <= 0f) {
				population_SAT = 0f;
				spaceCenter.signal_isActivatedSaturn = 0;
			}
			// The warning flag is raised on every asteroid hit, whether or not population was
			// lost.
			spaceCenter.signal_WarningOnSaturn = 1;
		}
		if (other.gameObject.tag == "Alien") {
			// An alien hit removes the roll itself when it is 1 to 4, so up to 4 per hit. A roll
			// of 5 to 8 removes nothing.
			float n = Random.Range(1, 9);
			if (n < 5f)
				population_SAT = population_SAT - n;
			if (population_SAT <= 0f) {
				population_SAT = 0f;
				spaceCenter.signal_isActivatedSaturn = 0;
			}
			spaceCenter.signal_WarningOnSaturn = 1;
		}
	}

	void FixedUpdate ()
	{
		// Orbits the target about the world z axis. Inside FixedUpdate, Time.deltaTime returns the
		// fixed timestep, so the step size is constant.
		transform.RotateAround(target.position, Vector3.forward, Time.deltaTime * rotationVelocity);
		// Rotation of Saturn
		transform.Rotate(0, 0, Time.deltaTime * rotationVelocity * (-1.325f));
	}

	void Update() {
		// The space center's population count is overwritten every frame. Changes made to it
		// elsewhere do not last.
		spaceCenter.numPopulationOnSaturn = population_SAT;

		// A one-time step: it adds 4 to the space center's satellite count, shows all six
		// satellite objects, and then sets the flags so it cannot repeat.
		if (signal_IsActivated_SpaceStation == 0 && signal_OrbitSatelliteOnSaturn == 1) {
			spaceCenter.numSatelliteOnSaturn = spaceCenter.numSatelliteOnSaturn + 4;
			saturnSatellite1.SetActive (true);
			saturnSatellite2.SetActive (true);
			saturnSatellite3.SetActive (true);
			saturnSatellite4.SetActive (true);
			saturnSatellite5.SetActive (true);
			saturnSatellite6.SetActive (true);
			signal_IsActivated_SpaceStation = 1;
			signal_OrbitSatelliteOnSaturn = 0;
		}

		ImageConverter ();
	}
}
