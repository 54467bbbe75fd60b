using UnityEngine;

public class Ctrl_SkylabMain_GR : MonoBehaviour {
	
	
	public Transform target;
	private int rotationVelocity;
	
	
	// Use this for initialization
	void Start () {
		
		// Integer range excludes the upper bound, so each satellite orbits at 8 to 38 degrees per
		// second.
		rotationVelocity = Random.Range (8,39);

	}
	
	// Update is called once per frame
	void Update () {
		
		transform.RotateAround(target.position,Vector3.forward,Time.deltaTime * rotationVelocity);
		
		
	}
}
