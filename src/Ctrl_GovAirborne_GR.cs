/*
 * A drop ship. It moves along its local up axis at 0.5 units per second until it touches a Land
 * collider. On the first touch it spawns five govInfantry at point_GenUnits, then stops and shifts
 * slightly in z. It is removed 12 seconds after Awake whatever happens.
 */
using UnityEngine;

public class Ctrl_GovAirborne_GR : MonoBehaviour {

	Rigidbody m_rigidbody;
	/// <summary>
	/// Starts at 0. It is set to 1 on the first landing and never reset.
	/// </summary>
	int signal_ObjectDestroyed;

	
	public GameObject govInfantry;
	public Transform point_GenUnits;


	void Awake () {
		
		m_rigidbody = gameObject.GetComponent<Rigidbody>();
		Destroy(gameObject, 12f);
		
	}
	
	void ExplosionAndDestroy() {

		if(signal_ObjectDestroyed == 0){

			signal_ObjectDestroyed = 1;
			Vector3 pos = transform.position;
			
			pos.z += 0.03f;
			
			transform.position = pos;
			
		}
	}
	

	void OnTriggerEnter(Collider other){
		
		if(other.gameObject.tag == "Land") {


			// Without this guard, every further Land contact would spawn five more units.
			if(signal_ObjectDestroyed == 0){

				Instantiate(govInfantry, point_GenUnits.position, Quaternion.Euler(-1,0,0));
				Instantiate(govInfantry, point_GenUnits.position, Quaternion.Euler(-1,0,0));
				Instantiate(govInfantry, point_GenUnits.position, Quaternion.Euler(-1,0,0));
				Instantiate(govInfantry, point_GenUnits.position, Quaternion.Euler(-1,0,0));
				Instantiate(govInfantry, point_GenUnits.position, Quaternion.Euler(-1,0,0));

			}

			ExplosionAndDestroy();
			
		}
		
		
	}
	
	void Update () {
		

		
		if(signal_ObjectDestroyed == 0){
		
			m_rigidbody.velocity = transform.up * 0.5f;

		}else{
		
			// Stays at zero after landing because the flag is never cleared.
			m_rigidbody.velocity = transform.up * 0;
			
		}

		
	}
}
