using UnityEngine;

/***********************
 * [Script name] Background_GR.
 * This script for rotate background when mission loaded.
 * [Script description]::
 * 1. This script makes world background tilted when see it.
 * 
 * This script was finished in {2015. 06. 09}
 */

public class Background_GR : MonoBehaviour {

	Ctrl_View_GR view;



	// Use this for initialization
	void Start () {

		// Reads the view state from the mission camera.
		view = GameObject.Find("MissionView_SC").GetComponent<Ctrl_View_GR>();

	}
	
	// Update is called once per frame
	void Update () {

		// When viewPosition is -2 the background tilts ten degrees about X; any other value
		// restores it flat.
		if(view.viewPosition == CameraView.WorldView){

			transform.rotation = Quaternion.Euler(-10f,0,0);

		}else{

			transform.rotation = Quaternion.Euler(0,0,0);
		
		}
	}
}
