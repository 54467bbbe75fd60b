/*
 * Spins a missile transporter and fires defensive missiles at whatever its forward ray hits first.
 * The ray starts at pointDM and points along pointDM's up axis. Its range and the number of
 * missiles both grow with Earth's transporter arming level, and both are fixed in Start. A shot is
 * allowed on an asteroid, alien or enemy, or on a planet's army while that planet's signal_IsRebel
 * is 1. Each shot uses one missile and starts a 0.1 second cooldown that the end of Update counts
 * down.
 */
using UnityEngine;

public class DefensiveMissile_Transporter_GR : MonoBehaviour {

	public GameObject                                         defensiveMissile;
	public Transform                                          pointDM;
	private Transform                                         moon; 
	private Ctrl_Earth_GR                                     earth;
	private Ctrl_Moon_GR                                      moon2;
	private Ctrl_Venus_GR                                     venus2;
	private Ctrl_Mars_GR                                      mars2;
	private Ctrl_Mercury_GR                                   mercury2;                             
	/// <summary>
	/// 1 means a missile may fire and 0 means the cooldown is running; it starts at 1 so the first
	/// target seen is shot at once.
	/// </summary>
	private int                                               signal_Ready = 1;
	private float                                             timeReady;
	private float                                             waitReady = 0.1f;
	/// <summary>
	/// Missiles left; Update only ever decreases it, so once it reaches zero this transporter stops
	/// firing.
	/// </summary>
	private int                                               numArmed;
	/// <summary>
	/// Measured once in Start, so later movement of Earth or the Moon does not change the ray's
	/// range.
	/// </summary>
	private float                                             distanceEarthToMoon; 

	void Start()
	{
		earth = GameObject.Find("Earth_GR").GetComponent<Ctrl_Earth_GR>();	                          
		moon = GameObject.Find("Moon_GR").GetComponent<Transform>();
		moon2 = GameObject.Find("Moon_GR").GetComponent<Ctrl_Moon_GR>();
		venus2 = GameObject.Find("Venus_GR").GetComponent<Ctrl_Venus_GR>();
		mars2 = GameObject.Find("Mars_GR").GetComponent<Ctrl_Mars_GR>();
		mercury2 = GameObject.Find("Mercury_GR").GetComponent<Ctrl_Mercury_GR>();
		// For example, arming level 3 gives 30 missiles, and level 0 gives none, so every numArmed
		// > 0 check fails.
		numArmed = (10 * earth.levelTransporterArming);
        distanceEarthToMoon = Vector3.Distance(earth.GetComponent<Transform>().position, moon.position); 
	}

	void Update()
	{
		// Turns 77 degrees about z on every frame, so the spin speed depends on the frame rate.
		transform.Rotate(0,0,77);	
		
		RaycastHit hit;
		// Range example: an Earth–Moon distance of 100 at arming level 2 gives 100 × 0.2 × 2 = 40
		// units. Only the first collider hit counts, so any object in front hides a target behind
		// it.
		if(Physics.Raycast(pointDM.position, pointDM.up, out hit,  distanceEarthToMoon*(1f/5f)*earth.levelTransporterArming) )
		{
			// Every check below reads signal_Ready, and each shot sets it to 0 until the cooldown
			// below ends; numArmed also limits firing.
			if(hit.collider.gameObject.tag == "Asteroid" || hit.collider.gameObject.tag == "Alien" || hit.collider.gameObject.tag == "Enemy")
			{
				if(signal_Ready == 1 && numArmed >0)
				{
					Instantiate(defensiveMissile, pointDM.position, pointDM.rotation);
					numArmed --;
					signal_Ready = 0;
				}
			}
            // A planet's army is a valid target only while that planet's controller reports
            // signal_IsRebel as 1.
            if (moon2.signal_IsRebel == 1 && hit.collider.gameObject.tag == "MoonArmy")
            {
                if (signal_Ready == 1 && numArmed > 0)
                {
                    Instantiate(defensiveMissile, pointDM.position, pointDM.rotation);
					numArmed --;
					signal_Ready = 0;
                }
            }
			if(venus2.signal_IsRebel == 1 && hit.collider.gameObject.tag == "VenusArmy")
			{
				if(signal_Ready == 1 && numArmed >0)
				{
					Instantiate(defensiveMissile, pointDM.position, pointDM.rotation);
					numArmed --;
					signal_Ready = 0;
				}
			}
			if(mars2.signal_IsRebel == 1 && hit.collider.gameObject.tag == "MarsArmy")
			{
				if(signal_Ready == 1 && numArmed >0)
				{
					Instantiate(defensiveMissile, pointDM.position, pointDM.rotation);
					numArmed --;
					signal_Ready = 0;
				}
			}
			if(mercury2.signal_IsRebel == 1 && hit.collider.gameObject.tag == "MercuryArmy")
			{
				if(signal_Ready == 1 && numArmed >0)
				{
					Instantiate(defensiveMissile, pointDM.position, pointDM.rotation);
					numArmed --;
					signal_Ready = 0;
				}
			}
		}
		
		// Runs after the target checks, so the frame's own deltaTime already counts toward the
		// wait; once past 0.1 s it re-arms and resets the timer.
		if(signal_Ready == 0)
		{
			timeReady += Time.deltaTime;
			if(timeReady > waitReady)
			{
				signal_Ready = 1;
				timeReady = 0;
			}
		}
	}	
}
