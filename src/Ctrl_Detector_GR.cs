/*
 * Flies one player-launched detector unit through a solar system: Start looks up the sun, planets,
 * mission manager, camera and space center by object name, sets fuel and mine stock, and takes a
 * free unit ID so that this unit becomes the one in view. Each frame, Update applies launch
 * velocity, booster thrust, a cruise push, the position clamp, the camera follow, player steering,
 * gravity from every body and a possible one-time asteroid, in that order. OnGUI draws fuel and
 * mine counts beside the unit, an edge marker or crosshair, and a mine-drop button. Every crash
 * path ends in ExplosionAndDestroy, which releases the ID.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;



public class Ctrl_Detector_GR : MonoBehaviour
{
    /// <summary>
    /// Its velocity is set in Start and Update; booster, steering and gravity all push it with
    /// forces.
    /// </summary>
    Rigidbody m_rigidbody;
    /// <summary>
    /// A separate transform that Update moves onto this unit each frame; every gravity and crash
    /// distance is measured from it.
    /// </summary>
    public Transform rocketRT;

    public GameObject explosion;        // particle of colidation (sprite)
    public GameObject booster;          // particle of fire of booster
    public GameObject burningEffect;

    Transform sun;
    Transform mercury;
    Transform venus;
    Transform earth;
    Transform moon;
    Transform mars;
    Transform jupiter;
    Transform saturn;
    Transform uranus;
    Transform neptune;

    /// <summary>
    /// The same scene objects as earth, moon, venus, mars and mercury, read through their
    /// controller scripts for fuel level, production and rebel flags.
    /// </summary>
    Ctrl_Earth_GR earth2;
    Ctrl_Moon_GR moon2;
    Ctrl_Venus_GR venus2;
    Ctrl_Mars_GR mars2;
    Ctrl_Mercury_GR mercury2;

    public AudioClip explosionSoundClip;
    AudioSource explosionSoundSource;



    MissionManager_GR missionManager;
    Ctrl_View_GR cameraPosition;
    Ctrl_SpaceCenter_GR spaceCenter;

    /// <summary>
    /// Set once by ExplosionAndDestroy and never cleared; it hides the GUI and parks the unit at z
    /// = -2000.
    /// </summary>
    public int signal_ObjectDestroyed; // 0 (-) ; 1 (x)
    public int signal_RocketControlOn;    // 0 (off) ; 1 (on)

    /// <summary>
    /// Scales every force: thrust 2*10 = 20, S/D keys 2*5 = 10, TurnLeft/TurnRight 2*8 = 16, cruise
    /// push 2*0.8 = 1.6.
    /// </summary>
    public float rocketForce;
    /// <summary>
    /// Drained per frame rather than per second, so burn speed depends on frame rate; at zero or
    /// below, Update starts the self-destruct countdown.
    /// </summary>
    public float fuelForRocket;

    /// <summary>
    /// Counts seconds spent with no fuel; waitingTime_Destroy is the limit before the unit
    /// explodes.
    /// </summary>
    float timer_Destroy;
    float waitingTime_Destroy;

    // [Canvas] edge image; image of the detector if the other unit is out of the camera view
    public Rect rect_EdgeImage;
    public Texture image_Dectector;

    // [Canvas] for mission 3
    public GameObject asteroid_OneTime;
    public Transform pos_Asteroid_OneTime;
    /// <summary>
    /// Cleared after the first Update, so the asteroid roll happens at most once per unit.
    /// </summary>
    int signal_GeneratingAsteroid_OneTime = 1;

    // [Canvas] for mission 14
    public Texture image_SpaceMine;
    public Transform point_SpaceMine;
    public GameObject spaceMine;
    /// <summary>
    /// Counts up to wait_Init (1.5 s); until then Update holds the velocity at 3 along the unit's
    /// up axis.
    /// </summary>
    float timer_Init;
    float wait_Init = 1.5f;
    int signal_COT_Init = 1;

    // [Canvas] information
    public int idNum;
    /// <summary>
    /// Mines left to drop; the GUI button shows only while this is above zero.
    /// </summary>
    int numTotalMine;
    /// <summary>
    /// Screen position from WorldToScreenPoint, origin at bottom-left, so GUI rects flip y with
    /// Screen.height - y.
    /// </summary>
    public Vector3 pos_Rocket;

    // [Canvas] green crosshair
    public Texture image_CrosshairGreen;
    Rect rect_CrosshairImage;
    public int signal_EngineOn; // 0 (off) ; 1 (on)


    void Start()
    {
        m_rigidbody = GetComponent<Rigidbody>();
        // Replaced in the first Update, which holds the speed at 3 during the launch window.
        m_rigidbody.velocity = transform.up * 5;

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

        earth2 = GameObject.Find("Earth_GR").GetComponent<Ctrl_Earth_GR>();
        moon2 = GameObject.Find("Moon_GR").GetComponent<Ctrl_Moon_GR>();
        venus2 = GameObject.Find("Venus_GR").GetComponent<Ctrl_Venus_GR>();
        mars2 = GameObject.Find("Mars_GR").GetComponent<Ctrl_Mars_GR>();
        mercury2 = GameObject.Find("Mercury_GR").GetComponent<Ctrl_Mercury_GR>();

        missionManager = GameObject.Find("MissionManager_GR").GetComponent<MissionManager_GR>();
        cameraPosition = GameObject.Find("MissionView_SC").GetComponent<Ctrl_View_GR>();
        spaceCenter = GameObject.Find("SpaceCenter_GR").GetComponent<Ctrl_SpaceCenter_GR>();

        explosionSoundSource = gameObject.AddComponent<AudioSource>();
        explosionSoundSource.clip = explosionSoundClip;
        explosionSoundSource.volume = 1;

        signal_ObjectDestroyed = 0;
        signal_RocketControlOn = 1;
        rocketForce = 2;
        // Fuel grows with the square of Earth's fuel level, e.g. level 3 gives 18 + 9 = 27, shown
        // on screen as 270.
        fuelForRocket = 18 + earth.GetComponent<Ctrl_Earth_GR>().levelFuelIncreasing * earth.GetComponent<Ctrl_Earth_GR>().levelFuelIncreasing;
        // Level 3 gives 2 + 3 = 5 mines.
        numTotalMine = 2 + earth.GetComponent<Ctrl_Earth_GR>().levelFuelIncreasing;
        timer_Destroy = 0;
        waitingTime_Destroy = 5;

        // Switches the camera to this unit's view mode, which OnGUI's mine button and Update's
        // camera follow both need.
        cameraPosition.viewPosition = CameraView.Dcs;   // to see the information

        // Both effects stay off until Update fires the booster or GravitySun finds the unit near
        // the sun.
        booster.SetActive(false);
        burningEffect.SetActive(false);


        // Takes a free ID, registers it and makes it the viewed unit; the camera follow and mine
        // button only act while idNum equals spaceCenter.viewNum.
        idNum = spaceCenter.UnregisteredNumber();
        spaceCenter.RegisterUnitID(idNum);
        spaceCenter.viewNum = idNum;

    }

    void OnGUI()
    {
        // view Object position
        pos_Rocket = Camera.main.WorldToScreenPoint(transform.position);
        GUIStyle myStyle = new GUIStyle();
        myStyle.richText = true;
        // Text scales with screen height, e.g. 1080 / 60 = 18 px.
        myStyle.fontSize = Screen.height / 60;
        myStyle.fontStyle = FontStyle.BoldAndItalic;
        myStyle.normal.textColor = Color.white;



        if (signal_ObjectDestroyed == 0 && missionManager.missionEnded == 0)
        {
            // Fuel is shown times ten and cut to an integer, e.g. 27.35 becomes 273.
            GUI.Label(
                new Rect(pos_Rocket.x, Screen.height - pos_Rocket.y, Screen.height / 15, Screen.height / 15),
                ((int)(fuelForRocket * 10)).ToString(), myStyle);   // information

            // information for numTotalMine
            GUI.Label(
                new Rect(pos_Rocket.x, Screen.height - pos_Rocket.y - Screen.height / 30, Screen.height / 15, Screen.height / 15),
                numTotalMine.ToString(), myStyle);   // information
        }




        // The edge marker, crosshair and mine button are hidden once the unit is destroyed, the
        // mission has ended or the colony war is on.
        if (signal_ObjectDestroyed == 0 && missionManager.missionEnded == 0 && spaceCenter.colonyWarOn == 0)
        {
            // get the position of edged (detection) of the rocket                    
            if (pos_Rocket.x < 0 ||
                pos_Rocket.x > Screen.width - Screen.height / 20 ||
                pos_Rocket.y < Screen.height / 20 ||
                pos_Rocket.y > Screen.height)
            {
                // Each edge branch keeps the line from the screen centre to the unit and finds
                // where it meets that edge. On a 1000x600 screen, a unit at (-200, 300) has slope
                // (300-300)/(-200-500) = 0, so the marker sits at x = 0, y = 300 + 30.
                if (pos_Rocket.x < 0)
                {
                    pos_Rocket.x = 0;
                    pos_Rocket.y = (Camera.main.WorldToScreenPoint(transform.position).y - Screen.height / 2) /
                    (Camera.main.WorldToScreenPoint(transform.position).x - Screen.width / 2) *
                    -(Screen.width / 2) + Screen.height / 2 + Screen.height / 20;
                }

                // The right limit is width minus one marker size (height/20), so the marker stays
                // fully on screen.
                if (pos_Rocket.x > Screen.width - Screen.height / 20)
                {
                    pos_Rocket.x = Screen.width - Screen.height / 20;
                    pos_Rocket.y = (Camera.main.WorldToScreenPoint(transform.position).y - Screen.height / 2) /
    (Camera.main.WorldToScreenPoint(transform.position).x - Screen.width / 2) *
    (Screen.width - Screen.width / 2) + Screen.height / 2 + Screen.height / 20;
                }

                // Below the screen, the same line is solved for x at the bottom margin of
                // height/20.
                if (pos_Rocket.y < Screen.height / 20)
                {
                    pos_Rocket.y = Screen.height / 20;
                    pos_Rocket.x = (Camera.main.WorldToScreenPoint(transform.position).x - Screen.width / 2) /
                    (Camera.main.WorldToScreenPoint(transform.position).y - Screen.height / 2) *
                    (Screen.height / 20 - Screen.height / 2) + Screen.width / 2 - Screen.height / 20;
                }

                // A unit far above the screen can still give an x off either side, so x is clamped
                // back into range here.
                if (pos_Rocket.y > Screen.height)
                {
                    pos_Rocket.y = Screen.height;
                    pos_Rocket.x = (Camera.main.WorldToScreenPoint(transform.position).x - Screen.width / 2) /
    (Camera.main.WorldToScreenPoint(transform.position).y - Screen.height / 2) *
    (Screen.height - Screen.height / 2) + Screen.width / 2 - Screen.height / 20;
                    if (pos_Rocket.x < 0)
                    {
                        pos_Rocket.x = 0;
                    }
                    if (pos_Rocket.x > Screen.width - Screen.height / 20)
                    {
                        pos_Rocket.x = Screen.width - Screen.height / 20;
                    }
                }


                rect_EdgeImage = new Rect(pos_Rocket.x,
                        Screen.height - pos_Rocket.y,
                        Screen.height / 20,
                        Screen.height / 20);
                // The marker is hidden once fuel runs out, even though the unit lives on until the
                // countdown ends.
                if (fuelForRocket > 0.1f)
                    GUI.DrawTexture(rect_EdgeImage, image_Dectector, ScaleMode.StretchToFill, true, 0);

            }
            else
            {
                // Offsetting by height/50, half of the height/25 size, centres the crosshair on
                // the unit.
                rect_CrosshairImage = new Rect(pos_Rocket.x - Screen.height / 50,
                Screen.height - pos_Rocket.y - Screen.height / 50,
                Screen.height / 25,
                Screen.height / 25);
                GUI.DrawTexture(rect_CrosshairImage, image_CrosshairGreen, ScaleMode.StretchToFill, true, 0);
            }


            // for space mine
            if (cameraPosition.viewPosition == CameraView.Dcs && earth2.signal_RocketProductionOn == 0 && cameraPosition.viewPosition == CameraView.Dcs && idNum == spaceCenter.viewNum)
            {
                if (numTotalMine > 0)
                {
                    // The button sits centred horizontally at 80% of screen height; each click
                    // drops one mine at point_SpaceMine and uses one from the stock.
                    if (GUI.Button(new Rect(Screen.width * 0.5f - Screen.height / 18, Screen.height * 8 / 10, Screen.height * 2 / 18, Screen.height * 2 / 18),
                    new GUIContent(image_SpaceMine), new GUIStyle()))
                    {
                        Instantiate(spaceMine, point_SpaceMine.position, point_SpaceMine.rotation);
                        numTotalMine--;
                    }
                }
            }
        }

    }

    /// <summary>
    /// Marks the unit destroyed and removes its ID at once, but the object itself lives for
    /// deathTime more seconds; Update moves it to z = -2000 in that window. A second call does
    /// nothing.
    /// </summary>
    void ExplosionAndDestroy(float deathTime)
    {
        // Later calls from gravity, triggers or the fuel countdown in the same or later frames
        // stop here, so the ID is deleted only once.
        if (signal_ObjectDestroyed == 1)
        {
            return;
        }
        explosionSoundSource.Play();
        explosionSoundSource.Play();
        Instantiate(explosion, transform.position, transform.rotation);

        signal_ObjectDestroyed = 1;

        // Releases the ID that Start registered with the space center.
        spaceCenter.DeleteUnitID(idNum);

        Destroy(gameObject, deathTime);
    }

    void TurnLeft()
    {
        // Only checks that fuel is above zero, so fuel can dip slightly negative, e.g. 0.03 - 0.05
        // = -0.02, which then starts the no-fuel countdown in Update.
        if (fuelForRocket > 0)
        {
            fuelForRocket -= 0.05f;
            transform.Rotate(0, 0, 3);
            // Cross(forward, up) points to the unit's local left, taken after the 3 degree turn,
            // so the push follows the new heading.
            m_rigidbody.AddForce(Vector3.Cross(transform.forward, transform.up) * rocketForce * 8);
        }
    }

    void TurnRight()
    {
        if (fuelForRocket > 0)
        {
            fuelForRocket -= 0.05f;
            transform.Rotate(0, 0, -3);
            // Cross(up, forward) points to the unit's local right, the mirror of TurnLeft.
            m_rigidbody.AddForce(Vector3.Cross(transform.up, transform.forward) * rocketForce * 8);
        }
    }

    private void RocketController()
    {
        // The mission manager's steering flags call the gentler turns (3 degrees, 0.05 fuel) on
        // every frame they stay set.
        if (missionManager.turnLeftOn == true)   // left
        {
            TurnLeft();
        }

        if (missionManager.turnRightOn == true)  // right
        {
            TurnRight();
        }
        // cheat
        if (Input.GetKey(KeyCode.Alpha0))
        {
            // Adds 100 fuel on every frame the key is held.
            fuelForRocket += 100;
        }

        // rotate left
        if (Input.GetKey(KeyCode.S) && fuelForRocket > 0.1f)
        {
            transform.Rotate(0, 0, 5);
            fuelForRocket -= 0.1f;
            m_rigidbody.AddForce(Vector3.Cross(transform.forward, transform.up) * rocketForce * 5);
        }

        // rotate right
        if (Input.GetKey(KeyCode.D) && fuelForRocket > 0.1f)
        {
            transform.Rotate(0, 0, -5);
            fuelForRocket -= 0.1f;
            m_rigidbody.AddForce(Vector3.Cross(transform.up, transform.forward) * rocketForce * 5);
        }

        // booster => text message
        if (Input.GetKey(KeyCode.G))
        {
            // Update overwrites this flag from the space center before its thrust check, so the
            // value set here lasts only until the next frame.
            signal_EngineOn = 1;
        }
        if (Input.GetKeyUp(KeyCode.G))
        {
            signal_EngineOn = 0;
        }
    }


    // sun
    public void GravitySun()
    {
        // The pull is direction times 300 over distance squared; because the direction vector has
        // length equal to the distance, the force is 300/d, e.g. 15 at d = 20.
        if (Vector3.Distance(rocketRT.position, sun.position) < 26f)   // radius of the sun with effect of gravity three 
        {
            m_rigidbody.AddForce((sun.position - transform.position) * 300 / (Vector3.Distance(rocketRT.position, sun.position) * Vector3.Distance(rocketRT.position, sun.position)));
            burningEffect.SetActive(true);

            // The sun refuels by 0.1 per frame while fuel is below 25, so fuel can end just above
            // 25, e.g. 24.95 becomes 25.05.
            if (fuelForRocket < 25f)
            {
                fuelForRocket += 0.1f;
            }


            if (Vector3.Distance(rocketRT.position, sun.position) < 22f)
            {
                // Inside 22 an extra 50/d is added, so at d = 20 the total pull is 15 + 2.5 =
                // 17.5.
                m_rigidbody.AddForce((sun.position - transform.position) * 50 / (Vector3.Distance(rocketRT.position, sun.position) * Vector3.Distance(rocketRT.position, sun.position)));
            }
        }
        else
        {
            burningEffect.SetActive(false);
        }

        // Crash radius 12; it is checked even outside the pull range, although the pull range is
        // larger.
        if (Vector3.Distance(rocketRT.position, sun.position) <= 12)
        {
            ExplosionAndDestroy(2);
        }
    }

    // mercury
    public void GravityMercury()
    {
        // Every planet follows the sun's pattern: a pull of k/d inside a reach radius and a crash
        // inside a smaller one; here k = 50, with reach 16 and crash 2.
        if (Vector3.Distance(rocketRT.position, mercury.position) < 16f)
        {
            m_rigidbody.AddForce((mercury.position - transform.position) * 50 / (Vector3.Distance(rocketRT.position, mercury.position) * Vector3.Distance(rocketRT.position, mercury.position)));
        }

        if (Vector3.Distance(rocketRT.position, mercury.position) <= 2)
        {
            ExplosionAndDestroy(2);
        }
    }

    // venus
    public void GravityVenus()
    {
        if (Vector3.Distance(rocketRT.position, venus.position) < 18f)
        {
            m_rigidbody.AddForce((venus.position - transform.position) * 120 / (Vector3.Distance(rocketRT.position, venus.position) * Vector3.Distance(rocketRT.position, venus.position)));
        }

        if (Vector3.Distance(rocketRT.position, venus.position) <= 2)
        {
            ExplosionAndDestroy(2);
        }
    }

    // earth
    public void GravityEarth()
    {
        // At d = 10 from Earth the pull is 50/10 = 5; the crash radius is 2.4.
        if (Vector3.Distance(rocketRT.position, earth.position) < 16.5f)
        {
            m_rigidbody.AddForce((earth.position - transform.position) * 50 / (Vector3.Distance(rocketRT.position, earth.position) * Vector3.Distance(rocketRT.position, earth.position)));
        }

        if (Vector3.Distance(rocketRT.position, earth.position) <= 2.4f)
        {
            ExplosionAndDestroy(2);
        }
    }

    // moon
    public void GravityMoon()
    {
        if (Vector3.Distance(rocketRT.position, moon.position) < 15f)
        {
            m_rigidbody.AddForce((moon.position - transform.position) * 80 / (Vector3.Distance(rocketRT.position, moon.position) * Vector3.Distance(rocketRT.position, moon.position)));
        }

        if (Vector3.Distance(rocketRT.position, moon.position) <= 1)
        {
            ExplosionAndDestroy(2);
        }
    }

    // mars
    public void GravityMars()
    {
        if (Vector3.Distance(rocketRT.position, mars.position) < 15f)
        {
            m_rigidbody.AddForce((mars.position - transform.position) * 150 / (Vector3.Distance(rocketRT.position, mars.position) * Vector3.Distance(rocketRT.position, mars.position)));
        }

        if (Vector3.Distance(rocketRT.position, mars.position) <= 1)
        {
            ExplosionAndDestroy(2);
        }
    }

    // jupiter
    public void GravityJupiter()
    {
        if (Vector3.Distance(rocketRT.position, jupiter.position) < 15.4f)
        {
            // Jupiter has the strongest planet pull, 200/d; at its crash radius of 5 that is 40.
            m_rigidbody.AddForce((jupiter.position - transform.position) * 200 / (Vector3.Distance(rocketRT.position, jupiter.position) * Vector3.Distance(rocketRT.position, jupiter.position)));
        }

        if (Vector3.Distance(rocketRT.position, jupiter.position) <= 5)
        {
            ExplosionAndDestroy(2);
        }
    }

    // saturn
    public void GravitySaturn()
    {
        if (Vector3.Distance(rocketRT.position, saturn.position) < 15.4f)
        {
            m_rigidbody.AddForce((saturn.position - transform.position) * 150 / (Vector3.Distance(rocketRT.position, saturn.position) * Vector3.Distance(rocketRT.position, saturn.position)));
        }

        if (Vector3.Distance(rocketRT.position, saturn.position) <= 6)
        {
            ExplosionAndDestroy(2);
        }
    }

    // uranus
    public void GravityUranus()
    {
        if (Vector3.Distance(rocketRT.position, uranus.position) < 10.4f)
        {
            m_rigidbody.AddForce((uranus.position - transform.position) * 100 / (Vector3.Distance(rocketRT.position, uranus.position) * Vector3.Distance(rocketRT.position, uranus.position)));
        }

        if (Vector3.Distance(rocketRT.position, uranus.position) <= 2)
        {
            ExplosionAndDestroy(2);
        }
    }

    // neptune
    public void GravityNeptune()
    {
        if (Vector3.Distance(rocketRT.position, neptune.position) < 10.4f)
        {
            m_rigidbody.AddForce((neptune.position - transform.position) * 100 / (Vector3.Distance(rocketRT.position, neptune.position) * Vector3.Distance(rocketRT.position, neptune.position)));
        }

        if (Vector3.Distance(rocketRT.position, neptune.position) <= 2)
        {
            ExplosionAndDestroy(2);
        }
    }





    // Destory condition
    private void OnTriggerEnter(Collider other)
    {
        // Asteroid and Space Mine
        if (other.gameObject.tag == "Asteroid" || other.gameObject.tag == "SpaceMine" || other.gameObject.tag == "Alien" || other.gameObject.tag == "Enemy")
        {
            // This is added before ExplosionAndDestroy checks the destroyed flag, so each such
            // contact adds 5.
            earth2.numSDF_EAR += 5;

            ExplosionAndDestroy(2);
        }

        // army attack
        if (moon2.signal_IsRebel == 1 && other.gameObject.tag == "MoonArmy")
        {
            ExplosionAndDestroy(2);
        }

        // army - venus
        if (venus2.signal_IsRebel == 1 && other.gameObject.tag == "VenusArmy")
        {
            ExplosionAndDestroy(2);
        }

        // army - mars
        if (mars2.signal_IsRebel == 1 && other.gameObject.tag == "MarsArmy")
        {
            ExplosionAndDestroy(2);
        }

        // army - mercury
        if (mercury2.signal_IsRebel == 1 && other.gameObject.tag == "MercuryArmy")
        {
            ExplosionAndDestroy(2);
        }
    }

    // Update is called once per frame
    void Update()
    {

        // 1) Control of Object at the beginning
        if (signal_COT_Init == 1)
        {
            // The launch window overrides all forces: for 1.5 s the velocity is forced to 3 along
            // up each frame.
            timer_Init += Time.deltaTime;
            if (timer_Init < wait_Init)
            {
                m_rigidbody.velocity = transform.up * 3;
            }
            else
            {
                signal_COT_Init = 0;
            }
        }

        // 2) Recording; to get object position
        rocketRT.position = transform.position;

        // 3) Rocket control
        signal_EngineOn = spaceCenter.signal_BoosterButtonPressed;
        if (signal_EngineOn == 1 && fuelForRocket > 0)
        {
            fuelForRocket -= 0.1f;

            m_rigidbody.AddForce(transform.up * rocketForce * 10);
            booster.SetActive(true);
        }
        else
        {
            booster.SetActive(false);
        }

        // Below speed 10 a small push of 1.6 keeps the unit drifting forward even with the engine
        // off.
        if (m_rigidbody.velocity.magnitude < 10)
        {
            m_rigidbody.AddForce(transform.up * rocketForce * 0.8f);
        }


        // 4) Disapperance over neptune
        if (signal_ObjectDestroyed == 0 && Vector3.Distance(rocketRT.position, sun.position) >= Vector3.Distance(neptune.position, sun.position) * 1.2f)
        {
            ExplosionAndDestroy(2);
        }

        // 5) location
        Vector3 pos = transform.position;
        // pos2 keeps the camera's own depth, so the camera moves over the unit without changing
        // its distance.
        Vector3 pos2 = transform.position;
        pos2.z = cameraPosition.transform.position.z;

        if (signal_ObjectDestroyed == 1)
        {
            // A destroyed unit stays in the scene until Destroy's delay ends; moving it to z =
            // -2000 removes it from play in that window.
            pos.z = -2000;
            transform.position = pos;
        }

        if (signal_ObjectDestroyed == 0)
        {

            // Holds the live unit on a fixed plane at z = -0.05 regardless of where the forces
            // have pushed it.
            pos.z = -0.05f;
            transform.position = pos;
        }

        if (signal_ObjectDestroyed == 0)
        {
            // camera position
            if (cameraPosition.viewPosition == CameraView.Dcs && fuelForRocket > 0 && idNum == spaceCenter.viewNum)
            {
                cameraPosition.transform.position = pos2;
                spaceCenter.unitName = "Space Detector";
                spaceCenter.unitVelocity = (int)m_rigidbody.velocity.magnitude;
            }

            // delete delay
            if (fuelForRocket <= 0)
            {
                timer_Destroy += Time.deltaTime;
                if (timer_Destroy > waitingTime_Destroy)
                {
                    ExplosionAndDestroy(1);
                    timer_Destroy = 0;
                }
            }
        }



        // 6) posz => when it's twisted, posz = -0.05, for the ui
        Quaternion qt = transform.rotation;
        if (Mathf.Abs(qt.x) != 0 || Mathf.Abs(qt.y) != 0)
        {
            pos.z = -0.05f;
        }

        // 7) Detetor cotroller
        RocketController();

        // 8) Gravity
        GravitySun();
        GravityMercury();
        GravityVenus();
        GravityEarth();
        GravityMoon();
        GravityMars();
        GravityJupiter();
        GravitySaturn();
        GravityUranus();
        GravityNeptune();

        // 9) one time asteroid
        if (signal_GeneratingAsteroid_OneTime == 1)
        {
            // Integer Random.Range excludes its maximum, giving 1 to 15; 13, 14 or 15 spawn the
            // asteroid, a 3 in 15 (20%) chance.
            int pos_RanAsteroid = Random.Range(1, 16);

            if (pos_RanAsteroid >= 13)
            {
                Instantiate(asteroid_OneTime, pos_Asteroid_OneTime.position, Random.rotation);
            }

            signal_GeneratingAsteroid_OneTime = 0;
        }
    }
}
