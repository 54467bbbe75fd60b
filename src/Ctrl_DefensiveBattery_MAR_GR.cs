/*
 * Runs Mars's ring of six rocket batteries: it spins the ring each frame and, while Mars's
 * military power exceeds 5, launches rockets along each barrel's up-axis ray. Start caches Earth's
 * transform and the Mars controller and fixes the ray length as this object's distance to Earth.
 * Alien, asteroid and enemy hits launch with no cooldown. Hits on objects tagged Rocket launch
 * only while Mars is rebel and that battery is ready, and LaunchingRateRegulate re-arms it after
 * 0.9 s.
 */
using UnityEngine;

/// <summary>
/// Needs scene objects named Earth_GR and Mars_GR; a name that is not found makes Start throw.
/// </summary>
public class Ctrl_DefensiveBattery_MAR_GR : MonoBehaviour
{
    public Transform battery1;
    public Transform battery2;
    public Transform battery3;
    public Transform battery4;
    public Transform battery5;
    public Transform battery6;

    public GameObject rocketDGM;

    Transform earth;
    Ctrl_Mars_GR mars2;

    /// <summary>
    /// Holds the distance from this object to Earth, fixed at Start, and used as the full ray
    /// length with no tech scaling.
    /// </summary>
    float distanceMoonToEarth;
    //Launching rate
    float timeB1;
    float timeB2;
    float timeB3;
    float timeB4;
    float timeB5;
    float timeB6;
    /// <summary>
    /// The ready flags start at 1 and gate only the Rocket branch. The waits are a fixed 0.9 s that
    /// nothing in this class changes.
    /// </summary>
    int signal_ReadyB1 = 1;
    int signal_ReadyB2 = 1;
    int signal_ReadyB3 = 1;
    int signal_ReadyB4 = 1;
    int signal_ReadyB5 = 1;
    int signal_ReadyB6 = 1;
    float waitB1 = 0.9f;
    float waitB2 = 0.9f;
    float waitB3 = 0.9f;
    float waitB4 = 0.9f;
    float waitB5 = 0.9f;
    float waitB6 = 0.9f;

    void Start()
    {
        earth = GameObject.Find("Earth_GR").GetComponent<Transform>();
        mars2 = GameObject.Find("Mars_GR").GetComponent<Ctrl_Mars_GR>();
        distanceMoonToEarth = Vector3.Distance(transform.position, earth.position);
    }

    /// <summary>
    /// Same scheme as the Earth batteries: a cooling battery's timer grows by deltaTime and re-arms
    /// once it passes 0.9 s, about 55 frames at 60 fps.
    /// </summary>
    void LaunchingRateRegulate()
    {
        if (signal_ReadyB1 == 0)
        {
            timeB1 += Time.deltaTime;
            if (timeB1 > waitB1)
            {
                signal_ReadyB1 = 1;
                timeB1 = 0.0f;
            }
        }
        if (signal_ReadyB2 == 0)
        {
            timeB2 += Time.deltaTime;
            if (timeB2 > waitB2)
            {
                signal_ReadyB2 = 1;
                timeB2 = 0.0f;
            }
        }
        if (signal_ReadyB3 == 0)
        {
            timeB3 += Time.deltaTime;
            if (timeB3 > waitB3)
            {
                signal_ReadyB3 = 1;
                timeB3 = 0.0f;
            }
        }
        if (signal_ReadyB4 == 0)
        {
            timeB4 += Time.deltaTime;
            if (timeB4 > waitB4)
            {
                signal_ReadyB4 = 1;
                timeB4 = 0.0f;
            }
        }
        if (signal_ReadyB5 == 0)
        {
            timeB5 += Time.deltaTime;
            if (timeB5 > waitB5)
            {
                signal_ReadyB5 = 1;
                timeB5 = 0.0f;
            }
        }
        if (signal_ReadyB6 == 0)
        {
            timeB6 += Time.deltaTime;
            if (timeB6 > waitB6)
            {
                signal_ReadyB6 = 1;
                timeB6 = 0.0f;
            }
        }
    }
    // Update is called once per frame
    void Update()
    {
        LaunchingRateRegulate();

        // 1 degree about local z per frame, so the spin speed follows the frame rate.
        transform.Rotate(0, 0, 1);

        // Nothing senses or fires unless milPower_MAR is above 5, so at exactly 5 the batteries
        // stay idle. Mission state is not checked here.
        if (mars2.milPower_MAR>5)
        {
            RaycastHit hitSensorB1;
            // Cast every frame whatever the readiness; only the nearest collider within the Earth
            // distance is examined.
            if (Physics.Raycast(battery1.position, battery1.up, out hitSensorB1, distanceMoonToEarth))
            {

                // This branch ignores the ready flag and starts no cooldown, so the battery
                // launches a rocket on every frame its ray stays on such a target.
                if (hitSensorB1.collider.gameObject.tag == "Alien" || hitSensorB1.collider.gameObject.tag == "Asteroid" || hitSensorB1.collider.gameObject.tag == "Enemy")
                {
                    Instantiate(rocketDGM, battery1.position, battery1.rotation);
                }
                // Rocket-tagged objects are targets only while Mars is rebel, and only this branch
                // uses and starts the cooldown.
                if (mars2.signal_IsRebel == 1 && hitSensorB1.collider.gameObject.tag == "Rocket" && signal_ReadyB1 == 1)
                {
                    Instantiate(rocketDGM, battery1.position, battery1.rotation);
                    signal_ReadyB1 = 0;
                }
            }
            RaycastHit hitSensorB2;
            // Batteries 2 to 6 repeat battery 1 with their own transform and ready flag.
            if (Physics.Raycast(battery2.position, battery2.up, out hitSensorB2, distanceMoonToEarth))
            {

                if (hitSensorB2.collider.gameObject.tag == "Alien" || hitSensorB2.collider.gameObject.tag == "Asteroid" || hitSensorB2.collider.gameObject.tag == "Enemy")
                {
                    Instantiate(rocketDGM, battery2.position, battery2.rotation);
                }
                if (mars2.signal_IsRebel == 1 && hitSensorB2.collider.gameObject.tag == "Rocket" && signal_ReadyB2 == 1)
                {
                    Instantiate(rocketDGM, battery2.position, battery2.rotation);
                    signal_ReadyB2 = 0;
                }
            }
            RaycastHit hitSensorB3;
            if (Physics.Raycast(battery3.position, battery3.up, out hitSensorB3, distanceMoonToEarth))
            {

                if (hitSensorB3.collider.gameObject.tag == "Alien" || hitSensorB3.collider.gameObject.tag == "Asteroid" || hitSensorB3.collider.gameObject.tag == "Enemy")
                {
                    Instantiate(rocketDGM, battery3.position, battery3.rotation);
                }
                if (mars2.signal_IsRebel == 1 && hitSensorB3.collider.gameObject.tag == "Rocket" && signal_ReadyB3 == 1)
                {
                    Instantiate(rocketDGM, battery3.position, battery3.rotation);
                    signal_ReadyB3 = 0;
                }
            }
            RaycastHit hitSensorB4;
            if (Physics.Raycast(battery4.position, battery4.up, out hitSensorB4, distanceMoonToEarth))
            {

                if (hitSensorB4.collider.gameObject.tag == "Alien" || hitSensorB4.collider.gameObject.tag == "Asteroid" || hitSensorB4.collider.gameObject.tag == "Enemy")
                {
                    Instantiate(rocketDGM, battery4.position, battery4.rotation);
                }
                if (mars2.signal_IsRebel == 1 && hitSensorB4.collider.gameObject.tag == "Rocket" && signal_ReadyB4 == 1)
                {
                    Instantiate(rocketDGM, battery4.position, battery4.rotation);
                    signal_ReadyB4 = 0;
                }
            }
            RaycastHit hitSensorB5;
            if (Physics.Raycast(battery5.position, battery5.up, out hitSensorB5, distanceMoonToEarth))
            {

                if (hitSensorB5.collider.gameObject.tag == "Alien" || hitSensorB5.collider.gameObject.tag == "Asteroid" || hitSensorB5.collider.gameObject.tag == "Enemy")
                {
                    Instantiate(rocketDGM, battery5.position, battery5.rotation);
                }
                if (mars2.signal_IsRebel == 1 && hitSensorB5.collider.gameObject.tag == "Rocket" && signal_ReadyB5 == 1)
                {
                    Instantiate(rocketDGM, battery5.position, battery5.rotation);
                    signal_ReadyB5 = 0;
                }
            }
            RaycastHit hitSensorB6;
            if (Physics.Raycast(battery6.position, battery6.up, out hitSensorB6, distanceMoonToEarth))
            {

                if (hitSensorB6.collider.gameObject.tag == "Alien" || hitSensorB6.collider.gameObject.tag == "Asteroid" || hitSensorB6.collider.gameObject.tag == "Enemy")
                {
                    Instantiate(rocketDGM, battery6.position, battery6.rotation);
                }
                // As for the other batteries, only a ready battery 6 answers a Rocket while Mars
                // is rebel.
                if (mars2.signal_IsRebel == 1 && hitSensorB6.collider.gameObject.tag == "Rocket" && signal_ReadyB6 == 1)
                {
                    Instantiate(rocketDGM, battery6.position, battery6.rotation);
                    signal_ReadyB6 = 0;
                }
            }
        }
    }
}
