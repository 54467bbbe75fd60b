using UnityEngine;

public class LeaderFinder_GR : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Turns 33 degrees about z every frame, so the speed follows frame rate.
		transform.Rotate(0,0,33);
	}
}
