/*
 * Runs Earth's ring of six rocket batteries and one laser battery: it spins the ring each frame
 * and fires from any barrel whose up-axis ray meets a hostile target. Start caches the planet,
 * mission and space-center controllers by scene name and measures the Earth-Moon distance once.
 * Each Update first ticks the battery cooldowns through LaunchingRateRegulate, then resets the
 * rocket waits from Earth's levelGuideTech, then casts one ray per battery while the mission runs
 * and the space center reports the nuclear missile available. A hit on an alien, asteroid or
 * enemy, or on the army of a planet flagged rebel, spawns a projectile and deducts 1 to 3 from
 * Earth's numSDF_EAR. Each battery has a ready flag, a timer and a wait that the cooldown method
 * and the firing code share, and the laser also needs the space center's SATAvail flag.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;

/// <summary>
/// Needs scene objects named Moon_GR, Earth_GR, Venus_GR, Mars_GR, Mercury_GR, MissionManager_GR
/// and SpaceCenter_GR. A name that is not found makes Start throw, and a missing component fails
/// when Update first reads it.
/// </summary>
public class Ctrl_DefensiveBattery_EAR_GR : MonoBehaviour
{
    /// <summary>
    /// moon and earth are read only for their positions; earth is also used to fetch Ctrl_Earth_GR
    /// again each time a ray range is computed.
    /// </summary>
    Transform moon;
    Transform earth;
    /// <summary>
    /// Read every frame: earth2 supplies levelGuideTech and the numSDF_EAR pool that each launch
    /// drains, and each planet controller's signal_IsRebel unlocks that planet's army tag as a
    /// target.
    /// </summary>
    Ctrl_Earth_GR earth2;
    Ctrl_Moon_GR moon2;
    Ctrl_Venus_GR venus2;
    Ctrl_Mars_GR mars2;
    Ctrl_Mercury_GR mercury2;
    /// <summary>
    /// missionManager.missionEnded must be 0 and spaceCenter.signal_NuclearMissileIsAvailable must
    /// be 1 before any battery fires.
    /// </summary>
    MissionManager_GR missionManager;
    Ctrl_SpaceCenter_GR spaceCenter;

    /// <summary>
    /// Barrel transforms set in the Inspector. Each one's position and up axis define its sensing
    /// ray, and its rotation orients the projectile it spawns.
    /// </summary>
    public Transform battery1;
    public Transform battery2;
    public Transform battery3;
    public Transform battery4;
    public Transform battery5;
    public Transform battery6;
    /// <summary>
    /// The laser barrel fires only while spaceCenter.signal_SATAvail is also 1.
    /// </summary>
    public Transform laserBattery;

    public GameObject rocketDGM;
    public GameObject laserDL;

    /// <summary>
    /// Scales every ray length, so the batteries' reach follows the Earth-Moon separation measured
    /// at Start.
    /// </summary>
    float distanceMoonToEarth;
    //Launching rate
    float timeB1;
    float timeB2;
    float timeB3;
    float timeB4;
    float timeB5;
    float timeB6;
    float timeLB;
    /// <summary>
    /// signal_Ready 1 means the battery may fire and 0 means it is cooling. While it cools, time
    /// accumulates seconds and wait is the threshold. Every flag starts at 1, so all batteries can
    /// fire on the first frame.
    /// </summary>
    int signal_ReadyB1 = 1;
    int signal_ReadyB2 = 1;
    int signal_ReadyB3 = 1;
    int signal_ReadyB4 = 1;
    int signal_ReadyB5 = 1;
    int signal_ReadyB6 = 1;
    int signal_ReadyLB = 1;
    /// <summary>
    /// The 2-second rocket waits are overwritten in Update before any cooldown compares against
    /// them. waitLB stays at 0.8 seconds.
    /// </summary>
    float waitB1 = 2;
    float waitB2 = 2;
    float waitB3 = 2;
    float waitB4 = 2;
    float waitB5 = 2;
    float waitB6 = 2;
    float waitLB = 0.8f;

    // Use this for initialization
    void Start()
    {
        // Find returns null for a name it cannot find, and the chained GetComponent call then
        // throws, so the scene names must match exactly.
        moon = GameObject.Find("Moon_GR").GetComponent<Transform>();
        earth = GameObject.Find("Earth_GR").GetComponent<Transform>();
        earth2 = GameObject.Find("Earth_GR").GetComponent<Ctrl_Earth_GR>();
        moon2 = GameObject.Find("Moon_GR").GetComponent<Ctrl_Moon_GR>();
        venus2 = GameObject.Find("Venus_GR").GetComponent<Ctrl_Venus_GR>();
        mars2 = GameObject.Find("Mars_GR").GetComponent<Ctrl_Mars_GR>();
        mercury2 = GameObject.Find("Mercury_GR").GetComponent<Ctrl_Mercury_GR>();
        missionManager = GameObject.Find("MissionManager_GR").GetComponent<MissionManager_GR>();
        spaceCenter = GameObject.Find("SpaceCenter_GR").GetComponent<Ctrl_SpaceCenter_GR>();

        // Taken once here, so later movement of either body does not change any battery's range.
        distanceMoonToEarth = Vector3.Distance(moon.position, earth.position);
    }

    /// <summary>
    /// Adds the frame time to the timer of each cooling battery and re-arms the battery once the
    /// timer strictly exceeds its wait, then resets the timer to 0 and drops any overshoot.
    /// Example: with waitB1 = 5 at 60 fps, B1 re-arms about 300 frames after it fired. Ready
    /// batteries are skipped, so their timers stay at 0.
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
        // The laser uses its fixed 0.8 s wait, which Update never changes.
        if (signal_ReadyLB == 0)
        {
            timeLB += Time.deltaTime;
            if (timeLB > waitLB)
            {
                signal_ReadyLB = 1;
                timeLB = 0.0f;
            }
        }
    }
    // Update is called once per frame
    void Update()
    {
        // Runs before the sensing below. A battery re-armed here can fire in the same frame, and
        // one that fires below starts counting only on the next frame.
        LaunchingRateRegulate();

        // Turns 1 degree about local z per frame, so the spin speed follows the frame rate: 60
        // degrees per second at 60 fps.
        transform.Rotate(0, 0, 1);  //General rotation 

        // Cooldown shrinks as guidance tech rises: levelGuideTech 2 gives 5 s and 5 gives 2 s. At
        // 7 or more the wait is 0 or negative, so a cooling battery re-arms on its next
        // regulation.
        waitB1 = 7 - earth2.levelGuideTech;
        waitB2 = 7 - earth2.levelGuideTech;
        waitB3 = 7 - earth2.levelGuideTech;
        waitB4 = 7 - earth2.levelGuideTech;
        waitB5 = 7 - earth2.levelGuideTech;
        waitB6 = 7 - earth2.levelGuideTech;

        // Cooldowns above keep running even after the mission ends, but no battery fires unless
        // the mission is running and the nuclear missile flag is set.
        if (missionManager.missionEnded == 0)
        {
            if (spaceCenter.signal_NuclearMissileIsAvailable == 1)
            {
                RaycastHit hitSensorB1;
                // Range is distance*(0.7 + 0.1*levelGuideTech): with a distance of 100 and
                // levelGuideTech 2, the ray reaches 70 + 20 = 90 units. The ray is cast before the
                // ready check, so it is cast while cooling too. Only the nearest collider is
                // tested, so a non-target in front hides a target behind it.
                if (Physics.Raycast(battery1.position, battery1.up, out hitSensorB1, distanceMoonToEarth * 0.7f + distanceMoonToEarth * 0.1f * earth.GetComponent<Ctrl_Earth_GR>().levelGuideTech) && signal_ReadyB1 == 1)
                {
                    // These three tags are targets whatever the planets' state. The tag tests
                    // below are separate ifs, but a collider has one tag, so a battery launches at
                    // most once per frame.
                    if (hitSensorB1.collider.gameObject.tag == "Alien" || hitSensorB1.collider.gameObject.tag == "Asteroid" || hitSensorB1.collider.gameObject.tag == "Enemy")
                    {
                        // Spawns a rocket aligned with the barrel and costs Earth 1 to 3
                        // numSDF_EAR, because Random.Range with ints excludes the upper bound 4.
                        // The pool is not clamped here.
                        Instantiate(rocketDGM, battery1.position, battery1.rotation);
                        earth2.numSDF_EAR -= Random.Range(1, 4);
                        signal_ReadyB1 = 0;
                    }
                    // A planet's army is a target only while that planet's controller reports
                    // signal_IsRebel == 1; loyal armies are passed over.
                    if (moon2.signal_IsRebel == 1 && hitSensorB1.collider.gameObject.tag == "MoonArmy")
                    {
                        Instantiate(rocketDGM, battery1.position, battery1.rotation);
                        earth2.numSDF_EAR -= Random.Range(1, 4);
                        signal_ReadyB1 = 0;
                    }
                    if (venus2.signal_IsRebel == 1 && hitSensorB1.collider.gameObject.tag == "VenusArmy")
                    {
                        Instantiate(rocketDGM, battery1.position, battery1.rotation);
                        earth2.numSDF_EAR -= Random.Range(1, 4);
                        signal_ReadyB1 = 0;
                    }
                    if (mars2.signal_IsRebel == 1 && hitSensorB1.collider.gameObject.tag == "MarsArmy")
                    {
                        Instantiate(rocketDGM, battery1.position, battery1.rotation);
                        earth2.numSDF_EAR -= Random.Range(1, 4);
                        signal_ReadyB1 = 0;
                    }
                    if (mercury2.signal_IsRebel == 1 && hitSensorB1.collider.gameObject.tag == "MercuryArmy")
                    {
                        Instantiate(rocketDGM, battery1.position, battery1.rotation);
                        earth2.numSDF_EAR -= Random.Range(1, 4);
                        signal_ReadyB1 = 0;
                    }
                    // Reached on any hit while ready, so a ray that meets a non-target or a loyal
                    // army still starts the cooldown without launching.
                    signal_ReadyB1 = 0;
                }
                RaycastHit hitSensorB2;
                // Batteries 2 to 6 repeat battery 1 with their own transform, hit and ready flag,
                // and share its range and target rules.
                if (Physics.Raycast(battery2.position, battery2.up, out hitSensorB2, distanceMoonToEarth * 0.7f + distanceMoonToEarth * 0.1f * earth.GetComponent<Ctrl_Earth_GR>().levelGuideTech) && signal_ReadyB2 == 1)
                {
                    if (hitSensorB2.collider.gameObject.tag == "Alien" || hitSensorB2.collider.gameObject.tag == "Asteroid" || hitSensorB2.collider.gameObject.tag == "Enemy")
                    {
                        Instantiate(rocketDGM, battery2.position, battery2.rotation);
                        earth2.numSDF_EAR -= Random.Range(1, 4);
                        signal_ReadyB2 = 0;
                    }
                    if (moon2.signal_IsRebel == 1 && hitSensorB2.collider.gameObject.tag == "MoonArmy")
                    {
                        Instantiate(rocketDGM, battery2.position, battery2.rotation);
                        earth2.numSDF_EAR -= Random.Range(1, 4);
                        signal_ReadyB2 = 0;
                    }
                    if (venus2.signal_IsRebel == 1 && hitSensorB2.collider.gameObject.tag == "VenusArmy")
                    {
                        Instantiate(rocketDGM, battery2.position, battery2.rotation);
                        earth2.numSDF_EAR -= Random.Range(1, 4);
                        signal_ReadyB2 = 0;
                    }
                    if (mars2.signal_IsRebel == 1 && hitSensorB2.collider.gameObject.tag == "MarsArmy")
                    {
                        Instantiate(rocketDGM, battery2.position, battery2.rotation);
                        earth2.numSDF_EAR -= Random.Range(1, 4);
                        signal_ReadyB2 = 0;
                    }
                    if (mercury2.signal_IsRebel == 1 && hitSensorB2.collider.gameObject.tag == "MercuryArmy")
                    {
                        Instantiate(rocketDGM, battery2.position, battery2.rotation);
                        earth2.numSDF_EAR -= Random.Range(1, 4);
                        signal_ReadyB2 = 0;
                    }
                    signal_ReadyB2 = 0;
                }
                RaycastHit hitSensorB3;
                // Same range formula; the ray is recomputed from levelGuideTech every frame, so
                // tech upgrades extend reach at once.
                if (Physics.Raycast(battery3.position, battery3.up, out hitSensorB3, distanceMoonToEarth * 0.7f + distanceMoonToEarth * 0.1f * earth.GetComponent<Ctrl_Earth_GR>().levelGuideTech) && signal_ReadyB3 == 1)
                {
                    if (hitSensorB3.collider.gameObject.tag == "Alien" || hitSensorB3.collider.gameObject.tag == "Asteroid" || hitSensorB3.collider.gameObject.tag == "Enemy")
                    {
                        Instantiate(rocketDGM, battery3.position, battery3.rotation);
                        earth2.numSDF_EAR -= Random.Range(1, 4);
                        signal_ReadyB3 = 0;
                    }
                    if (moon2.signal_IsRebel == 1 && hitSensorB3.collider.gameObject.tag == "MoonArmy")
                    {
                        Instantiate(rocketDGM, battery3.position, battery3.rotation);
                        earth2.numSDF_EAR -= Random.Range(1, 4);
                        signal_ReadyB3 = 0;
                    }
                    if (venus2.signal_IsRebel == 1 && hitSensorB3.collider.gameObject.tag == "VenusArmy")
                    {
                        Instantiate(rocketDGM, battery3.position, battery3.rotation);
                        earth2.numSDF_EAR -= Random.Range(1, 4);
                        signal_ReadyB3 = 0;
                    }
                    if (mars2.signal_IsRebel == 1 && hitSensorB3.collider.gameObject.tag == "MarsArmy")
                    {
                        Instantiate(rocketDGM, battery3.position, battery3.rotation);
                        earth2.numSDF_EAR -= Random.Range(1, 4);
                        signal_ReadyB3 = 0;
                    }
                    if (mercury2.signal_IsRebel == 1 && hitSensorB3.collider.gameObject.tag == "MercuryArmy")
                    {
                        Instantiate(rocketDGM, battery3.position, battery3.rotation);
                        earth2.numSDF_EAR -= Random.Range(1, 4);
                        signal_ReadyB3 = 0;
                    }
                    signal_ReadyB3 = 0;
                }
                RaycastHit hitSensorB4;
                if (Physics.Raycast(battery4.position, battery4.up, out hitSensorB4, distanceMoonToEarth * 0.7f + distanceMoonToEarth * 0.1f * earth.GetComponent<Ctrl_Earth_GR>().levelGuideTech) && signal_ReadyB4 == 1)
                {
                    if (hitSensorB4.collider.gameObject.tag == "Alien" || hitSensorB4.collider.gameObject.tag == "Asteroid" || hitSensorB4.collider.gameObject.tag == "Enemy")
                    {
                        Instantiate(rocketDGM, battery4.position, battery4.rotation);
                        earth2.numSDF_EAR -= Random.Range(1, 4);
                        signal_ReadyB4 = 0;
                    }
                    if (moon2.signal_IsRebel == 1 && hitSensorB4.collider.gameObject.tag == "MoonArmy")
                    {
                        Instantiate(rocketDGM, battery4.position, battery4.rotation);
                        earth2.numSDF_EAR -= Random.Range(1, 4);
                        signal_ReadyB4 = 0;
                    }
                    if (venus2.signal_IsRebel == 1 && hitSensorB4.collider.gameObject.tag == "VenusArmy")
                    {
                        Instantiate(rocketDGM, battery4.position, battery4.rotation);
                        earth2.numSDF_EAR -= Random.Range(1, 4);
                        signal_ReadyB4 = 0;
                    }
                    if (mars2.signal_IsRebel == 1 && hitSensorB4.collider.gameObject.tag == "MarsArmy")
                    {
                        Instantiate(rocketDGM, battery4.position, battery4.rotation);
                        earth2.numSDF_EAR -= Random.Range(1, 4);
                        signal_ReadyB4 = 0;
                    }
                    if (mercury2.signal_IsRebel == 1 && hitSensorB4.collider.gameObject.tag == "MercuryArmy")
                    {
                        Instantiate(rocketDGM, battery4.position, battery4.rotation);
                        earth2.numSDF_EAR -= Random.Range(1, 4);
                        signal_ReadyB4 = 0;
                    }
                    signal_ReadyB4 = 0;
                }
                RaycastHit hitSensorB5;
                if (Physics.Raycast(battery5.position, battery5.up, out hitSensorB5, distanceMoonToEarth * 0.7f + distanceMoonToEarth * 0.1f * earth.GetComponent<Ctrl_Earth_GR>().levelGuideTech) && signal_ReadyB5 == 1)
                {
                    if (hitSensorB5.collider.gameObject.tag == "Alien" || hitSensorB5.collider.gameObject.tag == "Asteroid" || hitSensorB5.collider.gameObject.tag == "Enemy")
                    {
                        Instantiate(rocketDGM, battery5.position, battery5.rotation);
                        earth2.numSDF_EAR -= Random.Range(1, 4);
                        signal_ReadyB5 = 0;
                    }
                    if (moon2.signal_IsRebel == 1 && hitSensorB5.collider.gameObject.tag == "MoonArmy")
                    {
                        Instantiate(rocketDGM, battery5.position, battery5.rotation);
                        earth2.numSDF_EAR -= Random.Range(1, 4);
                        signal_ReadyB5 = 0;
                    }
                    if (venus2.signal_IsRebel == 1 && hitSensorB5.collider.gameObject.tag == "VenusArmy")
                    {
                        Instantiate(rocketDGM, battery5.position, battery5.rotation);
                        earth2.numSDF_EAR -= Random.Range(1, 4);
                        signal_ReadyB5 = 0;
                    }
                    if (mars2.signal_IsRebel == 1 && hitSensorB5.collider.gameObject.tag == "MarsArmy")
                    {
                        Instantiate(rocketDGM, battery5.position, battery5.rotation);
                        earth2.numSDF_EAR -= Random.Range(1, 4);
                        signal_ReadyB5 = 0;
                    }
                    if (mercury2.signal_IsRebel == 1 && hitSensorB5.collider.gameObject.tag == "MercuryArmy")
                    {
                        Instantiate(rocketDGM, battery5.position, battery5.rotation);
                        earth2.numSDF_EAR -= Random.Range(1, 4);
                        signal_ReadyB5 = 0;
                    }
                    signal_ReadyB5 = 0;
                }
                RaycastHit hitSensorB6;
                if (Physics.Raycast(battery6.position, battery6.up, out hitSensorB6, distanceMoonToEarth * 0.7f + distanceMoonToEarth * 0.1f * earth.GetComponent<Ctrl_Earth_GR>().levelGuideTech) && signal_ReadyB6 == 1)
                {
                    if (hitSensorB6.collider.gameObject.tag == "Alien" || hitSensorB6.collider.gameObject.tag == "Asteroid" || hitSensorB6.collider.gameObject.tag == "Enemy")
                    {
                        Instantiate(rocketDGM, battery6.position, battery6.rotation);
                        earth2.numSDF_EAR -= Random.Range(1, 4);
                        signal_ReadyB6 = 0;
                    }
                    if (moon2.signal_IsRebel == 1 && hitSensorB6.collider.gameObject.tag == "MoonArmy")
                    {
                        Instantiate(rocketDGM, battery6.position, battery6.rotation);
                        earth2.numSDF_EAR -= Random.Range(1, 4);
                        signal_ReadyB6 = 0;
                    }
                    if (venus2.signal_IsRebel == 1 && hitSensorB6.collider.gameObject.tag == "VenusArmy")
                    {
                        Instantiate(rocketDGM, battery6.position, battery6.rotation);
                        earth2.numSDF_EAR -= Random.Range(1, 4);
                        signal_ReadyB6 = 0;
                    }
                    if (mars2.signal_IsRebel == 1 && hitSensorB6.collider.gameObject.tag == "MarsArmy")
                    {
                        Instantiate(rocketDGM, battery6.position, battery6.rotation);
                        earth2.numSDF_EAR -= Random.Range(1, 4);
                        signal_ReadyB6 = 0;
                    }
                    if (mercury2.signal_IsRebel == 1 && hitSensorB6.collider.gameObject.tag == "MercuryArmy")
                    {
                        Instantiate(rocketDGM, battery6.position, battery6.rotation);
                        earth2.numSDF_EAR -= Random.Range(1, 4);
                        signal_ReadyB6 = 0;
                    }
                    // As with battery 1, any hit starts this battery's cooldown.
                    signal_ReadyB6 = 0;
                }
                // Nested inside the nuclear-missile check, so the laser needs both space-center
                // flags as well as a running mission.
                if (spaceCenter.signal_SATAvail == 1)
                {
                    RaycastHit hitSensorBL;
                    // Same reach as the rocket batteries, but with the fixed 0.8 s cooldown
                    // instead of the tech-based wait.
                    if (Physics.Raycast(laserBattery.position, laserBattery.up, out hitSensorBL, distanceMoonToEarth * 0.7f + distanceMoonToEarth * 0.1f * earth.GetComponent<Ctrl_Earth_GR>().levelGuideTech) && signal_ReadyLB == 1)
                    {
                        if (hitSensorBL.collider.gameObject.tag == "Alien" || hitSensorBL.collider.gameObject.tag == "Asteroid" || hitSensorBL.collider.gameObject.tag == "Enemy")
                        {
                            // Spawns laserDL instead of a rocket, yet drains numSDF_EAR by the
                            // same 1 to 3.
                            Instantiate(laserDL, laserBattery.position, laserBattery.rotation);
                            earth2.numSDF_EAR -= Random.Range(1, 4);
                            signal_ReadyLB = 0;
                        }
                        if (moon2.signal_IsRebel == 1 && hitSensorBL.collider.gameObject.tag == "MoonArmy")
                        {
                            Instantiate(laserDL, laserBattery.position, laserBattery.rotation);
                            earth2.numSDF_EAR -= Random.Range(1, 4);
                            signal_ReadyLB = 0;
                        }
                        if (venus2.signal_IsRebel == 1 && hitSensorBL.collider.gameObject.tag == "VenusArmy")
                        {
                            Instantiate(laserDL, laserBattery.position, laserBattery.rotation);
                            earth2.numSDF_EAR -= Random.Range(1, 4);
                            signal_ReadyLB = 0;
                        }
                        if (mars2.signal_IsRebel == 1 && hitSensorBL.collider.gameObject.tag == "MarsArmy")
                        {
                            Instantiate(laserDL, laserBattery.position, laserBattery.rotation);
                            earth2.numSDF_EAR -= Random.Range(1, 4);
                            signal_ReadyLB = 0;
                        }
                        if (mercury2.signal_IsRebel == 1 && hitSensorBL.collider.gameObject.tag == "MercuryArmy")
                        {
                            Instantiate(laserDL, laserBattery.position, laserBattery.rotation);
                            earth2.numSDF_EAR -= Random.Range(1, 4);
                            signal_ReadyLB = 0;
                        }
                        // Starts the laser cooldown on any hit, as the rocket batteries do.
                        signal_ReadyLB = 0;
                    }
                }
            }
        }
    }
}
