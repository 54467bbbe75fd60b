/*
 * Shows a fading green banner centred on screen, then destroys itself five seconds after Start.
 * The label is drawn only while missionEnded and colonyWarOn are both 0.
 */
using UnityEngine;
using UnityEngine.UI;

public class ColonyWarWin_GR : MonoBehaviour {

	MissionManager_GR missionManager;
	Ctrl_SpaceCenter_GR spaceCenter;
	
	private Vector2 sizeWin;


	/// <summary>
	/// Used as the text alpha. It falls from 1 toward 0 and is clamped there.
	/// </summary>
	private float alpha_Score = 1f;



	// Use this for initialization
	void Start () {


		missionManager = GameObject.Find("MissionManager_GR").GetComponent<MissionManager_GR>();
		spaceCenter = GameObject.Find("SpaceCenter_GR").GetComponent<Ctrl_SpaceCenter_GR>();



		Destroy(gameObject,5f);
	}
	
	void OnGUI () {


		GUIStyle styleWin = new GUIStyle();
		styleWin.richText = true;
		styleWin.fontSize = Screen.height / 30;
		styleWin.fontStyle = FontStyle.BoldAndItalic;
		styleWin.normal.textColor = new Color(0,255,0,alpha_Score);
		
		if(alpha_Score>0){
			
			// The fade steps once per OnGUI call, not once per second. From 1 it reaches 0 after
			// about 100 calls.
			alpha_Score -= 0.01f;
			
		}else{
			
			alpha_Score = 0;
			
		}
		
		GUIContent content = new GUIContent("The City is under our control");
		// Measured so the label can be centred by subtracting half its width.
		sizeWin = styleWin.CalcSize (content);
		
		if(missionManager.missionEnded == 0 && spaceCenter.colonyWarOn == 0){
			
			GUI.Label(new Rect(Screen.width/2 - sizeWin.x/2, Screen.height/2, Screen.height/10, Screen.height/10), "The City is under our control", styleWin);
			
		}








	
	}
}
