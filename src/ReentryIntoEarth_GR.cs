/*
 * Floats the text "Re-entry into Earth" at this object's screen position while the mission
 * manager's missionEnded is 0. The text fades out, and the object destroys itself once the alpha
 * runs out or after 3 seconds, whichever comes first.
 */
using UnityEngine;

public class ReentryIntoEarth_GR : MonoBehaviour {

	Vector3 pos_Rocket;
	MissionManager_GR missionManager;

	private float alpha_Score = 1.0f;

	// Use this for initialization
	void Start () {
	
		missionManager = GameObject.Find ("MissionManager_GR").GetComponent<MissionManager_GR>();
		Destroy(gameObject, 3.0f);
	}
	
	void OnGUI(){

		pos_Rocket = Camera.main.WorldToScreenPoint(transform.position);
		
		GUIStyle myStyle = new GUIStyle();
		myStyle.richText = true;
		myStyle.fontSize = Screen.height / 30;
		myStyle.fontStyle = FontStyle.BoldAndItalic;
		myStyle.normal.textColor = new Color(255.0f, 255.0f, 255.0f, alpha_Score);
		
		if ( alpha_Score > 0 ){
			// Alpha drops 0.01 per OnGUI call, which may run more than once a frame, so about 100
			// calls empty it.
			alpha_Score -= 0.01f;
		}
		else{
			Destroy(gameObject);
		}
		
		if ( missionManager.missionEnded == 0 ){
			
			GUI.Label(new Rect(pos_Rocket.x, Screen.height - pos_Rocket.y, Screen.height / 10, Screen.height / 10), "Re-entry into Earth", myStyle);
		}
	}
}
