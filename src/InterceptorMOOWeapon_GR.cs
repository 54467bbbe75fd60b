/*
 * Spins a launcher about the z axis and fires a copy of rocketSelected from pointLaunch whenever a
 * forward ray meets a target. Start looks up the scene bodies by name. It also fixes the ray range
 * from the Earth–Moon distance at that moment. Update casts the ray and accepts rockets, the
 * object named Earth_GR, or the armies of rebel planets. A half-second cooldown, kept in
 * signal_Ready and timeReady, spaces the shots, and the flag on the interceptorInfo component can
 * hold a launch back.
 */
using UnityEngine;

public class InterceptorMOOWeapon_GR : MonoBehaviour
{
	public GameObject interceptorInfo;
	public GameObject rocketSelected;
	public Transform pointLaunch;
	
	private Transform earth;
	private Transform moon;

	private Ctrl_Mercury_GR mercury2;
	private Ctrl_Venus_GR venus2;
	private Ctrl_Mars_GR mars2;
	
	private Ctrl_RebelInterceptorToEAR_GR rebelInterceptor;
	
	private float timeReady;
	private float waitReady = 0.5f;
	private int signal_Ready = 1;

	private float distanceEarthToMoon;
	
	//----------------------------------------------
	// Load Codes
	// ---------------------------------------------
	void Start ()
	{	
		earth = GameObject.Find("Earth_GR").GetComponent<Transform>();
		moon = GameObject.Find("Moon_GR").GetComponent<Transform>();
		
		mercury2 = GameObject.Find("Mercury_GR").GetComponent<Ctrl_Mercury_GR>();
		venus2 = GameObject.Find("Venus_GR").GetComponent<Ctrl_Venus_GR>();
		mars2 = GameObject.Find("Mars_GR").GetComponent<Ctrl_Mars_GR>();
		
		rebelInterceptor = interceptorInfo.gameObject.GetComponent<Ctrl_RebelInterceptorToEAR_GR>();
		
		// The distance is measured once here, so the ray range stays fixed; a distance of 30
		// units, for example, gives a 20-unit ray.
		distanceEarthToMoon = Vector3.Distance(earth.position, moon.position);
	}
	// ----------------------------------------------
	// Update is called once per frame
	// ----------------------------------------------
	void Update ()
	{
		// The launcher turns 33 degrees per frame, not scaled by Time.deltaTime, so it sweeps a
		// full circle in about 11 frames.
		transform.Rotate(0, 0, 33);

		RaycastHit hit;
		if( Physics.Raycast(pointLaunch.position, pointLaunch.up, out hit, (distanceEarthToMoon*2/3)))
		{
			if(hit.collider.gameObject.tag == "Rocket" ||
			   hit.collider.gameObject.name == "Earth_GR")
			{
				if(signal_Ready == 1)
				{
					// A rocket spawns only while this flag is 0, but signal_Ready still drops to 0
					// below, so the cooldown runs either way.
					if(rebelInterceptor.signal_ObjectDestroyed == 0)
					{
						Instantiate(rocketSelected, pointLaunch.position, pointLaunch.rotation);
					}
					signal_Ready = 0;
				}
			}
			
			// Each branch rechecks signal_Ready, so at most one shot spawns per frame.
			if(hit.collider.gameObject.tag == "MarsArmy" &&
			   mars2.signal_IsRebel == 1 &&
			   signal_Ready == 1)
			{
				if(rebelInterceptor.signal_ObjectDestroyed == 0)
				{
					Instantiate(rocketSelected, pointLaunch.position, pointLaunch.rotation);
				}
				signal_Ready = 0;
			}
			
			if(hit.collider.gameObject.tag == "VenusArmy" &&
			   venus2.signal_IsRebel == 1 &&
			   signal_Ready == 1)
			{
				if(rebelInterceptor.signal_ObjectDestroyed == 0)
				{
					Instantiate(rocketSelected, pointLaunch.position, pointLaunch.rotation);
				}
				signal_Ready = 0;
			}
			
			if(hit.collider.gameObject.tag == "MercuryArmy" &&
			   mercury2.signal_IsRebel == 1 &&
			   signal_Ready == 1)
			{
				if(rebelInterceptor.signal_ObjectDestroyed == 0)
				{
					Instantiate(rocketSelected, pointLaunch.position, pointLaunch.rotation);
				}
				signal_Ready = 0;
			}
		}
		
		if(signal_Ready == 0)
		{
			timeReady = timeReady + Time.deltaTime;	
			// At 60 frames per second, timeReady first exceeds 0.5 after 31 frames; resetting it
			// to 0 drops any overshoot.
			if(timeReady > waitReady)
			{
				signal_Ready = 1;
				timeReady = 0;
			}
		}
	}
}
