/*
 * Spins a launcher about its z axis and fires a copy of rocketSelected whenever a ray from
 * pointLaunch hits a valid target. It then waits half a second before it can fire again. Valid
 * targets are Rocket-tagged objects, Earth, and the Moon, Venus or Mercury army while that body's
 * controller reports it as rebel. The shared ready flag allows at most one shot per frame. No
 * rocket is spawned while the linked rebel interceptor reports itself destroyed.
 */
using UnityEngine;

public class InterceptorMARWeapon_GR : MonoBehaviour
{
	public GameObject interceptorInfo;
	public GameObject rocketSelected;

	public Transform pointLaunch;

	private Transform earth;
	private Transform moon;
    
    private Ctrl_Mercury_GR		mercury2;
    private Ctrl_Venus_GR		venus2;
    private Ctrl_Moon_GR		moon2;

	private Ctrl_RebelInterceptorToEAR_GR rebelInterceptor;

	private float timeReady;
	private float distanceEarthToMoon;
	
	private float waitReady = 0.5f;
	
	private int signal_Ready = 1;

    void Start()
    {
		earth		= GameObject.Find("Earth_GR").GetComponent<Transform>();
        moon		= GameObject.Find("Moon_GR").GetComponent<Transform>();
        mercury2	= GameObject.Find("Mercury_GR").GetComponent<Ctrl_Mercury_GR>();
        venus2		= GameObject.Find("Venus_GR").GetComponent<Ctrl_Venus_GR>();
        moon2		= GameObject.Find("Moon_GR").GetComponent<Ctrl_Moon_GR>();

		rebelInterceptor	= interceptorInfo.gameObject.GetComponent<Ctrl_RebelInterceptorToEAR_GR>();

		// The ray range is fixed here as two thirds of the Earth-Moon distance, e.g. 30 units
		// gives 20. Later movement of either body does not change it.
		distanceEarthToMoon		= Vector3.Distance(earth.position, moon.position);
    }

    void Update()
    {
		// Turns 33 degrees per frame, not scaled by time, so the sweep speed follows the frame
		// rate.
		this.transform.Rotate(0.0f, 0.0f, 33.0f);

		RaycastHit hit;
		
		// The raycast reports only the nearest collider along pointLaunch.up, so a closer
		// non-target blocks any target behind it.
		if (Physics.Raycast(pointLaunch.position, pointLaunch.up, out hit, distanceEarthToMoon * 2 / 3))
		{
			if(hit.collider.gameObject.tag == "Rocket" || hit.collider.gameObject.name == "Earth_GR")
			{
				if(signal_Ready == 1)
				{
					if(rebelInterceptor.signal_ObjectDestroyed == 0)
					{
						Instantiate(rocketSelected, pointLaunch.position, pointLaunch.rotation);
					}

					// The cooldown starts even when no rocket was spawned, because the flag clears
					// outside the destroyed check.
					signal_Ready = 0;
				}
			}

			if(hit.collider.gameObject.tag == "MoonArmy" && 
                moon2.signal_IsRebel == 1 && signal_Ready == 1)
			{
				if(rebelInterceptor.signal_ObjectDestroyed == 0)
				{
					Instantiate(rocketSelected, pointLaunch.position, pointLaunch.rotation);
				}
				
				signal_Ready = 0;
			}

			if(hit.collider.gameObject.tag == "VenusArmy" && 
                venus2.signal_IsRebel == 1 && signal_Ready == 1)
			{
				if(rebelInterceptor.signal_ObjectDestroyed == 0)
				{
					Instantiate(rocketSelected, pointLaunch.position, pointLaunch.rotation);
				}
				
				signal_Ready = 0;
			}

			if(hit.collider.gameObject.tag == "MercuryArmy" && 
                mercury2.signal_IsRebel == 1 && signal_Ready == 1)
			{
				if(rebelInterceptor.signal_ObjectDestroyed == 0)
				{
					Instantiate(rocketSelected, pointLaunch.position, pointLaunch.rotation);
				}
				
				signal_Ready = 0;
			}
		}

		// The frame of the shot already adds its deltaTime. At 60 fps, timeReady passes 0.5 after
		// about 30 frames.
		if(signal_Ready == 0)
		{
			timeReady += Time.deltaTime;
			
			if(timeReady > waitReady)
			{
				signal_Ready = 1;
				timeReady = 0.0f;
			}
		}
    }
}
