/*
 * Runs Uranus: its orbit and spin, population losses from asteroid and alien hits, a one-time
 * satellite deployment, and its IMGUI marker, info panel and sub-planet button. Update mirrors the
 * population into the space center each frame, applies a pending satellite request, advances the
 * development timers and picks the sub-planet button image. OnGUI then draws using the view
 * position and the space center's activation flag. The space center, view and mission manager
 * objects are found by name in Start and are shared with the other planet controllers, which read
 * and write the same fields.
 */
using UnityEngine;

public class Ctrl_Uranus_GR : MonoBehaviour {
	
	public Transform target;
	public float rotationVelocity;
	
	private Ctrl_SpaceCenter_GR spaceCenter;
	private Ctrl_View_GR cameraPosition;
	private MissionManager_GR missionManager;
	
	/// <summary>
	/// Request flag read by Update: when 1 and the station latch is 0, the four satellites are
	/// deployed once and this flag is cleared.
	/// </summary>
	public int signal_OrbitSatelliteOnUranus;
	
	public GameObject uranusSatellite1;
	public GameObject uranusSatellite2;
	public GameObject uranusSatellite3;
	public GameObject uranusSatellite4;
	/// <summary>
	/// Latch set to 1 after deployment, so later requests add no more satellites while it stays 1.
	/// </summary>
	public int signal_IsActivated_SpaceStation;
	
	/// <summary>
	/// Development_URA only advances its timers while this equals 1.
	/// </summary>
	public float signal_HumanLandOnURA;
	public float featureValueEco_URA;
	public float featureValueSci_URA;
	public float featureValueMil_URA;
	
	private float timerEco;
	private float timerSci;
	private float timerMil;
	/// <summary>
	/// Base seconds for each timer, scaled by the matching featureValue field; e.g. 2.0 times 1.5
	/// resets the timer every 3 s.
	/// </summary>
	private float waitingEco = 2.0f;
	private float waitingSci = 2.0f;
	private float waitingMil = 2.0f;
	
	/// <summary>
	/// Lowered by asteroid and alien hits, floored at 0, and copied to the space center every
	/// Update.
	/// </summary>
	public float population_URA;
	public float ecoPower_URA;
	public float sciTech_URA;
	public float milPower_URA;
	
	// PLANET INFO
	
	public string planetName;
	
	private Texture image_SubPlanet1Selected; // Planet Info
	public Texture image_SubPlanet1;// Planet Info
	public Texture image_SubPlanet1Small;// Planet Info
	/// <summary>
	/// Toggled by the sub-planet button between 0 and 1, in step with view 7 and view 71;
	/// ImageConverter reads it to choose the large or small image.
	/// </summary>
	public int signal_SubPlanet1Selected;// Planet Info
	
	private float sizePlanetAction; // Planet Info
	
	float xPos_Title; // Planet Info
	float xPos_Info;  // Planet Info
	float yPos_Buttons;  // Planet Info
	
	private GUIStyle styleTitle; // Planet Info
	private GUIStyle styleInfo;  // Planet Info
	private GUIStyle stylePlanetAction; // Planet Info
	
	public string str_SubPlanet1; // Planet Info
	/// <summary>
	/// Measured once in Init_GUI from str_SubPlanet1, so the label can be centred below the button;
	/// changing the string later does not re-measure it.
	/// </summary>
	private Vector2 sizeSubplanet1; // Planet Info
	
	private Vector2 pos_PlanetImage; // Planet Info
	
	public Texture image_Planet; // Planet Info
	
	public Texture image_GravityRange; // Planet Info
	
	private Rect rect_EdgeImage; // Planet Info

	private Rect rect_WorldView; // Planet Info
	
	public float alphaPlanetTag = 1; // Planet Info
	
	void Start () {
		
		spaceCenter = GameObject.Find("SpaceCenter_GR").GetComponent<Ctrl_SpaceCenter_GR>();
		cameraPosition = GameObject.Find("MissionView_SC").GetComponent<Ctrl_View_GR>();
		missionManager = GameObject.Find("MissionManager_GR").GetComponent<MissionManager_GR>();
		
		uranusSatellite1.SetActive (false);
		uranusSatellite2.SetActive (false);
		uranusSatellite3.SetActive (false);
		uranusSatellite4.SetActive (false);
		
		planetName = "URA"; // Planet Info
		
		Init_GUI(); // Planet Info
		
		// Button side length from the screen width, e.g. 120 px at 1920 px wide.
		sizePlanetAction = Screen.width/16; // Planet Info
	}

	/// <summary>
	/// Like the info columns, the buttons rest below the screen at 1.3 of its height outside view
	/// 7. In view 7 they rise 22 px per call until at or above 0.8 of the height, e.g. from 1404 to
	/// 864 px at 1080 high in about 25 calls.
	/// </summary>
	void PlanetInfoPosition(){ // Planet Info
		
		if(cameraPosition.viewPosition != 7){
			xPos_Title = (Screen.width*-0.32f) + Screen.width/8-Screen.width/9;
			xPos_Info = (Screen.width*-0.32f);
			yPos_Buttons = Screen.height*1.3f;
		}
		if(cameraPosition.viewPosition == 7){
			if(xPos_Title< Screen.width/8){
				xPos_Title += 32;
			}
			if(xPos_Info < Screen.width/9){
				xPos_Info += 32;
			}
			if(yPos_Buttons > Screen.height*8/10){
				yPos_Buttons -= 22.0f;
			}
		}
	}
	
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
		
		stylePlanetAction = new GUIStyle(); // Planet Info
		stylePlanetAction.richText = true;
		stylePlanetAction.fontSize = Screen.height/40;
		stylePlanetAction.fontStyle = FontStyle.Bold;
		stylePlanetAction.normal.textColor = Color.white;

		
		GUIContent content = new GUIContent(str_SubPlanet1); // Planet Info
		sizeSubplanet1 = stylePlanetAction.CalcSize( content ); // Planet Info
	}
	
	void OnGUI(){ // Planet Info
		
		PlanetInfoPosition();
		
		if(missionManager.missionEnded == 0 && spaceCenter.colonyWarOn == 0){
			
			// Storing into a Vector2 drops the depth value that WorldToScreenPoint returns.
			pos_PlanetImage = Camera.main.WorldToScreenPoint(transform.position);
			
			// Same edge-projection rule as the Sun, but with a smaller height/30 marker, which is
			// also the offset used in each edge formula.
			if(pos_PlanetImage.x < 0 || pos_PlanetImage.x > Screen.width || pos_PlanetImage.y < 0 || pos_PlanetImage.y > Screen.height){
				if(pos_PlanetImage.x < 0){
					pos_PlanetImage.x = 0;
					pos_PlanetImage.y = (Camera.main.WorldToScreenPoint(transform.position).y - Screen.height/2)
						/ (Camera.main.WorldToScreenPoint(transform.position).x - Screen.width/2) * -(Screen.width/2) + Screen.height/2+Screen.height/30;
				}
				if(pos_PlanetImage.x > Screen.width-Screen.height/30){
					pos_PlanetImage.x = Screen.width-Screen.height/30;
					pos_PlanetImage.y = (Camera.main.WorldToScreenPoint(transform.position).y - Screen.height/2)
						/ (Camera.main.WorldToScreenPoint(transform.position).x - Screen.width/2) * (Screen.width-Screen.width/2) + Screen.height/2+Screen.height/30;
				}
				if(pos_PlanetImage.y < Screen.height/30){
					pos_PlanetImage.y = Screen.height/30;
					pos_PlanetImage.x = (Camera.main.WorldToScreenPoint(transform.position).x - Screen.width/2)
						/ (Camera.main.WorldToScreenPoint(transform.position).y - Screen.height/2) * (Screen.height/30-Screen.height/2) + Screen.width/2-Screen.height/30;
				}
				if(pos_PlanetImage.y > Screen.height){
					pos_PlanetImage.y = Screen.height;
					pos_PlanetImage.x = (Camera.main.WorldToScreenPoint(transform.position).x - Screen.width/2)
						/ (Camera.main.WorldToScreenPoint(transform.position).y - Screen.height/2) * (Screen.height-Screen.height/2) + Screen.width/2-Screen.height/30;
					if(pos_PlanetImage.x < 0){
						pos_PlanetImage.x = 0;
					}
					if(pos_PlanetImage.x > Screen.width -Screen.height/30){
						pos_PlanetImage.x = Screen.width-Screen.height/30;
					}
				}
				rect_EdgeImage = new Rect(pos_PlanetImage.x, Screen.height-pos_PlanetImage.y, Screen.height/30, Screen.height/30);
				GUI.DrawTexture(rect_EdgeImage, image_Planet, ScaleMode.StretchToFill, true);
			}
			
			if(cameraPosition.viewPosition == CameraView.WorldView){
				rect_WorldView = new Rect(pos_PlanetImage.x - Screen.height/60, Screen.height-pos_PlanetImage.y -Screen.height/60, Screen.height/30 , Screen.height/30);
				GUI.Label (rect_WorldView, image_Planet);
				GUI.Label (new Rect(pos_PlanetImage.x - Screen.height/20, Screen.height-pos_PlanetImage.y -Screen.height/20, Screen.height/10 , Screen.height/10), image_GravityRange);
				
				GUIStyle styleLabel = new GUIStyle();
				styleLabel.richText = true;
				styleLabel.fontSize = Screen.height/55;
				styleLabel.fontStyle = FontStyle.BoldAndItalic;
				// The tag is green once the space center marks Uranus activated and white
				// otherwise; alphaPlanetTag sets its opacity.
				if(spaceCenter.signal_isActivatedUranus == 0){
					styleLabel.normal.textColor = new Color(255,255,255,alphaPlanetTag);
				}else{
					styleLabel.normal.textColor = new Color(0,255,0,alphaPlanetTag);
				}
				GUI.Label (new Rect(pos_PlanetImage.x - Screen.height/50, Screen.height-pos_PlanetImage.y -Screen.height/30, Screen.height/25 , Screen.height/25), "URANUS", styleLabel);
			}
			
			if(cameraPosition.viewPosition == 7){
				
				GUI.Label (new Rect(xPos_Title, Screen.height*6/20, Screen.height/10, Screen.height/10), "URANUS", styleTitle);
				GUI.Label (new Rect(xPos_Info, Screen.height*8/20, Screen.height/10, Screen.height/10), "Population:  "+(int)population_URA, styleInfo);
				GUI.Label (new Rect(xPos_Info, Screen.height*9/20, Screen.height/10, Screen.height/10), "Economic Power:  "+ecoPower_URA, styleInfo);
				GUI.Label (new Rect(xPos_Info, Screen.height*10/20, Screen.height/10, Screen.height/10), "Scientific Tech.:  "+sciTech_URA, styleInfo);
				GUI.Label (new Rect(xPos_Info, Screen.height*11/20, Screen.height/10, Screen.height/10), "Military Power:  "+milPower_URA, styleInfo);
				
			}
			
			
			
			if(cameraPosition.viewPosition == 7 || cameraPosition.viewPosition == 71){
				// The button image is whichever texture ImageConverter picked in the last Update.
				if(GUI.Button ( new Rect(Screen.width * 10/20 - sizePlanetAction/2, yPos_Buttons, sizePlanetAction, sizePlanetAction)
				                , new GUIContent(image_SubPlanet1Selected), new GUIStyle())){
					spaceCenter.ButtonClickSound();
					
					// Each click plays the click sound and flips both the view and the selection
					// flag: view 71 with the flag at 1, or back to view 7 with the flag at 0.
					if(signal_SubPlanet1Selected == 0){
						cameraPosition.viewPosition = 71;
						signal_SubPlanet1Selected = 1;
					}else{
						cameraPosition.viewPosition = 7;
						signal_SubPlanet1Selected = 0;
					}
				}
				// Centred by subtracting half the measured text width from the screen's midpoint,
				// one tenth of the height below the button.
				GUI.Label (new Rect(Screen.width * 10/20-sizeSubplanet1.x/2, yPos_Buttons + Screen.height/10, Screen.width/4 , Screen.width/4), str_SubPlanet1, stylePlanetAction);
			}
		}
	}
	
	/// <summary>
	/// Each call adds the frame time to the economic and science timers and zeroes a timer once it
	/// passes its waiting time times its feature value. Update calls this once per frame.
	/// </summary>
	public void Development_URA(){
		if(signal_HumanLandOnURA == 1){
			
			timerEco += Time.deltaTime;
			timerSci += Time.deltaTime;
			
			if(timerEco > waitingEco * featureValueEco_URA){
				timerEco = 0;
			}
			
			if(timerSci > waitingSci * featureValueSci_URA){
				timerSci = 0;
			}
			
			if(timerMil > waitingMil * featureValueMil_URA){
				timerMil = 0;
			}
		}
	}
	
	/// <summary>
	/// Chooses the large sub-planet image while it is selected and the small one otherwise.
	/// </summary>
	void ImageConverter(){
		if(signal_SubPlanet1Selected == 1){
			image_SubPlanet1Selected = image_SubPlanet1;
		}else{
			image_SubPlanet1Selected = image_SubPlanet1Small;
		}
	}
	
		void OnTriggerEnter(Collider other){
				// Random.Range on integers leaves out the top value, so the roll is 1 to 8 and
				// only a roll of 1 removes one unit: a 1 in 8 chance per asteroid.
				if(other.gameObject.tag == "Asteroid"){
						float randomPopReduction = Random.Range(1,9);
						if(randomPopReduction == 1){
								population_URA -= randomPopReduction;
						}

						// At zero population the space center's activation flag for Uranus is
						// cleared; the warning flag is set on every hit, even when no population
						// is lost.
						if(population_URA <= 0){
								population_URA = 0;
								spaceCenter.signal_isActivatedUranus = 0;
						}

						spaceCenter.signal_WarningOnUranus=1;
				}

				if(other.gameObject.tag == "Alien"){
						// An alien hit removes the roll itself when it is 1 to 4 and nothing on 5
						// to 8, so half the hits cost between 1 and 4 population.
						float randomPopReduction = Random.Range(1,9);
						if(randomPopReduction<5){
								population_URA -= randomPopReduction;
						}

						if(population_URA <= 0){
								population_URA = 0;
								spaceCenter.signal_isActivatedUranus = 0;
						}

						spaceCenter.signal_WarningOnUranus=1;
				}
		}
	
	void FixedUpdate(){
		// RotateAround also turns the planet by the orbit angle, so the net spin is the orbit rate
		// minus 1.325 times it. A rotationVelocity of 10 orbits at 10 degrees a second and leaves
		// a net -3.25 degrees a second. In FixedUpdate, Time.deltaTime gives the fixed step.
		transform.RotateAround(target.position, Vector3.forward, Time.deltaTime * rotationVelocity);
		transform.Rotate(0, 0, Time.deltaTime * rotationVelocity * -1.325f);
	}
	
	void Update () {
		
		// Copied every frame, so the space center always shows the population after this frame's
		// hits.
		spaceCenter.numPopulationOnUranus = population_URA;
		
		if(signal_IsActivated_SpaceStation == 0 && signal_OrbitSatelliteOnUranus == 1){
			// Adds four to the space center's count and shows all four satellites; then the latch
			// is set and the request is cleared so this runs once.
			spaceCenter.numSatelliteOnUranus += 4;
			
			uranusSatellite1.SetActive (true);
			uranusSatellite2.SetActive (true);
			uranusSatellite3.SetActive (true);
			uranusSatellite4.SetActive (true);
			
			signal_IsActivated_SpaceStation = 1;
			signal_OrbitSatelliteOnUranus = 0;
		}
		
		Development_URA();
		
		ImageConverter(); // Planet Info
	}
	
}
