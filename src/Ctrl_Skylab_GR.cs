/*
 * Orbits this object around target at a random 12 to 28 degrees per second. If it started closer
 * to the Sun than the MaximumRange_SUN marker, it also spawns merchantVesselToEarth at a timed
 * interval.
 */
using UnityEngine;
 
public class Ctrl_Skylab_GR : MonoBehaviour
{
    public Transform target;
    private float rotationVelocity;
    private Transform sun;
    private Ctrl_Earth_GR earth;
    private Transform maximumRange;
    public int signal_IsSolarExtrating;
    public GameObject merchantVesselToEarth;
    private float timeMV;
    private float waitMV = 60;
    private float waitMVUpgraded;

    public int affiliation;

	private void Start ()
    {
        sun = GameObject.Find("Sun_GR").GetComponent<Transform>();
        earth = GameObject.Find("Earth_GR").GetComponent<Ctrl_Earth_GR>();
        maximumRange = GameObject.Find("MaximumRange_SUN").GetComponent<Transform>();
        rotationVelocity = Random.Range(12, 29);

        if (Vector3.Distance(transform.position, sun.position) < Vector3.Distance(maximumRange.position, sun.position))
        {
            signal_IsSolarExtrating = 1;
        }
    }
	
	private void Update ()
    {
        transform.RotateAround(target.position, Vector3.forward, Time.deltaTime * rotationVelocity);

        if (signal_IsSolarExtrating == 1)
        {
            // The interval shrinks by 2 seconds per solar tech level, e.g. level 5 gives 60 - 10 =
            // 50 seconds.
            waitMVUpgraded = waitMV - earth.levelSolarPowerTech * 2f;
            timeMV += Time.deltaTime;

            if (timeMV > waitMVUpgraded)
            {
                Instantiate(merchantVesselToEarth, transform.position, transform.rotation);
                timeMV = 0;
            }
        }
    }
}
