/*
 * Spins the launcher and casts a ray from pointLaunch along its up axis. A ray that meets a
 * rocket, the Earth object, or a Mars, Venus or Mercury army whose planet controller has
 * signal_IsRebel == 1 spawns rocketSelected at the launch point. After any such hit the launcher
 * waits waitReady seconds before it can fire again. No rocket is spawned once the linked bomber
 * reports signal_ObjectDestroyed.
 */
using UnityEngine;

public class BomberMOOWeapon_GR : MonoBehaviour {

	public GameObject interceptorInfo;
	public GameObject rocketSelected;
	public Transform pointLaunch;
	private Transform earth;
	private Transform moon;
	private Ctrl_Mercury_GR mercury;
	private Ctrl_Venus_GR venus;
	private Ctrl_Mars_GR mars;
	private Ctrl_RebelBomberToEAR_GR rebelbomber;

	private float timeReady;
	private float waitReady = 0.3f; 
	/// <summary>
	/// 1 allows a shot; 0 means the timer at the end of Update is counting.
	/// </summary>
	private int signal_Ready = 1;

	private float distanceEarthToMoon;

	// Use this for initialization
	void Start () {
		
		earth = GameObject.Find("Earth_GR").GetComponent<Transform>();
		moon = GameObject.Find("Moon_GR").GetComponent<Transform>();
		mercury = GameObject.Find("Mercury_GR").GetComponent<Ctrl_Mercury_GR>();
		venus = GameObject.Find("Venus_GR").GetComponent<Ctrl_Venus_GR>();
		mars = GameObject.Find("Mars_GR").GetComponent<Ctrl_Mars_GR>();
		
		rebelbomber = interceptorInfo.gameObject.GetComponent<Ctrl_RebelBomberToEAR_GR>();
		
		distanceEarthToMoon = Vector3.Distance(earth.position, moon.position);
	}

	// Update is called once per frame
	void Update () {

		// Turns 33 degrees about z per frame, so how fast the ray sweeps depends on frame rate.
		transform.Rotate(0, 0, 33f);
		
		RaycastHit hit;

		// Reach is two thirds of the Earth–Moon distance, e.g. 4 units when that distance is 6.
		if(Physics.Raycast(pointLaunch.position, pointLaunch.up, out hit, distanceEarthToMoon*2f/3f)) //rebel
		{
			if(hit.collider.gameObject.tag == "Rocket" || hit.collider.gameObject.name == "Earth_GR")
			{		
				if(signal_Ready == 1)
				{
					if(rebelbomber.signal_ObjectDestroyed == 0)
					{
						Instantiate(rocketSelected, pointLaunch.position, pointLaunch.rotation);
					}
					signal_Ready = 0;
				}
			}			
			// These blocks also require signal_Ready == 1, so at most one rocket launches per
			// frame.
			if(hit.collider.gameObject.tag == "MarsArmy" && mars.signal_IsRebel == 1 && signal_Ready == 1)
			{
				if(rebelbomber.signal_ObjectDestroyed == 0)
				{
					Instantiate(rocketSelected, pointLaunch.position, pointLaunch.rotation);
				}
				signal_Ready = 0;
			}
			if(hit.collider.gameObject.tag == "VenusArmy" && venus.signal_IsRebel == 1 && signal_Ready == 1)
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
			if(timeReady > waitReady) {
				signal_Ready = 1;
				timeReady = 0;
			}
		}

	}
}
