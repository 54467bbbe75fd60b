/*
 * Drives one spawned ground soldier: it walks along its local negative x axis while a shared war
 * flag is on, fires bullets at Rocket-tagged objects its rays see, and dies when its hit points
 * run out. Awake jitters the spawn position, finds the four city controllers and the space-center
 * and view controllers by object name, and rolls hit points and firing range. Trigger contacts
 * lower hit points or, on touching a GovBase, change the mission status of the city slot picked by
 * the spawn-time affiliation code from 0 to -1. Every frame Update first schedules removal if that
 * slot's status is settled, then handles death, movement, the fire cooldown and the three weapon
 * rays.
 */
using UnityEngine;

public class Ctrl_RebInfantry_GR : MonoBehaviour {

    private Rigidbody m_rigidbody; 
    /// <summary>
    /// Stays 0 until UnitDead sets it to 1; from then on Update moves the object 2000 units further
    /// along z every frame until the delayed Destroy removes it.
    /// </summary>
    private int signal_ObjectDestroyed;
    /// <summary>
    /// Walking speed in world units per second, applied along the object's local negative x axis;
    /// e.g. 1 gives a velocity of length 1 while walking.
    /// </summary>
    public float walkVelocity = 1f; 

    /// <summary>
    /// Only UnitDead sets this to 0; after that Update holds the velocity at zero, whatever the war
    /// flag says.
    /// </summary>
    private int unit_state = 1; // 1:normal 0:fall 
    /// <summary>
    /// UnitDead spawns one of these two prefabs at the unit's position and rotation, chosen with
    /// equal odds.
    /// </summary>
    public GameObject unitDown1;     
    public GameObject unitDown2;      
    /// <summary>
    /// Prefab instantiated at a weapon point's position and rotation when that point's ray sees a
    /// Rocket and the gun is ready.
    /// </summary>
    public GameObject bullets;        

    /// <summary>
    /// Three muzzle points, each casting its own ray along its local up axis; they share one
    /// cooldown, so a single frame fires at most one bullet.
    /// </summary>
    public Transform point_Weapon;   
    public Transform point_WeaponUp;
    public Transform point_WeaponDown;

    /// <summary>
    /// City controllers found by object name in Awake; OnTriggerEnter writes their mission-status
    /// fields and DeleteUnitsAfterMissionEnded reads them every frame.
    /// </summary>
    private MercuryCity_GR mercuryCity;
    private VenusCity_GR venusCity;
    private MoonCity_GR moonCity;
    private MarsCity_GR marsCity;    

    /// <summary>
    /// Its colonyWarOn field must be 1 for the unit to walk.
    /// </summary>
    private Ctrl_SpaceCenter_GR spaceCenter;
    /// <summary>
    /// Read once in Awake to copy viewPosition into affiliation.
    /// </summary>
    private Ctrl_View_GR view;   

    /// <summary>
    /// Remaining hits; each Rocket or GovFire contact removes one, and Update kills the unit once
    /// it reaches 0.
    /// </summary>
    private int hp;
                    

    /// <summary>
    /// Seconds the gun must stay unready before it can fire again.
    /// </summary>
    private float wait_Fire = 1.5f;
    /// <summary>
    /// Time summed while the gun is unready; reset to 0 when the gun becomes ready.
    /// </summary>
    private float timer_Fire; 
    private int signal_GunReady = 1; // 1:yes 0:no 

    private Transform point_SRStart;
    private Transform point_SREnd;         
    /// <summary>
    /// Ray length shared by all three weapon rays, fixed per unit in Awake.
    /// </summary>
    private float distanceSR;
    /// <summary>
    /// Three-digit code copied from the view at spawn: in the branches below, the leading two
    /// digits pick the city (44 Mercury, 33 Mars, 22 Venus, 11 Moon) and the last digit picks
    /// mission slot 1 to 9.
    /// </summary>
    private int affiliation;



    // Use this for initialization 
    void Awake () {

        // Update writes this body's velocity every frame, so the object must carry a Rigidbody.
        m_rigidbody = this.gameObject.GetComponent<Rigidbody>();

        //Random offset of the start position
        Vector3 pos = this.transform.position;
        // Float Random.Range includes both ends, so x moves by anywhere from -0.05 to 0.06.
        pos.x += Random.Range( -0.05f, 0.06f); //x
        // One draw drives both y and z, keeping the y shift twice the z shift; e.g. rand 0.01
        // moves y by 0.02 and z by 0.01.
        float rand = Random.Range(-0.01f, 0.02f); 
        pos.y += rand*2; //y
        pos.z += rand; //z
        this.transform.position = pos;


        // GameObject.Find matches exact names among active objects; if any of these six is absent,
        // Find returns null and the GetComponent call throws, so all must be active in the scene
        // when the unit spawns.
        mercuryCity = GameObject.Find("MercuryCity_GR").GetComponent<MercuryCity_GR>();
        venusCity = GameObject.Find("VenusCity_GR").GetComponent<VenusCity_GR>();
        moonCity = GameObject.Find("MoonCity_GR").GetComponent<MoonCity_GR>();
        marsCity = GameObject.Find("MarsCity_GR").GetComponent<MarsCity_GR>(); 

        spaceCenter = GameObject.Find("SpaceCenter_GR").GetComponent<Ctrl_SpaceCenter_GR>();
        view = GameObject.Find("MissionView_SC").GetComponent<Ctrl_View_GR>();

        // The distance between these two points sets the scale of the firing range below.
        point_SRStart = GameObject.Find("SRStart").GetComponent<Transform>();
        point_SREnd = GameObject.Find("SREnd").GetComponent<Transform>();
        // Range is 20% to 38% of the SRStart–SREnd distance; e.g. a distance of 10 gives a range
        // between 2 and 3.8.
        distanceSR = Vector3.Distance(point_SRStart.position, point_SREnd.position) * Random.Range(0.2f, 0.38f);


        // Captured once, so a later change to viewPosition does not move this unit to another
        // mission slot.
        affiliation = view.viewPosition;        

        // The integer overload excludes its upper bound, so hp starts between 1 and 19.
        hp = Random.Range(1, 20);


        // Caps the unit's life at 120 seconds even if it never dies and its mission never ends.
        Destroy (this.gameObject, 120f);

        }
        


    /// <summary>
    /// Stops the unit, leaves a down-state prefab in its place and schedules the object's removal
    /// 0.1 seconds later; Update calls it while hp is 0 or F4 is held.
    /// </summary>
    private void UnitDead(){

        unit_state = 0;

        // The integer range excludes 3, so rand is 1 or 2 and exactly one of the two branches
        // runs.
        int rand = Random.Range(1, 3);

        if(rand == 1){

            Instantiate(unitDown1, this.transform.position, this.transform.rotation); 
        }

        if(rand == 2){

            Instantiate(unitDown2, this.transform.position, this.transform.rotation); 
        }

        // Tells Update to shift the object along z until the scheduled destroy goes through.
        signal_ObjectDestroyed = 1;

        Destroy(this.gameObject, 0.1f);
    }


    /// <summary>
    /// Unity calls this when a trigger overlap begins, so each contact counts once however long the
    /// overlap lasts.
    /// </summary>
    private void OnTriggerEnter (Collider other) {

        // Collision judgment

        if(other.gameObject.tag=="Rocket"||other.gameObject.tag=="GovFire") {

            // The guard keeps hp from going below 0 under repeated hits.
            if(hp > 0){
                hp--;
            }
        }

        // A ColonyBomb kills outright, whatever hp remains.
        if(other.gameObject.tag=="ColonyBomb") {

            hp = 0;
        }

        // Reaching a GovBase changes the mission state of the city slot named by affiliation; an
        // affiliation matching no branch changes nothing.
        if(other.gameObject.tag=="GovBase"){

            // Codes 441 to 449 map to Mercury slots 1 to 9; these branches set only the status,
            // while the other three cities also set alphaWin.
            if(affiliation == 441) {
                // Only a status of 0 becomes -1, so a mission already at 1 or -1 keeps its value.
                if(mercuryCity.signal_city_1_MissionStatus == 0){
                    mercuryCity.signal_city_1_MissionStatus = -1;
                }
            }

            if(affiliation == 442) {
                if(mercuryCity.signal_city_2_MissionStatus == 0){
                    mercuryCity.signal_city_2_MissionStatus = -1;
                }
            }

            if(affiliation == 443) {
                if(mercuryCity.signal_city_3_MissionStatus == 0){
                    mercuryCity.signal_city_3_MissionStatus = -1;
                }
            }

            if(affiliation == 444) {
                if(mercuryCity.signal_city_4_MissionStatus == 0){
                    mercuryCity.signal_city_4_MissionStatus = -1;
                }
            }

            if(affiliation == 445) {
                if(mercuryCity.signal_city_5_MissionStatus == 0){
                    mercuryCity.signal_city_5_MissionStatus = -1;
                }
            }

            if(affiliation == 446) {
                if(mercuryCity.signal_city_6_MissionStatus == 0){
                    mercuryCity.signal_city_6_MissionStatus = -1;
                }
            }

            if(affiliation == 447) {
                if(mercuryCity.signal_city_7_MissionStatus == 0){
                    mercuryCity.signal_city_7_MissionStatus = -1;
                }
            }

            if(affiliation == 448) {
                if(mercuryCity.signal_city_8_MissionStatus == 0){
                    mercuryCity.signal_city_8_MissionStatus = -1;
                }
            }

            if(affiliation == 449) {
                if(mercuryCity.signal_city_9_MissionStatus == 0){
                    mercuryCity.signal_city_9_MissionStatus = -1;
                }
            }




            // Codes 331 to 339 map to Mars slots 1 to 9.
            if(affiliation == 331) {
                if(marsCity.signal_city_1_MissionStatus == 0){
                    marsCity.signal_city_1_MissionStatus = -1;
                }

                // alphaWin is set to 1 on every GovBase contact for this slot, even when the
                // status was already settled.
                marsCity.alphaWin = 1;
            }

            if(affiliation == 332) {
                if(marsCity.signal_city_2_MissionStatus == 0){
                    marsCity.signal_city_2_MissionStatus = -1;
                }

                marsCity.alphaWin = 1;
            }

            if(affiliation == 333) {
                if(marsCity.signal_city_3_MissionStatus == 0){
                    marsCity.signal_city_3_MissionStatus = -1;
                }

                marsCity.alphaWin = 1;
            }

            if(affiliation == 334) {
                if(marsCity.signal_city_4_MissionStatus == 0){
                    marsCity.signal_city_4_MissionStatus = -1;
                }

                marsCity.alphaWin = 1;
            }

            if(affiliation == 335) {
                if(marsCity.signal_city_5_MissionStatus == 0){
                    marsCity.signal_city_5_MissionStatus = -1;
                }

                marsCity.alphaWin = 1;
            }

            if(affiliation == 336) {
                if(marsCity.signal_city_6_MissionStatus == 0){
                    marsCity.signal_city_6_MissionStatus = -1;
                }

                marsCity.alphaWin = 1;
            }

            if(affiliation == 337) {
                if(marsCity.signal_city_7_MissionStatus == 0){
                    marsCity.signal_city_7_MissionStatus = -1;
                }

                marsCity.alphaWin = 1;
            }

            if(affiliation == 338) {
                if(marsCity.signal_city_8_MissionStatus == 0){
                    marsCity.signal_city_8_MissionStatus = -1;
                }

                marsCity.alphaWin = 1;
            }

            if(affiliation == 339) {
                if(marsCity.signal_city_9_MissionStatus == 0){
                    marsCity.signal_city_9_MissionStatus = -1;
                }

                marsCity.alphaWin = 1;
            }





            // Codes 221 to 229 map to Venus slots 1 to 9, in the same pattern as Mars.
            if(affiliation == 221) {
                if(venusCity.signal_city_1_MissionStatus == 0){
                    venusCity.signal_city_1_MissionStatus = -1;
                }

                venusCity.alphaWin = 1;
            }

            if(affiliation == 222) {
                if(venusCity.signal_city_2_MissionStatus == 0){
                    venusCity.signal_city_2_MissionStatus = -1;
                }

                venusCity.alphaWin = 1;
            }

            if(affiliation == 223) {
                if(venusCity.signal_city_3_MissionStatus == 0){
                    venusCity.signal_city_3_MissionStatus = -1;
                }

                venusCity.alphaWin = 1;
            }

            if(affiliation == 224) {
                if(venusCity.signal_city_4_MissionStatus == 0){
                    venusCity.signal_city_4_MissionStatus = -1;
                }

                venusCity.alphaWin = 1;
            }

            if(affiliation == 225) {
                if(venusCity.signal_city_5_MissionStatus == 0){
                    venusCity.signal_city_5_MissionStatus = -1;
                }

                venusCity.alphaWin = 1;
            }

            if(affiliation == 226) {
                if(venusCity.signal_city_6_MissionStatus == 0){
                    venusCity.signal_city_6_MissionStatus = -1;
                }

                venusCity.alphaWin = 1;
            }

            if(affiliation == 227) {
                if(venusCity.signal_city_7_MissionStatus == 0){
                    venusCity.signal_city_7_MissionStatus = -1;
                }

                venusCity.alphaWin = 1;
            }

            if(affiliation == 228) {
                if(venusCity.signal_city_8_MissionStatus == 0){
                    venusCity.signal_city_8_MissionStatus = -1;
                }

                venusCity.alphaWin = 1;
            }

            if(affiliation == 229) {
                if(venusCity.signal_city_9_MissionStatus == 0){
                    venusCity.signal_city_9_MissionStatus = -1;
                }

                venusCity.alphaWin = 1;
            }



            // Codes 111 to 119 map to Moon slots 1 to 9, in the same pattern.
            if(affiliation == 111) {
                if(moonCity.signal_city_1_MissionStatus == 0){
                    moonCity.signal_city_1_MissionStatus = -1;
                }

                moonCity.alphaWin = 1;
            }

            if(affiliation == 112) {
                if(moonCity.signal_city_2_MissionStatus == 0){
                    moonCity.signal_city_2_MissionStatus = -1;
                }

                moonCity.alphaWin = 1;
            }

            if(affiliation == 113) {
                if(moonCity.signal_city_3_MissionStatus == 0){
                    moonCity.signal_city_3_MissionStatus = -1;
                }

                moonCity.alphaWin = 1;
            }

            if(affiliation == 114) {
                if(moonCity.signal_city_4_MissionStatus == 0){
                    moonCity.signal_city_4_MissionStatus = -1;
                }

                moonCity.alphaWin = 1;
            }

            if(affiliation == 115) {
                if(moonCity.signal_city_5_MissionStatus == 0){
                    moonCity.signal_city_5_MissionStatus = -1;
                }

                moonCity.alphaWin = 1;
            }

            if(affiliation == 116) {
                if(moonCity.signal_city_6_MissionStatus == 0){
                    moonCity.signal_city_6_MissionStatus = -1;
                }

                moonCity.alphaWin = 1;
            }

            if(affiliation == 117) {
                if(moonCity.signal_city_7_MissionStatus == 0){
                    moonCity.signal_city_7_MissionStatus = -1;
                }

                moonCity.alphaWin = 1;
            }

            if(affiliation == 118) {
                if(moonCity.signal_city_8_MissionStatus == 0){
                    moonCity.signal_city_8_MissionStatus = -1;
                }

                moonCity.alphaWin = 1;
            }

            if(affiliation == 119) {
                if(moonCity.signal_city_9_MissionStatus == 0){
                    moonCity.signal_city_9_MissionStatus = -1;
                }

                moonCity.alphaWin = 1;
            }
        }
    }


    /// <summary>
    /// Schedules removal three seconds out once this unit's mission slot reports 1 or -1; a status
    /// of 0 leaves the unit in play.
    /// </summary>
    private void DeleteUnitsAfterMissionEnded () {

        // Uses the same city-and-slot mapping as OnTriggerEnter: 44x Mercury, 22x Venus, 11x Moon,
        // 33x Mars.
        if(affiliation == 441) {
            if(mercuryCity.signal_city_1_MissionStatus == 1 || mercuryCity.signal_city_1_MissionStatus == -1){
                Destroy(this.gameObject, 3f);
            }
        }

        if(affiliation == 442) {
            if(mercuryCity.signal_city_2_MissionStatus == 1 || mercuryCity.signal_city_2_MissionStatus == -1){
                Destroy(this.gameObject, 3f);
            }
        }

        if(affiliation == 443) {
            if(mercuryCity.signal_city_3_MissionStatus == 1 || mercuryCity.signal_city_3_MissionStatus == -1){
                Destroy(this.gameObject, 3f);
            }
        }

        if(affiliation == 444) {
            if(mercuryCity.signal_city_4_MissionStatus == 1 || mercuryCity.signal_city_4_MissionStatus == -1){
                Destroy(this.gameObject, 3f);
            }
        }

        if(affiliation == 445) {
            if(mercuryCity.signal_city_5_MissionStatus == 1 || mercuryCity.signal_city_5_MissionStatus == -1){
                Destroy(this.gameObject, 3f);
            }
        }

        if(affiliation == 446) {
            if(mercuryCity.signal_city_6_MissionStatus == 1 || mercuryCity.signal_city_6_MissionStatus == -1){
                Destroy(this.gameObject, 3f);
            }
        }

        if(affiliation == 447) {
            if(mercuryCity.signal_city_7_MissionStatus == 1 || mercuryCity.signal_city_7_MissionStatus == -1){
                Destroy(this.gameObject, 3f);
            }
        }

        if(affiliation == 448) {
            if(mercuryCity.signal_city_8_MissionStatus == 1 || mercuryCity.signal_city_8_MissionStatus == -1){
                Destroy(this.gameObject, 3f);
            }
        }

        if(affiliation == 449) {
            if(mercuryCity.signal_city_9_MissionStatus == 1 || mercuryCity.signal_city_9_MissionStatus == -1){
                Destroy(this.gameObject, 3f);
            }
        }






        if(affiliation == 221) {
            if(venusCity.signal_city_1_MissionStatus == 1 || venusCity.signal_city_1_MissionStatus == -1){
                Destroy(this.gameObject, 3f);
            }
        }

        if(affiliation == 222) {
            if(venusCity.signal_city_2_MissionStatus == 1 || venusCity.signal_city_2_MissionStatus == -1){
                Destroy(this.gameObject, 3f);
            }
        }

        if(affiliation == 223) {
            if(venusCity.signal_city_3_MissionStatus == 1 || venusCity.signal_city_3_MissionStatus == -1){
                Destroy(this.gameObject, 3f);
            }
        }

        if(affiliation == 224) {
            if(venusCity.signal_city_4_MissionStatus == 1 || venusCity.signal_city_4_MissionStatus == -1){
                Destroy(this.gameObject, 3f);
            }
        }

        if(affiliation == 225) {
            if(venusCity.signal_city_5_MissionStatus == 1 || venusCity.signal_city_5_MissionStatus == -1){
                Destroy(this.gameObject, 3f);
            }
        }

        if(affiliation == 226) {
            if(venusCity.signal_city_6_MissionStatus == 1 || venusCity.signal_city_6_MissionStatus == -1){
                Destroy(this.gameObject, 3f);
            }
        }

        if(affiliation == 227) {
            if(venusCity.signal_city_7_MissionStatus == 1 || venusCity.signal_city_7_MissionStatus == -1){
                Destroy(this.gameObject, 3f);
            }
        }

        if(affiliation == 228) {
            if(venusCity.signal_city_8_MissionStatus == 1 || venusCity.signal_city_8_MissionStatus == -1){
                Destroy(this.gameObject, 3f);
            }
        }

        if(affiliation == 229) {
            if(venusCity.signal_city_9_MissionStatus == 1 || venusCity.signal_city_9_MissionStatus == -1){
                Destroy(this.gameObject, 3f);
            }
        }



        if(affiliation == 111) {
            if(moonCity.signal_city_1_MissionStatus == 1 || moonCity.signal_city_1_MissionStatus == -1){
                Destroy(this.gameObject, 3f);
            }
        }

        if(affiliation == 112) {
            if(moonCity.signal_city_2_MissionStatus == 1 || moonCity.signal_city_2_MissionStatus == -1){
                Destroy(this.gameObject, 3f);
            }
        }

        if(affiliation == 113) {
            if(moonCity.signal_city_3_MissionStatus == 1 || moonCity.signal_city_3_MissionStatus == -1){
                Destroy(this.gameObject, 3f);
            }
        }

        if(affiliation == 114) {
            if(moonCity.signal_city_4_MissionStatus == 1 || moonCity.signal_city_4_MissionStatus == -1){
                Destroy(this.gameObject, 3f);
            }
        }

        if(affiliation == 115) {
            if(moonCity.signal_city_5_MissionStatus == 1 || moonCity.signal_city_5_MissionStatus == -1){
                Destroy(this.gameObject, 3f);
            }
        }

        if(affiliation == 116) {
            if(moonCity.signal_city_6_MissionStatus == 1 || moonCity.signal_city_6_MissionStatus == -1){
                Destroy(this.gameObject, 3f);
            }
        }

        if(affiliation == 117) {
            if(moonCity.signal_city_7_MissionStatus == 1 || moonCity.signal_city_7_MissionStatus == -1){
                Destroy(this.gameObject, 3f);
            }
        }

        if(affiliation == 118) {
            if(moonCity.signal_city_8_MissionStatus == 1 || moonCity.signal_city_8_MissionStatus == -1){
                Destroy(this.gameObject, 3f);
            }
        }

        if(affiliation == 119) {
            if(moonCity.signal_city_9_MissionStatus == 1 || moonCity.signal_city_9_MissionStatus == -1){
                Destroy(this.gameObject, 3f);
            }
        }



        if(affiliation == 331) {
            if(marsCity.signal_city_1_MissionStatus == 1 || marsCity.signal_city_1_MissionStatus == -1){
                Destroy(this.gameObject, 3f);
            }
        }

        if(affiliation == 332) {
            if(marsCity.signal_city_2_MissionStatus == 1 || marsCity.signal_city_2_MissionStatus == -1){
                Destroy(this.gameObject, 3f);
            }
        }

        if(affiliation == 333) {
            if(marsCity.signal_city_3_MissionStatus == 1 || marsCity.signal_city_3_MissionStatus == -1){
                Destroy(this.gameObject, 3f);
            }
        }

        if(affiliation == 334) {
            if(marsCity.signal_city_4_MissionStatus == 1 || marsCity.signal_city_4_MissionStatus == -1){
                Destroy(this.gameObject, 3f);
            }
        }

        if(affiliation == 335) {
            if(marsCity.signal_city_5_MissionStatus == 1 || marsCity.signal_city_5_MissionStatus == -1){
                Destroy(this.gameObject, 3f);
            }
        }

        if(affiliation == 336) {
            if(marsCity.signal_city_6_MissionStatus == 1 || marsCity.signal_city_6_MissionStatus == -1){
                Destroy(this.gameObject, 3f);
            }
        }

        if(affiliation == 337) {
            if(marsCity.signal_city_7_MissionStatus == 1 || marsCity.signal_city_7_MissionStatus == -1){
                Destroy(this.gameObject, 3f);
            }
        }

        if(affiliation == 338) {
            if(marsCity.signal_city_8_MissionStatus == 1 || marsCity.signal_city_8_MissionStatus == -1){
                Destroy(this.gameObject, 3f);
            }
        }

        if(affiliation == 339) {
            if(marsCity.signal_city_9_MissionStatus == 1 || marsCity.signal_city_9_MissionStatus == -1){
                Destroy(this.gameObject, 3f);
            }
        }
    }
    


    /// <summary>
    /// Each frame runs mission cleanup, death check, movement, the shift after death, cooldown, the
    /// F4 kill key and then firing, in that order.
    /// </summary>
    void Update () {

        DeleteUnitsAfterMissionEnded();


        // hp reaches 0 only through OnTriggerEnter, so this fires once the last hit or a
        // ColonyBomb lands.
        if(hp <= 0){
            UnitDead();
        }

        // Walks only while alive and while the space center's war flag is 1; e.g. walkVelocity 1
        // gives velocity -transform.right, one unit per second toward the local left.
        if(unit_state == 1 && spaceCenter.colonyWarOn == 1) {
            m_rigidbody.velocity = this.transform.right * walkVelocity * -1;
        }
        else {
            // In every other case the velocity is set to zero each frame, which also overrides any
            // velocity physics gave the body.
            m_rigidbody.velocity = this.transform.right * 0;
        }

        // After death the object moves 2000 units along z per frame, away from its spot, during
        // the 0.1 seconds before Destroy runs.
        if(signal_ObjectDestroyed == 1) {
            Vector3 pos = this.transform.position;
            pos.z += 2000f;
            this.transform.position = pos;
        }



        // The timer counts only while the gun is unready; with wait_Fire at 1.5, the gun becomes
        // ready on the first frame after more than 1.5 seconds have been summed.
        if(signal_GunReady == 0) {
            timer_Fire += Time.deltaTime;
            if(timer_Fire > wait_Fire) {
                signal_GunReady = 1;
                timer_Fire = 0;
            }
        }



        // Holding F4 kills each infantry unit carrying this script, since every instance checks
        // the key in its own Update.
        if(Input.GetKey(KeyCode.F4)){
            UnitDead();
        }



        RaycastHit hit;
        // Raycast reports the nearest collider within distanceSR, so a nearer collider that is not
        // a Rocket blocks this ray and nothing is fired.
        if(Physics.Raycast(point_Weapon.position, point_Weapon.up, out hit, distanceSR)){
            if(hit.collider.gameObject.tag == "Rocket") {
                // A shot clears signal_GunReady, so the up and down rays that follow in this frame
                // cannot fire as well.
                if(signal_GunReady == 1) {
                    GameObject Gun=Instantiate(bullets, point_Weapon.position, point_Weapon.rotation); 
                    signal_GunReady = 0;
                }
            }
        }

        // Upper muzzle, same check; it can fire only if the middle ray did not fire this frame.
        if(Physics.Raycast(point_WeaponUp.position, point_WeaponUp.up, out hit, distanceSR)){
            if(hit.collider.gameObject.tag == "Rocket") {
                if(signal_GunReady == 1) {
                    GameObject Gun=Instantiate(bullets, point_WeaponUp.position, point_WeaponUp.rotation); 
                    signal_GunReady = 0;
                }
            }
        }

        // Lower muzzle, same check; it can fire only if neither earlier ray fired this frame.
        if(Physics.Raycast(point_WeaponDown.position, point_WeaponDown.up, out hit, distanceSR)){
            if(hit.collider.gameObject.tag == "Rocket") {
                if(signal_GunReady == 1) {
                    GameObject Gun=Instantiate(bullets, point_WeaponDown.position, point_WeaponDown.rotation); 
                    signal_GunReady = 0;
                }
            }
        }
    }
}
