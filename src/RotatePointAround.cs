using UnityEngine;

/// <summary>
/// Circles this object around rotationTarget about the world up axis at rotationVelocity degrees
/// per second.
/// </summary>
public class RotatePointAround : MonoBehaviour {

	public Transform rotationTarget;
	public float rotationVelocity;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		transform.RotateAround(rotationTarget.position, Vector3.up, Time.deltaTime * rotationVelocity);
	}
}
