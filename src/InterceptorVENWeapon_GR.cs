/*
 * Runs a spinning turret that fires rocketSelected when its launch ray finds a target and then
 * waits out a half-second cooldown. The ray accepts Rocket-tagged colliders, the object named
 * Earth_GR, or the army of a planet whose controller reports signal_IsRebel as 1. A rocket spawns
 * only while the linked Ctrl_RebelInterceptorToEAR_GR has signal_ObjectDestroyed at 0.
 */
using UnityEngine;

public class InterceptorVENWeapon_GR : MonoBehaviour
{
    public GameObject interceptorInfo;

    public GameObject rocketSelected;
    public Transform pointLaunch;

    Transform earth;
    Transform moon;

    Ctrl_Mercury_GR mercury2;
    Ctrl_Moon_GR moon2;
    Ctrl_Mars_GR mars2;

    Ctrl_RebelInterceptorToEAR_GR rebelInterceptor;

    float timeReady;

    float distanceEarthToMoon;
    float waitReady = 0.5f;

    int signal_Ready = 1;

    // ---

    void Start()
    {
        earth = GameObject.Find("Earth_GR").GetComponent<Transform>();
        moon = GameObject.Find("Moon_GR").GetComponent<Transform>();

        mercury2 = GameObject.Find("Mercury_GR").GetComponent<Ctrl_Mercury_GR>();
        moon2 = GameObject.Find("Moon_GR").GetComponent<Ctrl_Moon_GR>();
        mars2 = GameObject.Find("Mars_GR").GetComponent<Ctrl_Mars_GR>();

        rebelInterceptor = interceptorInfo.gameObject.GetComponent<Ctrl_RebelInterceptorToEAR_GR>();

        // This distance is measured once, so the ray range of two thirds of it stays fixed even if
        // the planets move later.
        distanceEarthToMoon = Vector3.Distance(earth.position, moon.position);
    }

    void Update()
    {
        // The 33 degrees are applied per frame and not scaled by time, so a full sweep takes about
        // 11 frames (360 / 33).
        transform.Rotate(0.0f, 0.0f, 33.0f);

        // ---

        RaycastHit hit;

        if (Physics.Raycast(pointLaunch.position, pointLaunch.up, out hit, (distanceEarthToMoon * 2 / 3)))
        {
            if (hit.collider.gameObject.tag == "Rocket" || ((hit.collider.gameObject).name == "Earth_GR"))
            {
                if (signal_Ready == 1)
                {
                    if (rebelInterceptor.signal_ObjectDestroyed == 0)
                    {
                        Instantiate(rocketSelected, pointLaunch.position, pointLaunch.rotation);
                    }

                    // The cooldown starts even when the spawn was skipped, so firing stays
                    // throttled either way. Once signal_Ready is 0, the remaining checks in this
                    // frame cannot fire a second rocket.
                    signal_Ready = 0;
                }
            }

            if (hit.collider.gameObject.tag == "MoonArmy" && moon2.signal_IsRebel == 1)
            {
                if (signal_Ready == 1)
                {
                    if (rebelInterceptor.signal_ObjectDestroyed == 0)
                    {
                        Instantiate(rocketSelected, pointLaunch.position, pointLaunch.rotation);
                    }

                    signal_Ready = 0;
                }
            }

            if (hit.collider.gameObject.tag == "MarsArmy" && mars2.signal_IsRebel == 1)
            {
                if (signal_Ready == 1)
                {
                    if (rebelInterceptor.signal_ObjectDestroyed == 0)
                    {
                        Instantiate(rocketSelected, pointLaunch.position, pointLaunch.rotation);
                    }

                    signal_Ready = 0;
                }
            }

            if (hit.collider.gameObject.tag == "MercuryArmy" && mercury2.signal_IsRebel == 1)
            {
                if (signal_Ready == 1)
                {
                    if (rebelInterceptor.signal_ObjectDestroyed == 0)
                    {
                        Instantiate(rocketSelected, pointLaunch.position, pointLaunch.rotation);
                    }

                    signal_Ready = 0;
                }
            }
        }

        if (signal_Ready == 0)
        {
            timeReady += Time.deltaTime;

            // The test is strict: at a steady 60 fps each frame adds about 0.0167, so roughly 30
            // frames pass before timeReady exceeds 0.5.
            if (timeReady > waitReady)
            {
                signal_Ready = 1;

                timeReady = 0.0f;
            }
        }
    }
}
