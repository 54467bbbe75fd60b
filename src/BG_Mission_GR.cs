using UnityEngine;

/***********************
 * [Script name] BG_Mission_GR.
 * This script for mission background.
 * [Script description]::
 * 1. This script marks the background object as static.
 * 
 * This script was finished in {2015. 10. 12}
 */

public class BG_Mission_GR : MonoBehaviour {

	// Use this for initialization
	void Start () {

		// Marks the object static once at start.
		gameObject.isStatic = true;

	}
}
