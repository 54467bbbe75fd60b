/*
 * Drives a player-launched missile in a 2D solar-system scene, with its fuel, steering, planetary
 * gravity, crash checks and on-screen marker. Start looks up the planets and the managers by name,
 * sets fuel from the Earth controller's upgrade level, and registers an ID with the space center
 * so the camera follows this unit. Each frame, Update applies a short launch glide, booster
 * thrust, a range limit, camera tracking and a fuel-out countdown, and then runs steering and
 * every planet's gravity check. Any crash path goes through ExplosionAndDestroy, which releases
 * the ID and runs only once.
 */
using UnityEngine;
using UnityEngine.UI;

public class Ctrl_NuclearMissile_GR : MonoBehaviour
{

    public Rigidbody m_rigidbody;
    public Transform rocketRT;

    public GameObject explosion;
    public GameObject booster;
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

    public AudioClip explosionSoundClip;
    public AudioSource explosionSoundSource;

    /// <summary>
    /// Length in seconds of the launch phase; for this long Update keeps overwriting the velocity
    /// so the missile leaves the pad in a straight line.
    /// </summary>
    private float wait_Init = 1.5f;

    public MissionManager_GR missionManager;
    public Ctrl_View_GR cameraPosition;
    public Ctrl_SpaceCenter_GR spaceCenter;


    /// <summary>
    /// Flag set to 1 only by ExplosionAndDestroy; it stops the HUD, camera tracking and the
    /// fuel-out timer, and blocks repeat explosions.
    /// </summary>
    public int signal_ObjectDestroyed;//소행성 또는 원시행성에 부딫히거나, 별에 의해 중력에 의해 끌ESYDH 날아갈경우 오브젝트를 그냥 삭제
    public int signal_RocketControlOn;
    public float rocketForce;
    public int signal_EngineOn;
    public float fuelForRocket;
    /// <summary>
    /// Counts seconds spent with no fuel; after waitingTime_Destroy of them the missile
    /// self-destructs.
    /// </summary>
    float timer_Destroy;
    float waitingTime_Destroy;

    public Rect rect_EdgeImage;
    public Texture image_NuclearMissile;

    /// <summary>
    /// 1 during the launch glide; Update clears it once timer_Init reaches wait_Init.
    /// </summary>
    int signal_COT_Init = 1;
    float timer_Init;

    public int idNum;
    private Vector3 pos_Rocket;
    public Texture image_CrosshairGreen;
    private Rect rect_CrosshairImage;

    // Use this for initialization
    void Start()
    {
        m_rigidbody = GetComponent<Rigidbody>();
        // Gives an initial push of 5 along the nose, but Update replaces it with 3 along the nose
        // for the first 1.5 seconds.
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

        missionManager = GameObject.Find("MissionManager_GR").GetComponent<MissionManager_GR>();
        cameraPosition = GameObject.Find("MissionView_SC").GetComponent<Ctrl_View_GR>();
        spaceCenter = GameObject.Find("SpaceCenter_GR").GetComponent<Ctrl_SpaceCenter_GR>();

        explosionSoundSource = gameObject.AddComponent<AudioSource>();
        explosionSoundSource.clip = explosionSoundClip;
        explosionSoundSource.volume = 1.0f;

        signal_ObjectDestroyed = 0;
        signal_RocketControlOn = 1;
        rocketForce = 2.0f;
        // Base fuel of 15 plus the square of the Earth fuel upgrade level; for example level 3
        // gives 15 + 9 = 24, which the HUD shows as 240.
        fuelForRocket = 15 + earth.GetComponent<Ctrl_Earth_GR>().levelFuelIncreasing * earth.GetComponent<Ctrl_Earth_GR>().levelFuelIncreasing;

        timer_Destroy = 0;
        waitingTime_Destroy = 5;

        cameraPosition.viewPosition = CameraView.Dcs;

        booster.SetActive(false);

        burningEffect.SetActive(false);

        // Takes a free unit ID, registers it, and makes it the viewed unit, so the newly launched
        // missile takes over the camera at once.
        idNum = spaceCenter.UnregisteredNumber();
        spaceCenter.RegisterUnitID(idNum);
        spaceCenter.viewNum = idNum;
    }

    void OnGUI()
    {
        // Screen y runs bottom-up here, while GUI rects run top-down, so every rect below flips y
        // with Screen.height minus y.
        pos_Rocket = Camera.main.WorldToScreenPoint(transform.position);



        GUIStyle textStyle = new GUIStyle();
        textStyle.richText = true;
        // Integer division, so on a 1080-pixel screen the font is 18 pixels.
        textStyle.fontSize = Screen.height / 60;
        textStyle.fontStyle = FontStyle.BoldAndItalic;
        textStyle.normal.textColor = Color.white;

        if (signal_ObjectDestroyed == 0 && missionManager.missionEnded == 0)
        {
            // Shows the remaining fuel times ten, truncated, next to the missile; 2.37 fuel shows
            // as 23.
            GUI.Label(new Rect(pos_Rocket.x, Screen.height - pos_Rocket.y, Screen.height / 15, Screen.height / 15), ((int)(fuelForRocket * 10)).ToString(), textStyle);

        }


        if (signal_ObjectDestroyed == 0 && missionManager.missionEnded == 0 && spaceCenter.colonyWarOn == 0)
        {
            // Off-screen test with margins of one icon size (Screen.height / 20) on the right and
            // bottom, so the edge icon is never drawn partly off screen.
            if (pos_Rocket.x < 0 || pos_Rocket.x > Screen.width - Screen.height / 20 || pos_Rocket.y < 0 + Screen.height / 20 || pos_Rocket.y > Screen.height)
            {
                if (pos_Rocket.x < 0)
                {
                    pos_Rocket.x = 0;
                    // Moves the icon along the line from the screen centre toward the missile
                    // until that line meets the left edge, then adds one icon height. On a 1920 by
                    // 1080 screen with the missile at (-200, 740), the slope is 200 / -1160, about
                    // -0.172; times -960 that is 165.5, and 165.5 + 540 + 54 gives y of about 760.
                    pos_Rocket.y = (Camera.main.WorldToScreenPoint(transform.position).y - Screen.height / 2) / (Camera.main.WorldToScreenPoint(transform.position).x - Screen.width / 2) * -(Screen.width / 2) + Screen.height / 2 + Screen.height / 20;
                }
                if (pos_Rocket.x > Screen.width - Screen.height / 20)
                {
                    pos_Rocket.x = Screen.width - Screen.height / 20;
                    pos_Rocket.y = (Camera.main.WorldToScreenPoint(transform.position).y - Screen.height / 2) / (Camera.main.WorldToScreenPoint(transform.position).x - Screen.width / 2) * (Screen.width - Screen.width / 2) + Screen.height / 2 + Screen.height / 20;
                }
                if (pos_Rocket.y < 0 + Screen.height / 20)
                {
                    pos_Rocket.y = Screen.height / 20;
                    pos_Rocket.x = (Camera.main.WorldToScreenPoint(transform.position).x - Screen.width / 2) / (Camera.main.WorldToScreenPoint(transform.position).y - Screen.height / 2) * (Screen.height / 20 - Screen.height / 2) + Screen.width / 2 - Screen.height / 20;
                }
                // The bottom case runs last and clamps x again, because the line projection can
                // push x past a side edge that the side cases already handled.
                if (pos_Rocket.y > Screen.height)
                {
                    pos_Rocket.y = Screen.height;
                    pos_Rocket.x = (Camera.main.WorldToScreenPoint(transform.position).x - Screen.width / 2) / (Camera.main.WorldToScreenPoint(transform.position).y - Screen.height / 2) * (Screen.height - Screen.height / 2) + Screen.width / 2 - Screen.height / 20;

                    if (pos_Rocket.x < 0)
                    {
                        pos_Rocket.x = 0;
                    }
                    if (pos_Rocket.x > Screen.width - Screen.height / 20)
                    {
                        pos_Rocket.x = Screen.width - Screen.height / 20;
                    }
                }

                rect_EdgeImage = new Rect(pos_Rocket.x, Screen.height - pos_Rocket.y, Screen.height / 20, Screen.height / 20);
                // The edge icon is hidden once fuel is nearly gone, although the crosshair branch
                // below has no such check.
                if (fuelForRocket > 0.1f)
                {
                    GUI.DrawTexture(rect_EdgeImage, image_NuclearMissile, ScaleMode.StretchToFill, true, 0.0f);
                }

            }
            else
            {
                // A crosshair centred on the missile, Screen.height / 25 wide, offset by half that
                // size.
                rect_CrosshairImage = new Rect(pos_Rocket.x - Screen.height / 50, Screen.height - pos_Rocket.y - Screen.height / 50, Screen.height / 25, Screen.height / 25);
                GUI.DrawTexture(rect_CrosshairImage, image_CrosshairGreen, ScaleMode.StretchToFill, true, 0.0f);
            }

        }
    }

    /// <summary>
    /// Plays the sound, spawns the explosion effect, releases the unit ID and schedules destruction
    /// after deathTime seconds. The early return keeps the ID from being deleted twice when several
    /// crash checks fire in the same frame.
    /// </summary>
    public void ExplosionAndDestroy(float deathTime)
    {
        if (signal_ObjectDestroyed == 1)
        {
            return;
        }
        explosionSoundSource.Play();
        explosionSoundSource.Play();
        Instantiate(explosion, transform.position, transform.rotation);
        signal_ObjectDestroyed = 1;

        spaceCenter.DeleteUnitID(idNum);

        Destroy(gameObject, deathTime);
    }

    public void GravitySun()
    {
        if (Vector3.Distance(rocketRT.position, sun.position) < 26)
        {
            m_rigidbody.AddForce((sun.position - transform.position) * 300 / (Vector3.Distance(rocketRT.position, sun.position) * Vector3.Distance(rocketRT.position, sun.position)));
            burningEffect.SetActive(true);

            // Near the sun the missile gains 0.4 fuel per frame while below 21, so fuel tops out
            // just under 21.4 by this path.
            if (fuelForRocket < 21)
            {
                fuelForRocket += 0.4f;
            }
            if (Vector3.Distance(rocketRT.position, sun.position) < 22)
            {
                m_rigidbody.AddForce((sun.position - transform.position) * 50 / (Vector3.Distance(rocketRT.position, sun.position) * Vector3.Distance(rocketRT.position, sun.position)));
            }

        }
        else burningEffect.SetActive(false);


        // This check runs even when the missile is already destroyed; ExplosionAndDestroy does
        // nothing after its first call.
        if (Vector3.Distance(rocketRT.position, sun.position) <= 12)
        {
            ExplosionAndDestroy(2);
        }
    }

    /// <summary>
    /// Every planet method uses the same pattern: an attraction of strength k / d inside a capture
    /// radius, and a crash inside a smaller impact radius. Only the constants differ between them.
    /// </summary>
    public void GravityMercury()
    {
        if (Vector3.Distance(rocketRT.position, mercury.position) < 16)
        {
            m_rigidbody.AddForce((mercury.position - transform.position) * 20 / (Vector3.Distance(rocketRT.position, mercury.position) * Vector3.Distance(rocketRT.position, mercury.position)));
        }

        if (Vector3.Distance(rocketRT.position, mercury.position) <= 2)
        {
            ExplosionAndDestroy(2);
        }
    }

    public void GravityVenus()
    {
        if (Vector3.Distance(rocketRT.position, venus.position) < 18)
        {
            m_rigidbody.AddForce((venus.position - transform.position) * 150 / (Vector3.Distance(rocketRT.position, venus.position) * Vector3.Distance(rocketRT.position, venus.position)));
        }

        if (Vector3.Distance(rocketRT.position, venus.position) <= 2)
        {
            ExplosionAndDestroy(2);
        }
    }

    public void GravityEarth()
    {
        if (Vector3.Distance(rocketRT.position, earth.position) < 16.5)
        {
            m_rigidbody.AddForce((earth.position - transform.position) * 50 / (Vector3.Distance(rocketRT.position, earth.position) * Vector3.Distance(rocketRT.position, earth.position)));
        }
        // Impact radius for Earth is 2.4; other bodies use between 1 (Moon, Mars) and 6 (Saturn).
        if (Vector3.Distance(rocketRT.position, earth.position) <= 2.4)
        {
            ExplosionAndDestroy(2);
        }
    }

    public void GravityMoon()
    {
        if (Vector3.Distance(rocketRT.position, moon.position) < 15)
        {
            m_rigidbody.AddForce((moon.position - transform.position) * 80 / (Vector3.Distance(rocketRT.position, moon.position) * Vector3.Distance(rocketRT.position, moon.position)));
        }

        if (Vector3.Distance(rocketRT.position, moon.position) <= 1)
        {
            ExplosionAndDestroy(2);
        }
    }

    public void GravityMars()
    {
        if (Vector3.Distance(rocketRT.position, mars.position) < 15)
        {
            m_rigidbody.AddForce((mars.position - transform.position) * 150 / (Vector3.Distance(rocketRT.position, mars.position) * Vector3.Distance(rocketRT.position, mars.position)));
        }

        if (Vector3.Distance(rocketRT.position, mars.position) <= 1)
        {
            ExplosionAndDestroy(2);
        }
    }

    public void GravityJupiter()
    {
        if (Vector3.Distance(rocketRT.position, jupiter.position) < 15.4)
        {
            m_rigidbody.AddForce((jupiter.position - transform.position) * 200 / (Vector3.Distance(rocketRT.position, jupiter.position) * Vector3.Distance(rocketRT.position, jupiter.position)));
        }

        if (Vector3.Distance(rocketRT.position, jupiter.position) <= 5)
        {
            ExplosionAndDestroy(2);
        }
    }

    public void GravitySaturn()
    {
        if (Vector3.Distance(rocketRT.position, saturn.position) < 15.4)
        {
            m_rigidbody.AddForce((saturn.position - transform.position) * 150 / (Vector3.Distance(rocketRT.position, saturn.position) * Vector3.Distance(rocketRT.position, saturn.position)));
        }

        if (Vector3.Distance(rocketRT.position, saturn.position) <= 6)
        {
            ExplosionAndDestroy(2);
        }
    }

    public void GravityUranus()
    {
        if (Vector3.Distance(rocketRT.position, uranus.position) < 10.4)
        {
            m_rigidbody.AddForce((uranus.position - transform.position) * 100 / (Vector3.Distance(rocketRT.position, uranus.position) * Vector3.Distance(rocketRT.position, uranus.position)));
        }

        if (Vector3.Distance(rocketRT.position, uranus.position) <= 2)
        {
            ExplosionAndDestroy(2);
        }
    }

    public void GravityNeptune()
    {
        if (Vector3.Distance(rocketRT.position, neptune.position) < 10.4)
        {
            m_rigidbody.AddForce((neptune.position - transform.position) * 100 / (Vector3.Distance(rocketRT.position, neptune.position) * Vector3.Distance(rocketRT.position, neptune.position)));
        }

        if (Vector3.Distance(rocketRT.position, neptune.position) <= 2)
        {
            ExplosionAndDestroy(2);
        }
    }


    /// <summary>
    /// Used by the on-screen turn button through missionManager.turnLeftOn. It turns 3 degrees
    /// about z and pushes along Cross(forward, up), which is the missile's local left, for 0.05
    /// fuel per frame.
    /// </summary>
    void TurnLeft()
    {

        if (fuelForRocket > 0)
        {
            fuelForRocket -= 0.05f;
            transform.Rotate(0, 0, 3);
            m_rigidbody.AddForce(Vector3.Cross(transform.forward, transform.up) * rocketForce * 8.0f);
        }

    }

    /// <summary>
    /// The mirror of TurnLeft: the swapped cross product points to the local right.
    /// </summary>
    void TurnRight()
    {

        if (fuelForRocket > 0)
        {
            fuelForRocket -= 0.05f;
            transform.Rotate(0, 0, -3);
            m_rigidbody.AddForce(Vector3.Cross(transform.up, transform.forward) * rocketForce * 8.0f);
        }

    }

    void RocketController()
    {
        if (missionManager.turnLeftOn)
        {
            TurnLeft();
        }

        if (missionManager.turnRightOn)
        {
            TurnRight();
        }




        if (Input.GetKey(KeyCode.Alpha0))
        {
            // Holding the 0 key adds 100 fuel every frame it is held.
            fuelForRocket += 100.0f;//For Update Play
        }

        // Keyboard steering turns harder than the buttons (5 degrees, 0.1 fuel per frame) and
        // needs more than 0.1 fuel, not just more than 0.
        if (Input.GetKey(KeyCode.S) && fuelForRocket > 0.1f)
        {
            transform.Rotate(0, 0, 5);
            fuelForRocket -= 0.1f;
            m_rigidbody.AddForce(Vector3.Cross(transform.forward, transform.up) * rocketForce * 5.0f);
        }
        if (Input.GetKey(KeyCode.D) && fuelForRocket > 0.1f)
        {
            transform.Rotate(0, 0, -5);
            fuelForRocket -= 0.1f;
            m_rigidbody.AddForce(Vector3.Cross(transform.up, transform.forward) * rocketForce * 5.0f);
        }


        // Any value set here is overwritten in the next Update by
        // spaceCenter.signal_BoosterButtonPressed.
        if (Input.GetKey(KeyCode.G))
        {
            signal_EngineOn = 1;
        }

        if (Input.GetKeyUp(KeyCode.G))
        {
            signal_EngineOn = 0;
        }
    }

    //Planets with asteroid and atmosphere, must be removed when colliding with objects
    void OnTriggerEnter(Collider other)
    {
        // A hit on a hostile object raises the Earth controller's numSDF_EAR by 35 before the
        // missile explodes.
        if (other.gameObject.tag == "Asteroid" || other.gameObject.tag == "SpaceMine" || other.gameObject.tag == "Alien" || other.gameObject.tag == "Enemy")
        {
            earth.GetComponent<Ctrl_Earth_GR>().numSDF_EAR = earth.GetComponent<Ctrl_Earth_GR>().numSDF_EAR + 35;
            ExplosionAndDestroy(2);
        }

        // Planet armies destroy the missile only while their planet's signal_IsRebel is 1;
        // otherwise the trigger passes with no effect.
        if (moon.GetComponent<Ctrl_Moon_GR>().signal_IsRebel == 1 && other.gameObject.tag == "MoonArmy")
        {
            ExplosionAndDestroy(2);
        }
        if (venus.GetComponent<Ctrl_Venus_GR>().signal_IsRebel == 1 && other.gameObject.tag == "VenusArmy")
        {
            ExplosionAndDestroy(2);
        }
        if (mars.GetComponent<Ctrl_Mars_GR>().signal_IsRebel == 1 && other.gameObject.tag == "MarsArmy")
        {
            ExplosionAndDestroy(2);
        }
        if (mercury.GetComponent<Ctrl_Mercury_GR>().signal_IsRebel == 1 && other.gameObject.tag == "MercuryArmy")
        {
            ExplosionAndDestroy(2);
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (signal_COT_Init == 1)
        {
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

        // rocketRT is synced before the gravity methods run, because they measure distance from
        // rocketRT while taking the force direction from transform.
        rocketRT.position = transform.position;


        // The space center's booster button sets the engine state every frame, so thrust lasts
        // only while that signal stays 1.
        signal_EngineOn = spaceCenter.signal_BoosterButtonPressed;

        // Thrust of rocketForce times 10 along the nose costs 0.02 fuel per frame; the booster
        // effect is shown only while thrust is applied.
        if (signal_EngineOn == 1 && fuelForRocket > 0)
        {
            fuelForRocket -= 0.02f;
            m_rigidbody.AddForce(transform.up * rocketForce * 10.0f);
            booster.SetActive(true);
        }
        else
        {
            booster.SetActive(false);
        }

        // Range limit: the missile explodes once its distance from the sun is at least 1.3 times
        // Neptune's, so with Neptune at 100 units the limit is 130.
        if (signal_ObjectDestroyed == 0 && Vector3.Distance(rocketRT.position, sun.position) >= Vector3.Distance(neptune.position, sun.position) * 1.3f)
        {
            ExplosionAndDestroy(2);
        }



        Vector3 my_Position = transform.position;
        Vector3 A_Position = transform.position;
        // A camera target at the missile's x and y but at the camera's own depth, so following the
        // missile does not change zoom.
        A_Position.z = cameraPosition.transform.position.z;

        if (signal_ObjectDestroyed == 1)
        {
            // A destroyed missile is moved to z = 2000 each frame, which removes it from the play
            // plane until the delayed Destroy runs.
            my_Position.z = 2000.0f;
            transform.position = my_Position;
        }
        if (signal_ObjectDestroyed == 0)
        {

            my_Position.z = -0.05f;
        }

        if (signal_ObjectDestroyed == 0)
        {
            // The camera follows only in Dcs view, while fuel remains, and while the space center
            // is viewing this unit's ID.
            if (cameraPosition.viewPosition == CameraView.Dcs && fuelForRocket > 0 && idNum == spaceCenter.viewNum)
            {
                cameraPosition.transform.position = A_Position;
                spaceCenter.unitName = "Nuclear Missile";
                spaceCenter.unitVelocity = (int)m_rigidbody.velocity.magnitude;

            }

            // After fuel runs out the missile drifts for waitingTime_Destroy (5 seconds) and then
            // explodes with a one-second delay.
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

        Quaternion temp = transform.rotation;
        if (Mathf.Abs(temp.x) != 0 || Mathf.Abs(temp.y) != 0)
        {
            my_Position.z = -0.05f;
        }

        // Steering runs before gravity, and every planet check runs every frame; a body beyond its
        // capture radius adds no force.
        RocketController();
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
    }
}
