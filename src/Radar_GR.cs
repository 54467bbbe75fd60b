/*
 * Spins a radar and probes with up to three rays for objects in range. It spawns a visual effect
 * on tagged bodies, rate-limited by a 0.65 second cooldown. It also sets the detected flag on
 * certain asteroids and on asteroid mines. A hit on a mine spawns a score object and adds 3 to
 * Earth's fund. The range is fixed in Start from the Earth–Moon distance and the detector upgrade
 * level.
 */
using UnityEngine;

public class Radar_GR : MonoBehaviour {
	
	public GameObject                            radarEffect;
	public Transform                             detectorDirection;
	public Transform	                         pointRadar1;
	public Transform			                 pointRadar2;
	public Transform			                 pointRadar3;
	public GameObject                            scoreSDFund;
	private Transform	                         earth;	
	private Transform	                         moon; 	
	private Ctrl_Earth_GR                        earth2;
	/// <summary>
	/// 1 lets the next matching hit spawn a radar effect, and 0 means the cooldown is running.
	/// </summary>
	private int                               signal_ReadyEffect = 1;
	private float                             timeEffect;
	private float                             waitEffect;	
	private float                                distanceEarthToMoon; 	

	void Start()
	{
		waitEffect = 0.65f;
		earth = GameObject.Find("Earth_GR").GetComponent<Transform>();		
		moon = GameObject.Find("Moon_GR").GetComponent<Transform>();	
		earth2 = GameObject.Find("Earth_GR").GetComponent<Ctrl_Earth_GR>();
		// Despite its name, this holds the ray range. For example, a distance of 100 at detector
		// level 3 gives 100 × 0.5 × 3 = 150 units.
		distanceEarthToMoon = Vector3.Distance(earth.position, moon.position)*(1f/2f)*earth2.levelDetectorUpgrading;
	}
		
	void FixedUpdate()
	{	
		// Turns 15 degrees on each physics step, so the spin follows the fixed timestep, not the
		// frame rate.
		transform.Rotate(0,0,15);			
	}
	
	void Update()
	{		
		// The cooldown is advanced before the rays are cast, so an effect can spawn in the same
		// frame it ends.
		if(signal_ReadyEffect == 0)
		{
			timeEffect += Time.deltaTime;
			if(timeEffect > waitEffect)
			{
				signal_ReadyEffect = 1;
				timeEffect = 0;
			}
		}

		RaycastHit hit;
		// All three rays start at pointRadar1's position. The || stops at the first ray that hits,
		// so hit holds that ray's result, and later rays are cast only when earlier ones miss.
		if(Physics.Raycast(pointRadar1.position, pointRadar1.up, out hit, distanceEarthToMoon) ||
		   Physics.Raycast(pointRadar1.position, pointRadar2.up, out hit, distanceEarthToMoon) ||		    
		   Physics.Raycast(pointRadar1.position, pointRadar3.up, out hit, distanceEarthToMoon) 
		   )
		{
			if(hit.collider.gameObject.tag == "Asteroid" || hit.collider.gameObject.tag == "Alien" || hit.collider.gameObject.tag == "Planet" ||
			   hit.collider.gameObject.tag == "Earth" || 
				hit.collider.gameObject.tag == "Moon" || hit.collider.gameObject.tag == "MoonArmy" ||
				hit.collider.gameObject.tag == "Venus" || hit.collider.gameObject.tag == "VenusArmy" ||
				hit.collider.gameObject.tag == "Mars" || hit.collider.gameObject.tag == "MarsArmy" ||
				hit.collider.gameObject.tag == "Mercury" || hit.collider.gameObject.tag == "MercuryArmy" ||
				   hit.collider.gameObject.tag == "Satellite" || hit.collider.gameObject.tag == "Rocket" ||
				   hit.collider.gameObject.tag == "Enemy")	
			{		
				if(signal_ReadyEffect == 1)
				{
					// The effect appears at the detected object's position with a random rotation.
					Instantiate(radarEffect, hit.collider.gameObject.transform.position, Random.rotation);
					signal_ReadyEffect = 0;
				}

				// Only these three asteroids, and their "(Clone)" copies, are marked detected;
				// other objects tagged Asteroid get just the effect.
				if(hit.collider.gameObject.name.StartsWith("Asteroid1_GR") || hit.collider.gameObject.name.StartsWith("Asteroid2_GR") || hit.collider.gameObject.name.StartsWith("Asteroid3_GR"))
				{
					hit.collider.gameObject.GetComponent<Ctrl_Asteroid_GR>().signal_IamDetected = 1;		
				}
			}

			// No cooldown applies here, so each frame a ray keeps hitting a mine adds 3 to the
			// fund and spawns another score object.
			if(hit.collider.gameObject.tag == "AsteroidMine")
			{	
				hit.collider.gameObject.GetComponent<Ctrl_AsteroidMine_GR>().signal_IamDetected = 1;
				Instantiate(scoreSDFund, hit.collider.gameObject.transform.position, hit.collider.gameObject.transform.rotation);
				earth2.numSDF_EAR +=3;
			}
		}
	}
}
