using UnityEngine;

public class RotateBG_Main_GR : MonoBehaviour {

	
	// Update is called once per frame
	void Update () {
		
		
		// Very slow spin of a tenth of a degree per second around the screen axis.
		transform.Rotate(0,0, Time.deltaTime * 0.1f);
		
		
	}
}
