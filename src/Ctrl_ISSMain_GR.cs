using UnityEngine;

public class Ctrl_ISSMain_GR : MonoBehaviour {
	
	
	public Transform target;
	public float rotationVelocity;
	
	
	// Use this for initialization
	void Start () {
		
		
		
	}
	
	// Update is called once per frame
	void Update () {
		
		// Orbits the target in the screen plane at rotationVelocity degrees per second.
		transform.RotateAround(target.position,Vector3.forward,Time.deltaTime * rotationVelocity);
		
		
	}
}
