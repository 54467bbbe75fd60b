/*
 * Controls one player-steered rocket on a flat solar-system plane, burning fuelForRocket every
 * frame. Each frame it applies a short launch push, booster thrust from the space center's button,
 * steering from mission manager flags or the S and D keys, and a pull toward every body within
 * range. Start takes a unit id from Ctrl_SpaceCenter_GR, and the camera follows this rocket only
 * while spaceCenter.viewNum equals that id. OnGUI draws the fuel left beside the rocket, plus a
 * crosshair on it or a marker at the screen edge when it is off screen. ExplosionAndDestroy is
 * guarded so it runs once; it releases the id and spawns the explosion.
 */
using UnityEngine;
public class Ctrl_MultipleRocket_GR : MonoBehaviour
{
    //로켓이 움직이려면? Rigidbody 컴포넌트를 붙이자.
    public Rigidbody m_rigidbody;
    /// <summary>
    /// Update copies this transform's position into rocketRT before the gravity checks, so every
    /// distance test uses the current frame's position.
    /// </summary>
    public Transform rocketRT;
    //유니티에서 만든 폭파 이펙트를 넣는다.
    public GameObject explosion;
    public GameObject burningEffect;
    public GameObject booster;
    //TargetTransform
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
    //sound
    public AudioClip explosionSoundClip;
    public AudioSource explosionSoundSource;
    public MissionManager_GR missionManager;
    public Ctrl_View_GR cameraPosition;
    public Ctrl_SpaceCenter_GR spaceCenter;
    //Signal
    public int signal_ObjectDestroyed; //Rocket Was destroyed? Destroyed:1, notDestroyed:0
    public int signal_RocketControlOn; //로켓을 움직여라 명령: On: 1(로켓을 조정하는 동안)
    //the Force for moving earth Rocket
    public float rocketForce;
    public int signal_EngineOn; //지구 로켓 부스터를 On/Off 하는 신호. 
    /// <summary>
    /// Starts at 16 plus the square of Earth's levelFuelIncreasing; level 2 gives 20. The booster
    /// and flag turns cost 0.05 per frame and the S and D turns 0.1. The sun's field adds 0.1 per
    /// frame while fuel is below 20.
    /// </summary>
    public float fuelForRocket;
    //기타 등등: 로켓 파괴: 조건충족 후 5초 경과하면 파괴. 
    float timer_Destroy = 0f;
    float waitingTime_Destroy = 5f; //5초 기다려준 후에 잡동사니 파괴. 최대한 오브젝트 쌓임 방지.

    public Rect rect_EdgeImage;
    public Texture image_MultipleRocket;


    /// <summary>
    /// Launch phase: for the first 1.5 seconds Update holds velocity at 3 along up, overriding the
    /// 5 set in Start and any thrust. After that signal_COT_Init drops to 0 and is never set to 1
    /// again.
    /// </summary>
    float timer_Init = 0f;
    float wait_Init = 1.5f;
    int signal_COT_Init = 1;

    /// <summary>
    /// Taken from spaceCenter.UnregisteredNumber in Start and released through DeleteUnitID in
    /// ExplosionAndDestroy.
    /// </summary>
    public int idNum; //고유번호.
    /// <summary>
    /// OnGUI recomputes this from WorldToScreenPoint on every GUI event, then clamps its x and y in
    /// place for the edge marker.
    /// </summary>
    public Vector3 pos_Rocket;
    public Texture image_CrosshairGreen;
    Rect rect_CrosshairImage;


    void Start()
    {
        //로켓에게 Rigidbody 할당
        m_rigidbody = GetComponent<Rigidbody>();
        m_rigidbody.velocity = transform.up * 5f;
        //지구로켓이 행성 끌림
        sun = GameObject.Find("Sun_GR").GetComponent<Transform>();
        mercury = GameObject.Find("Mercury_GR").GetComponent<Transform>();
        venus = GameObject.Find("Venus_GR").GetComponent<Transform>();
        earth = GameObject.Find("Earth_GR").GetComponent<Transform>();
        moon = GameObject.Find("Moon_GR").GetComponent<Transform>();
        mars = GameObject.Find("Mars_GR").GetComponent<Transform>();
        jupiter= GameObject.Find("Jupiter_GR").GetComponent<Transform>();
        saturn = GameObject.Find("Saturn_GR").GetComponent<Transform>();
        uranus = GameObject.Find("Uranus_GR").GetComponent<Transform>();
        neptune = GameObject.Find("Neptune_GR").GetComponent<Transform>();
        missionManager = GameObject.Find("MissionManager_GR").GetComponent<MissionManager_GR>();
        cameraPosition = GameObject.Find("MissionView_SC").GetComponent<Ctrl_View_GR>();
        spaceCenter = GameObject.Find("SpaceCenter_GR").GetComponent<Ctrl_SpaceCenter_GR>();
        explosionSoundSource = gameObject.AddComponent<AudioSource>();
        explosionSoundSource.clip = explosionSoundClip;
        signal_ObjectDestroyed = 0;
        signal_RocketControlOn = 1;
        rocketForce = 2f;
        fuelForRocket = 16 + earth.GetComponent<Ctrl_Earth_GR>().levelFuelIncreasing * earth.GetComponent<Ctrl_Earth_GR>().levelFuelIncreasing;
        //시간 초기화
        timer_Destroy = 0f;
        waitingTime_Destroy = 5f;
        cameraPosition.viewPosition = CameraView.Dcs;
        booster.SetActive(false);
        burningEffect.SetActive(false);
        // Setting viewNum to this id makes the newest rocket the one whose position Update copies
        // into the camera.
        idNum = spaceCenter.UnregisteredNumber();
        spaceCenter.RegisterUnitID(idNum); //로켓 파괴될 때, 고유번호 사라짐.
        spaceCenter.viewNum = idNum;
    }
    /// <summary>
    /// In screen space y grows upward, so every rect uses Screen.height minus y. The fuel label
    /// needs the rocket alive and the mission not ended. The marker or crosshair also needs
    /// colonyWarOn to be 0.
    /// </summary>
    void OnGUI()
    {
        pos_Rocket = Camera.main.WorldToScreenPoint(transform.position);
        
        GUIStyle myStyle = new GUIStyle();
        myStyle.richText = true;
        myStyle.fontSize = Screen.height / 60;
        myStyle.fontStyle = FontStyle.BoldAndItalic;
        myStyle.normal.textColor = Color.white;
        
        if (signal_ObjectDestroyed == 0 && missionManager.missionEnded == 0)
        {
            // The label shows fuel times ten as a whole number; 16.37 shows as 163.
            GUI.Label(new Rect(pos_Rocket.x, Screen.height - pos_Rocket.y, Screen.height / 15, Screen.height / 15), ((int)(fuelForRocket * 10)).ToString(), myStyle);
        }
        if (signal_ObjectDestroyed == 0 && missionManager.missionEnded == 0 && spaceCenter.colonyWarOn == 0)
        {

            // Off-screen test, with a margin of one icon size (Screen.height / 20) on the right
            // and the bottom. A rocket inside these bounds gets the centred crosshair instead.
            if (pos_Rocket.x < 0 || pos_Rocket.x > Screen.width - Screen.height / 20 || pos_Rocket.y < Screen.height / 20 || pos_Rocket.y > Screen.height)
            {
                if (pos_Rocket.x < 0)
                {
                    pos_Rocket.x = 0;
                    // Left edge: the marker goes where the line from the screen centre to the
                    // rocket meets x = 0, then shifts up one icon height. On a 1920x1080 screen
                    // with the rocket at (-960, 810), the slope is 270 / -1920 = -0.140625. Times
                    // -960 that gives 135, plus 540 is 675, plus 54 is 729.
                    pos_Rocket.y = (Camera.main.WorldToScreenPoint(transform.position).y - Screen.height / 2) / (Camera.main.WorldToScreenPoint(transform.position).x - Screen.width / 2) * -(Screen.width / 2) + Screen.height / 2 + Screen.height / 20;
                }
                if(pos_Rocket.x > Screen.width - Screen.height / 20){
                    pos_Rocket.x = Screen.width - Screen.height / 20;
                    // Right edge: same slope, scaled by +width/2, with x fixed one icon width in
                    // from the right.
                    pos_Rocket.y = (Camera.main.WorldToScreenPoint(transform.position).y - Screen.height / 2) / (Camera.main.WorldToScreenPoint(transform.position).x - Screen.width / 2) * (Screen.width - Screen.width / 2) + Screen.height / 2 + Screen.height / 20;
                }
                if (pos_Rocket.y < Screen.height / 20)
                {
                    pos_Rocket.y = Screen.height / 20;
                    // Bottom edge: x and y swap roles, so the inverse slope dx/dy is scaled by the
                    // distance from the centre down to the margin line, then shifted left one icon
                    // width.
                    pos_Rocket.x = (Camera.main.WorldToScreenPoint(transform.position).x - Screen.width / 2) / (Camera.main.WorldToScreenPoint(transform.position).y - Screen.height / 2) * (Screen.height / 20 - Screen.height / 2) + Screen.width / 2 - Screen.height / 20;
                }
                if (pos_Rocket.y > Screen.height)
                {
                    pos_Rocket.y = Screen.height;
                    // Top edge: only this branch clamps x again, because a nearly vertical
                    // direction can push the computed x past either side.
                    pos_Rocket.x = (Camera.main.WorldToScreenPoint(transform.position).x - Screen.width / 2) / (Camera.main.WorldToScreenPoint(transform.position).y - Screen.height / 2) * (Screen.height - Screen.height / 2) + Screen.width / 2 - Screen.height / 20;

                    if (pos_Rocket.x < 0)
                    {
                        pos_Rocket.x = 0;
                    }
                    if (pos_Rocket.x > Screen.width - Screen.height / 20 )
                    {
                        pos_Rocket.x = Screen.width - Screen.height / 20;
                    }
                }
                rect_EdgeImage = new Rect(pos_Rocket.x, Screen.height - pos_Rocket.y, Screen.height / 20, Screen.height / 20);
                // The edge marker is hidden once fuel is at or below 0.1, while the crosshair
                // ignores fuel.
                if(fuelForRocket>0.1f){
                    GUI.DrawTexture(rect_EdgeImage, image_MultipleRocket);    
                }
            }
            else
            {
                rect_CrosshairImage = new Rect(pos_Rocket.x - Screen.height / 50, Screen.height - pos_Rocket.y - Screen.height / 50, Screen.height / 25, Screen.height / 25);
                GUI.DrawTexture(rect_CrosshairImage, image_CrosshairGreen);
            }
        }
    }
    /// <summary>
    /// Several gravity checks or triggers can call this in the same frame, so the flag check makes
    /// it run once. The explosion, sound and DeleteUnitID therefore happen a single time. The flag
    /// is set at once, so Update parks the rocket at z 2000 during the deathTime delay.
    /// </summary>
    public void ExplosionAndDestroy(float deathTime)
    {
        if (signal_ObjectDestroyed == 1)
        {
            return;
        }
        //소리까지 2배로 키우기!
        explosionSoundSource.Play();
        explosionSoundSource.Play();
        //로켓이 맞으면 Explosion Prefab을 활성화. 
        Instantiate(explosion, transform.position, transform.rotation);
        //deathTime 경과 후, 로켓 오브젝트 파괴.
        signal_ObjectDestroyed = 1;
        spaceCenter.DeleteUnitID(idNum);
        Destroy(gameObject, deathTime);
    }
    /// <summary>
    /// The pull is (sun - position) * 300 / d², so its size is 300 / d: at d = 20 it is 15. Under
    /// 22, an extra 50 / d adds 2.5 more. Within 26 the burning effect shows and fuel refills, and
    /// at 12 or closer the rocket is destroyed after 2 s.
    /// </summary>
    public void GravitySun()
    {
        if (Vector3.Distance(rocketRT.position, sun.position) < 26f)
        {
            m_rigidbody.AddForce((sun.position - transform.position) * 300 / (Vector3.Distance(rocketRT.position, sun.position) * Vector3.Distance(rocketRT.position, sun.position)));
            //중력장의 화염 효과.
            burningEffect.SetActive(true);
            //very tiny little bit of energy
            if(fuelForRocket<20f){
                fuelForRocket+=0.1f;
            }
            //특정 구간에서 더 가속
            if(Vector3.Distance(rocketRT.position, sun.position)<22f){
                m_rigidbody.AddForce((sun.position - transform.position) * 50 / (Vector3.Distance(rocketRT.position, sun.position) * Vector3.Distance(rocketRT.position, sun.position)));
            }
        }
        else
        {
            burningEffect.SetActive(false);
        }
        if (Vector3.Distance(rocketRT.position, sun.position) <= 12f)
        {
            ExplosionAndDestroy(2f);
        }
    }
    /// <summary>
    /// Every other body follows the same pattern: a pull of size k / d inside a capture radius, and
    /// destruction inside a smaller radius. For Mercury k is 20, the capture radius is 16 and the
    /// destruction radius is 2.
    /// </summary>
    public void GravityMercury()
    {
        if (Vector3.Distance(rocketRT.position, mercury.position) < 16f)
        {
            m_rigidbody.AddForce((mercury.position - transform.position) * 20 / (Vector3.Distance(rocketRT.position, mercury.position) * Vector3.Distance(rocketRT.position, mercury.position)));
        }
        if (Vector3.Distance(rocketRT.position, mercury.position) <= 2f)
        {
            ExplosionAndDestroy(2f);
        }
    }
    public void GravityVenus()
    {
        if (Vector3.Distance(rocketRT.position, venus.position) < 18f)
        {
            m_rigidbody.AddForce((venus.position - transform.position) * 120 / (Vector3.Distance(rocketRT.position, venus.position) * Vector3.Distance(rocketRT.position, venus.position)));
        }
        if (Vector3.Distance(rocketRT.position, venus.position) <= 0.35f)
        {
            ExplosionAndDestroy(2f);
        }
    }
    public void GravityEarth()
    {
        if (Vector3.Distance(rocketRT.position, earth.position) < 16.5f)
        {
            m_rigidbody.AddForce((earth.position - transform.position) * 50 / (Vector3.Distance(rocketRT.position, earth.position) * Vector3.Distance(rocketRT.position, earth.position)));
        }
        if (Vector3.Distance(rocketRT.position, earth.position) <= 2.4f)
        {
            ExplosionAndDestroy(2f);
        }
    }
    public void GravityMoon()
    {
        if (Vector3.Distance(rocketRT.position, moon.position) < 15f)
        {
            m_rigidbody.AddForce((moon.position - transform.position) * 80 / (Vector3.Distance(rocketRT.position, moon.position) * Vector3.Distance(rocketRT.position, moon.position)));
        }
        if (Vector3.Distance(rocketRT.position, moon.position) <= 1f)
        {
            ExplosionAndDestroy(2f);
        }
    }
    public void GravityMars()
    {
        if (Vector3.Distance(rocketRT.position, mars.position) < 15f)
        {
            m_rigidbody.AddForce((mars.position - transform.position) * 150 / (Vector3.Distance(rocketRT.position, mars.position) * Vector3.Distance(rocketRT.position, mars.position)));
        }
        if (Vector3.Distance(rocketRT.position, mars.position) <= 1f)
        {
            ExplosionAndDestroy(2f);
        }
    }
    public void GravityJupiter()
    {
        if (Vector3.Distance(rocketRT.position, jupiter.position) < 15.4f)
        {
            m_rigidbody.AddForce((jupiter.position - transform.position) * 200 / (Vector3.Distance(rocketRT.position, jupiter.position) * Vector3.Distance(rocketRT.position, jupiter.position)));
        }
        if (Vector3.Distance(rocketRT.position, jupiter.position) <= 5f)
        {
            ExplosionAndDestroy(2f);
        }
    }
    public void GravitySaturn()
    {
        if (Vector3.Distance(rocketRT.position, saturn.position) < 15.4f)
        {
            m_rigidbody.AddForce((saturn.position - transform.position) * 150 / (Vector3.Distance(rocketRT.position, saturn.position) * Vector3.Distance(rocketRT.position, saturn.position)));
        }
        if (Vector3.Distance(rocketRT.position, saturn.position) <= 6f)
        {
            ExplosionAndDestroy(2f);
        }
    }
    public void GravityUranus()
    {
        if (Vector3.Distance(rocketRT.position, uranus.position) < 10.4f)
        {
            m_rigidbody.AddForce((uranus.position - transform.position) * 100 / (Vector3.Distance(rocketRT.position, uranus.position) * Vector3.Distance(rocketRT.position, uranus.position)));
        }
        if (Vector3.Distance(rocketRT.position, uranus.position) <= 2f)
        {
            ExplosionAndDestroy(2f);
        }
    }
    public void GravityNeptune()
    {
        if (Vector3.Distance(rocketRT.position, neptune.position) < 10.4f)
        {
            m_rigidbody.AddForce((neptune.position - transform.position) * 100 / (Vector3.Distance(rocketRT.position, neptune.position) * Vector3.Distance(rocketRT.position, neptune.position)));
        }
        if (Vector3.Distance(rocketRT.position, neptune.position) <= 2f)
        {
            ExplosionAndDestroy(2f);
        }
    }

    /// <summary>
    /// Each frame the mission manager's flag is set, this turns 3 degrees about z and pushes
    /// sideways along forward × up with force 16, for 0.05 fuel. The test is fuel above zero, so
    /// the last step can take fuel slightly below zero.
    /// </summary>
    void TurnLeft()
    {
        if (fuelForRocket > 0)
        {
            fuelForRocket -= 0.05f;
            transform.Rotate(0, 0, 3);
            m_rigidbody.AddForce(Vector3.Cross(transform.forward, transform.up) * rocketForce * 8);
        }
    }
    void TurnRight()
    {
        if (fuelForRocket > 0)
        {
            fuelForRocket -= 0.05f;
            transform.Rotate(0, 0, -3);
            m_rigidbody.AddForce(Vector3.Cross(transform.up, transform.forward) * rocketForce * 8);
        }

    }
    /// <summary>
    /// Flag input and key input are both read in the same frame, so they add together. Holding 0
    /// adds 100 fuel every frame. S turns 5 degrees and D turns -9 degrees, each for 0.1 fuel and a
    /// sideways push of 10.
    /// </summary>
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
            fuelForRocket += 100;
        }

        if (Input.GetKey(KeyCode.S))
        {
            if (fuelForRocket > 0.1f)
            {
                transform.Rotate(0, 0, 5);
                fuelForRocket -= 0.1f;
                m_rigidbody.AddForce(Vector3.Cross(transform.forward, transform.up) * rocketForce * 5);
            }
        }
        if (Input.GetKey(KeyCode.D))
        {
            if (fuelForRocket > 0.1f)
            {
                transform.Rotate(0, 0, -9);
                fuelForRocket -= 0.1f;
                m_rigidbody.AddForce(Vector3.Cross(transform.up, transform.forward) * rocketForce * 5);
            }
        }
        if (Input.GetKey(KeyCode.G))
        {
            signal_EngineOn = 1;
        }
        if (Input.GetKeyUp(KeyCode.G))
        {
            signal_EngineOn = 0;
        }
    }
    /// <summary>
    /// Asteroids, space mines, aliens and enemies add 15 to Earth's numSDF_EAR and destroy the
    /// rocket after 2 s. Army tags count only while that body's signal_IsRebel is 1, and they add
    /// nothing. Each check fetches the controller with GetComponent.
    /// </summary>
    void OnTriggerEnter(Collider other)
    {
        
        if (other.gameObject.tag == "Asteroid" || other.gameObject.tag == "SpaceMine" || other.gameObject.tag == "Alien" || other.gameObject.tag == "Enemy")
        {
            earth.GetComponent<Ctrl_Earth_GR>().numSDF_EAR += 15f;
            ExplosionAndDestroy(2f);
        }
        if (moon.GetComponent<Ctrl_Moon_GR>().signal_IsRebel == 1)
        {
            if (other.gameObject.tag == "MoonArmy")
            {
                ExplosionAndDestroy(2f);
            }
        }
        if (venus.GetComponent<Ctrl_Venus_GR>().signal_IsRebel == 1)
        {
            if (other.gameObject.tag == "VenusArmy")
            {
                ExplosionAndDestroy(2f);
            }
        }
        if (mars.GetComponent<Ctrl_Mars_GR>().signal_IsRebel == 1)
        {
            if (other.gameObject.tag == "MarsArmy")
            {
                ExplosionAndDestroy(2f);
            }
        }
        if (mercury.GetComponent<Ctrl_Mercury_GR>().signal_IsRebel == 1)
        {
            if (other.gameObject.tag == "MercuryArmy")
            {
                ExplosionAndDestroy(2f);
            }
        }
    }
    void Update()
    {
        //Rocket Initial;
        if (signal_COT_Init == 1)
        {
            // Time.deltaTime accumulates frame time, so the 1.5 s phase does not depend on frame
            // rate.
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
        rocketRT.position = transform.position;
        // All rockets read the same space center button, so every live rocket with fuel thrusts
        // while it is pressed. Thrust is 20 along up, at 0.05 fuel per frame, and it stops when
        // fuel reaches zero.
        signal_EngineOn = spaceCenter.signal_BoosterButtonPressed;
        if (signal_EngineOn == 1 && fuelForRocket > 0)
        {
            fuelForRocket -= 0.05f;
            m_rigidbody.AddForce(transform.up * rocketForce * 10);
            booster.SetActive(true);
        }
        else
        {
            booster.SetActive(false);
        }
        //multiple Rocket's regulator
        if (signal_ObjectDestroyed == 0 && Vector3.Distance(rocketRT.position, sun.position) >= Vector3.Distance(neptune.position, sun.position) * 1.3f)
        {
            ExplosionAndDestroy(2f);
        }
        //Rocket이 파괴되면, z-position=2000으로 옮김.
        Vector3 pos1 = transform.position;
        //지구 로켓의 카메라 backup virable
        Vector3 pos2 = transform.position;
        // Only x and y are taken from the rocket, so the camera keeps its own depth when it
        // follows.
        pos2.z = cameraPosition.transform.position.z;
        
        if (signal_ObjectDestroyed == 1)
        {
            pos1.z = 2000;
            transform.position = pos1;
        }
        //로켓이 설 때, z값이 음수이면 뒤집어짐.
        if (signal_ObjectDestroyed == 0)
        {
            pos1.z = -0.05f;
        }

        //지구 로켓 파괴로서 꺼짐! 몇초 지나면 오브젝트 파괴!
        if (signal_ObjectDestroyed == 0)
        {
            // The camera follows only while the view is Dcs, the rocket has fuel and it holds
            // viewNum. Out of fuel, it stops following even before the timeout. The same test
            // decides which rocket's name and speed the space center shows.
            if (cameraPosition.viewPosition == CameraView.Dcs && fuelForRocket > 0 && idNum == spaceCenter.viewNum)
            {
                cameraPosition.transform.position = pos2;
                //조작하고 있는 중! 그 유닛의 이름을 표시하세요!
                spaceCenter.unitName = "Multiple Rocket";
                // Speed is the velocity's length, cut down to a whole number, so 12.9 shows as 12.
                spaceCenter.unitVelocity = (int)m_rigidbody.velocity.magnitude;
            }
            if (fuelForRocket <= 0f)
            {
                timer_Destroy += Time.deltaTime;
                // The test is greater than 5 seconds, so destruction comes on the first frame
                // after 5 s with no fuel, followed by another 1 s delay.
                if (timer_Destroy > waitingTime_Destroy)
                {
                    ExplosionAndDestroy(1f);
                    timer_Destroy = 0f; //초기화! 제대로 파악 못해서 쌍으로 있는 로켓 다 파괴됨...
                }
            }
        }

        //Orientation of Rocket
        Quaternion rot1 = transform.rotation;
        if(Mathf.Abs(rot1.x)!=0||Mathf.Abs(rot1.y)!=0){
            pos1.z = -0.05f;
        }
        
        // Steering and gravity run last, on the position set this frame. Their own
        // ExplosionAndDestroy calls are absorbed by its guard.
        RocketController();
        GravitySun();
        GravityMercury();
        GravityVenus();
        GravityEarth();
        //달 중력장
        GravityMoon();
        //화성 중력장
        GravityMars();
        GravityJupiter();
        GravitySaturn();
        GravityUranus();
        GravityNeptune();
    }
}
