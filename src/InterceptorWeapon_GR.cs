/*
 * Spins its object 33 degrees each frame and spawns rocketSelected at pointLaunch whenever the
 * launch ray hits any collider within two thirds of the Earth-Moon distance, with a 1.5 second
 * cooldown between shots.
 */
using UnityEngine;

public class InterceptorWeapon_GR : MonoBehaviour
{
    public GameObject rocketSelected;
    public GameObject rocket_MOO;
    public GameObject rocket_MER;
    public GameObject rocket_MAR;
    public GameObject rocket_VEN;

    public Transform pointLaunch;

    Transform earth;
    Transform moon;

    float distanceEarthToMoon;
    float timeReady;
    float waitReady = 1.5f;

    int signal_Ready = 1;

    // ---

    void Start()
    {
        earth = GameObject.Find("Earth_GR").GetComponent<Transform>();
        moon = GameObject.Find("Moon_GR").GetComponent<Transform>();

        distanceEarthToMoon = Vector3.Distance(earth.position, moon.position);
    }

    void Update()
    {
        transform.Rotate(0.0f, 0.0f, 33.0f);

        // ---

        RaycastHit hit;

        // There is no tag filter, so any collider in range triggers a shot when the turret is
        // ready.
        if (Physics.Raycast(pointLaunch.position, pointLaunch.up, out hit, (distanceEarthToMoon * 2 / 3)))
        {
            if (signal_Ready == 1)
            {
                Instantiate(rocketSelected, pointLaunch.position, pointLaunch.rotation);

                signal_Ready = 0;
            }
        }

        if (signal_Ready == 0)
        {
            timeReady += Time.deltaTime;

            // At 60 fps, about 90 frames pass before timeReady exceeds 1.5.
            if (timeReady > waitReady)
            {
                signal_Ready = 1;

                timeReady = 0.0f;
            }
        }
    }
}
