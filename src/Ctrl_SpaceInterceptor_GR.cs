/*
 * Flies one interceptor: it cruises along its up axis, stays near a fleet or battleship leader,
 * fires at hostile objects its forward raycasts hit, and steers back to Earth once fuel is low or
 * the leader is gone. Start finds the scene objects by name and picks which leader group to follow
 * from the space center's flags. Update then runs a fixed sequence each frame: set speed, check
 * hit points, steer home or toward the leader, look for targets, advance timers and formation
 * state, apply the booster, and finally check the sun and Earth. ExplosionAndDestroy is a guarded
 * path that plays the explosion only once. signal_ObjectDestroyed, set there or on Earth re-entry,
 * hides the crosshair and moves the dying object away.
 */
using UnityEngine;
using UnityEngine.UI;

public class Ctrl_SpaceInterceptor_GR : MonoBehaviour {

    /// <summary>
    /// Update assigns this body's velocity every frame, so a force added with AddForce changes the
    /// motion only until the next Update overwrites the velocity.
    /// </summary>
    private Rigidbody m_rigidbody;
    /// <summary>
    /// Every distance check measures from this transform; Update copies this object's position into
    /// it before the sun and Earth checks run.
    /// </summary>
    public Transform rocketRT;

    public GameObject explosion;
    public GameObject boosterL;
    public GameObject boosterM;
    public GameObject boosterR;
    public GameObject burningEffect;
    public GameObject raserGun;
    public GameObject reentryIntoEarth;

    /// <summary>
    /// L and R serve as extra raycast origins in TargetAttack; every shot spawns at M, whichever
    /// ray found the target.
    /// </summary>
    public Transform pointRaserGunL;
    public Transform pointRaserGunM;
    public Transform pointRaserGunR;

    /// <summary>
    /// Steering probes: the interceptor turns toward whichever probe is closer to its goal, and
    /// does not turn when both are equally far.
    /// </summary>
    public Transform pointLeft;
    public Transform pointRight;
    /// <summary>
    /// Goals for leader following; StatusUpdater also matches their rotation once the interceptor
    /// is close.
    /// </summary>
    public Transform formationLeader;
    public Transform armadaLeader;

    /// <summary>
    /// These hold the NumInterceptor_GR and NumBattleship_GR components whose signal_ExistLeader
    /// decides whether a leader is still followed.
    /// </summary>
    public GameObject formationInfo;
    public GameObject armadaInfo;

    private NumInterceptor_GR numInterceptor;
    private NumBattleship_GR numBattleship;

    private float distanceToFormationLeader;
    private float distanceToArmadaLeader;

    private Transform sun;
    private Transform mercury;
    private Transform venus;
    private Transform earth;
    private Transform moon;
    private Transform mars;
    private Transform jupiter;
    private Transform saturn;
    private Transform uranus;
    private Transform neptune;

    private Ctrl_Earth_GR earth2;
    private Ctrl_Moon_GR moon2;
    private Ctrl_Venus_GR venus2;
    private Ctrl_Mars_GR mars2;
    private Ctrl_Mercury_GR mercury2;

    public AudioClip explosionSoundClip;

    private AudioSource explosionSoundSource;

    private MissionManager_GR missionManager;
    private Ctrl_SpaceCenter_GR spaceCenter;
    private Ctrl_SpaceFleet_GR spaceFleet;
    private Ctrl_SpaceBattleship_GR spaceBattleship;

    /// <summary>
    /// Becomes 1 when the interceptor starts exploding or re-enters Earth; the object stays alive
    /// until the delay passed to Destroy runs out.
    /// </summary>
    public int signal_ObjectDestroyed;
    public int signal_ObjectActivated;

    /// <summary>
    /// TargetAttack sets this to 1. StatusUpdater clears it about two seconds after it was first
    /// set, because further sightings do not reset the timer. If the target is still in a ray on
    /// the next frame, it is set again.
    /// </summary>
    public int signal_AtBattle;
    /// <summary>
    /// Once this is 1, no code in this class resets it, so the interceptor returns to Earth for the
    /// rest of its life.
    /// </summary>
    public int signal_ReturnToBase;
    public float rocketForce;

    public int signal_EngineOn;
    /// <summary>
    /// Fuel starts at 29 plus the square of the Earth fuel level, so level 2 gives 33. Each
    /// steering turn costs 0.01 while fuel is above 0.1. Each boosted frame costs 0.02. Flying near
    /// the sun refills it up to about 42.
    /// </summary>
    public float fuelForRocket;

    private float timer_Destroy;
    private float waitingTime_Destroy;

    public Texture image_SpaceFleet;

    /// <summary>
    /// Timer and length of the initial launch phase, in seconds.
    /// </summary>
    private float timer_Init;
    private float wait_Init = 3.5f;
    /// <summary>
    /// Gun cooldown: after a shot, signal_GunReady stays 0 until 0.1 seconds have passed.
    /// </summary>
    private float timer_Raser;
    private float wait_Raser = 0.1f;

    /// <summary>
    /// One hit point, so a single hostile trigger contact leads to an explosion on the next Update.
    /// </summary>
    private int hp_Interceptor = 1;

    /// <summary>
    /// One third of the Earth–Moon distance measured at Start; weapon range and all formation
    /// distances scale from this value.
    /// </summary>
    private float distanceEarthToMoon;

    /// <summary>
    /// 0 means no group, 1 the space fleet and 2 the battleship. With 0, GuideToBase,
    /// GuideToFormationLeader and the formation part of StatusUpdater do nothing.
    /// </summary>
    private int affiliation;
    /// <summary>
    /// Guard that lets ExplosionAndDestroy act only on its first call.
    /// </summary>
    private int signal_CallOneTime = 1;

    /// <summary>
    /// Degrees turned per steering frame, chosen once at Start.
    /// </summary>
    private float turnAngle;

    private GUIStyle styleFuel;

    private Vector3 pos_Rocket;
    public Texture image_CrosshairGreen;

    private Rect rect_CrosshairImage;
    private Rect rect_EdgeImage;

    /// <summary>
    /// Hysteresis flag: StatusUpdater sets it beyond one fifth of distanceEarthToMoon and clears it
    /// inside one fifteenth, so the interceptor does not flip between chasing and cruising at a
    /// single distance.
    /// </summary>
    private int signal_ReturnToLeader;
    private float timeBattle;
    private float waitBattle = 2f;

    /// <summary>
    /// 1 while the launch phase is still running.
    /// </summary>
    private int signal_COT_Init = 1;

    private int signal_GunReady = 1;

    // Use this for initialization
    void Start () {
        m_rigidbody = GetComponent<Rigidbody> ();
        // Initial push along the nose; Update sets the velocity again from the first frame on.
        m_rigidbody.velocity = transform.up * 5;

        // Objects are found by exact name. If one is missing, Find returns null and the chained
        // GetComponent call throws here, before the rest of Start runs.
        sun = GameObject.Find ("Sun_GR").GetComponent<Transform> ();
        mercury = GameObject.Find ("Mercury_GR").GetComponent<Transform> ();
        venus = GameObject.Find ("Venus_GR").GetComponent<Transform> ();
        earth = GameObject.Find ("Earth_GR").GetComponent<Transform> ();
        moon = GameObject.Find ("Moon_GR").GetComponent<Transform> ();
        mars = GameObject.Find ("Mars_GR").GetComponent<Transform> ();
        jupiter = GameObject.Find ("Jupiter_GR").GetComponent<Transform> ();
        saturn = GameObject.Find ("Saturn_GR").GetComponent<Transform> ();
        uranus = GameObject.Find ("Uranus_GR").GetComponent<Transform> ();
        neptune = GameObject.Find ("Neptune_GR").GetComponent<Transform> ();

        earth2 = GameObject.Find ("Earth_GR").GetComponent<Ctrl_Earth_GR>();
        moon2 = GameObject.Find ("Moon_GR").GetComponent<Ctrl_Moon_GR>();
        venus2 = GameObject.Find ("Venus_GR").GetComponent<Ctrl_Venus_GR> ();
        mars2 = GameObject.Find ("Mars_GR").GetComponent<Ctrl_Mars_GR> ();
        mercury2 = GameObject.Find ("Mercury_GR").GetComponent<Ctrl_Mercury_GR> ();

        missionManager = GameObject.Find ("MissionManager_GR").GetComponent<MissionManager_GR> ();
        spaceCenter = GameObject.Find ("SpaceCenter_GR").GetComponent<Ctrl_SpaceCenter_GR> ();

        // The explosion sound source is added at runtime, so the prefab needs no AudioSource of
        // its own.
        explosionSoundSource = gameObject.AddComponent<AudioSource>();
        explosionSoundSource.clip = explosionSoundClip;
        explosionSoundSource.volume = 1.0f;

        // If Earth and Moon are 30 units apart at Start, this gives 10. The value is not updated
        // later as the bodies move.
        distanceEarthToMoon = Vector3.Distance(earth.position, moon.position) * 1.0f / 3.0f;
        signal_ObjectDestroyed = 0;
        signal_ObjectActivated = 1;

        signal_AtBattle = 0;
        signal_ReturnToBase = 0;
        rocketForce = 2.0f;
        // Example: a fuel level of 3 gives 29 + 9 = 38 units of fuel.
        fuelForRocket = 29 + earth.GetComponent<Ctrl_Earth_GR>().levelFuelIncreasing * earth.GetComponent<Ctrl_Earth_GR>().levelFuelIncreasing;

        timer_Destroy = 0f;
        waitingTime_Destroy = 5f;

        // Booster flames stay hidden until Update sees the engine button pressed.
        boosterL.SetActive (false);
        boosterM.SetActive (false);
        boosterR.SetActive (false);

        burningEffect.SetActive (false);

        // The battleship flag is checked second, so if both flags are 1 the interceptor joins the
        // battleship.
        if (spaceCenter.signal_SpaceFleetOn == 1)
            affiliation = 1;

        if (spaceCenter.signal_SpaceBattleshipOn == 1)
            affiliation = 2;

        // The leader's controller, used later to copy its velocity, comes from the info
        // component's formationLeader, not from the inspector field of the same name.
        if (affiliation == 1) {
            numInterceptor = formationInfo.gameObject.GetComponent<NumInterceptor_GR> ();
            spaceFleet = numInterceptor.formationLeader.GetComponent<Ctrl_SpaceFleet_GR>();
        }
        if (affiliation == 2) {
            numBattleship = armadaInfo.gameObject.GetComponent<NumBattleship_GR> ();
            spaceBattleship = numBattleship.armadaLeader.GetComponent<Ctrl_SpaceBattleship_GR>();
        }

        // With integer arguments Random.Range excludes the maximum, so every interceptor turns by
        // either 2 or 3 degrees per steering frame.
        turnAngle = Random.Range (2, 4);

        Init_GUI ();
    }

    private void Init_GUI() {
        styleFuel = new GUIStyle ();
        styleFuel.richText = true;
        // Integer division sets the font size relative to the screen: a 1080-pixel-high screen
        // gives size 18.
        styleFuel.fontSize = Screen.height / 60;
        styleFuel.fontStyle = FontStyle.BoldAndItalic;
        styleFuel.normal.textColor = Color.white;
    }

    void OnGUI() {
        // WorldToScreenPoint measures y from the bottom of the screen, while GUI rects measure
        // from the top; the rect below flips this with Screen.height - y.
        pos_Rocket = Camera.main.WorldToScreenPoint (transform.position);
        if (signal_ObjectDestroyed == 0 && missionManager.missionEnded == 0 && spaceCenter.colonyWarOn == 0) {
            // Keeps a horizontal margin of Screen.height/20 pixels on both sides (54 px at 1080
            // high). Only the upper y bound is checked.
            if (pos_Rocket.x >= 0 && pos_Rocket.x <= Screen.width - Screen.height / 20 && pos_Rocket.x >= Screen.height / 20 && pos_Rocket.y <= Screen.height) {
                // The crosshair is a square Screen.height/25 pixels wide, moved back by
                // Screen.height/50 so it sits roughly centered on the ship. At 1080 high that is a
                // 43 px square with a 21 px offset.
                rect_CrosshairImage = new Rect (pos_Rocket.x - Screen.height / 50, Screen.height - pos_Rocket.y - Screen.height / 50, Screen.height / 25, Screen.height / 25);
                GUI.DrawTexture (rect_CrosshairImage, image_CrosshairGreen, ScaleMode.StretchToFill, true);
            }
        }
    }

    public void ExplosionAndDestroy(float deathTime) {
        // Several checks can call this in the same frame or in later frames. The flag makes sure
        // the sound, the explosion prefab and the Destroy call happen only once.
        if (signal_CallOneTime == 1) {
            explosionSoundSource.Play ();
            Instantiate (explosion, transform.position, transform.rotation);
            signal_ObjectDestroyed = 1;
            // During deathTime Update keeps running with signal_ObjectDestroyed set to 1, which
            // keeps the ship moved away along z.
            Destroy (gameObject, deathTime);
            signal_CallOneTime = 0;
        }
    }

    public void GravitySun() {
        // The sun applies no pull. Within 26 units it shows the burning effect and adds 0.5 fuel
        // per call while fuel is below 42, so fuel can end slightly above 42, for example 41.9
        // becomes 42.4.
        if (Vector3.Distance (rocketRT.position, sun.position) < 26f) {
            burningEffect.SetActive (true);
            if (fuelForRocket < 42)
                fuelForRocket += 0.5f;
        }
        else {
            burningEffect.SetActive (false);
        }
        // At 12 units or less the interceptor explodes, so refuelling is only possible in the band
        // between 12 and 26 units from the sun.
        if (Vector3.Distance (rocketRT.position, sun.position) <= 12f) {
            ExplosionAndDestroy (2);
        }
    }

    public void GravityMercury() {
        if (Vector3.Distance (rocketRT.position, mercury.position) < 16f) {
            // The offset vector is not normalized, so its length d divided by d² makes the pull
            // 20/d. At d = 4 that is a force of 5, and it grows as the ship gets closer.
            m_rigidbody.AddForce ((mercury.position - transform.position) * 20f / (Vector3.Distance (rocketRT.position, mercury.position) * Vector3.Distance (rocketRT.position, mercury.position)));

        }
        if (Vector3.Distance (rocketRT.position, mercury.position) <= 2f) {
            ExplosionAndDestroy (2);
        }
    }

    /// <summary>
    /// Same pull as for Mercury with a different strength and range: 120/d within 18 units,
    /// explosion at 2 or less.
    /// </summary>
    public void GravityVenus() {
        if (Vector3.Distance (rocketRT.position, venus.position) < 18f) {
            m_rigidbody.AddForce ((venus.position - transform.position) * 120f / (Vector3.Distance (rocketRT.position, venus.position) * Vector3.Distance (rocketRT.position, venus.position)));
        }
        if (Vector3.Distance (rocketRT.position, venus.position) <= 2f) {
            ExplosionAndDestroy (2);
        }
    }

    public void GravityEarth() {
        if (Vector3.Distance (rocketRT.position, earth.position) < 16.5f) {
            // Pull of 80/d within 16.5 units. Earth has no crash radius: only a returning
            // interceptor is removed there.
            m_rigidbody.AddForce ((earth.position - transform.position) * 80f / (Vector3.Distance (rocketRT.position, earth.position) * Vector3.Distance (rocketRT.position, earth.position)));
        }
        // Re-entry skips ExplosionAndDestroy, so it plays no sound and the one-time guard stays
        // unset. The ship is removed after 0.1 seconds, and signal_ObjectDestroyed still hides its
        // crosshair.
        if (Vector3.Distance (rocketRT.position, earth.position) <= 2.4f && signal_ReturnToBase == 1) {
            Instantiate (reentryIntoEarth, transform.position, transform.rotation);
            signal_ObjectDestroyed = 1;
            Destroy (gameObject, 0.1f);
        }
    }

    /// <summary>
    /// The remaining bodies follow the same pattern, each with its own strength k (pull k/d), range
    /// and crash radius.
    /// </summary>
    public void GravityMoon() {
        if (Vector3.Distance (rocketRT.position, moon.position) < 15f) {
            m_rigidbody.AddForce ((moon.position - transform.position) * 80f / (Vector3.Distance (rocketRT.position, moon.position) * Vector3.Distance (rocketRT.position, moon.position)));
        }
        if (Vector3.Distance (rocketRT.position, moon.position) <= 1f) {
            ExplosionAndDestroy (2);
        }
    }

    public void GravityMars() {
        if (Vector3.Distance (rocketRT.position, mars.position) < 15f) {
            m_rigidbody.AddForce ((mars.position - transform.position) * 120f / (Vector3.Distance (rocketRT.position, mars.position) * Vector3.Distance (rocketRT.position, mars.position)));
        }
        if (Vector3.Distance (rocketRT.position, mars.position) <= 1f) {
            ExplosionAndDestroy (2);
        }
    }

    public void GravityJupiter() {
        if (Vector3.Distance (rocketRT.position, jupiter.position) < 15.4f) {
            m_rigidbody.AddForce ((jupiter.position - transform.position) * 150f / (Vector3.Distance (rocketRT.position, jupiter.position) * Vector3.Distance (rocketRT.position, jupiter.position)));
        }
        if (Vector3.Distance (rocketRT.position, jupiter.position) <= 4.5f) {
            ExplosionAndDestroy (2);
        }
    }

    public void GravitySaturn() {
        if (Vector3.Distance (rocketRT.position, saturn.position) < 15.4f) {
            m_rigidbody.AddForce ((saturn.position - transform.position) * 110f / (Vector3.Distance (rocketRT.position, saturn.position) * Vector3.Distance (rocketRT.position, saturn.position)));
        }
        if (Vector3.Distance (rocketRT.position, saturn.position) <= 6f) {
            ExplosionAndDestroy (2);
        }
    }

    public void GravityUranus() {
        if (Vector3.Distance (rocketRT.position, uranus.position) < 10.4f) {
            m_rigidbody.AddForce ((uranus.position - transform.position) * 80f / (Vector3.Distance (rocketRT.position, uranus.position) * Vector3.Distance (rocketRT.position, uranus.position)));
        }
        if (Vector3.Distance (rocketRT.position, uranus.position) <= 2f) {
            ExplosionAndDestroy (2);
        }
    }
    public void GravityNeptune() {
        if (Vector3.Distance (rocketRT.position, neptune.position) < 10.4f) {
            m_rigidbody.AddForce ((neptune.position - transform.position) * 75f / (Vector3.Distance (rocketRT.position, neptune.position) * Vector3.Distance (rocketRT.position, neptune.position)));
        }
        if (Vector3.Distance (rocketRT.position, neptune.position) <= 2f) {
            ExplosionAndDestroy (2);
        }
    }

    void OnTriggerEnter(Collider other) {
        // An asteroid contact adds 10 to earth2.numSDF_EAR and explodes the interceptor at once,
        // whatever its hit points.
        if (other.gameObject.tag == "Asteroid") {
            earth2.numSDF_EAR += 10;
            ExplosionAndDestroy (2f);
        }
        // The other hostile tags only lower hit points; Update turns that into an explosion on its
        // next run.
        if (other.gameObject.tag == "Alien" || other.gameObject.tag == "Enemy" || other.gameObject.tag == "SpaceMine") {
            hp_Interceptor--;
        }
        // Contact with a body's army counts as a hit only while that body's signal_IsRebel is 1.
        if (moon2.signal_IsRebel == 1) {
            if (other.gameObject.tag == "MoonArmy") {
                hp_Interceptor--;
            }
        }
        if (venus2.signal_IsRebel == 1) {
            if (other.gameObject.tag == "VenusArmy") {
                hp_Interceptor--;
            }
        }
        if (mars2.signal_IsRebel == 1) {
            if (other.gameObject.tag == "MarsArmy") {
                hp_Interceptor--;
            }
        }
        if (mercury2.signal_IsRebel == 1) {
            if (other.gameObject.tag == "MercuryArmy") {
                hp_Interceptor--;
            }
        }
    }

    public void GuideToBase() {
        if (affiliation == 1) {
            // When the leader is gone the interceptor switches to returning home, and this is
            // never undone.
            if (numInterceptor.signal_ExistLeader == 0) {
                signal_ReturnToBase = 1;
            }

            if (signal_ReturnToBase == 1) {
                // Example: if pointLeft is 5.2 from Earth and pointRight is 5.0, the ship turns by
                // -turnAngle about z, toward the closer right probe. Each frame repeats the
                // comparison until the nose points at Earth.
                if (Vector3.Distance (pointLeft.position, earth.position) > Vector3.Distance (pointRight.position, earth.position)) {
                    if (fuelForRocket > 0.1f)
                        fuelForRocket -= 0.01f;
                    transform.Rotate (0, 0, -turnAngle);
                }
                if (Vector3.Distance (pointLeft.position, earth.position) < Vector3.Distance (pointRight.position, earth.position)) {
                    if (fuelForRocket > 0.1f)
                        fuelForRocket -= 0.01f;
                    transform.Rotate (0, 0, turnAngle);
                }
            }
        }
        if (affiliation == 2) {
            // Same homing as the fleet branch, except the leader check reads the battleship
            // group's signal_ExistLeader.
            if (numBattleship.signal_ExistLeader == 0) {
                signal_ReturnToBase = 1;
            }

            if (signal_ReturnToBase == 1) {
                if (Vector3.Distance (pointLeft.position, earth.position) > Vector3.Distance (pointRight.position, earth.position)) {
                    if (fuelForRocket > 0.1f)
                        fuelForRocket -= 0.01f;
                    transform.Rotate (0, 0, -turnAngle);
                }
                if (Vector3.Distance (pointLeft.position, earth.position) < Vector3.Distance (pointRight.position, earth.position)) {
                    if (fuelForRocket > 0.1f)
                        fuelForRocket -= 0.01f;
                    transform.Rotate (0, 0, turnAngle);
                }
            }
        }
    }

    public void GuideToFormationLeader() {
        // Chases only when StatusUpdater has set signal_ReturnToLeader, a leader exists and the
        // gap is more than 0.15 × distanceEarthToMoon. With distanceEarthToMoon = 10, the chase
        // starts beyond 2 (the StatusUpdater threshold) and steering stops inside 1.5.
        if (affiliation == 1 && signal_ReturnToLeader == 1 && numInterceptor.signal_ExistLeader == 1 && Vector3.Distance(transform.position, formationLeader.position) > distanceEarthToMoon  * 0.15f) {
            if (Vector3.Distance (pointLeft.position, formationLeader.position) > Vector3.Distance (pointRight.position, formationLeader.position)) {
                if (fuelForRocket > 0.1f)
                    fuelForRocket -= 0.01f;
                transform.Rotate (0, 0, -turnAngle);
            }
            if (Vector3.Distance (pointLeft.position, formationLeader.position) < Vector3.Distance (pointRight.position, formationLeader.position)) {
                if (fuelForRocket > 0.1f)
                    fuelForRocket -= 0.01f;
                transform.Rotate (0, 0, turnAngle);
            }
            // Far from the leader (beyond 5 units in the example) the speed is raised to 9. Update
            // calls this after its own speed assignment, so 9 wins for this frame.
            if (Vector3.Distance (transform.position, formationLeader.position) > distanceEarthToMoon * 0.5f) {
                m_rigidbody.velocity = transform.up * 9;
            }
        }

        // The battleship branch mirrors the fleet branch, using armadaLeader and the battleship
        // group's leader flag.
        if (affiliation == 2 && signal_ReturnToLeader == 1 && numBattleship.signal_ExistLeader == 1 && Vector3.Distance(transform.position, armadaLeader.position) > distanceEarthToMoon  * 0.15f) {
            if (Vector3.Distance (pointLeft.position, armadaLeader.position) > Vector3.Distance (pointRight.position, armadaLeader.position)) {
                if (fuelForRocket > 0.1f)
                    fuelForRocket -= 0.01f;
                transform.Rotate (0, 0, -turnAngle);
            }
            if (Vector3.Distance (pointLeft.position, armadaLeader.position) < Vector3.Distance (pointRight.position, armadaLeader.position)) {
                if (fuelForRocket > 0.1f)
                    fuelForRocket -= 0.01f;
                transform.Rotate (0, 0, turnAngle);
            }
            if (Vector3.Distance (transform.position, armadaLeader.position) > distanceEarthToMoon * 0.5f) {
                m_rigidbody.velocity = transform.up * 9;
            }
        }
    }

    public void TurnToEnemy(Transform enemy) {
        // Turning toward a target happens only while signal_ReturnToBase is 1; in normal flight
        // this method changes nothing, although TargetAttack still fires.
        if (signal_ReturnToBase == 1) {
            if (Vector3.Distance (pointLeft.position, enemy.position) > Vector3.Distance (pointRight.position, enemy.position)) {
                if (fuelForRocket > 0.1f)
                    fuelForRocket -= 0.01f;
                transform.Rotate (0, 0, -turnAngle);
            }
            if (Vector3.Distance (pointLeft.position, enemy.position) < Vector3.Distance (pointRight.position, enemy.position)) {
                if (fuelForRocket > 0.1f)
                    fuelForRocket -= 0.01f;
                transform.Rotate (0, 0, turnAngle);
            }
        }
    }

    private void TargetAttack() {
        RaycastHit target;
        // The three rays (left gun, center, right gun) are tried in order, and the || stops at the
        // first hit, which is the one stored in target. Range is half of distanceEarthToMoon plus
        // 5% of it per fleet upgrade level: 10 and level 2 give 5 + 1 = 6.
        if (Physics.Raycast (pointRaserGunL.position, pointRaserGunL.up, out target, distanceEarthToMoon * 2f / 4f + distanceEarthToMoon * earth.GetComponent<Ctrl_Earth_GR>().levelSpaceFleetUpgrading * 0.05f)
                || Physics.Raycast (transform.position, transform.up, out target, distanceEarthToMoon * 2f / 4f + distanceEarthToMoon * earth.GetComponent<Ctrl_Earth_GR>().levelSpaceFleetUpgrading * 0.05f) 
                || Physics.Raycast (pointRaserGunR.position, pointRaserGunR.up, out target, distanceEarthToMoon * 2f / 4f + distanceEarthToMoon * earth.GetComponent<Ctrl_Earth_GR>().levelSpaceFleetUpgrading * 0.05f)) {
            // These three tags are hostile at all times; a hit marks the interceptor as in battle
            // and fires if the gun is off cooldown.
            if (target.collider.gameObject.tag == "Asteroid" || target.collider.gameObject.tag == "Alien" || target.collider.gameObject.tag == "Enemy") {
                signal_AtBattle = 1;
                TurnToEnemy (target.collider.gameObject.transform);
                if (signal_GunReady == 1) {
                    Instantiate (raserGun, pointRaserGunM.position, pointRaserGunM.rotation);
                    signal_GunReady = 0;
                }
            }
            // Rebel-only targets: a body's army is treated like any enemy, while the body itself
            // is only fired at.
            if (moon2.signal_IsRebel == 1) {
                if (target.collider.gameObject.tag == "MoonArmy") {
                    signal_AtBattle = 1;
                    TurnToEnemy (target.collider.gameObject.transform);
                    if (signal_GunReady == 1) {
                        Instantiate (raserGun, pointRaserGunM.position, pointRaserGunM.rotation);
                        signal_GunReady = 0;
                    }
                }
                if (target.collider.gameObject.tag == "Moon") {
                    // The body is shot only while its milPower_MOO is above -50. This branch sets
                    // no battle state and does not turn the ship.
                    if (moon2.milPower_MOO > -50f) {
                        if (signal_GunReady == 1) {
                            Instantiate (raserGun, pointRaserGunM.position, pointRaserGunM.rotation);
                            signal_GunReady = 0;
                        }
                    }
                }
            }
            // The rebel rule for Venus matches the Moon branch, using milPower_VEN.
            if (venus2.signal_IsRebel == 1) {
                if (target.collider.gameObject.tag == "VenusArmy") {
                    signal_AtBattle = 1;
                    TurnToEnemy (target.collider.gameObject.transform);
                    if (signal_GunReady == 1) {
                        Instantiate (raserGun, pointRaserGunM.position, pointRaserGunM.rotation);
                        signal_GunReady = 0;
                    }
                }
                if (target.collider.gameObject.tag == "Venus") {
                    if (venus2.milPower_VEN > -50f) {
                        if (signal_GunReady == 1) {
                            Instantiate (raserGun, pointRaserGunM.position, pointRaserGunM.rotation);
                            signal_GunReady = 0;
                        }
                    }
                }
            }
            // The rebel rule for Mars matches the Moon branch, using milPower_MAR.
            if (mars2.signal_IsRebel == 1) {
                if (target.collider.gameObject.tag == "MarsArmy") {
                    signal_AtBattle = 1;
                    TurnToEnemy (target.collider.gameObject.transform);
                    if (signal_GunReady == 1) {
                        Instantiate (raserGun, pointRaserGunM.position, pointRaserGunM.rotation);
                        signal_GunReady = 0;
                    }
                }
                if (target.collider.gameObject.tag == "Mars") {
                    if (mars2.milPower_MAR > -50f) {
                        if (signal_GunReady == 1) {
                            Instantiate (raserGun, pointRaserGunM.position, pointRaserGunM.rotation);
                            signal_GunReady = 0;
                        }
                    }
                }
            }
            // The rebel rule for Mercury matches the Moon branch, using milPower_MER.
            if (mercury2.signal_IsRebel == 1) {
                if (target.collider.gameObject.tag == "MercuryArmy") {
                    signal_AtBattle = 1;
                    TurnToEnemy (target.collider.gameObject.transform);
                    if (signal_GunReady == 1) {
                        Instantiate (raserGun, pointRaserGunM.position, pointRaserGunM.rotation);
                        signal_GunReady = 0;
                    }
                }
                if (target.collider.gameObject.tag == "Mercury") {
                    if (mercury2.milPower_MER > -50f) {
                        if (signal_GunReady == 1) {
                            Instantiate (raserGun, pointRaserGunM.position, pointRaserGunM.rotation);
                            signal_GunReady = 0;
                        }
                    }
                }
            }
        }
    }

    private void StatusUpdater() {
        // Battle state lasts waitBattle seconds from when it was set, then clears and resets its
        // timer.
        if (signal_AtBattle == 1) {
            timeBattle += Time.deltaTime;
            if (timeBattle > waitBattle) {
                signal_AtBattle = 0;
                timeBattle = 0f;
            }
        }
        // Gun cooldown: ready again once more than 0.1 s has passed, which allows about one shot
        // every few frames.
        if (signal_GunReady == 0) {
            timer_Raser += Time.deltaTime;
            if (timer_Raser > wait_Raser) {
                signal_GunReady = 1;
                timer_Raser = 0f;
            }
        }

        if (affiliation == 1) {
            // Formation keeping is skipped once the interceptor is returning home, so it no longer
            // copies the leader's velocity.
            if (numInterceptor.signal_ExistLeader == 1 && signal_ReturnToBase == 0) {
                distanceToFormationLeader = Vector3.Distance (transform.position, formationLeader.position);

                if (distanceToFormationLeader > distanceEarthToMoon * 1f / 5f && signal_AtBattle == 0)
                    signal_ReturnToLeader = 1;

                // Within one fifteenth of distanceEarthToMoon and not fighting, the ship eases its
                // rotation toward the leader's. At 60 fps the Lerp factor is about 0.083 per
                // frame. It also copies the leader's velocity, which overrides the speed Update
                // set earlier in the frame.
                if (distanceToFormationLeader < distanceEarthToMoon * 1f / 15f && signal_AtBattle == 0) {
                    signal_ReturnToLeader = 0;
                    transform.rotation = Quaternion.Lerp (transform.rotation, formationLeader.rotation, Time.deltaTime * 5);
                    m_rigidbody.velocity = spaceFleet.m_rigidbody.velocity;
                }
            }
        }
        if (affiliation == 2) {
            if (numBattleship.signal_ExistLeader == 1 && signal_ReturnToBase == 0) {
                distanceToArmadaLeader = Vector3.Distance (transform.position, armadaLeader.position);

                // Same one-fifth chase and one-fifteenth settle thresholds as the fleet branch,
                // measured against armadaLeader.
                if (distanceToArmadaLeader > distanceEarthToMoon * 1f / 5f && signal_AtBattle == 0)
                    signal_ReturnToLeader = 1;

                if (distanceToArmadaLeader < distanceEarthToMoon * 1f / 15f && signal_AtBattle == 0) {
                    signal_ReturnToLeader = 0;
                    transform.rotation = Quaternion.Lerp (transform.rotation, armadaLeader.rotation, Time.deltaTime * 5);
                    m_rigidbody.velocity = spaceBattleship.m_rigidbody.velocity;
                }
            }
        }
    }

    // Update is called once per frame
    void Update () {
        // For the first 3.5 s after spawning the launch speed is set, and then the phase ends for
        // good.
        if (signal_COT_Init == 1) {
            timer_Init += Time.deltaTime;
            if (timer_Init < wait_Init)
                m_rigidbody.velocity = transform.up * 2f;
            else
                signal_COT_Init = 0;
        }

        // Base speed for the frame: 8 in battle, 5 while cruising, 4.8 while returning.
        // GuideToFormationLeader and StatusUpdater can still override it later in this frame.
        if (signal_ReturnToBase == 0) {
            if (signal_AtBattle == 1) {
                m_rigidbody.velocity = transform.up * 8;
            }
            else {
                m_rigidbody.velocity = transform.up * 5;
            }
        }
        else
            m_rigidbody.velocity = transform.up * 4.8f;

        // Acts on hit point losses counted by OnTriggerEnter since the last frame.
        if (hp_Interceptor <= 0)
            ExplosionAndDestroy (2f);

        // GuideToBase runs first, so a return it triggers because the leader vanished already
        // skips the leader chase in this frame.
        GuideToBase ();
        if (signal_ReturnToBase == 0)
            GuideToFormationLeader ();
        TargetAttack ();
        StatusUpdater ();

        // Syncs the measuring transform before the sun and Earth checks at the end of Update.
        rocketRT.position = transform.position;

        // The engine follows the space center's booster button each frame, so every interceptor
        // boosts together.
        signal_EngineOn = spaceCenter.signal_BoosterButtonPressed;

        // Each boosted frame pushes with rocketForce × 10 (20 by default) and burns 0.02 fuel.
        // Because the check only needs fuel above 0, the last burn can take fuel slightly below
        // zero.
        if (signal_EngineOn == 1 && fuelForRocket > 0f) {
            fuelForRocket -= 0.02f;
            m_rigidbody.AddForce (transform.up * rocketForce * 10);
            boosterL.SetActive (true);
            boosterM.SetActive (true);
            boosterR.SetActive (true);
        }
        else{
            boosterL.SetActive (false);
            boosterM.SetActive (false);
            boosterR.SetActive (false);
        }

        // Leaving the system explodes the ship: if Neptune is 100 units from the sun, the limit is
        // 130.
        if (signal_ObjectDestroyed == 0 && Vector3.Distance (rocketRT.position, sun.position) >= Vector3.Distance (neptune.position, sun.position) * 1.3f) {
            ExplosionAndDestroy (2f);
        }

        Vector3 pos = transform.position;

        // While its Destroy delay runs, a destroyed interceptor is moved to z = 2000 every frame.
        if (signal_ObjectDestroyed == 1) {
            pos.z = 2000f;
            transform.position = pos;
        }
        if (signal_ObjectDestroyed == 0) {
            pos.z = -0f;
        }

        if (signal_ObjectDestroyed == 0 && signal_ReturnToBase == 0 && fuelForRocket <= 0) {
            timer_Destroy += Time.deltaTime;
            if (timer_Destroy > waitingTime_Destroy) {
                ExplosionAndDestroy (1);
                timer_Destroy = 0f;
            }
        }
        // Below 8 fuel the interceptor commits to returning to Earth, which lowers its cruise
        // speed to 4.8 and turns its steering toward Earth.
        if (fuelForRocket < 8f)
            signal_ReturnToBase = 1;

        Quaternion rot = transform.rotation;
        if (Mathf.Abs (rot.x) != 0 || Mathf.Abs (rot.y) != 0) {
            pos.z = -0.05f;
        }

        // Only the sun and Earth effects are applied from here, after the movement and steering
        // steps of this frame.
        GravitySun ();
        GravityEarth ();

    }
}
