using UnityEngine;

/***********************
 * [Script name] AdvancedDetector_SC.
 * This script was made for ADVANCED detector.
 * [Script description]::
 * 1. This scripts shakes Advanced Detector's rotation randomly (-3 ~ 3 on each axis).
 * This script was finished in {2015. 08. 01}
 */

public class AdvancedDetector_SC : MonoBehaviour {

	// Update is called once per frame
	void Update () {
		
		
		// Replaces the local rotation each frame with new random angles, so the jitter never
		// drifts.
		transform.localEulerAngles = new Vector3(Random.Range(-3f,3f),Random.Range(-3f,3f),Random.Range(-3f,3f)); 

		
	}
}
