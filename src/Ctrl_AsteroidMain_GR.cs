/*
 * Moves an asteroid in the main menu scene with a constant push along its local up axis. It
 * explodes when it enters a Rocket, Satellite or Earth tagged trigger, or when it comes within 1
 * unit of the earth's centre. After the explosion, Update moves it to z = 500 until the delayed
 * destroy runs. It is removed at once when the menu UI is hidden, and after 120 seconds in any
 * case.
 */
using UnityEngine;
using UnityEngine.UI;
using System;


public class Ctrl_AsteroidMain_GR : MonoBehaviour {

	

	
	
	Rigidbody m_rigidbody;

	public GameObject explosion;
	public int signal_ObjectDestroyed;

	private MainClientUI_GR mainCUI;

	private Transform earth;

	
	// Use this for initialization
	void Start () {
		
		m_rigidbody = GetComponent<Rigidbody>();
		m_rigidbody.velocity = transform.up * 0.5f;

		// Requires an object named MainEarth_GR when Start runs.
		earth = GameObject.Find("MainEarth_GR").GetComponent<Transform>();

		signal_ObjectDestroyed = 0;

		Destroy(gameObject,120f);

		mainCUI = GameObject.Find("MainClientUI_GR").GetComponent<MainClientUI_GR>();
	}
	
	public void ExplosionAndDestroy(float time){

		Instantiate(explosion, transform.position, UnityEngine.Random.rotation);
		// Makes Update push the object far off the play plane while the destroy delay runs.
		signal_ObjectDestroyed = 1;
		Destroy(gameObject,time);
		
	}

	void OnTriggerEnter(Collider other){

		if(other.gameObject.tag == "Rocket"|| other.gameObject.tag == "Satellite"){

			ExplosionAndDestroy(0.05f);

		}
		
		if(other.gameObject.tag == "Earth"){
			
			ExplosionAndDestroy(0.05f);
			
		}

	}

	void Update () {

		m_rigidbody.AddForce(transform.up * 1f);

		if(Vector3.Distance(transform.position,earth.position)<1f){

			ExplosionAndDestroy(0.1f);

		}

		// hideClientUI becomes true when Start or Continue is pressed, so leftover asteroids
		// vanish as the mission loads.
		if(mainCUI.hideClientUI){

			Destroy(gameObject);

		}


		Vector3 ObjPos = transform.position;

		if(signal_ObjectDestroyed == 1){
			
			ObjPos.z = 500f;
			
		}
		if(signal_ObjectDestroyed == 0){

			ObjPos.z = -0.05f;

		}
		transform.position = ObjPos;

		Quaternion rot = transform.rotation;
		if (Mathf.Abs(rot.x) != 0 || Mathf.Abs(rot.y) != 0)
		{
			ObjPos.z = -0.01f;
		}
	}
}
