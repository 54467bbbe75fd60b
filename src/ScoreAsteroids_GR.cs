/*
 * Shows str_Words as a fading label at this object's screen position. The label is green when
 * color is 1 and red when color is 2, and other values keep the style default. It is hidden after
 * the mission ends or while colonyWarOn is non-zero, and the object is destroyed when faded or
 * after 3 seconds.
 */
using UnityEngine;

public class ScoreAsteroids_GR : MonoBehaviour {

	public int color;
	public string str_Words = "";

	private Vector3 pos_Asteroid;
	private MissionManager_GR missionManager;
	private Ctrl_SpaceCenter_GR spaceCenter;

	private float alpha_Score = 1.0f;

	// Use this for initialization
	void Start () {
	
		missionManager = GameObject.Find ("MissionManager_GR").GetComponent<MissionManager_GR>();
		spaceCenter = GameObject.Find ("SpaceCenter_GR").GetComponent<Ctrl_SpaceCenter_GR>();
		Destroy(gameObject, 3.0f);
	}

void OnGUI(){

		pos_Asteroid = Camera.main.WorldToScreenPoint(transform.position);

		GUIStyle myStyle = new GUIStyle();
		myStyle.richText = true;
		myStyle.fontSize = Screen.height / 32;
		myStyle.fontStyle = FontStyle.BoldAndItalic;

		if ( color == 1 ) {
			myStyle.normal.textColor = new Color(0.0f, 255.0f, 0.0f, alpha_Score);
		}
		if ( color == 2 ) {
			myStyle.normal.textColor = new Color(255.0f, 0.0f, 0.0f, alpha_Score);
		}

		if ( alpha_Score > 0 ){
			// The fade runs on every OnGUI call even while the label is hidden.
			alpha_Score -= 0.01f;
		}
		else{
			Destroy(gameObject);
		}

		// Both conditions must hold for the label to draw.
		if ( missionManager.missionEnded == 0 && spaceCenter.colonyWarOn == 0 ){
		
			GUI.Label(new Rect(pos_Asteroid.x, Screen.height - pos_Asteroid.y, Screen.height / 10, Screen.height / 10), str_Words, myStyle);
		}
	}
}
