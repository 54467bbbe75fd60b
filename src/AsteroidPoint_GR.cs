using UnityEngine;

public class AsteroidPoint_GR : MonoBehaviour {


	// Update is called once per frame
	void Update () {


		// Fixed eleven degrees per frame, so spin speed depends on frame rate.
		transform.Rotate(0,0,11);


	}
}
