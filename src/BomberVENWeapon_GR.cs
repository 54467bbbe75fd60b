/*
 * Sweeps a launch ray every frame and fires rocketSelected at rockets, the Earth object, or Moon,
 * Mars or Mercury armies, each army only while its controller's signal_IsRebel is 1. Every
 * qualifying hit clears signal_Ready for waitReady seconds. Spawning is skipped once the linked
 * bomber reports signal_ObjectDestroyed.
 */
using UnityEngine;

public class BomberVENWeapon_GR : MonoBehaviour {

	public GameObject interceptorInfo;
	public GameObject rocketSelected;
	public Transform pointLaunch;
	private Transform earth;
	private Transform moon;
	private Ctrl_Mercury_GR mercury;
	private Ctrl_Moon_GR moon2;
	private Ctrl_Mars_GR mars;
	private Ctrl_RebelBomberToEAR_GR rebelbomber;


	private float timeReady;
	private float waitReady = 0.3f; 
	private int signal_Ready = 1;

	private float distanceEarthToMoon;
	
	// Use this for initialization
	void Start () {

		earth = GameObject.Find("Earth_GR").GetComponent<Transform>();
		moon = GameObject.Find("Moon_GR").GetComponent<Transform>();
		mercury = GameObject.Find("Mercury_GR").GetComponent<Ctrl_Mercury_GR>();
		// Same scene object as moon: the Transform feeds the ray range, and this controller
		// supplies the rebel flag.
		moon2 = GameObject.Find("Moon_GR").GetComponent<Ctrl_Moon_GR>();
		mars = GameObject.Find("Mars_GR").GetComponent<Ctrl_Mars_GR>();
		
		rebelbomber = interceptorInfo.gameObject.GetComponent<Ctrl_RebelBomberToEAR_GR>();

		distanceEarthToMoon = Vector3.Distance(earth.position, moon.position);
	}
	
	// Update is called once per frame
	void Update () {
		transform.Rotate(0, 0, 33f);
		
		RaycastHit hit;
		
		// The range is fixed at Start to two thirds of the Earth–Moon distance.
		if(Physics.Raycast(pointLaunch.position, pointLaunch.up, out hit, distanceEarthToMoon*2f/3f)) //rebel
		{
			if(hit.collider.gameObject.tag == "Rocket" || hit.collider.gameObject.name == "Earth_GR")
			{
				if(signal_Ready == 1)
				{
					// When the bomber is gone the shot is skipped, yet signal_Ready still drops to
					// 0, so the cooldown runs anyway.
					if(rebelbomber.signal_ObjectDestroyed == 0)
					{
						Instantiate(rocketSelected, pointLaunch.position, pointLaunch.rotation);
					}
					signal_Ready = 0;
				}
			}
			
			if(hit.collider.gameObject.tag == "MoonArmy" && moon2.signal_IsRebel == 1 && signal_Ready == 1)
			{
				if(rebelbomber.signal_ObjectDestroyed == 0)
				{
					Instantiate(rocketSelected, pointLaunch.position, pointLaunch.rotation);
				}
				signal_Ready = 0;
			}
			
			if(hit.collider.gameObject.tag == "MarsArmy" && mars.signal_IsRebel == 1 && signal_Ready == 1)
			{
				if(rebelbomber.signal_ObjectDestroyed == 0)
				{
					Instantiate(rocketSelected, pointLaunch.position, pointLaunch.rotation);
				}
				signal_Ready = 0;
			}

			if(hit.collider.gameObject.tag == "MercuryArmy" && mercury.signal_IsRebel == 1 && signal_Ready == 1)
			{
				if(rebelbomber.signal_ObjectDestroyed == 0)
				{
					Instantiate(rocketSelected, pointLaunch.position, pointLaunch.rotation);
				}
				signal_Ready = 0;
			}
		}

		if(signal_Ready == 0)
		{
			timeReady += Time.deltaTime;
			// At 60 fps (deltaTime about 0.0167) the 0.3-second wait ends after roughly 19 frames,
			// because the test is strictly greater.
			if(timeReady > waitReady) {
				signal_Ready = 1;
				timeReady = 0;
			}
		}
	}
}
