/*
 * Runs a spinning gun that fires missileGun at pointLaunch when its ray finds a hostile. Asteroid,
 * Alien and Enemy are always hostile. A planet and its army become targets only while that
 * planet's controller has signal_IsRebel at 1. A half-second cooldown follows each shot, and Earth
 * is never a target.
 */
using UnityEngine;

public class RFAWeapon_GR : MonoBehaviour
{
    public GameObject interceptorInfo;

    public GameObject missileGun;
    public Transform pointLaunch;

    Transform earth;
    Transform moon;

    Ctrl_Moon_GR moon2;
    Ctrl_Venus_GR venus2;
    Ctrl_Mars_GR mars2;
    Ctrl_Mercury_GR mercury2;

    float timeReady;

    float distanceEarthToMoon;
    float waitReady = 0.5f;

    int signal_Ready = 1;

    // ---

    void Start()
    {
        earth = GameObject.Find("Earth_GR").GetComponent<Transform>();
        moon = GameObject.Find("Moon_GR").GetComponent<Transform>();

        moon2 = GameObject.Find("Moon_GR").GetComponent<Ctrl_Moon_GR>();
        venus2 = GameObject.Find("Venus_GR").GetComponent<Ctrl_Venus_GR>();
        mars2 = GameObject.Find("Mars_GR").GetComponent<Ctrl_Mars_GR>();
        mercury2 = GameObject.Find("Mercury_GR").GetComponent<Ctrl_Mercury_GR>();

        distanceEarthToMoon = Vector3.Distance(earth.position, moon.position);
    }

    void Update()
    {
        transform.Rotate(0.0f, 0.0f, 33.0f);

        // ---

        RaycastHit hit;


        // The cooldown is checked first, so the ray is not cast at all while the gun is not ready.
        // The range is two thirds of the Earth-Moon distance measured in Start.
        if (signal_Ready == 1 && Physics.Raycast(pointLaunch.position, pointLaunch.up, out hit, (distanceEarthToMoon * 2 / 3)))
        {
            // Fire at enemy
            if (hit.collider.gameObject.tag == "Asteroid" || hit.collider.gameObject.tag == "Alien" ||
                hit.collider.gameObject.tag == "Enemy")
            {
                // A collider has one tag and the tag lists below share no entries, so at most one
                // branch matches and at most one missile spawns per frame.
                Instantiate(missileGun, pointLaunch.position, pointLaunch.rotation);
                signal_Ready = 0;
            }

            // Moon
            if (moon2.signal_IsRebel == 1)
            {
                // Both the planet itself (tag Moon) and its units (MoonArmy) become targets;
                // Venus, Mars and Mercury follow the same pattern.
                if (hit.collider.gameObject.tag == "MoonArmy" || hit.collider.gameObject.tag == "Moon")
                {
                    Instantiate(missileGun, pointLaunch.position, pointLaunch.rotation);
                    signal_Ready = 0;
                }
            }

            // Venus
            if (venus2.signal_IsRebel == 1)
            {
                if (hit.collider.gameObject.tag == "VenusArmy" || hit.collider.gameObject.tag == "Venus")
                {
                    Instantiate(missileGun, pointLaunch.position, pointLaunch.rotation);
                    signal_Ready = 0;
                }
            }

            // Mars
            if (mars2.signal_IsRebel == 1)
            {
                if (hit.collider.gameObject.tag == "MarsArmy" || hit.collider.gameObject.tag == "Mars")
                {
                    Instantiate(missileGun, pointLaunch.position, pointLaunch.rotation);
                    signal_Ready = 0;
                }
            }

            // Mercury
            if (mercury2.signal_IsRebel == 1)
            {
                if (hit.collider.gameObject.tag == "MercuryArmy" || hit.collider.gameObject.tag == "Mercury")
                {
                    Instantiate(missileGun, pointLaunch.position, pointLaunch.rotation);
                    signal_Ready = 0;
                }
            }
        }

        if (signal_Ready == 0)
        {
            timeReady += Time.deltaTime;

            // At 60 fps, about 30 frames pass before the 0.5 second wait is exceeded and the ray
            // is cast again.
            if (timeReady > waitReady)
            {
                signal_Ready = 1;

                timeReady = 0.0f;
            }
        }
    }
}
