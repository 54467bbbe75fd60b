/*
 * A bolt flies straight along its up axis at 35 units per second. It removes itself after 3
 * seconds, or sooner when it touches a rocket, enemy, army, planet or satellite tag.
 */
using UnityEngine;

public class Ctrl_AlienBolt_GR : MonoBehaviour {
	
	private Rigidbody m_rigidbody;
	
	// Use this for initialization
	void Start () {
		
		m_rigidbody = gameObject.GetComponent<Rigidbody>();
		
		Destroy(gameObject, 3f);
	}

	void OnTriggerEnter(Collider other)
	{
		if(other.gameObject.tag == "Rocket" || other.gameObject.tag == "Enemy" || other.gameObject.tag == "MoonArmy" 
		   || other.gameObject.tag == "VenusArmy" || other.gameObject.tag == "MarsArmy" || other.gameObject.tag == "MercuryArmy"
		   || other.gameObject.tag == "Earth" || other.gameObject.tag == "Satellite" || other.gameObject.tag == "Planet"
		   || other.gameObject.tag == "Planet" || other.gameObject.tag == "Venus" || other.gameObject.tag == "Moon" || other.gameObject.tag == "Mars" || other.gameObject.tag == "Mercury"
		   || other.gameObject.tag == "VenusArmy" || other.gameObject.tag == "MoonArmy" || other.gameObject.tag == "MarsArmy" || other.gameObject.tag == "MercuryArmy")
		{
			Destroy(gameObject);
		}
	}

	// Update is called once per frame
	void Update () {
	
		// Velocity is overwritten every frame, so forces or collisions on the Rigidbody do not
		// change the path past the next frame.
		m_rigidbody.velocity = transform.up * 35f;
	
	}
}
