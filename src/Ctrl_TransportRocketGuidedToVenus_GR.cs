/*
 * Flies a cargo rocket through the solar-system scene toward Venus and delivers its load there.
 * Start finds the bodies by name, then picks one cargo kind and a random amount from the space
 * center's selection flags. Update sets the rocket's velocity along its up axis, checks range and
 * fuel, and then calls the six per-body methods in a fixed order; each can pull, steer, or end the
 * rocket. OnGUI labels the rocket on screen, or pins a cargo icon to the screen edge when the
 * rocket is out of view. signal_ObjectDestroyed is the shared state that stops the HUD and the
 * range and fuel checks once an explosion has started.
 */
using UnityEngine;

public class Ctrl_TransportRocketGuidedToVenus_GR : MonoBehaviour {

    /// <summary>
    /// Cached in Start. The per-body methods measure distances to these, and neptune is used only
    /// for the outer range limit.
    /// </summary>
    private Transform sun;
    private Transform mercury;
    private Transform venus;
    private Transform earth;
    private Transform moon;
    private Transform mars;
    private Transform neptune;

    private Rigidbody m_rigidbody;
    public Transform rocketRT;
    public GameObject explosion;
    public GameObject booster;
    public GameObject burningEffect;
    public GameObject orbitSucess;
    /// <summary>
    /// GravitySun and GravityVenus compare which of these two points lies farther from the body and
    /// turn the rocket by a fixed angle. The turn has opposite signs for the sun and for Venus, and
    /// no turn is made when the two distances are equal.
    /// </summary>
    public Transform pointLeft, pointRight;

    /// <summary>
    /// Components on the same planet objects. Venus receives the cargo, the others supply the rebel
    /// flags read in OnTriggerEnter, and Earth's numSDF_EAR is raised on hazard hits.
    /// </summary>
    private Ctrl_Earth_GR earth2;
    private Ctrl_Moon_GR moon2;
    private Ctrl_Venus_GR venus2;
    private Ctrl_Mars_GR mars2;
    private Ctrl_Mercury_GR mercury2;

    public AudioClip explosionSoundClip;
    private AudioSource explosionSoundSource;

    private MissionManager_GR missionManager;
    private Ctrl_SpaceCenter_GR spaceCenter;

    /// <summary>
    /// Stays 0 while the rocket flies and is set to 1 by ExplosionAndDestroy; OnGUI and Update read
    /// it.
    /// </summary>
    public int signal_ObjectDestroyed;
    public float rocketForce;
    /// <summary>
    /// Set to 90 in Start, reduced by 0.01 per steering turn, and refilled by 0.5 per call near the
    /// sun while below 15. Once it reaches 0, Update waits waitingTime_Destroy seconds before
    /// exploding.
    /// </summary>
    public float fuelForRocket;
    private float timer_Destroy;
    private float waitingTime_Destroy;

    public Rect rect_EdgeImage;
    public Texture image_TransportRocket;
    public Texture image_TransportHuman;
    public Texture image_TransportRations;
    public Texture image_TransportMinerals;
    public Texture image_TransportEnergyDrum;
    public Texture image_TransportSpaceMarine;

    /// <summary>
    /// Only one of these is nonzero after Start, unless no transport flag is set, in which case all
    /// stay 0 and the label reads "Empty!".
    /// </summary>
    private float humanPlus;
    private float rationsPlus;
    private float mineralsPlus;
    private float energydrumPlus;
    private float spacemarinePlus;
    /// <summary>
    /// Degrees turned per call near Venus, fixed for each rocket at between 0.8 and 1.5.
    /// </summary>
    private float angleRandom;

    /// <summary>
    /// For the first wait_Init seconds after spawn, Update holds the rocket at speed 3 with the
    /// booster hidden.
    /// </summary>
    private float timer_Init;
    private int signal_EnterOneTime = 1;
    private float wait_Init = 1.5f;
    /// <summary>
    /// Screen position in pixels with y measured from the bottom. OnGUI recomputes it, then may
    /// clamp it to an edge.
    /// </summary>
    public Vector3 pos_Rocket;
    public Texture image_CrosshairGreen;
    private Rect rect_CrosshairImage;

    // Use this for initialization
    void Start () {
        // Initial speed along the nose; Update overwrites it each frame.
        m_rigidbody = GetComponent<Rigidbody>();
        m_rigidbody.velocity = transform.up * 5f;
        // Each name must exist in the scene, or GetComponent is called on null and Start throws.
        sun = GameObject.Find("Sun_GR").GetComponent<Transform>();
        mercury = GameObject.Find("Mercury_GR").GetComponent<Transform>();
        venus = GameObject.Find("Venus_GR").GetComponent<Transform>();
        earth = GameObject.Find("Earth_GR").GetComponent<Transform>();
        moon = GameObject.Find("Moon_GR").GetComponent<Transform>();
        mars = GameObject.Find("Mars_GR").GetComponent<Transform>();
        neptune = GameObject.Find("Neptune_GR").GetComponent<Transform>();
        earth2 = GameObject.Find("Earth_GR").GetComponent<Ctrl_Earth_GR>();
        moon2 = GameObject.Find("Moon_GR").GetComponent<Ctrl_Moon_GR>();
        venus2 = GameObject.Find("Venus_GR").GetComponent<Ctrl_Venus_GR>();
        mars2 = GameObject.Find("Mars_GR").GetComponent<Ctrl_Mars_GR>();
        mercury2 = GameObject.Find("Mercury_GR").GetComponent<Ctrl_Mercury_GR>();
        missionManager = GameObject.Find("MissionManager_GR").GetComponent<MissionManager_GR>();
        spaceCenter = GameObject.Find("SpaceCenter_GR").GetComponent<Ctrl_SpaceCenter_GR>();
        explosionSoundSource = gameObject.AddComponent<AudioSource>();
        explosionSoundSource.clip = explosionSoundClip;
        explosionSoundSource.volume = 1;
        signal_ObjectDestroyed = 0;
        angleRandom = Random.Range(0.8f, 1.5f);
        rocketForce = 2f;
        fuelForRocket = 90f;
        timer_Destroy = 0f;
        waitingTime_Destroy = 5f;
        booster.SetActive(false);
        burningEffect.SetActive(false);

        // With int arguments, Random.Range returns 10 through 19, because the upper bound is
        // exclusive. The blocks run in order and each one zeroes the others, so if several flags
        // are 1 the last matching block wins; space marines are always exactly 1.
        if (spaceCenter.signal_TransportHumanSelected == 1) {
            humanPlus = Random.Range(10, 20);
            rationsPlus = 0f;
            mineralsPlus = 0f;
            energydrumPlus = 0f;
            spacemarinePlus = 0f;
        }

        if (spaceCenter.signal_TransportRationsSelected == 1) {
            humanPlus = 0f;
            rationsPlus = Random.Range(10, 20);
            mineralsPlus = 0f;
            energydrumPlus = 0f;
            spacemarinePlus = 0f;
        }

        if (spaceCenter.signal_TransportMineralsSelected == 1) {
            humanPlus = 0f;
            rationsPlus = 0f;
            mineralsPlus = Random.Range(10, 20);
            energydrumPlus = 0f;
            spacemarinePlus = 0f;
        }

        if (spaceCenter.signal_TransportEnergyDrumSelected == 1) {
            humanPlus = 0f;
            rationsPlus = 0f;
            mineralsPlus = 0f;
            energydrumPlus = Random.Range(10, 20);
            spacemarinePlus = 0f;
        }

        if (spaceCenter.signal_TransportSpaceMarineSelected == 1) {
            humanPlus = 0f;
            rationsPlus = 0f;
            mineralsPlus = 0f;
            energydrumPlus = 0f;
            spacemarinePlus = 1;
        }
    }

    void OnGUI () {
        // GUI coordinates run from the top of the screen, which is why the drawing calls below use
        // Screen.height - pos_Rocket.y.
        pos_Rocket = Camera.main.WorldToScreenPoint(transform.position);
        string s = string.Empty;

        // When more than one amount is nonzero, the last matching check sets the text.
        if (humanPlus != 0f) {
            s = "Scientists/Engineers";
        }

        if (rationsPlus != 0f) {
            s = "Rations";
        }

        if (mineralsPlus != 0f) {
            s = "Minerals";
        }

        if (energydrumPlus != 0f) {
            s = "Energy Drums";
        }

        if (spacemarinePlus != 0f) {
            s = "Space Marines";
        }

        if (humanPlus + rationsPlus + mineralsPlus + energydrumPlus + spacemarinePlus == 0f) {
            s = "Empty!";
        }

        GUIStyle textFont = new GUIStyle();
        textFont.richText = true;
        // Integer division; at a height of 1080 the font is 18 px.
        textFont.fontSize = Screen.height / 60;
        textFont.fontStyle = FontStyle.Bold;
        textFont.normal.textColor = Color.white;

        // Draw at its position
        if (signal_ObjectDestroyed == 0 && missionManager.missionEnded == 0) {
            GUI.Label(new Rect(pos_Rocket.x, Screen.height - pos_Rocket.y, Screen.height / 15, Screen.height / 15), s, textFont);
        }

        // Select cargo to use
        if (humanPlus > 0f) {
            image_TransportRocket = image_TransportHuman;
        }
        if (rationsPlus > 0f) {
            image_TransportRocket = image_TransportRations;
        }
        if (mineralsPlus > 0f) {
            image_TransportRocket = image_TransportMinerals;
        }
        if (energydrumPlus > 0f) {
            image_TransportRocket = image_TransportEnergyDrum;
        }
        if (spacemarinePlus > 0f) {
            image_TransportRocket = image_TransportSpaceMarine;
        }

        if (signal_ObjectDestroyed == 0 && missionManager.missionEnded == 0 && spaceCenter.colonyWarOn == 0) {
            
            // The right and bottom margins are Screen.height / 20 (54 px at 1080), so the edge
            // icon of that size stays fully on screen.
            if (pos_Rocket.x < 0f || pos_Rocket.x > Screen.width - Screen.height / 20 || pos_Rocket.y < Screen.height / 20 || pos_Rocket.y > Screen.height) {
                
                // Projects the line from the screen centre to the rocket onto the left edge. At
                // 1920x1080 with the rocket at (-960, 1080): the slope is 540 / -1920 = -0.28125,
                // which times -960 gives 270; adding 540 and 54 gives y = 864.
                if (pos_Rocket.x < 0f) {
                    pos_Rocket.x = 0f;
                    pos_Rocket.y = (Camera.main.WorldToScreenPoint(transform.position).y - Screen.height / 2) / (Camera.main.WorldToScreenPoint(transform.position).x - Screen.width / 2) * -(Screen.width / 2) + Screen.height / 2 + Screen.height / 20;
                }
                if (pos_Rocket.x > Screen.width - Screen.height / 20) {
                    pos_Rocket.x = Screen.width - Screen.height / 20;
                    pos_Rocket.y = (Camera.main.WorldToScreenPoint(transform.position).y - Screen.height / 2) / (Camera.main.WorldToScreenPoint(transform.position).x - Screen.width / 2) * (Screen.width - Screen.width / 2) + Screen.height / 2 + Screen.height / 20;
                }
                // These checks run in sequence, so a later edge can overwrite a position set by an
                // earlier one. Only the top-edge case below clamps x back into range afterwards.
                if (pos_Rocket.y < Screen.height / 20) {
                    pos_Rocket.y = Screen.height / 20;
                    pos_Rocket.x = (Camera.main.WorldToScreenPoint(transform.position).x - Screen.width / 2) / (Camera.main.WorldToScreenPoint(transform.position).y - Screen.height / 2) * (Screen.height / 20 - Screen.height / 2) + Screen.width / 2 - Screen.height / 20;
                }
                // A y above Screen.height is past the top of the screen, because screen
                // coordinates count upward from the bottom.
                if (pos_Rocket.y > Screen.height) {
                    pos_Rocket.y = Screen.height;
                    pos_Rocket.x = (Camera.main.WorldToScreenPoint(transform.position).x - Screen.width / 2) / (Camera.main.WorldToScreenPoint(transform.position).y - Screen.height / 2) * (Screen.height - Screen.height / 2) + Screen.width / 2 - Screen.height / 20;
                    if (pos_Rocket.x < 0f) { pos_Rocket.x = 0f; }
                    if (pos_Rocket.x > Screen.width - Screen.height / 20) { pos_Rocket.x = Screen.width - Screen.height / 20; }
                }

                rect_EdgeImage = new Rect(pos_Rocket.x, Screen.height - pos_Rocket.y, Screen.height / 20, Screen.height / 20);
                // The edge icon disappears once the fuel is spent, while the rocket is still
                // counting down to its explosion.
                if (fuelForRocket > 0.1f) {
                    // Show cargo
                    GUI.DrawTexture(rect_EdgeImage, image_TransportRocket);
                }

            } else {
                // The crosshair is Screen.height / 25 wide and is offset by half that
                // (Screen.height / 50) on each axis, so it is centred on the rocket.
                rect_CrosshairImage = new Rect(pos_Rocket.x - Screen.height / 50, Screen.height - pos_Rocket.y - Screen.height / 50, Screen.height / 25, Screen.height / 25);
                GUI.DrawTexture(rect_CrosshairImage, image_CrosshairGreen);
            }
        }
    }
    
    /// <summary>
    /// Unity keeps the object alive for deathTime seconds. During that delay Update sees the flag,
    /// parks the rocket at z = 2000 and skips the range and fuel checks.
    /// </summary>
    public void ExplosionAndDestroy (float deathTime) {
        explosionSoundSource.Play();
        Instantiate(explosion, transform.position, transform.rotation);
        signal_ObjectDestroyed = 1;
        Destroy(gameObject, deathTime);
    }
    
    /// <summary>
    /// Removes the rocket at once and leaves signal_ObjectDestroyed at 0. Callers do any crediting
    /// themselves before calling it.
    /// </summary>
    public void DestroyBySucess () {
        Instantiate(orbitSucess, transform.position, transform.rotation);
        Destroy(gameObject);
    }

    /// <summary>
    /// rocketRT.position equals transform.position here, because Update copies it just before these
    /// calls. The pull vector has length d, so dividing by d squared gives a magnitude of 180 / d;
    /// at d = 10 that is 18.
    /// </summary>
    public void GravitySun () {
        if (Vector3.Distance(rocketRT.position, sun.position) < 12.4f) {
            m_rigidbody.AddForce((sun.position - transform.position) * 180f / (Vector3.Distance(rocketRT.position, sun.position) * Vector3.Distance(rocketRT.position, sun.position)));
            burningEffect.SetActive(true);
            if (fuelForRocket < 15f) {
                fuelForRocket += 0.5f;
            }
            // Inside 5.4 an extra 50 / d is added on top of the outer pull.
            if (Vector3.Distance(rocketRT.position, sun.position) < 5.4f) {
                m_rigidbody.AddForce((sun.position - transform.position) * 50f / (Vector3.Distance(rocketRT.position, sun.position) * Vector3.Distance(rocketRT.position, sun.position)));
            }
            if (Vector3.Distance(sun.position, pointLeft.position) > Vector3.Distance(sun.position, pointRight.position)) {
                fuelForRocket -= 0.01f;
                transform.Rotate(0, 0, 2.1f);
            }
            if (Vector3.Distance(sun.position, pointLeft.position) < Vector3.Distance(sun.position, pointRight.position)) {
                fuelForRocket -= 0.01f;
                transform.Rotate(0, 0, -2.1f);
            }
        } else {
            burningEffect.SetActive(false);
        }

        // This check sits outside the 12.4 block but can only be reached after it, since 4.2 is
        // inside that range.
        if (Vector3.Distance(rocketRT.position, sun.position) <= 4.2f) {
            ExplosionAndDestroy(2.0f);
        }
    }

    /// <summary>
    /// Pull of 50 / d within 8.4. Arrival inside 0.25 only shows the success effect and changes no
    /// planet values.
    /// </summary>
    public void GravityMercury () {
        if (Vector3.Distance(rocketRT.position, mercury.position) < 8.4f) {
            m_rigidbody.AddForce((mercury.position - transform.position) * 50f / (Vector3.Distance(rocketRT.position, mercury.position) * Vector3.Distance(rocketRT.position, mercury.position)));
        }

        if (Vector3.Distance(rocketRT.position, mercury.position) <= 0.25f) {
            DestroyBySucess();
        }
    }

    /// <summary>
    /// The pull applies only within 5, but the steering below runs at every distance and costs fuel
    /// each call whenever the two points are unequally far from Venus.
    /// </summary>
    public void GravityVenus () {
        if (Vector3.Distance(rocketRT.position, venus.position) < 5f) {
            m_rigidbody.AddForce((venus.position - transform.position) * 150f / (Vector3.Distance(rocketRT.position, venus.position) * Vector3.Distance(rocketRT.position, venus.position)));
        }

        if (Vector3.Distance(venus.position, pointLeft.position) > Vector3.Distance(venus.position, pointRight.position)) {
            fuelForRocket -= 0.01f;
            transform.Rotate(0, 0, -angleRandom);
        }
        if (Vector3.Distance(venus.position, pointLeft.position) < Vector3.Distance(venus.position, pointRight.position)) {
            fuelForRocket -= 0.01f;
            transform.Rotate(0, 0, angleRandom);
        }

        // On arrival the cargo is added to Venus. The int casts drop nothing because the amounts
        // were whole numbers.
        if (Vector3.Distance(rocketRT.position, venus.position) <= 0.35f) {

            if (humanPlus > 0f) {
                venus2.signal_HumanLandOnVEN = 1;
            }

            venus2.signal_BeColony = 1;
            venus2.humanPlus += (int)humanPlus;
            venus2.rationsPlus += (int)rationsPlus;
            venus2.mineralsPlus += (int)mineralsPlus;
            venus2.energydrumPlus += (int)energydrumPlus;
            venus2.sizeOfDispatchedArmy += (int)spacemarinePlus;
            // Random.Range(1, 6) yields 1 to 5, so each stat gains 0.1 to 0.5; military power uses
            // 3 to 7 and gains 0.3 to 0.7.
            venus2.population_VEN += 0.1f * Random.Range(1, 6);
            venus2.ecoPower_VEN += 0.1f * Random.Range(1, 6);
            venus2.sciTech_VEN += 0.1f * Random.Range(1, 6);
            venus2.milPower_VEN += 0.1f * Random.Range(3, 8);

            // The cap is checked before adding, so intimacy can pass 100; for example, 90 + 29
            // gives 119.
            if (venus2.intimacy_VEN < 100f) {
                venus2.intimacy_VEN += Random.Range(25, 30);
            }

            venus2.countVisit++;
            DestroyBySucess();
        }
    }

    /// <summary>
    /// Within 8.4 the rocket gets a 3 / d pull plus a fixed push of 5 along its nose.
    /// </summary>
    public void GravityEarth () {
        if (Vector3.Distance(rocketRT.position, earth.position) < 8.4f) {
            m_rigidbody.AddForce((earth.position - transform.position) * 3f / (Vector3.Distance(rocketRT.position, earth.position) * Vector3.Distance(rocketRT.position, earth.position)));
            m_rigidbody.AddForce(transform.up * 5f);
        }

        if (Vector3.Distance(rocketRT.position, earth.position) <= 0.4f) {
            // The craft lingers 0.1 s after arrival and can pass this check on several frames. The
            // flag shows the success effect and counts it back into numTransporter only once.
            if (signal_EnterOneTime == 1) {
                Instantiate(orbitSucess, transform.position, transform.rotation);
                spaceCenter.numTransporter++;
                signal_EnterOneTime = 0;
            }
            Destroy(gameObject, 0.1f);
        }
    }

    /// <summary>
    /// Pull of 80 / d within 6, with success inside 0.5.
    /// </summary>
    public void GravityMoon () {
        if (Vector3.Distance(rocketRT.position, moon.position) < 6f) {
            m_rigidbody.AddForce((moon.position - transform.position) * 80f / (Vector3.Distance(rocketRT.position, moon.position) * Vector3.Distance(rocketRT.position, moon.position)));
        }

        if (Vector3.Distance(rocketRT.position, moon.position) <= 0.5f) {
            DestroyBySucess();
        }
    }

    /// <summary>
    /// Pull of 150 / d within 8.54, with success inside 0.38.
    /// </summary>
    public void GravityMars () {
        if (Vector3.Distance(rocketRT.position, mars.position) < 8.54f) {
            m_rigidbody.AddForce((mars.position - transform.position) * 150f / (Vector3.Distance(rocketRT.position, mars.position) * Vector3.Distance(rocketRT.position, mars.position)));
        }

        if (Vector3.Distance(rocketRT.position, mars.position) <= 0.38f) {
            DestroyBySucess();
        }
    }
    
    /// <summary>
    /// Asteroids, mines, aliens and enemies always destroy the rocket and add 5 to Earth's
    /// numSDF_EAR. A planet's army destroys it only while that planet's rebel flag is 1.
    /// </summary>
    void OnTriggerEnter (Collider other) {
        if (other.gameObject.tag == "Asteroid" || other.gameObject.tag == "SpaceMine" || other.gameObject.tag == "Alien" || other.gameObject.tag == "Enemy") {
            earth2.numSDF_EAR += 5f;
            ExplosionAndDestroy(2.0f);
        }

        if (moon2.signal_IsRebel == 1 && other.gameObject.tag == "MoonArmy") {
            ExplosionAndDestroy(2.0f);
        }

        if (venus2.signal_IsRebel == 1 && other.gameObject.tag == "VenusArmy") {
            ExplosionAndDestroy(2.0f);
        }

        if (mars2.signal_IsRebel == 1 && other.gameObject.tag == "MarsArmy") {
            ExplosionAndDestroy(2.0f);
        }

        if (mercury2.signal_IsRebel == 1 && other.gameObject.tag == "MercuryArmy") {
            ExplosionAndDestroy(2.0f);
        }

    }

    /// <summary>
    /// Velocity is set directly every frame, so the speed along the nose is fixed at 3 during the
    /// first 1.5 s and at 5 afterwards.
    /// </summary>
    void Update () {
        timer_Init += Time.deltaTime;
        if (timer_Init < wait_Init) {
            m_rigidbody.velocity = transform.up * 3f;
            booster.SetActive(false);
        } else {
            m_rigidbody.velocity = transform.up * 5f;
            booster.SetActive(true);
        }

        // rocketRT must follow the rocket before the per-body calls, since every distance test
        // below measures from it.
        rocketRT.position = transform.position;
        // The limit scales with Neptune's current distance from the sun; with Neptune at 30 units,
        // the rocket explodes at 39.
        if (signal_ObjectDestroyed == 0 && Vector3.Distance(rocketRT.position, sun.position) >= Vector3.Distance(neptune.position, sun.position) * 1.3f) {
            ExplosionAndDestroy(2.0f);
        }

        Vector3 v3 = transform.position;
        // Keeps the rocket, which is still alive until Destroy completes, parked at z = 2000 each
        // frame after an explosion starts.
        if (signal_ObjectDestroyed == 1) {
            v3.z = 2000f;
            transform.position = v3;
        }

        if (signal_ObjectDestroyed == 0) {
            v3.z = -0.05f;
        }

        // Once fuel is spent, the rocket keeps flying for 5 more seconds, then explodes with a 1 s
        // delay.
        if (signal_ObjectDestroyed == 0 && fuelForRocket <= 0f) {
            timer_Destroy += Time.deltaTime;
            if (timer_Destroy > waitingTime_Destroy) {
                ExplosionAndDestroy(1.0f);
                timer_Destroy = 0f;
            }
        }

        Quaternion rot = transform.rotation;
        if (Mathf.Abs(rot.x) != 0f || Mathf.Abs(rot.y) != 0f) {
            v3.z = -0.05f;
        }

        // Every method runs each frame even after an earlier one has started destruction, because
        // Unity removes the object only after the frame's updates; a Venus delivery can therefore
        // still happen in that same frame.
        GravitySun();
        GravityMercury();
        GravityVenus();
        GravityEarth();
        GravityMoon();
        GravityMars();
    }
}
