using UnityEngine;

/// <summary>
/// Debug helper: F9 to F12 spawn the moon, venus, mars and mercury effects at testpoint.
/// </summary>
public class EffectTest : MonoBehaviour {

	//test effect
	public GameObject testExplosion1;
	public GameObject moon;
	public GameObject venus;
	public GameObject mars;
	public GameObject mercury;

	public Transform point;

	public Transform testpoint;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {

		//test call moon effect
		if (Input.GetKeyDown (KeyCode.F9)) {
			// Each key press makes a new copy that is never stored or destroyed here, so repeated
			// presses keep adding objects.
			GameObject moonCopy = Instantiate (moon, testpoint.position, testpoint.rotation)as GameObject;
		}
		//test call venus effect
		if (Input.GetKeyDown (KeyCode.F10)) {
			GameObject moonCopy = Instantiate (venus, testpoint.position, testpoint.rotation)as GameObject;
		}
		//test call mars effect
		if (Input.GetKeyDown (KeyCode.F11)) {
			GameObject moonCopy = Instantiate (mars, testpoint.position, testpoint.rotation)as GameObject;
		}
		//test call mecury effect
		if (Input.GetKeyDown (KeyCode.F12)) {
			GameObject moonCopy = Instantiate (mercury, testpoint.position, testpoint.rotation)as GameObject;
		}
	

	}
}
