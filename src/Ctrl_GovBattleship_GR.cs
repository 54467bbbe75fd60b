/*
 * A friendly battleship. It drifts along its local right axis at velocity while turning at a small
 * random rate. It fires lasers from three weapon points when a point's up-ray hits an Enemy. One
 * shared ready flag and a 0.05-second timer limit all three points to one shot per cooldown.
 * UnitDestroyed spawns an explosion and sets a flag so the next Update removes the ship; in this
 * file only holding F3 calls it. Otherwise the ship is destroyed 12 seconds after Awake.
 */
using UnityEngine;
using System;


public class Ctrl_GovBattleship_GR : MonoBehaviour {


	Rigidbody m_rigidbody;

	public AudioClip jetSoundClip;
	AudioSource jetSoundSource;

	public GameObject explosion;
	public GameObject laser;

	public Transform point_Weapon1;
	public Transform point_Weapon2;
	public Transform point_Weapon3;

	

	private float randAngle;
	private float timer_Fire;
	public float velocity = 0.4f;

	int unit_state = 1; // 1 = alive, 0 = death
	int signal_ObjectDestroyed;

	float wait_Fire = 0.05f;
	int signal_GunReady = 1;



	void Awake () {
		
		m_rigidbody = gameObject.GetComponent<Rigidbody>();
		
		Vector3 pos = transform.position;
		
		pos.z += -0.01f;
		
		transform.position = pos;

		// Drawn once per ship, from 0 to 0.1. Update turns the ship by a fifth of it, so 0 to 0.02
		// degrees per frame.
		randAngle = UnityEngine.Random.Range(0f,0.1f);

		jetSoundSource = gameObject.AddComponent<AudioSource>();
		jetSoundSource.clip = jetSoundClip;
		jetSoundSource.volume = 0.7f;
		jetSoundSource.Play();
		
		Destroy(gameObject, 12f);
		
	}

	void UnitDestroyed() {

		unit_state = 0;
		Instantiate(explosion, transform.position, transform.rotation);
		signal_ObjectDestroyed = 1;

	}


	// Update is called once per frame
	void Update () {

		// Not scaled by deltaTime, so the turn speed depends on frame rate.
		transform.Rotate(0f,0f,randAngle * 0.2f);

		if(unit_state == 1){

			m_rigidbody.velocity = transform.right * velocity;

		}
		if(unit_state == 0){

			m_rigidbody.velocity = transform.right * 0;

		}

		// This check runs before the F3 check, so a ship flagged this frame is removed on the next
		// Update.
		if(signal_ObjectDestroyed == 1){

			Destroy(gameObject);
		
		}


		if(Input.GetKey(KeyCode.F3)){
			
			UnitDestroyed();
			
		}




		// Gun firing ready after waiting time
		if(signal_GunReady == 0) {
			// Counts only while the gun is cooling down, then re-arms it and clears the timer.
			timer_Fire += Time.deltaTime;
			if (timer_Fire > wait_Fire) {
				signal_GunReady = 1;
				timer_Fire = 0;
			}
		}


		// Weapon Raycast
		RaycastHit hit;
		
		// The ray length is Screen.width in world units, so range depends on screen resolution.
		// The points are tried in order 1, 2, 3, and the first to fire clears the flag, so at most
		// one laser spawns per frame.
		if (Physics.Raycast (point_Weapon1.position, point_Weapon1.up, out hit, Screen.width) && hit.collider.gameObject.tag == "Enemy" 
		    	&& signal_GunReady == 1) {
			Instantiate (laser, point_Weapon1.position, point_Weapon1.rotation);
			signal_GunReady = 0;
		}
	
		if (Physics.Raycast (point_Weapon2.position, point_Weapon2.up, out hit, Screen.width) && hit.collider.gameObject.tag == "Enemy" 
		    && signal_GunReady == 1) {
			Instantiate (laser, point_Weapon2.position, point_Weapon2.rotation);
			signal_GunReady = 0;
		}

		if (Physics.Raycast (point_Weapon3.position, point_Weapon3.up, out hit, Screen.width) && hit.collider.gameObject.tag == "Enemy" 
		    && signal_GunReady == 1) {
			Instantiate (laser, point_Weapon3.position, point_Weapon3.rotation);
			signal_GunReady = 0;
		}





	}
}
