/*
 * Drives one interceptor that flies at a fixed speed toward Earth, draws a screen marker for it,
 * takes hits and is pulled by nearby bodies. Start looks up the planets and controllers by name.
 * It then picks a home body (Moon, Venus, Mars or Mercury) from the spawn distance, and that
 * choice sets the affiliation and tag used everywhere else. Each Update reads the home body's
 * rebel flag to colour the crosshair, checks hit points, and steers either toward Earth or back
 * home. It then forces the velocity and applies the inner bodies' gravity. ExplosionAndDestroy is
 * latched so it runs once, and it stops the GUI drawing.
 */
using UnityEngine;

public class Ctrl_RebelInterceptorToEAR_GR : MonoBehaviour
{
    private Rigidbody m_rigidbody;
    public GameObject explosion;
    public GameObject burningEffect;
    public Transform pointLeft;
    public Transform pointRight;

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
    private Ctrl_Moon_GR moon2;
    private Ctrl_Venus_GR venus2;
    private Ctrl_Mars_GR mars2;
    private Ctrl_Mercury_GR mercury2;

    public AudioClip explosionSoundClip;
    private AudioSource explosionSoundSource;

    private MissionManager_GR missionManager;
    private Ctrl_SpaceCenter_GR spaceCenter;

    /// <summary>
    /// Set to 1 by ExplosionAndDestroy. While it is 1, OnGUI draws nothing, the boundary check is
    /// skipped and Update parks the object at z = 2000 until the delayed Destroy runs.
    /// </summary>
    public int signal_ObjectDestroyed;
    private Rect rect_EdgeImage;

    /// <summary>
    /// Becomes 1 after more than seven Earth contacts, or once the home body's signal_IsRebel reads
    /// 0. Nothing here resets it to 0, so the return is permanent.
    /// </summary>
    private int signal_ReturnToBase;
    /// <summary>
    /// 1 Moon, 2 Venus, 3 Mars, 4 Mercury, as chosen in Start. It stays 0 if the spawn point is
    /// near none of them; then no home steering, friend-or-foe check or army damage rule applies.
    /// </summary>
    private int affiliation;
    private float turningAngle;
    /// <summary>
    /// Counts trigger entries with Earth-tagged colliders; the eighth one sends the interceptor
    /// home.
    /// </summary>
    private int countAttack;
    /// <summary>
    /// Set to 1 in Start, so a single hostile contact is fatal once Update sees it at 0.
    /// </summary>
    private int hp_Interceptor;

    /// <summary>
    /// A third of the Earth-Moon distance at start, used only as the radius for choosing the
    /// affiliation.
    /// </summary>
    private float distanceEarthToMoon;
    /// <summary>
    /// 1 draws the red crosshair and 0 the green one. It starts as enemy and is refreshed by
    /// IdentificationOfFriendOrFoe every frame.
    /// </summary>
    private int signal_IsEnemy = 1;
    /// <summary>
    /// Latch that lets ExplosionAndDestroy run its effects only once, even when several checks call
    /// it in the same frame.
    /// </summary>
    private int signal_CallOnetime = 1;

    private GUIStyle styleFuel;
    private Vector3 pos_Rocket;

    public Texture image_RebelInterceptor;
    public Texture image_CrosshairRed;
    public Texture image_CrosshairGreen;
    private Rect rect_CrosshairImage;

    private void Start()
    {
        m_rigidbody = GetComponent<Rigidbody>();

        // Each lookup depends on a scene object with exactly this name; the Transform and
        // controller fields are filled from the same objects.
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

        moon2 = GameObject.Find("Moon_GR").GetComponent<Ctrl_Moon_GR>();
        venus2 = GameObject.Find("Venus_GR").GetComponent<Ctrl_Venus_GR>();
        mars2 = GameObject.Find("Mars_GR").GetComponent<Ctrl_Mars_GR>();
        mercury2 = GameObject.Find("Mercury_GR").GetComponent<Ctrl_Mercury_GR>();

        // Both references are read only by the draw condition in OnGUI.
        missionManager = GameObject.Find("MissionManager_GR").GetComponent<MissionManager_GR>();
        spaceCenter = GameObject.Find("SpaceCenter_GR").GetComponent<Ctrl_SpaceCenter_GR>();

        // Adds an AudioSource at runtime, so the prefab needs only the clip assigned.
        explosionSoundSource = gameObject.AddComponent<AudioSource>();
        explosionSoundSource.clip = explosionSoundClip;
        explosionSoundSource.volume = 1f;

        signal_ObjectDestroyed = 0;

        // The trailing * 1 leaves the value unchanged. For example, an Earth-Moon gap of 6 units
        // gives a radius of 2.
        distanceEarthToMoon = (Vector3.Distance(earth.position, moon.position) / 3) * 1;
        // Random.Range with int arguments excludes the upper bound, so this yields 15 to 19 and a
        // turn of 1.5 to 1.9 degrees per frame.
        turningAngle = Random.Range(15, 20) * 0.1f;

        // Starts hidden; GravitySun switches it on and off by distance to the Sun.
        burningEffect.SetActive(false);
        hp_Interceptor = 1;

        // These checks do not exclude each other, so when the spawn point is in range of several
        // bodies, the last match wins. The Moon uses half the radius, e.g. 1 unit when
        // distanceEarthToMoon is 2.
        if (Vector3.Distance(transform.position, moon.position) < distanceEarthToMoon * 0.5f)
        {
            affiliation = 1;
            gameObject.tag = "MoonArmy";
        }

        if (Vector3.Distance(transform.position, venus.position) < distanceEarthToMoon)
        {
            affiliation = 2;
            gameObject.tag = "VenusArmy";
        }

        if (Vector3.Distance(transform.position, mars.position) < distanceEarthToMoon)
        {
            affiliation = 3;
            gameObject.tag = "MarsArmy";
        }

        if (Vector3.Distance(transform.position, mercury.position) < distanceEarthToMoon)
        {
            affiliation = 4;
            gameObject.tag = "MercuryArmy";
        }

        Init_GUI();
    }

    void Init_GUI()
    {
        styleFuel = new GUIStyle();
        styleFuel.richText = true;
        // Integer division scales the font with screen height, e.g. 18 px at 1080 rows.
        styleFuel.fontSize = Screen.height / 60;
        styleFuel.fontStyle = FontStyle.BoldAndItalic;
        styleFuel.normal.textColor = Color.white;
    }

    private void OnGUI()
    {
        // WorldToScreenPoint has its origin at the bottom-left, while GUI rects start top-left,
        // hence the Screen.height - y flips when the rects are built.
        pos_Rocket = Camera.main.WorldToScreenPoint(transform.position);

        // Nothing is drawn once the interceptor is destroyed, the mission has ended, or the space
        // center's colonyWarOn flag is non-zero.
        if (signal_ObjectDestroyed == 0 && missionManager.missionEnded == 0 && spaceCenter.colonyWarOn == 0)
        {
            // The allowed box keeps one icon size (Screen.height / 20, e.g. 54 px at 1080) free at
            // the right and bottom, so a pinned icon stays fully visible. Outside the box the icon
            // is pinned to the border instead of drawing a crosshair.
            if (pos_Rocket.x < 0 || pos_Rocket.x > Screen.width - Screen.height / 20 || pos_Rocket.y < Screen.height / 20 || pos_Rocket.y > Screen.height)
            {
                if (pos_Rocket.x < 0)
                {
                    pos_Rocket.x = 0;
                    // Projects the ray from the screen centre through the off-screen point onto
                    // the left edge: slope dy/dx times the run -width/2, plus the centre height
                    // and one icon size. On 1920x1080, a point at (-480, 1080) has slope -0.375,
                    // giving y = 360 + 540 + 54 = 954.
                    pos_Rocket.y = (Camera.main.WorldToScreenPoint(transform.position).y - Screen.height / 2) / (Camera.main.WorldToScreenPoint(transform.position).x - Screen.width / 2) * -(Screen.width / 2) + Screen.height / 2 + Screen.height / 20;
                }

                if (pos_Rocket.x > Screen.width - Screen.height / 20)
                {
                    pos_Rocket.x = Screen.width - Screen.height / 20;
                    // Same projection onto the right edge, whose run from the centre is +width/2.
                    pos_Rocket.y = (Camera.main.WorldToScreenPoint(transform.position).y - Screen.height / 2) / (Camera.main.WorldToScreenPoint(transform.position).x - Screen.width / 2) * (Screen.width - Screen.width / 2) + Screen.height / 2 + Screen.height / 20;
                }

                if (pos_Rocket.y < Screen.height / 20)
                {
                    pos_Rocket.y = Screen.height / 20;
                    // Bottom edge uses the inverse slope dx/dy times the rise from the centre to
                    // the edge row, shifted left by one icon size.
                    pos_Rocket.x = (Camera.main.WorldToScreenPoint(transform.position).x - Screen.width / 2) / (Camera.main.WorldToScreenPoint(transform.position).y - Screen.height / 2) * (Screen.height / 20 - Screen.height / 2) + Screen.width / 2 - Screen.height / 20;
                }

                if (pos_Rocket.y > Screen.height)
                {
                    pos_Rocket.y = Screen.height;
                    // Top edge, projected like the bottom case. A nearly horizontal ray can land
                    // far past the sides, so x is clamped again.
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

                // A point beyond a corner passes through several branches above; each later one
                // overwrites the earlier coordinates, and the top-edge case clamps x back into
                // range.
                rect_EdgeImage = new Rect(pos_Rocket.x, Screen.height - pos_Rocket.y, Screen.height / 20, Screen.height / 20);
                GUI.DrawTexture(rect_EdgeImage, image_RebelInterceptor, ScaleMode.StretchToFill, true);
            }
            else
            {
                // Centres the crosshair on the object: offset by Screen.height / 50 and sized
                // Screen.height / 25, e.g. 21 and 43 px at 1080 rows.
                rect_CrosshairImage = new Rect(pos_Rocket.x - Screen.height / 50, Screen.height - pos_Rocket.y - Screen.height / 50, Screen.height / 25, Screen.height / 25);

                if (signal_IsEnemy == 1)
                {
                    GUI.DrawTexture(rect_CrosshairImage, image_CrosshairRed, ScaleMode.StretchToFill, true);
                }
                else
                {
                    GUI.DrawTexture(rect_CrosshairImage, image_CrosshairGreen, ScaleMode.StretchToFill, true);
                }
            }
        }
    }

    /// <summary>
    /// Plays the sound, spawns the explosion and schedules removal after deathTime seconds. Until
    /// then the object and its AudioSource still exist while Update parks it at z = 2000. Landing
    /// at the home body calls Destroy directly instead, so no sound or explosion occurs there.
    /// </summary>
    public void ExplosionAndDestroy(float deathTime)
    {
        if (signal_CallOnetime == 1)
        {
            explosionSoundSource.Play();
            Instantiate(explosion, transform.position, transform.rotation);
            signal_ObjectDestroyed = 1;
            signal_CallOnetime = 0;
            Destroy(gameObject, deathTime);
        }
    }

    /// <summary>
    /// Latches the return state and, while returning, turns one degree per call toward the home
    /// body, choosing the sign from which marker is nearer to it. Update calls this before
    /// GuideToDestination, so a latch set here stops Earth steering in the same frame.
    /// </summary>
    void ReturnToBase()
    {
        // countAttack > 7 means eight Earth contacts.
        if (countAttack > 7)
        {
            signal_ReturnToBase = 1;
        }

        if (signal_ReturnToBase == 1)
        {
            if (affiliation == 1)
            {
                if (Vector3.Distance(moon.position, pointLeft.position) > Vector3.Distance(moon.position, pointRight.position))
                {
                    transform.Rotate(0, 0, -1);
                }

                if (Vector3.Distance(moon.position, pointLeft.position) < Vector3.Distance(moon.position, pointRight.position))
                {
                    transform.Rotate(0, 0, 1);
                }
            }

            if (affiliation == 2)
            {
                if (Vector3.Distance(venus.position, pointLeft.position) > Vector3.Distance(venus.position, pointRight.position))
                {
                    transform.Rotate(0, 0, -1);
                }

                if (Vector3.Distance(venus.position, pointLeft.position) < Vector3.Distance(venus.position, pointRight.position))
                {
                    transform.Rotate(0, 0, 1);
                }
            }

            if (affiliation == 3)
            {
                if (Vector3.Distance(mars.position, pointLeft.position) > Vector3.Distance(mars.position, pointRight.position))
                {
                    transform.Rotate(0, 0, -1);
                }

                if (Vector3.Distance(mars.position, pointLeft.position) < Vector3.Distance(mars.position, pointRight.position))
                {
                    transform.Rotate(0, 0, 1);
                }
            }

            if (affiliation == 4)
            {
                if (Vector3.Distance(mercury.position, pointLeft.position) > Vector3.Distance(mercury.position, pointRight.position))
                {
                    transform.Rotate(0, 0, -1);
                }

                if (Vector3.Distance(mercury.position, pointLeft.position) < Vector3.Distance(mercury.position, pointRight.position))
                {
                    transform.Rotate(0, 0, 1);
                }
            }
        }

        // While the ship is still attacking, a home body whose signal_IsRebel has dropped to 0
        // recalls it; the turning above starts on the next call.
        if (signal_ReturnToBase == 0)
        {
            if (affiliation == 1)
            {
                if (moon2.signal_IsRebel == 0)
                {
                    signal_ReturnToBase = 1;
                }
            }

            if (affiliation == 2)
            {
                if (venus2.signal_IsRebel == 0)
                {
                    signal_ReturnToBase = 1;
                }
            }

            if (affiliation == 3)
            {
                if (mars2.signal_IsRebel == 0)
                {
                    signal_ReturnToBase = 1;
                }
            }

            if (affiliation == 4)
            {
                if (mercury2.signal_IsRebel == 0)
                {
                    signal_ReturnToBase = 1;
                }
            }
        }
    }

    /// <summary>
    /// Turns by turningAngle per frame, with the sign chosen by which of pointLeft and pointRight
    /// is nearer Earth; equal distances give no turn. The inner check repeats the guard Update
    /// already applies.
    /// </summary>
    void GuideToDestination()
    {
        if (signal_ReturnToBase == 0)
        {
            if (Vector3.Distance(earth.position, pointLeft.position) > Vector3.Distance(earth.position, pointRight.position))
            {
                transform.Rotate(0, 0, -turningAngle);
            }

            if (Vector3.Distance(earth.position, pointLeft.position) < Vector3.Distance(earth.position, pointRight.position))
            {
                transform.Rotate(0, 0, turningAngle);
            }
        }
    }

    /// <summary>
    /// Turns 3.5 degrees per call with the opposite sign to the steering rule when the ship is
    /// within a per-body radius. The radius is 1 for Moon and Mercury, 5 for the Sun, and 2 or 5
    /// for Venus depending on affiliation.
    /// </summary>
    void AvoidCrash()
    {
        if (affiliation == 1)
        {
            if (Vector3.Distance(transform.position, moon.position) < 1.0f)
            {

            }
        }

        if (affiliation == 2)
        {
            if (Vector3.Distance(transform.position, moon.position) < 1.0f)
            {
                if (Vector3.Distance(moon.position, pointLeft.position) > Vector3.Distance(moon.position, pointRight.position))
                {
                    transform.Rotate(0, 0, 3.5f);
                }

                if (Vector3.Distance(moon.position, pointLeft.position) < Vector3.Distance(moon.position, pointRight.position))
                {
                    transform.Rotate(0, 0, -3.5f);
                }
            }

            if (Vector3.Distance(transform.position, mercury.position) < 1f)
            {
                if (Vector3.Distance(mercury.position, pointLeft.position) > Vector3.Distance(mercury.position, pointRight.position))
                {
                    transform.Rotate(0, 0, 3.5f);
                }

                if (Vector3.Distance(mercury.position, pointLeft.position) < Vector3.Distance(mercury.position, pointRight.position))
                {
                    transform.Rotate(0, 0, -3.5f);
                }
            }
        }

        if (affiliation == 3)
        {
            if (Vector3.Distance(transform.position, moon.position) < 1.0f)
            {
                if (Vector3.Distance(moon.position, pointLeft.position) > Vector3.Distance(moon.position, pointRight.position))
                {
                    transform.Rotate(0, 0, 3.5f);
                }

                if (Vector3.Distance(moon.position, pointLeft.position) < Vector3.Distance(moon.position, pointRight.position))
                {
                    transform.Rotate(0, 0, -3.5f);
                }
            }

            if (Vector3.Distance(transform.position, sun.position) < 5)
            {
                if (Vector3.Distance(sun.position, pointLeft.position) > Vector3.Distance(sun.position, pointRight.position))
                {
                    transform.Rotate(0, 0, 3.5f);
                }

                if (Vector3.Distance(sun.position, pointLeft.position) < Vector3.Distance(sun.position, pointRight.position))
                {
                    transform.Rotate(0, 0, -3.5f);
                }
            }

            if (Vector3.Distance(transform.position, venus.position) < 2f)
            {
                if (Vector3.Distance(venus.position, pointLeft.position) > Vector3.Distance(venus.position, pointRight.position))
                {
                    transform.Rotate(0, 0, 3.5f);
                }

                if (Vector3.Distance(venus.position, pointLeft.position) < Vector3.Distance(venus.position, pointRight.position))
                {
                    transform.Rotate(0, 0, -3.5f);
                }
            }

            if (Vector3.Distance(transform.position, mercury.position) < 1f)
            {
                if (Vector3.Distance(mercury.position, pointLeft.position) > Vector3.Distance(mercury.position, pointRight.position))
                {
                    transform.Rotate(0, 0, 3.5f);
                }

                if (Vector3.Distance(mercury.position, pointLeft.position) < Vector3.Distance(mercury.position, pointRight.position))
                {
                    transform.Rotate(0, 0, -3.5f);
                }
            }
        }

        if (affiliation == 4)
        {
            if (Vector3.Distance(transform.position, moon.position) < 1.0f)
            {
                if (Vector3.Distance(moon.position, pointLeft.position) > Vector3.Distance(moon.position, pointRight.position))
                {
                    transform.Rotate(0, 0, 3.5f);
                }

                if (Vector3.Distance(moon.position, pointLeft.position) < Vector3.Distance(moon.position, pointRight.position))
                {
                    transform.Rotate(0, 0, -3.5f);
                }
            }

            if (Vector3.Distance(transform.position, sun.position) < 5)
            {
                if (Vector3.Distance(sun.position, pointLeft.position) > Vector3.Distance(sun.position, pointRight.position))
                {
                    transform.Rotate(0, 0, 3.5f);
                }

                if (Vector3.Distance(sun.position, pointLeft.position) < Vector3.Distance(sun.position, pointRight.position))
                {
                    transform.Rotate(0, 0, -3.5f);
                }
            }

            if (Vector3.Distance(transform.position, venus.position) < 5)
            {
                if (Vector3.Distance(venus.position, pointLeft.position) > Vector3.Distance(venus.position, pointRight.position))
                {
                    transform.Rotate(0, 0, 3.5f);
                }

                if (Vector3.Distance(venus.position, pointLeft.position) < Vector3.Distance(venus.position, pointRight.position))
                {
                    transform.Rotate(0, 0, -3.5f);
                }
            }
        }
    }

    /// <summary>
    /// Within 12.4 units the burning effect shows, within 5.4 a pull is added, and at 4.2 or less
    /// the ship explodes. The pull vector is not normalised, so its size is 50 / d, e.g. 50 * 5 /
    /// 25 = 10 at d = 5.
    /// </summary>
    public void GravitySun()
    {
        if (Vector3.Distance(transform.position, sun.position) < 12.4f)
        {
            burningEffect.SetActive(true);

            if (Vector3.Distance(transform.position, sun.position) < 5.4f)
            {
                // Update overwrites the velocity with transform.up * 5 every frame, so this force
                // only bends the path between those resets.
                m_rigidbody.AddForce((sun.position - transform.position) * 50 / (Vector3.Distance(transform.position, sun.position) * Vector3.Distance(transform.position, sun.position)));
            }
        }
        else
        {
            burningEffect.SetActive(false);
        }

        if (Vector3.Distance(transform.position, sun.position) <= 4.2f)
        {
            ExplosionAndDestroy(2);
        }
    }

    /// <summary>
    /// Same 1/d pull as GravitySun, with strength 20 inside 8.4 units. At 0.25 units a
    /// Mercury-based ship (affiliation 4) is removed quietly, and any other explodes.
    /// </summary>
    public void GravityMercury()
    {
        if (Vector3.Distance(transform.position, mercury.position) < 8.4f)
        {
            m_rigidbody.AddForce((mercury.position - transform.position) * 20 / (Vector3.Distance(transform.position, mercury.position) * Vector3.Distance(transform.position, mercury.position)));
        }

        if (Vector3.Distance(transform.position, mercury.position) <= 0.25f)
        {
            if (affiliation == 4)
            {
                Destroy(gameObject);
            }
            else
            {
                ExplosionAndDestroy(2);
            }
        }
    }

    /// <summary>
    /// Strength 150 inside 5 units. At 0.35 units a Venus-based ship (affiliation 2) is removed
    /// quietly, and others explode.
    /// </summary>
    public void GravityVenus()
    {
        if (Vector3.Distance(transform.position, venus.position) < 5f)
        {
            m_rigidbody.AddForce((venus.position - transform.position) * 150 / (Vector3.Distance(transform.position, venus.position) * Vector3.Distance(transform.position, venus.position)));
        }

        if (Vector3.Distance(transform.position, venus.position) <= 0.35f)
        {
            if (affiliation == 2)
            {
                Destroy(gameObject);
            }
            else
            {
                ExplosionAndDestroy(2);
            }
        }
    }

    /// <summary>
    /// Strength 80 inside 6 units. At 0.25 units a Moon-based ship (affiliation 1) is removed
    /// quietly, and others explode.
    /// </summary>
    public void GravityMoon()
    {
        if (Vector3.Distance(transform.position, moon.position) < 6f)
        {
            m_rigidbody.AddForce((moon.position - transform.position) * 80 / (Vector3.Distance(transform.position, moon.position) * Vector3.Distance(transform.position, moon.position)));
        }

        if (Vector3.Distance(transform.position, moon.position) <= 0.25f)
        {
            if (affiliation == 1)
            {
                Destroy(gameObject);
            }
            else
            {
                ExplosionAndDestroy(2);
            }
        }
    }

    /// <summary>
    /// Strength 150 inside 8.54 units. At 0.38 units a Mars-based ship (affiliation 3) is removed
    /// quietly, and others explode.
    /// </summary>
    public void GravityMars()
    {
        if (Vector3.Distance(transform.position, mars.position) < 8.54f)
        {
            m_rigidbody.AddForce((mars.position - transform.position) * 150 / (Vector3.Distance(transform.position, mars.position) * Vector3.Distance(transform.position, mars.position)));
        }

        if (Vector3.Distance(transform.position, mars.position) <= 0.38f)
        {
            if (affiliation == 3)
            {
                Destroy(gameObject);
            }
            else
            {
                ExplosionAndDestroy(2);
            }
        }
    }

    /// <summary>
    /// No affiliation is exempt here: strength 200 inside 15.4 units, explosion at 5 units or
    /// closer.
    /// </summary>
    public void GravityJupiter()
    {
        if (Vector3.Distance(transform.position, jupiter.position) < 15.4f)
        {
            m_rigidbody.AddForce((jupiter.position - transform.position) * 200 / (Vector3.Distance(transform.position, jupiter.position) * Vector3.Distance(transform.position, jupiter.position)));
        }

        if (Vector3.Distance(transform.position, jupiter.position) <= 5f)
        {
            ExplosionAndDestroy(2);
        }
    }

    /// <summary>
    /// Strength 150 inside 15.4 units, explosion at 4 units or closer, for every affiliation.
    /// </summary>
    public void GravitySaturn()
    {
        if (Vector3.Distance(transform.position, saturn.position) < 15.4f)
        {
            m_rigidbody.AddForce((saturn.position - transform.position) * 150 / (Vector3.Distance(transform.position, saturn.position) * Vector3.Distance(transform.position, saturn.position)));
        }

        if (Vector3.Distance(transform.position, saturn.position) <= 4f)
        {
            ExplosionAndDestroy(2);
        }
    }

    /// <summary>
    /// Strength 100 inside 10.4 units, explosion at 2 units or closer.
    /// </summary>
    public void GravityUranus()
    {
        if (Vector3.Distance(transform.position, uranus.position) < 10.4f)
        {
            m_rigidbody.AddForce((uranus.position - transform.position) * 100 / (Vector3.Distance(transform.position, uranus.position) * Vector3.Distance(transform.position, uranus.position)));
        }

        if (Vector3.Distance(transform.position, uranus.position) <= 2f)
        {
            ExplosionAndDestroy(2);
        }
    }

    /// <summary>
    /// Same numbers as GravityUranus, measured from Neptune.
    /// </summary>
    public void GravityNeptune()
    {
        if (Vector3.Distance(transform.position, neptune.position) < 10.4f)
        {
            m_rigidbody.AddForce((neptune.position - transform.position) * 100 / (Vector3.Distance(transform.position, neptune.position) * Vector3.Distance(transform.position, neptune.position)));
        }

        if (Vector3.Distance(transform.position, neptune.position) <= 2f)
        {
            ExplosionAndDestroy(2);
        }
    }

    /// <summary>
    /// Copies the home body's signal_IsRebel into signal_IsEnemy, so the crosshair turns green once
    /// that body stops being rebel. It is skipped after destruction, and affiliation 0 keeps the
    /// initial enemy state.
    /// </summary>
    void IdentificationOfFriendOrFoe()
    {
        if (signal_ObjectDestroyed == 0)
        {
            if (affiliation == 1)
            {
                if (moon2.signal_IsRebel == 1)
                {
                    signal_IsEnemy = 1;
                }
                else
                {
                    signal_IsEnemy = 0;
                }
            }

            if (affiliation == 2)
            {
                if (venus2.signal_IsRebel == 1)
                {
                    signal_IsEnemy = 1;
                }
                else
                {
                    signal_IsEnemy = 0;
                }
            }

            if (affiliation == 3)
            {
                if (mars2.signal_IsRebel == 1)
                {
                    signal_IsEnemy = 1;
                }
                else
                {
                    signal_IsEnemy = 0;
                }
            }

            if (affiliation == 4)
            {
                if (mercury2.signal_IsRebel == 1)
                {
                    signal_IsEnemy = 1;
                }
                else
                {
                    signal_IsEnemy = 0;
                }
            }
        }
    }

    /// <summary>
    /// Hazards (Asteroid, SpaceMine, Alien) explode the ship at once. Other hostile contacts only
    /// cost a hit point, and Update triggers the explosion when hp reaches 0. Each affiliation
    /// counts Rocket, Planet, Enemy and every army tag except its own as hostile. A contact can
    /// match more than one check, which does no harm because ExplosionAndDestroy is latched.
    /// </summary>
    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Asteroid" || other.gameObject.tag == "SpaceMine" || other.gameObject.tag == "Alien")
        {
            ExplosionAndDestroy(2);
        }

        if (affiliation == 1)
        {
            if (other.gameObject.tag == "Rocket" || other.gameObject.tag == "Planet" || other.gameObject.tag == "Enemy" || other.gameObject.tag == "VenusArmy" || other.gameObject.tag == "MarsArmy" || other.gameObject.tag == "MercuryArmy")
            {
                hp_Interceptor--;
            }
        }

        if (affiliation == 2)
        {
            if (other.gameObject.tag == "Rocket" || other.gameObject.tag == "Planet" || other.gameObject.tag == "Enemy" || other.gameObject.tag == "MoonArmy" || other.gameObject.tag == "MarsArmy" || other.gameObject.tag == "MercuryArmy")
            {
                hp_Interceptor--;
            }
        }

        if (affiliation == 3)
        {
            if (other.gameObject.tag == "Rocket" || other.gameObject.tag == "Planet" || other.gameObject.tag == "Enemy" || other.gameObject.tag == "MoonArmy" || other.gameObject.tag == "VenusArmy" || other.gameObject.tag == "MercuryArmy")
            {
                hp_Interceptor--;
            }
        }

        if (affiliation == 4)
        {
            if (other.gameObject.tag == "Rocket" || other.gameObject.tag == "Planet" || other.gameObject.tag == "Enemy" || other.gameObject.tag == "MoonArmy" || other.gameObject.tag == "VenusArmy" || other.gameObject.tag == "MarsArmy")
            {
                hp_Interceptor--;
            }
        }

        // Earth contact is counted rather than treated as damage; ReturnToBase reads the count.
        if (other.gameObject.tag == "Earth")
        {
            countAttack++;
        }
    }

    private void Update()
    {
        IdentificationOfFriendOrFoe();

        // Carries out the kill for damage recorded in OnTriggerEnter.
        if (hp_Interceptor <= 0)
        {
            ExplosionAndDestroy(2);
        }

        ReturnToBase();

        if (signal_ReturnToBase == 0)
        {
            GuideToDestination();
        }

        // Sets the speed to a constant 5 units per second along the nose, so steering changes only
        // the heading.
        m_rigidbody.velocity = transform.up * 5;

        if (signal_ObjectDestroyed == 0)
        {
            // Passing 1.3 times Neptune's distance from the Sun destroys the ship, e.g. beyond 39
            // units when Neptune is 30 units out.
            if (Vector3.Distance(transform.position, sun.position) >= Vector3.Distance(neptune.position, sun.position) * 1.3f)
            {
                ExplosionAndDestroy(2);
            }
        }

        Vector3 pos_1 = transform.position;

        // A destroyed ship is moved to z = 2000, out of the play plane, until the delayed Destroy
        // runs; a live one is held at z = -0.05.
        if (signal_ObjectDestroyed == 1)
        {
            pos_1.z = 2000f;
            transform.position = pos_1;
        }

        if (signal_ObjectDestroyed == 0)
        {
            pos_1.z = -0.05f;
            transform.position = pos_1;
        }

        Quaternion rot_1 = transform.rotation;

        if (Mathf.Abs(rot_1.x) != 0 || Mathf.Abs(rot_1.y) != 0)
        {
            pos_1.z = -0.05f;
        }

        // Only the inner bodies pull here. These are 3D distances, so once a ship is parked at z =
        // 2000 none of them pulls it or fires again.
        GravitySun();
        GravityMercury();
        GravityVenus();
        GravityMoon();
        GravityMars();
    }
}
