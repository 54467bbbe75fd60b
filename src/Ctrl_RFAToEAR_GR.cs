/*
 * Flies a rigidbody craft toward the object named Earth_GR at a constant speed and steers it home
 * to its own planet once it has hit Earth five times or the space centre reports no warring
 * planets. Start looks up the planets by name and picks an affiliation and tag from whichever of
 * Moon, Venus, Mars or Mercury the craft spawned near. Each Update then checks hit points, steers,
 * resets velocity, checks the outer boundary and applies the pulls of the Sun, Mercury, Venus,
 * Moon and Mars. OnTriggerEnter lowers hit points or counts Earth hits, and OnGUI draws a marker
 * while the craft is alive. Every death path goes through ExplosionAndDestroy, which sets
 * signal_ObjectDestroyed so that OnGUI and Update treat the craft as dead.
 */
using UnityEngine;

public class Ctrl_RFAToEAR_GR : MonoBehaviour {

    private Rigidbody m_rigidbody;


    public GameObject explosion;
    public GameObject burningEffect;

    /// <summary>
    /// Steering probes: each turn compares a target's distance to these two points and rotates
    /// toward whichever point is nearer the target.
    /// </summary>
    public Transform pointLeft;
    public Transform pointRight;

    private Ctrl_SpaceCenter_GR spaceCenter;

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

    public AudioClip explosionSoundClip;
    private AudioSource explosionSoundSource;
    private MissionManager_GR missionManager;

    /// <summary>
    /// Set to 1 by ExplosionAndDestroy; while it is 1 the marker is hidden and the craft is moved
    /// out of the play plane.
    /// </summary>
    public int signal_ObjectDestroyed;


    private Rect rect_EdgeImage;
    private int signal_ReturnToBase;

    /// <summary>
    /// Stays 0 if Start matches no planet, and then ReturnToBase never turns the craft.
    /// </summary>
    private int affiliation;// 1=Moon, 2=Venus, 3=Mars, 4=Mercury

    /// <summary>
    /// Degrees turned per frame while heading for Earth, fixed once in Start.
    /// </summary>
    private float turningAngle;
    /// <summary>
    /// Counts trigger contacts with Earth-tagged objects; at 5 the craft switches to returning
    /// home.
    /// </summary>
    private int countAttack;

    private int signal_CallOnetime = 1; // 한번만 발동

    /// <summary>
    /// Starts at 1, so one hostile contact is enough to make the next Update destroy the craft.
    /// </summary>
    private int hp_Interceptor;


    /// <summary>
    /// Used as a distance unit when Start decides which planet the craft was launched from.
    /// </summary>
    private float distanceEarthToMoon;
    private GUIStyle styleFuel;
    private Vector3 pos_Rocket;

    public Texture image_RebelInterceptor;
    public Texture image_CrosshairGreen;
    private Rect rect_CrosshairImage;
    // Use this for initialization
    void Start() {
        m_rigidbody = GetComponent<Rigidbody>();

        // Each lookup needs an active object with this exact name, otherwise GameObject.Find
        // returns null and GetComponent throws.
        spaceCenter = GameObject.Find("SpaceCenter_GR").GetComponent<Ctrl_SpaceCenter_GR>();

        sun = GameObject.Find("Sun_GR").GetComponent<Transform>();
        mercury = GameObject.Find("Mercury_GR").GetComponent<Transform>();
        venus = GameObject.Find("Venus_GR").GetComponent<Transform>();
        earth = GameObject.Find("Earth_GR").GetComponent<Transform>();
        moon = GameObject.Find("Moon_GR").GetComponent<Transform>();
        mars = GameObject.Find("Mars_GR").GetComponent<Transform>();
        jupiter = GameObject.Find("Jupiter_GR").GetComponent<Transform>();
        saturn = GameObject.Find("Saturn_GR").GetComponent<Transform>();
        uranus = GameObject.Find("Uranus_GR").GetComponent<Transform>();
        neptune = GameObject.Find("Neptune_GR").GetComponent<Transform>();
        missionManager = GameObject.Find("MissionManager_GR").GetComponent<MissionManager_GR>();

        // Gives the craft its own AudioSource at runtime, so nothing needs to be set up on the
        // prefab.
        explosionSoundSource = this.gameObject.AddComponent<AudioSource>();
        explosionSoundSource.clip = explosionSoundClip;
        explosionSoundSource.volume = 1;

        signal_ObjectDestroyed = 0;

        distanceEarthToMoon = Vector3.Distance(earth.position, moon.position);


        // The int overload of Random.Range excludes its maximum, so this yields 4 to 14, which is
        // 0.4 to 1.4 degrees per frame.
        turningAngle = Random.Range(4, 15) * 0.1f;

        burningEffect.SetActive(false);

        // The four checks run in order and a later match overwrites an earlier one, so a spawn
        // point near both Moon and Mercury ends up as Mercury. The Moon check uses only half the
        // Earth–Moon distance as its radius.
        if (Vector3.Distance(transform.position, moon.position) < distanceEarthToMoon * 0.5f) {
            affiliation = 1;
            this.gameObject.tag = "MoonArmy";
        }
        if (Vector3.Distance(transform.position, venus.position) < distanceEarthToMoon) {
            affiliation = 2;
            this.gameObject.tag = "VenusArmy";
        }
        if (Vector3.Distance(transform.position, mars.position) < distanceEarthToMoon) {
            affiliation = 3;
            this.gameObject.tag = "MarsArmy";
        }
        if (Vector3.Distance(transform.position, mercury.position) < distanceEarthToMoon) {
            affiliation = 4;
            this.gameObject.tag = "MercuryArmy";
        }
        hp_Interceptor = 1;
        Init_GUI();
    }
    private void Init_GUI() {
        styleFuel = new GUIStyle();
        styleFuel.richText = true;
        // The font scales with screen height, for example 1080 / 60 = 18 points.
        styleFuel.fontSize = Screen.height / 60;
        styleFuel.fontStyle = FontStyle.BoldAndItalic;
        styleFuel.normal.textColor = Color.white;
    }
    void OnGUI() {
        // Recomputed every GUI event; Unity screen points have their origin at the bottom left,
        // while GUI rects have theirs at the top left.
        pos_Rocket = Camera.main.WorldToScreenPoint(transform.position);

        // The marker is drawn only while the craft is alive, the mission is still running and the
        // colony war flag is 0.
        if (signal_ObjectDestroyed == 0 && missionManager.missionEnded == 0 && spaceCenter.colonyWarOn == 0) {

            // A marker is one twentieth of the screen height square (54 px at 1080), so the right
            // and bottom bounds are pulled in by one marker size to keep it fully on screen.
            if (pos_Rocket.x < 0 || pos_Rocket.x > Screen.width - Screen.height / 20 || pos_Rocket.y < Screen.height / 20 || pos_Rocket.y > Screen.height) {
                if (pos_Rocket.x < 0) {
                    pos_Rocket.x = 0;
                    // Projects the line from screen centre to the craft onto the left edge x = 0
                    // and takes its y there, shifted by one marker size. The slope divides by x −
                    // width/2, which is negative in this branch.
                    pos_Rocket.y = ((Camera.main.WorldToScreenPoint(transform.position).y - (Screen.height / 2)) / (Camera.main.WorldToScreenPoint(transform.position).x - (Screen.width / 2))) * -(Screen.width / 2) + Screen.height / 2 + Screen.height / 20;

                }
                if (pos_Rocket.x > Screen.width - Screen.height / 20) {
                    pos_Rocket.x = Screen.width - Screen.height / 20;
                    pos_Rocket.y = ((Camera.main.WorldToScreenPoint(transform.position).y - (Screen.height / 2)) / (Camera.main.WorldToScreenPoint(transform.position).x - (Screen.width / 2))) * (Screen.width - Screen.width / 2) + Screen.height / 2 + Screen.height / 20;
                }
                // These branches run in sequence, so a y set by a side-edge branch can be
                // overridden here, and x is then recomputed from the same centre-to-craft slope.
                if (pos_Rocket.y < Screen.height / 20) {
                    pos_Rocket.y = Screen.height / 20;
                    pos_Rocket.x = ((Camera.main.WorldToScreenPoint(transform.position).x - (Screen.width / 2)) / (Camera.main.WorldToScreenPoint(transform.position).y - (Screen.height / 2))) * (Screen.height / 20 - Screen.height / 2) + Screen.width / 2 - Screen.height / 20;
                }
                // Screen y above the height means the craft is above the top edge. x is recomputed
                // along the centre line and, only in this branch, clamped back into the visible
                // width.
                if (pos_Rocket.y > Screen.height) {
                    pos_Rocket.y = Screen.height;
                    pos_Rocket.x = ((Camera.main.WorldToScreenPoint(transform.position).x - (Screen.width / 2)) / (Camera.main.WorldToScreenPoint(transform.position).y - (Screen.height / 2))) * (Screen.height - Screen.height / 2) + Screen.width / 2 - Screen.height / 20;

                    if (pos_Rocket.x < 0) {
                        pos_Rocket.x = 0;
                    }
                    if (pos_Rocket.x > Screen.width - Screen.height / 20) {
                        pos_Rocket.x = Screen.width - Screen.height / 20;
                    }
                }
                // Flips y into GUI coordinates. pos_Rocket.y was clamped to at least one marker
                // height, so the rect never spills past the bottom of the screen.
                rect_EdgeImage = new Rect(pos_Rocket.x, Screen.height - pos_Rocket.y, (Screen.height / 20), (Screen.height / 20));
                GUI.DrawTexture(rect_EdgeImage, image_RebelInterceptor, ScaleMode.StretchToFill, true, 0);
            }
            else {
                // On-screen case: the crosshair is 1/25 of the height (43 px at 1080) and is
                // offset by 1/50 (21 px) so that it is roughly centred on the craft.
                rect_CrosshairImage = new Rect(pos_Rocket.x - Screen.height / 50, Screen.height - pos_Rocket.y - Screen.height / 50, (Screen.height / 25), (Screen.height / 25));
                GUI.DrawTexture(rect_CrosshairImage, image_CrosshairGreen, ScaleMode.StretchToFill, true, 0);
            }
        }
    }
    /// <summary>
    /// One-shot: once signal_CallOnetime is 0, later calls do nothing, so callers can invoke this
    /// every frame while a death condition holds.
    /// </summary>
    public void ExplosionAndDestroy(float deathTime) {
        if (signal_CallOnetime == 1) {
            explosionSoundSource.Play();
            Instantiate(explosion, transform.position, transform.rotation);
            signal_ObjectDestroyed = 1;
            signal_CallOnetime = 0;
            // The GameObject lives deathTime seconds longer so the explosion sound can play;
            // Update moves it to z = 2000 during that time.
            Destroy(this.gameObject, deathTime);
        }
    }

    private void ReturnToBase() {

        // Once signal_ReturnToBase is set it is never cleared here, so the craft never resumes its
        // Earth approach.
        if (countAttack >= 5 || spaceCenter.warringPlanets == 0) {
            signal_ReturnToBase = 1;
        }

        if (signal_ReturnToBase == 1) {
            // Turns a fixed 1 degree per frame toward the home planet chosen by affiliation, using
            // the same left/right probe comparison as GuideToDestination.
            if (affiliation == 1) {
                if (Vector3.Distance(moon.position, pointLeft.position) > Vector3.Distance(moon.position, pointRight.position)) {
                    transform.Rotate(0, 0, -1);
                }
                if (Vector3.Distance(moon.position, pointLeft.position) < Vector3.Distance(moon.position, pointRight.position)) {
                    transform.Rotate(0, 0, 1);
                }
            }
            if (affiliation == 2) {
                if (Vector3.Distance(venus.position, pointLeft.position) > Vector3.Distance(venus.position, pointRight.position)) {
                    transform.Rotate(0, 0, -1);
                }
                if (Vector3.Distance(venus.position, pointLeft.position) < Vector3.Distance(venus.position, pointRight.position)) {
                    transform.Rotate(0, 0, 1);
                }
            }
            if (affiliation == 3) {
                if (Vector3.Distance(mars.position, pointLeft.position) > Vector3.Distance(mars.position, pointRight.position)) {
                    transform.Rotate(0, 0, -1);
                }
                if (Vector3.Distance(mars.position, pointLeft.position) < Vector3.Distance(mars.position, pointRight.position)) {
                    transform.Rotate(0, 0, 1);
                }
            }
            if (affiliation == 4) {
                if (Vector3.Distance(mercury.position, pointLeft.position) > Vector3.Distance(mercury.position, pointRight.position)) {
                    transform.Rotate(0, 0, -1);
                }
                if (Vector3.Distance(mercury.position, pointLeft.position) < Vector3.Distance(mercury.position, pointRight.position)) {
                    transform.Rotate(0, 0, 1);
                }

            }
        }
    }

    private void GuideToDestination() {
        if (signal_ReturnToBase == 0) {
            // When the right probe is nearer Earth the craft rotates by −turningAngle about z, and
            // when the left one is nearer it rotates by +turningAngle. Equal distances leave the
            // heading unchanged.
            if (Vector3.Distance(earth.position, pointLeft.position) > Vector3.Distance(earth.position, pointRight.position)) {
                transform.Rotate(0, 0, -turningAngle);
            }
            if (Vector3.Distance(earth.position, pointLeft.position) < Vector3.Distance(earth.position, pointRight.position)) {
                transform.Rotate(0, 0, turningAngle);
            }
        }
    }

    /// <summary>
    /// Steers away from nearby bodies by 3.5 degrees per call, using the opposite rotation sign
    /// from the approach logic, with different bodies and radii for each affiliation.
    /// </summary>
    private void AvoidCrash() {
        if (affiliation == 1) {
            if (Vector3.Distance(transform.position, moon.position) < 1.0f) {
            }
        }
        if (affiliation == 2) {
            if (Vector3.Distance(transform.position, moon.position) < 1.0f) {
                //moon
                if (Vector3.Distance(moon.position, pointLeft.position) > Vector3.Distance(moon.position, pointRight.position)) {
                    transform.Rotate(0, 0, 3.5f);
                }
                if (Vector3.Distance(moon.position, pointLeft.position) < Vector3.Distance(moon.position, pointRight.position)) {
                    transform.Rotate(0, 0, -3.5f);
                }
            }
            if (Vector3.Distance(transform.position, mercury.position) < 1.0f) {
                if (Vector3.Distance(mercury.position, pointLeft.position) > Vector3.Distance(mercury.position, pointRight.position)) {
                    transform.Rotate(0, 0, 3.5f);
                }
                if (Vector3.Distance(mercury.position, pointLeft.position) < Vector3.Distance(mercury.position, pointRight.position)) {
                    transform.Rotate(0, 0, -3.5f);
                }
            }
        }
        if (affiliation == 3) {
            if (Vector3.Distance(transform.position, moon.position) < 1.0f) {
                if (Vector3.Distance(moon.position, pointLeft.position) > Vector3.Distance(moon.position, pointRight.position)) {
                    transform.Rotate(0, 0, 3.5f);
                }
                if (Vector3.Distance(moon.position, pointLeft.position) < Vector3.Distance(moon.position, pointRight.position)) {
                    transform.Rotate(0, 0, -3.5f);
                }
            }
            if (Vector3.Distance(transform.position, sun.position) < 5.0f) {
                if (Vector3.Distance(sun.position, pointLeft.position) > Vector3.Distance(sun.position, pointRight.position)) {
                    transform.Rotate(0, 0, 3.5f);
                }
                if (Vector3.Distance(sun.position, pointLeft.position) < Vector3.Distance(sun.position, pointRight.position)) {
                    transform.Rotate(0, 0, -3.5f);
                }
            }
            if (Vector3.Distance(transform.position, venus.position) < 2.0f) {
                if (Vector3.Distance(venus.position, pointLeft.position) > Vector3.Distance(venus.position, pointRight.position)) {
                    transform.Rotate(0, 0, 3.5f);
                }
                if (Vector3.Distance(venus.position, pointLeft.position) < Vector3.Distance(venus.position, pointRight.position)) {
                    transform.Rotate(0, 0, -3.5f);
                }
            }
            if (Vector3.Distance(transform.position, mercury.position) < 1.0f) {
                if (Vector3.Distance(mercury.position, pointLeft.position) > Vector3.Distance(mercury.position, pointRight.position)) {
                    transform.Rotate(0, 0, 3.5f);
                }
                if (Vector3.Distance(mercury.position, pointLeft.position) < Vector3.Distance(mercury.position, pointRight.position)) {
                    transform.Rotate(0, 0, -3.5f);
                }
            }
        }
        if (affiliation == 4) {
            if (Vector3.Distance(transform.position, moon.position) < 1.0f) {
                if (Vector3.Distance(moon.position, pointLeft.position) > Vector3.Distance(moon.position, pointRight.position)) {
                    transform.Rotate(0, 0, 3.5f);
                }
                if (Vector3.Distance(moon.position, pointLeft.position) < Vector3.Distance(moon.position, pointRight.position)) {
                    transform.Rotate(0, 0, -3.5f);
                }
            }
            if (Vector3.Distance(transform.position, sun.position) < 5.0f) {
                if (Vector3.Distance(sun.position, pointLeft.position) > Vector3.Distance(sun.position, pointRight.position)) {
                    transform.Rotate(0, 0, 3.5f);
                }
                if (Vector3.Distance(sun.position, pointLeft.position) < Vector3.Distance(sun.position, pointRight.position)) {
                    transform.Rotate(0, 0, -3.5f);
                }
            }
            if (Vector3.Distance(transform.position, venus.position) < 5.0f) {
                if (Vector3.Distance(venus.position, pointLeft.position) > Vector3.Distance(venus.position, pointRight.position)) {
                    transform.Rotate(0, 0, 3.5f);
                }
                if (Vector3.Distance(venus.position, pointLeft.position) < Vector3.Distance(venus.position, pointRight.position)) {
                    transform.Rotate(0, 0, -3.5f);
                }
            }
        }
    }
    public void GravitySun() {
        if (Vector3.Distance(transform.position, sun.position) < 12.4f) {
            burningEffect.SetActive(true);
            if (Vector3.Distance(transform.position, sun.position) < 5.4f) {
                // Direction times 50 divided by d² gives a force of magnitude 50/d, since the
                // direction vector has length d. At d = 5 that is 10, and at d = 4.5 it is about
                // 11.1.
                m_rigidbody.AddForce((sun.position - transform.position) * 50
                    / (Vector3.Distance(transform.position, sun.position)
                      * Vector3.Distance(transform.position, sun.position)));
            }
        }
        else {
            burningEffect.SetActive(false);
        }

        // Inside 4.2 units of the Sun the craft explodes. This is checked every frame, but
        // ExplosionAndDestroy guards against repeats.
        if (Vector3.Distance(transform.position, sun.position) <= 4.2f) {
            ExplosionAndDestroy(2.0f);
        }
    }
    public void GravityMercury() {
        // Same 1/d pull as the Sun with constant 20, acting only inside 8.4 units.
        if (Vector3.Distance(transform.position, mercury.position) < 8.4f) {
            m_rigidbody.AddForce((mercury.position - transform.position) * 20
                / (Vector3.Distance(transform.position, mercury.position)
                  * Vector3.Distance(transform.position, mercury.position)));
        }


        // A craft reaching its own home planet is removed at once with no explosion or sound; any
        // other craft explodes on contact. Venus, Moon and Mars repeat this rule with their own
        // radii and affiliation numbers.
        if (Vector3.Distance(transform.position, mercury.position) <= 0.25f) {
            if (affiliation == 4) {
                Destroy(this.gameObject);
            }
            else {
                ExplosionAndDestroy(2.0f);
            }
        }
    }
    public void GravityVenus() {
        if (Vector3.Distance(transform.position, venus.position) < 5f) {
            // Pull constant 150 inside 5 units; contact counts within 0.35.
            m_rigidbody.AddForce((venus.position - transform.position) * 150
                / (Vector3.Distance(transform.position, venus.position)
                  * Vector3.Distance(transform.position, venus.position)));
        }


        if (Vector3.Distance(transform.position, venus.position) <= 0.35f) {
            if (affiliation == 2) {
                Destroy(this.gameObject);
            }
            else {
                ExplosionAndDestroy(2.0f);
            }
        }
    }
    public void GravityMoon() {

        if (Vector3.Distance(transform.position, moon.position) < 6f) {
            // Pull constant 80 inside 6 units; contact counts within 0.25.
            m_rigidbody.AddForce((moon.position - transform.position) * 80
                / (Vector3.Distance(transform.position, moon.position)
                  * Vector3.Distance(transform.position, moon.position)));
        }


        if (Vector3.Distance(transform.position, moon.position) <= 0.25f) {
            if (affiliation == 1) {
                Destroy(this.gameObject);
            }
            else {
                ExplosionAndDestroy(2.0f);
            }
        }
    }
    public void GravityMars() {
        if (Vector3.Distance(transform.position, mars.position) < 8.54f) {
            // Pull constant 150 inside 8.54 units; contact counts within 0.38.
            m_rigidbody.AddForce((mars.position - transform.position) * 150
                / (Vector3.Distance(transform.position, mars.position)
                  * Vector3.Distance(transform.position, mars.position)));
        }


        if (Vector3.Distance(transform.position, mars.position) <= 0.38f) {
            if (affiliation == 3) {
                Destroy(this.gameObject);
            }
            else {
                ExplosionAndDestroy(2.0f);
            }
        }
    }

    public void GravityJupiter() {
        // The outer planets use the same 1/d pull with wider reaches. Contact within their radius
        // always explodes, because no affiliation counts as home there.
        if (Vector3.Distance(transform.position, jupiter.position) < 15.4f) {
            m_rigidbody.AddForce((jupiter.position - transform.position) * 200
                / (Vector3.Distance(transform.position, jupiter.position)
                  * Vector3.Distance(transform.position, jupiter.position)));
        }


        if (Vector3.Distance(transform.position, jupiter.position) <= 5f) {
            ExplosionAndDestroy(2.0f);
        }
    }
    public void GravitySaturn() {
        if (Vector3.Distance(transform.position, saturn.position) < 15.4f) {
            m_rigidbody.AddForce((saturn.position - transform.position) * 150
                / (Vector3.Distance(transform.position, saturn.position)
                  * Vector3.Distance(transform.position, saturn.position)));
        }


        if (Vector3.Distance(transform.position, saturn.position) <= 4f) {
            ExplosionAndDestroy(2.0f);
        }
    }
    public void GravityUranus() {
        if (Vector3.Distance(transform.position, uranus.position) < 10.4f) {
            m_rigidbody.AddForce((uranus.position - transform.position) * 100
                / (Vector3.Distance(transform.position, uranus.position)
                  * Vector3.Distance(transform.position, uranus.position)));
        }


        if (Vector3.Distance(transform.position, uranus.position) <= 2f) {
            ExplosionAndDestroy(2.0f);
        }
    }
    public void GravityNeptune() {
        if (Vector3.Distance(transform.position, neptune.position) < 10.4f) {
            m_rigidbody.AddForce((neptune.position - transform.position) * 100
                / (Vector3.Distance(transform.position, neptune.position)
                  * Vector3.Distance(transform.position, neptune.position)));
        }


        if (Vector3.Distance(transform.position, neptune.position) <= 2f) {
            ExplosionAndDestroy(2.0f);
        }
    }

    void OnTriggerEnter(Collider other) {
        if (other.gameObject.tag == "Asteroid" || other.gameObject.tag == "SpaceMine"
               || other.gameObject.tag == "Alien" || other.gameObject.tag == "Planet") {
            // Hitting one of these obstacles adds 35 to numSDF_EAR on the Earth controller before
            // exploding.
            earth.GetComponent<Ctrl_Earth_GR>().numSDF_EAR += 35f;
            ExplosionAndDestroy(2.0f);

        }
        // These checks do not explode the craft themselves; they lower hp_Interceptor, and Update
        // performs the destruction.
        if (other.gameObject.tag == "Rocket" || other.gameObject.tag == "Enemy") {
            hp_Interceptor--;
        }
        // Another planet's army counts as hostile only while that planet's controller has
        // signal_IsRebel set to 1. This includes the craft's own tag group.
        if (other.gameObject.tag == "MoonArmy" && moon.GetComponent<Ctrl_Moon_GR>().signal_IsRebel == 1) {
            hp_Interceptor--;
        }
        if (other.gameObject.tag == "VenusArmy" && venus.GetComponent<Ctrl_Venus_GR>().signal_IsRebel == 1) {
            hp_Interceptor--;
        }
        if (other.gameObject.tag == "MarsArmy" && mars.GetComponent<Ctrl_Mars_GR>().signal_IsRebel == 1) {
            hp_Interceptor--;
        }
        if (other.gameObject.tag == "MercuryArmy" && mercury.GetComponent<Ctrl_Mercury_GR>().signal_IsRebel == 1) {
            hp_Interceptor--;
        }
        // Each entry into an Earth-tagged trigger counts once, so five separate contacts start the
        // return home.
        if (other.gameObject.tag == "Earth") {
            countAttack++;
        }

    }

    // Update is called once per frame
    void Update() {
        // Checked before steering, so a craft that lost its last hit point still moves this frame
        // while its explosion is pending.
        if (hp_Interceptor <= 0) {
            ExplosionAndDestroy(2.0f);
        }

        // Must run before the guidance check so that the return decision made this frame
        // suppresses Earth steering immediately.
        ReturnToBase();

        if (signal_ReturnToBase == 0) {
            GuideToDestination();
        }

        // Overwrites whatever velocity the physics step produced, so speed stays at 5 along the
        // local up axis and the gravity forces only bend the path briefly between frames.
        m_rigidbody.velocity = transform.up * 5;

        // The outer boundary scales with the scene: at 1.3 times Neptune's distance from the Sun
        // the craft self-destructs.
        if (signal_ObjectDestroyed == 0 && Vector3.Distance(transform.position, sun.position) >= Vector3.Distance(neptune.position, sun.position) * 1.3f) {
            ExplosionAndDestroy(2.0f);
        }

        Vector3 pos = transform.position;
        // A destroyed craft is pushed to z = 2000 during its delayed Destroy, so it leaves the
        // play plane while its sound finishes.
        if (signal_ObjectDestroyed == 1) {
            pos.z = 2000;
            transform.position = pos;
        }
        if (signal_ObjectDestroyed == 0) {
            pos.z = -0.05f;
        }

        Quaternion angle = transform.rotation;
        if (Mathf.Abs(angle.x) != 0 || Mathf.Abs(angle.y) != 0) {
            pos.z = -0.05f;
        }

        // Only these five bodies pull on the craft each frame, in a fixed order. Each of them can
        // also trigger destruction.
        GravitySun();
        GravityMercury();
        GravityVenus();
        GravityMoon();
        GravityMars();
    }
}
