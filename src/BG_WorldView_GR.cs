using UnityEngine;

/***********************
 * [Script name] BG_WorldView_GR.
 * This script for world view background.
 * [Script description]::
 * 1. This script checks the mission view's position.
 * 
 * This script was finished in {2015. 07. 23}
 */

public class BG_WorldView_GR : MonoBehaviour {

	Ctrl_View_GR view;



	// Use this for initialization
	void Start () {

		// The view position is read each frame but neither branch does anything.
		view = GameObject.Find("MissionView_SC").GetComponent<Ctrl_View_GR>();

	}
	
	// Update is called once per frame
	void Update () {

		if(view.viewPosition == CameraView.WorldView){

			//nothing

		}else{

			//nothing
		
		}
	}
}
