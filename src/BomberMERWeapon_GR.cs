/*
 * Rotates this launcher and raycasts from pointLaunch each frame. It spawns rocketSelected when
 * the ray hits a Rocket-tagged object, Earth_GR, or a MoonArmy, MarsArmy or VenusArmy object whose
 * controller has signal_IsRebel == 1. After each trigger a 0.3-second cooldown follows, driven by
 * signal_Ready and timeReady, and spawning is skipped whenever rebelbomber's
 * signal_ObjectDestroyed is non-zero.
 */
using UnityEngine;

public class BomberMERWeapon_GR : MonoBehaviour {

	public GameObject interceptorInfo;
	public GameObject rocketSelected;
	public Transform pointLaunch;
	private Transform earth;
	private Transform moon;
	private Ctrl_Venus_GR venus;
	private Ctrl_Moon_GR moon2;
	private Ctrl_Mars_GR mars;
	private Ctrl_RebelBomberToEAR_GR rebelbomber;

	/// <summary>
	/// Seconds elapsed in the current cooldown; reset to 0 when it ends.
	/// </summary>
	private float timeReady = 0.0f;
	private float distanceEarthToMoon  = 0.0f;
	private float waitReady = 0.3f;
	private int signal_Ready = 1;

	// Use this for initialization
	void Start () {

		earth = GameObject.Find("Earth_GR").GetComponent<Transform>();
		moon = GameObject.Find("Moon_GR").GetComponent<Transform>();
		venus = GameObject.Find("Venus_GR").GetComponent<Ctrl_Venus_GR>();
		// The same Moon_GR object supplies both the Transform for the distance and the rebel flag.
		moon2 = GameObject.Find("Moon_GR").GetComponent<Ctrl_Moon_GR>();
		mars = GameObject.Find("Mars_GR").GetComponent<Ctrl_Mars_GR>();
		rebelbomber = interceptorInfo.gameObject.GetComponent<Ctrl_RebelBomberToEAR_GR>();
		distanceEarthToMoon = Vector3.Distance(earth.position, moon.position);
	}
	
	// Update is called once per frame
	void Update () {
	
		transform.Rotate(0, 0, 33);

		RaycastHit hit;
		
		// Range is distanceEarthToMoon * 2 / 3, e.g. 45 units gives 30.
		if ( Physics.Raycast (pointLaunch.position, pointLaunch.up, out hit, distanceEarthToMoon * 2 / 3) ){
			
			if ( hit.collider.gameObject.tag == "Rocket" || hit.collider.gameObject.name == "Earth_GR" ){
				
				if ( signal_Ready == 1 ){
					
					if ( rebelbomber.signal_ObjectDestroyed == 0 ){
						Instantiate(rocketSelected, pointLaunch.position, pointLaunch.rotation);
					}
					// Set even if the spawn was skipped, so the cooldown runs regardless.
					signal_Ready = 0;
				}
			}
			
			// Checking signal_Ready here keeps a frame that already fired from firing again.
			if ( hit.collider.gameObject.tag == "MoonArmy" && moon2.signal_IsRebel == 1 && signal_Ready == 1 ){ 
				
				if ( rebelbomber.signal_ObjectDestroyed == 0 ){
					Instantiate(rocketSelected, pointLaunch.position, pointLaunch.rotation);
				}
				signal_Ready = 0;
			}

			if ( hit.collider.gameObject.tag == "MarsArmy" && mars.signal_IsRebel == 1 && signal_Ready == 1 ){ 
				
				if ( rebelbomber.signal_ObjectDestroyed == 0 ){
					Instantiate(rocketSelected, pointLaunch.position, pointLaunch.rotation);
				}
				signal_Ready = 0;
			}

			if ( hit.collider.gameObject.tag == "VenusArmy" && venus.signal_IsRebel == 1 && signal_Ready == 1 ){ 
				
				if ( rebelbomber.signal_ObjectDestroyed == 0 ){
					Instantiate(rocketSelected, pointLaunch.position, pointLaunch.rotation);
				}
				signal_Ready = 0;
			}
		}

		if ( signal_Ready == 0 ){
			
			timeReady += Time.deltaTime;
			
			// The check runs only while signal_Ready is 0; reaching above 0.3 s restores readiness
			// and clears the counter.
			if ( timeReady > waitReady ){
				
				signal_Ready = 1;
				timeReady = 0;
			}
		}
	}
}
