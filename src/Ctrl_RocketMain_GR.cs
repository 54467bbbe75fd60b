/*
 * A rocket in the main menu scene. At spawn its booster is on and its burning effect off. A
 * constant force pushes it along its local up axis, and it is destroyed after 3 seconds. Entering
 * an Asteroid or Alien trigger spawns an explosion and flags it, so Update moves it to z = 50
 * until it is removed 0.2 seconds later. Hiding the menu UI removes it at once.
 */
using UnityEngine;
using UnityEngine.UI;


public class Ctrl_RocketMain_GR : MonoBehaviour {

	

	
	
	Rigidbody m_rigidbody;

	public GameObject explosion;
	public GameObject booster;
	public GameObject burningEffect;
	public int signal_ObjectDestroyed;


	private MainClientUI_GR mainGUI;

	
	// Use this for initialization
	void Start () {
		
		m_rigidbody = GetComponent<Rigidbody>();
		
		signal_ObjectDestroyed = 0;
		Destroy(gameObject,3f);

		// booster and burningEffect must be assigned, or Start throws here.
		booster.SetActive(true);
		burningEffect.SetActive(false);

		mainGUI = GameObject.Find("MainClientUI_GR").GetComponent<MainClientUI_GR>();

	}
	
	/// <summary>
	/// deathTime delays removal, so the flag-driven move in Update has frames to run.
	/// </summary>
	void ExplosionAndDestroy(float deathTime){
		
		Instantiate(explosion, transform.position, transform.rotation);
		signal_ObjectDestroyed = 1;
		Destroy(gameObject,deathTime);
		
	}
	

	
	void OnTriggerEnter(Collider other){
		
		if(other.gameObject.tag == "Asteroid" || other.gameObject.tag == "Alien"){
			
			ExplosionAndDestroy(0.2f);
			
		}
		
	}
	
	
	
	

	void Update () {

		if(mainGUI.hideClientUI){
			
			Destroy(gameObject);
			
		}

		// A force, not a velocity, so the rocket speeds up for the whole three-second life.
		m_rigidbody.AddForce(transform.up * 5f);

		Vector3 ObjPos = transform.position;

		if(signal_ObjectDestroyed == 1){

			ObjPos.z = 50f;
			transform.position = ObjPos;
			
		}
		if(signal_ObjectDestroyed == 0){
			
			ObjPos.z = -0.05f;
			
		}

		Quaternion rot = transform.rotation;
		if (Mathf.Abs(rot.x) != 0 || Mathf.Abs(rot.y) != 0)
		{
			ObjPos.z = -0.05f;
		}

	}




}
