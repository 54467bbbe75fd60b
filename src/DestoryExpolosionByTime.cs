using UnityEngine;

public class DestoryExpolosionByTime : MonoBehaviour {

	// Use this for initialization
	void Start () {

		// The object removes itself three seconds after it starts, whatever it contains.
		Destroy (gameObject, 3f);
	}

}
