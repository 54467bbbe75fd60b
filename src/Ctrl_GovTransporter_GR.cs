/*
 * Transport that moves along its local right axis while slowly turning, and is removed after 6
 * seconds. When a ray from point_Weapon hits an "Enemy" or "RebBase" and the gun is ready, it
 * spawns airborneUnits at point_Drop. It then waits wait_Fire seconds before it can drop again, up
 * to dropCount times.
 */
using UnityEngine;

public class Ctrl_GovTransporter_GR : MonoBehaviour {
	private Rigidbody m_rigidbody;
	private int signal_ObjectDestroyed;
	public float velocity = 1.5f;
	private int unit_state = 1;
	public GameObject airborneUnits;
	public Transform point_Weapon;
	public Transform point_Drop;
	private float wait_Fire = 0.08f;
	private int signal_GunReady = 1;
	private float randAngle;
	private float timer_Fire;
	private int dropCount;
	
	void Awake(){
		m_rigidbody = gameObject.GetComponent<Rigidbody> ();
		Vector3 pos = transform.position;
		pos.z += -0.03f;
		transform.position = pos;
		randAngle = Random.Range (0.1f, 0.3f);
		// The integer overload excludes 5, so 1 to 4 drops.
		dropCount = Random.Range (1, 5);
		Destroy (gameObject, 6);
	}

	void Update(){
		transform.Rotate (0, 0, randAngle * 0.2f);
		if (unit_state == 1)
			m_rigidbody.velocity = transform.right * velocity;
		
		if (unit_state == 0)
			m_rigidbody.velocity = transform.right * 0;
		
		if (signal_ObjectDestroyed == 1)
			Destroy (gameObject);
		
		if (signal_GunReady == 0) {
			timer_Fire += Time.deltaTime;
			if (timer_Fire > wait_Fire) {
				signal_GunReady = 1;
				timer_Fire = 0;
			}
		}
		
		RaycastHit hit;
		if (Physics.Raycast (point_Weapon.position, point_Weapon.up, out hit, Screen.width)) {
			if (hit.collider.gameObject.tag == "Enemy" || hit.collider.gameObject.tag == "RebBase") {
				if (signal_GunReady == 1) {
					// After the drops run out, the ready flag still cycles, but nothing more is
					// spawned.
					if (dropCount > 0) {
						Instantiate (airborneUnits, point_Drop.position, point_Drop.rotation);
						dropCount --;
					}
					signal_GunReady = 0;
				}
			}
		}
	}
}
