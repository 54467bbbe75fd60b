/*
 * Runs a ground soldier that walks along its local right axis, loses hit points on contact and
 * fires bullets at enemies within reach. Awake randomizes spread, health, reach and reload time,
 * finds the four city objects and the view by name, and copies the view's position code into
 * affiliation. That code binds the soldier to one city slot. Reaching a rebel base sets that
 * slot's mission status and win flag, and once the status reads 1 or -1 the soldier removes
 * itself. Each frame, Update checks mission end, death, movement, reload and then three firing
 * rays, in that order.
 */
using UnityEngine;

public class Ctrl_GovInfantry_GR : MonoBehaviour
{

    Rigidbody m_rigidbody;

    public GameObject unitDown1;
    public GameObject unitDown2;
    public GameObject bullets;

    public Transform point_Weapon;
    public Transform point_WeaponUp;
    public Transform point_WeaponDown;

    MercuryCity_GR mercuryCity;
    VenusCity_GR venusCity;
    MoonCity_GR moonCity;
    MarsCity_GR marsCity;

    Ctrl_View_GR view;

    /// <summary>
    /// Set in Awake to 1 through 21. An Enemy or RebFire contact costs one point, and a ColonyBomb
    /// contact drops it to zero. Update calls UnitDead whenever it is zero or less.
    /// </summary>
    int hp;

    Transform point_SRStart;
    Transform point_SREnd;

    /// <summary>
    /// One firing reach shared by all three rays. It is a random 20 to 38 percent of the distance
    /// between the SRStart and SREnd objects.
    /// </summary>
    float distanceSR;
    /// <summary>
    /// The city slot code, copied once from the view in Awake. Later changes to viewPosition do not
    /// reach a soldier that already exists.
    /// </summary>
    int affiliation;
    float timer_Laser;
    /// <summary>
    /// Reload time in seconds, drawn between 0.9 and 1.5 so soldiers fire out of step.
    /// </summary>
    float wait_Laser;

    public float walkVelocity = 1.0f;

    /// <summary>
    /// 1 while alive and 0 after UnitDead. Update uses it to choose between walking and standing
    /// still.
    /// </summary>
    int unit_state = 1;
    int signal_GunReady = 1;
    int signal_ObjectDestroyed = 0;

    void Awake()
    {
        m_rigidbody = gameObject.GetComponent<Rigidbody>();

        Vector3 p = transform.position;
        // x moves by a value in [-0.2, 0.1). y and z share one random value, with y moving twice
        // as far. For example, a range of 0.01 raises y by 0.02 and z by 0.01.
        p.x += Random.Range(-0.2f, 0.1f);
        float range = Random.Range(-0.01f, 0.02f);
        p.y += range * 2;
        p.z += range;
        transform.position = p;

        // GameObject.Find returns null when no object has the name, and GetComponent on that null
        // throws. All of these named objects must exist when a soldier spawns.
        mercuryCity = GameObject.Find("MercuryCity_GR").GetComponent<MercuryCity_GR>();
        venusCity = GameObject.Find("VenusCity_GR").GetComponent<VenusCity_GR>();
        moonCity = GameObject.Find("MoonCity_GR").GetComponent<MoonCity_GR>();
        marsCity = GameObject.Find("MarsCity_GR").GetComponent<MarsCity_GR>();

        view = GameObject.Find("MissionView_SC").GetComponent<Ctrl_View_GR>();

        point_SRStart = GameObject.Find("SRStart").GetComponent<Transform>();
        point_SREnd = GameObject.Find("SREnd").GetComponent<Transform>();

        // For example, endpoints 10 units apart give a reach between 2 and 3.8 units.
        distanceSR = Vector3.Distance(point_SRStart.position, point_SREnd.position)
                     * Random.Range(0.2f, 0.38f);

        affiliation = view.viewPosition;

        // The integer overload of Random.Range excludes the upper bound, so hp is 1 to 21.
        hp = Random.Range(1, 22);

        wait_Laser = Random.Range(0.9f, 1.5f);

        // Caps the lifetime at 120 seconds, whether or not the soldier dies or the mission ends.
        Destroy(gameObject, 120.0f);
    }

    void UnitDead() {

        unit_state = 0;

        // The integer range excludes 3, so this yields 1 or 2 with equal odds. That picks one of
        // the two fallen-soldier prefabs.
        int unitDown_randum = Random.Range(1, 3);

        if (unitDown_randum == 1) {
            Instantiate(unitDown1, transform.position, transform.rotation);
        }
        if (unitDown_randum == 2) {
            Instantiate(unitDown2, transform.position, transform.rotation);
        }

        // Update reads this flag and moves the soldier 2000 units along z for the frames left
        // before the 0.1 second Destroy takes effect.
        signal_ObjectDestroyed = 1;
        Destroy(gameObject, 0.1f);
    }

    /// <summary>
    /// Each branch compares the same tag, so one contact matches at most one of them. The hp &gt; 0
    /// guards keep hit points from going below zero. ColonyBomb sets zero directly, so the next
    /// Update calls UnitDead.
    /// </summary>
    void OnTriggerEnter(Collider other)
    {
        if(other.gameObject.tag == "Enemy") {
            if (hp > 0) {
                hp--;
            }
        }
        if(other.gameObject.tag == "RebFire") {
            if (hp > 0) {
                hp--;
            }
        }
        if (other.gameObject.tag == "ColonyBomb") {
            hp = 0;
        }

        // Credits the soldier's city slot. Codes 441-449 map to mercuryCity, 331-339 to marsCity,
        // 221-229 to venusCity and 111-119 to moonCity. The last digit picks signal_city_1 through
        // signal_city_9. Any other code changes nothing, and the soldier is not removed here.
        if (other.gameObject.tag == "RebBase")
        {
            // Status moves only from 0 to 1, so a slot already at 1 or -1 keeps its value.
            // alphaWin is set to 1 on every entry, whatever the prior status.
            if(affiliation == 441) {
                if (mercuryCity.signal_city_1_MissionStatus == 0) {
                    mercuryCity.signal_city_1_MissionStatus = 1;
                }
                mercuryCity.alphaWin = 1;
            }
            if (affiliation == 442)
            {
                if (mercuryCity.signal_city_2_MissionStatus == 0)
                {
                    mercuryCity.signal_city_2_MissionStatus = 1;
                }
                mercuryCity.alphaWin = 1;
            }
            if (affiliation == 443)
            {
                if (mercuryCity.signal_city_3_MissionStatus == 0)
                {
                    mercuryCity.signal_city_3_MissionStatus = 1;
                }
                mercuryCity.alphaWin = 1;
            }
            if (affiliation == 444)
            {
                if (mercuryCity.signal_city_4_MissionStatus == 0)
                {
                    mercuryCity.signal_city_4_MissionStatus = 1;
                }
                mercuryCity.alphaWin = 1;
            }
            if (affiliation == 445)
            {
                if (mercuryCity.signal_city_5_MissionStatus == 0)
                {
                    mercuryCity.signal_city_5_MissionStatus = 1;
                }
                mercuryCity.alphaWin = 1;
            }
            if (affiliation == 446)
            {
                if (mercuryCity.signal_city_6_MissionStatus == 0)
                {
                    mercuryCity.signal_city_6_MissionStatus = 1;
                }
                mercuryCity.alphaWin = 1;
            }
            if (affiliation == 447)
            {
                if (mercuryCity.signal_city_7_MissionStatus == 0)
                {
                    mercuryCity.signal_city_7_MissionStatus = 1;
                }
                mercuryCity.alphaWin = 1;
            }
            if (affiliation == 448)
            {
                if (mercuryCity.signal_city_8_MissionStatus == 0)
                {
                    mercuryCity.signal_city_8_MissionStatus = 1;
                }
                mercuryCity.alphaWin = 1;
            }
            if (affiliation == 449)
            {
                if (mercuryCity.signal_city_9_MissionStatus == 0)
                {
                    mercuryCity.signal_city_9_MissionStatus = 1;
                }
                mercuryCity.alphaWin = 1;
            }

            // Mars slots use the same pattern. For example, affiliation 335 sets
            // marsCity.signal_city_5_MissionStatus to 1 if it was 0, and sets marsCity.alphaWin to
            // 1.
            if (affiliation == 331)
            {
                if (marsCity.signal_city_1_MissionStatus == 0)
                {
                    marsCity.signal_city_1_MissionStatus = 1;
                }
                marsCity.alphaWin = 1;
            }
            if (affiliation == 332)
            {
                if (marsCity.signal_city_2_MissionStatus == 0)
                {
                    marsCity.signal_city_2_MissionStatus = 1;
                }
                marsCity.alphaWin = 1;
            }
            if (affiliation == 333)
            {
                if (marsCity.signal_city_3_MissionStatus == 0)
                {
                    marsCity.signal_city_3_MissionStatus = 1;
                }
                marsCity.alphaWin = 1;
            }
            if (affiliation == 334)
            {
                if (marsCity.signal_city_4_MissionStatus == 0)
                {
                    marsCity.signal_city_4_MissionStatus = 1;
                }
                marsCity.alphaWin = 1;
            }
            if (affiliation == 335)
            {
                if (marsCity.signal_city_5_MissionStatus == 0)
                {
                    marsCity.signal_city_5_MissionStatus = 1;
                }
                marsCity.alphaWin = 1;
            }
            if (affiliation == 336)
            {
                if (marsCity.signal_city_6_MissionStatus == 0)
                {
                    marsCity.signal_city_6_MissionStatus = 1;
                }
                marsCity.alphaWin = 1;
            }
            if (affiliation == 337)
            {
                if (marsCity.signal_city_7_MissionStatus == 0)
                {
                    marsCity.signal_city_7_MissionStatus = 1;
                }
                marsCity.alphaWin = 1;
            }
            if (affiliation == 338)
            {
                if (marsCity.signal_city_8_MissionStatus == 0)
                {
                    marsCity.signal_city_8_MissionStatus = 1;
                }
                marsCity.alphaWin = 1;
            }
            if (affiliation == 339)
            {
                if (marsCity.signal_city_9_MissionStatus == 0)
                {
                    marsCity.signal_city_9_MissionStatus = 1;
                }
                marsCity.alphaWin = 1;
            }

            // Venus slots, 221 for city 1 through 229 for city 9, follow the same rule as the
            // Mercury ones.
            if (affiliation == 221)
            {
                if (venusCity.signal_city_1_MissionStatus == 0)
                {
                    venusCity.signal_city_1_MissionStatus = 1;
                }
                venusCity.alphaWin = 1;
            }
            if (affiliation == 222)
            {
                if (venusCity.signal_city_2_MissionStatus == 0)
                {
                    venusCity.signal_city_2_MissionStatus = 1;
                }
                venusCity.alphaWin = 1;
            }
            if (affiliation == 223)
            {
                if (venusCity.signal_city_3_MissionStatus == 0)
                {
                    venusCity.signal_city_3_MissionStatus = 1;
                }
                venusCity.alphaWin = 1;
            }
            if (affiliation == 224)
            {
                if (venusCity.signal_city_4_MissionStatus == 0)
                {
                    venusCity.signal_city_4_MissionStatus = 1;
                }
                venusCity.alphaWin = 1;
            }
            if (affiliation == 225)
            {
                if (venusCity.signal_city_5_MissionStatus == 0)
                {
                    venusCity.signal_city_5_MissionStatus = 1;
                }
                venusCity.alphaWin = 1;
            }
            if (affiliation == 226)
            {
                if (venusCity.signal_city_6_MissionStatus == 0)
                {
                    venusCity.signal_city_6_MissionStatus = 1;
                }
                venusCity.alphaWin = 1;
            }
            if (affiliation == 227)
            {
                if (venusCity.signal_city_7_MissionStatus == 0)
                {
                    venusCity.signal_city_7_MissionStatus = 1;
                }
                venusCity.alphaWin = 1;
            }
            if (affiliation == 228)
            {
                if (venusCity.signal_city_8_MissionStatus == 0)
                {
                    venusCity.signal_city_8_MissionStatus = 1;
                }
                venusCity.alphaWin = 1;
            }
            if (affiliation == 229)
            {
                if (venusCity.signal_city_9_MissionStatus == 0)
                {
                    venusCity.signal_city_9_MissionStatus = 1;
                }
                venusCity.alphaWin = 1;
            }

            // Moon slots, 111 for city 1 through 119 for city 9, follow the same rule.
            if (affiliation == 111)
            {
                if (moonCity.signal_city_1_MissionStatus == 0)
                {
                    moonCity.signal_city_1_MissionStatus = 1;
                }
                moonCity.alphaWin = 1;
            }
            if (affiliation == 112)
            {
                if (moonCity.signal_city_2_MissionStatus == 0)
                {
                    moonCity.signal_city_2_MissionStatus = 1;
                }
                moonCity.alphaWin = 1;
            }
            if (affiliation == 113)
            {
                if (moonCity.signal_city_3_MissionStatus == 0)
                {
                    moonCity.signal_city_3_MissionStatus = 1;
                }
                moonCity.alphaWin = 1;
            }
            if (affiliation == 114)
            {
                if (moonCity.signal_city_4_MissionStatus == 0)
                {
                    moonCity.signal_city_4_MissionStatus = 1;
                }
                moonCity.alphaWin = 1;
            }
            if (affiliation == 115)
            {
                if (moonCity.signal_city_5_MissionStatus == 0)
                {
                    moonCity.signal_city_5_MissionStatus = 1;
                }
                moonCity.alphaWin = 1;
            }
            if (affiliation == 116)
            {
                if (moonCity.signal_city_6_MissionStatus == 0)
                {
                    moonCity.signal_city_6_MissionStatus = 1;
                }
                moonCity.alphaWin = 1;
            }
            if (affiliation == 117)
            {
                if (moonCity.signal_city_7_MissionStatus == 0)
                {
                    moonCity.signal_city_7_MissionStatus = 1;
                }
                moonCity.alphaWin = 1;
            }
            if (affiliation == 118)
            {
                if (moonCity.signal_city_8_MissionStatus == 0)
                {
                    moonCity.signal_city_8_MissionStatus = 1;
                }
                moonCity.alphaWin = 1;
            }
            if (affiliation == 119)
            {
                if (moonCity.signal_city_9_MissionStatus == 0)
                {
                    moonCity.signal_city_9_MissionStatus = 1;
                }
                moonCity.alphaWin = 1;
            }
        }
    }

    /// <summary>
    /// Checks only the slot that affiliation selects, using the same code-to-city mapping as
    /// OnTriggerEnter. Status 1 and -1 both count as ended, and 0 keeps the soldier in play. A code
    /// outside the four ranges never ends here, so only the 120 second lifetime removes it.
    /// </summary>
    void DeleteUnitsAfterMissionEnded()
    {
        if (affiliation == 441) {
            if (mercuryCity.signal_city_1_MissionStatus == 1
                || mercuryCity.signal_city_1_MissionStatus == -1)
            {
                // Removal is scheduled 3 seconds ahead. Update calls this every frame, so the call
                // repeats on each frame the status stays ended.
                Destroy(gameObject, 3.0f);
            }
        }
        if (affiliation == 442)
        {
            if (mercuryCity.signal_city_2_MissionStatus == 1
                || mercuryCity.signal_city_2_MissionStatus == -1)
            {
                Destroy(gameObject, 3.0f);
            }
        }
        if (affiliation == 443)
        {
            if (mercuryCity.signal_city_3_MissionStatus == 1
                || mercuryCity.signal_city_3_MissionStatus == -1)
            {
                Destroy(gameObject, 3.0f);
            }
        }
        if (affiliation == 444)
        {
            if (mercuryCity.signal_city_4_MissionStatus == 1
                || mercuryCity.signal_city_4_MissionStatus == -1)
            {
                Destroy(gameObject, 3.0f);
            }
        }
        if (affiliation == 445)
        {
            if (mercuryCity.signal_city_5_MissionStatus == 1
                || mercuryCity.signal_city_5_MissionStatus == -1)
            {
                Destroy(gameObject, 3.0f);
            }
        }
        if (affiliation == 446)
        {
            if (mercuryCity.signal_city_6_MissionStatus == 1
                || mercuryCity.signal_city_6_MissionStatus == -1)
            {
                Destroy(gameObject, 3.0f);
            }
        }
        if (affiliation == 447)
        {
            if (mercuryCity.signal_city_7_MissionStatus == 1
                || mercuryCity.signal_city_7_MissionStatus == -1)
            {
                Destroy(gameObject, 3.0f);
            }
        }
        if (affiliation == 448)
        {
            if (mercuryCity.signal_city_8_MissionStatus == 1
                || mercuryCity.signal_city_8_MissionStatus == -1)
            {
                Destroy(gameObject, 3.0f);
            }
        }
        if (affiliation == 449)
        {
            if (mercuryCity.signal_city_9_MissionStatus == 1
                || mercuryCity.signal_city_9_MissionStatus == -1)
            {
                Destroy(gameObject, 3.0f);
            }
        }

        // Venus slots: 221 checks venusCity.signal_city_1_MissionStatus, and so on up to 229 for
        // city 9.
        if (affiliation == 221)
        {
            if (venusCity.signal_city_1_MissionStatus == 1
                || venusCity.signal_city_1_MissionStatus == -1)
            {
                Destroy(gameObject, 3.0f);
            }
        }
        if (affiliation == 222)
        {
            if (venusCity.signal_city_2_MissionStatus == 1
                || venusCity.signal_city_2_MissionStatus == -1)
            {
                Destroy(gameObject, 3.0f);
            }
        }
        if (affiliation == 223)
        {
            if (venusCity.signal_city_3_MissionStatus == 1
                || venusCity.signal_city_3_MissionStatus == -1)
            {
                Destroy(gameObject, 3.0f);
            }
        }
        if (affiliation == 224)
        {
            if (venusCity.signal_city_4_MissionStatus == 1
                || venusCity.signal_city_4_MissionStatus == -1)
            {
                Destroy(gameObject, 3.0f);
            }
        }
        if (affiliation == 225)
        {
            if (venusCity.signal_city_5_MissionStatus == 1
                || venusCity.signal_city_5_MissionStatus == -1)
            {
                Destroy(gameObject, 3.0f);
            }
        }
        if (affiliation == 226)
        {
            if (venusCity.signal_city_6_MissionStatus == 1
                || venusCity.signal_city_6_MissionStatus == -1)
            {
                Destroy(gameObject, 3.0f);
            }
        }
        if (affiliation == 227)
        {
            if (venusCity.signal_city_7_MissionStatus == 1
                || venusCity.signal_city_7_MissionStatus == -1)
            {
                Destroy(gameObject, 3.0f);
            }
        }
        if (affiliation == 228)
        {
            if (venusCity.signal_city_8_MissionStatus == 1
                || venusCity.signal_city_8_MissionStatus == -1)
            {
                Destroy(gameObject, 3.0f);
            }
        }
        if (affiliation == 229)
        {
            if (venusCity.signal_city_9_MissionStatus == 1
                || venusCity.signal_city_9_MissionStatus == -1)
            {
                Destroy(gameObject, 3.0f);
            }
        }

        // Moon slots: 111 through 119 check moonCity cities 1 through 9 in order.
        if (affiliation == 111)
        {
            if (moonCity.signal_city_1_MissionStatus == 1
                || moonCity.signal_city_1_MissionStatus == -1)
            {
                Destroy(gameObject, 3.0f);
            }
        }
        if (affiliation == 112)
        {
            if (moonCity.signal_city_2_MissionStatus == 1
                || moonCity.signal_city_2_MissionStatus == -1)
            {
                Destroy(gameObject, 3.0f);
            }
        }
        if (affiliation == 113)
        {
            if (moonCity.signal_city_3_MissionStatus == 1
                || moonCity.signal_city_3_MissionStatus == -1)
            {
                Destroy(gameObject, 3.0f);
            }
        }
        if (affiliation == 114)
        {
            if (moonCity.signal_city_4_MissionStatus == 1
                || moonCity.signal_city_4_MissionStatus == -1)
            {
                Destroy(gameObject, 3.0f);
            }
        }
        if (affiliation == 115)
        {
            if (moonCity.signal_city_5_MissionStatus == 1
                || moonCity.signal_city_5_MissionStatus == -1)
            {
                Destroy(gameObject, 3.0f);
            }
        }
        if (affiliation == 116)
        {
            if (moonCity.signal_city_6_MissionStatus == 1
                || moonCity.signal_city_6_MissionStatus == -1)
            {
                Destroy(gameObject, 3.0f);
            }
        }
        if (affiliation == 117)
        {
            if (moonCity.signal_city_7_MissionStatus == 1
                || moonCity.signal_city_7_MissionStatus == -1)
            {
                Destroy(gameObject, 3.0f);
            }
        }
        if (affiliation == 118)
        {
            if (moonCity.signal_city_8_MissionStatus == 1
                || moonCity.signal_city_8_MissionStatus == -1)
            {
                Destroy(gameObject, 3.0f);
            }
        }
        if (affiliation == 119)
        {
            if (moonCity.signal_city_9_MissionStatus == 1
                || moonCity.signal_city_9_MissionStatus == -1)
            {
                Destroy(gameObject, 3.0f);
            }
        }

        // Mars slots: 331 through 339 check marsCity cities 1 through 9 in order.
        if (affiliation == 331)
        {
            if (marsCity.signal_city_1_MissionStatus == 1
                || marsCity.signal_city_1_MissionStatus == -1)
            {
                Destroy(gameObject, 3.0f);
            }
        }
        if (affiliation == 332)
        {
            if (marsCity.signal_city_2_MissionStatus == 1
                || marsCity.signal_city_2_MissionStatus == -1)
            {
                Destroy(gameObject, 3.0f);
            }
        }
        if (affiliation == 333)
        {
            if (marsCity.signal_city_3_MissionStatus == 1
                || marsCity.signal_city_3_MissionStatus == -1)
            {
                Destroy(gameObject, 3.0f);
            }
        }
        if (affiliation == 334)
        {
            if (marsCity.signal_city_4_MissionStatus == 1
                || marsCity.signal_city_4_MissionStatus == -1)
            {
                Destroy(gameObject, 3.0f);
            }
        }
        if (affiliation == 335)
        {
            if (marsCity.signal_city_5_MissionStatus == 1
                || marsCity.signal_city_5_MissionStatus == -1)
            {
                Destroy(gameObject, 3.0f);
            }
        }
        if (affiliation == 336)
        {
            if (marsCity.signal_city_6_MissionStatus == 1
                || marsCity.signal_city_6_MissionStatus == -1)
            {
                Destroy(gameObject, 3.0f);
            }
        }
        if (affiliation == 337)
        {
            if (marsCity.signal_city_7_MissionStatus == 1
                || marsCity.signal_city_7_MissionStatus == -1)
            {
                Destroy(gameObject, 3.0f);
            }
        }
        if (affiliation == 338)
        {
            if (marsCity.signal_city_8_MissionStatus == 1
                || marsCity.signal_city_8_MissionStatus == -1)
            {
                Destroy(gameObject, 3.0f);
            }
        }
        if (affiliation == 339)
        {
            if (marsCity.signal_city_9_MissionStatus == 1
                || marsCity.signal_city_9_MissionStatus == -1)
            {
                Destroy(gameObject, 3.0f);
            }
        }
    }

    void Update()
    {
        // Runs before the death check, so an ended mission schedules removal even on the frame the
        // soldier dies.
        DeleteUnitsAfterMissionEnded();

        if(hp <= 0) {
            UnitDead();
        }

        // Velocity is rewritten every frame along the current right axis. This replaces whatever
        // velocity the rigidbody carried from the last physics step.
        if(unit_state == 1) {
            m_rigidbody.velocity = transform.right * walkVelocity;
        }
        else {
            m_rigidbody.velocity = transform.right * 0.0f;
        }
        if(signal_ObjectDestroyed == 1) {
            Vector3 p = transform.position;
            p.z += 2000.0f;
            transform.position = p;
        }

        // After a shot, frame time accumulates until it exceeds wait_Laser. The timer then
        // restarts at zero, which drops the overshoot. For example, with a 1.2 second wait and 0.5
        // second frames, the gun is ready after the third frame, at 1.5 seconds.
        if (signal_GunReady == 0)
        {
            timer_Laser += Time.deltaTime;
            if (timer_Laser > wait_Laser)
            {
                signal_GunReady = 1;
                timer_Laser = 0.0f;
            }
        }

        // The rays from the main, upper and lower weapon points share one ready flag. The first
        // ray to see an Enemy fires and clears the flag, so at most one bullet leaves per frame.
        // The main point is checked first, then up, then down.
        RaycastHit hit = new RaycastHit();
        // Raycast reports only the nearest collider within distanceSR. An Enemy behind any other
        // collider on the ray is not targeted.
        if (Physics.Raycast(point_Weapon.position, point_Weapon.up, out hit, distanceSR))
        {
            if (hit.collider.gameObject.tag == "Enemy"
                && signal_GunReady == 1)
            {
                Instantiate(bullets, point_Weapon.position, point_Weapon.rotation);
                signal_GunReady = 0;
            }
        }

        hit = new RaycastHit();
        // The upper ray fires only if the main ray did not already fire this frame.
        if (Physics.Raycast(point_WeaponUp.position, point_WeaponUp.up, out hit, distanceSR))
        {
            if (hit.collider.gameObject.tag == "Enemy"
                && signal_GunReady == 1)
            {
                Instantiate(bullets, point_WeaponUp.position, point_WeaponUp.rotation);
                signal_GunReady = 0;
            }
        }

        hit = new RaycastHit();
        // The lower ray is checked last and fires only when the gun is still ready after the two
        // rays above.
        if (Physics.Raycast(point_WeaponDown.position, point_WeaponDown.up, out hit, distanceSR))
        {
            if (hit.collider.gameObject.tag == "Enemy"
                && signal_GunReady == 1)
            {
                Instantiate(bullets, point_WeaponDown.position, point_WeaponDown.rotation);
                signal_GunReady = 0;
            }
        }

    }
}
