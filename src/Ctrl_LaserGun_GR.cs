/*
 * Moves a laser shot along its local up axis every frame and removes it in one of three ways: its
 * 1.5 second lifetime set in Start runs out, it comes within a fixed radius of the sun or a
 * planet, or it travels past 1.3 times Neptune's distance from the sun. Start caches the body
 * transforms and the controllers of Earth, Moon, Venus, Mars and Mercury, and OnTriggerEnter later
 * reads those controllers. ExplosionAndDestroy sets signal_ObjectDestroyed to 1, and from then on
 * Update parks the shot at z 2000 until Unity removes it.
 */
using UnityEngine;

public class Ctrl_LaserGun_GR : MonoBehaviour
{
    //Rigidbody는 물리력을 전달해주는 컴포넌트입니다.
    private Rigidbody m_rigidbody;
    //Target Transform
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
    /// <summary>
    /// Looked up by name in Start. OnTriggerEnter reads these to add to Earth's numSDF_EAR and to
    /// check each body's signal_IsRebel.
    /// </summary>
    private Ctrl_Earth_GR earth2;
    Ctrl_Moon_GR moon2;
    Ctrl_Venus_GR venus2;
    Ctrl_Mars_GR mars2;
    Ctrl_Mercury_GR mercury2;

    //sound
    public AudioClip explosionSoundClip;
    private AudioSource explosionSoundSource;
    // Signal
    public int signal_ObjectDestroyed; //The Rocket Was Destroyed?! not_destroyed:0, destroyed:1 
    public int signal_RocketControlOn; //로켓을 움직여라 명령: On: 1(로켓을 조정하는 동안)
    void Start()
    {
        //Rigidbody 할당
        m_rigidbody = GetComponent<Rigidbody>();
        //Laser가 움직이는 속도는 5m/s
        m_rigidbody.velocity = transform.up * 5f;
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
        earth2=GameObject.Find("Earth_GR").GetComponent<Ctrl_Earth_GR>();
        moon2=GameObject.Find("Moon_GR").GetComponent<Ctrl_Moon_GR>();
        venus2=GameObject.Find("Venus_GR").GetComponent<Ctrl_Venus_GR>();
        mars2=GameObject.Find("Mars_GR").GetComponent<Ctrl_Mars_GR>();
        mercury2=GameObject.Find("Mercury_GR").GetComponent<Ctrl_Mercury_GR>();
        //Sound of Rocket Explosion
        explosionSoundSource = gameObject.AddComponent<AudioSource>();
        explosionSoundSource.clip = explosionSoundClip;
        explosionSoundSource.volume = 1f;
        explosionSoundSource.Play();
        signal_ObjectDestroyed = 0;
        //발사한 후 일정 시간 지나면, 날이간 총알 파괴하기
        Destroy(gameObject, 1.5f);
        signal_RocketControlOn = 1;
    }

    /// <summary>
    /// Marks the shot as destroyed, so Update stops the range check and moves it to z 2000, then
    /// schedules removal after deathTime seconds. A radius check that keeps holding calls this
    /// again on later frames.
    /// </summary>
    public void ExplosionAndDestroy(float deathTime)
    {
        signal_ObjectDestroyed = 1;
        Destroy(gameObject, deathTime);
    }

    /// <summary>
    /// Each Gravity method here only tests a radius and applies no force. The shot is removed 0.01
    /// s after its distance to the body's centre reaches the radius, for example 4.2 for the sun or
    /// 5 for Jupiter.
    /// </summary>
    public void GravitySun()
    {
        if (Vector3.Distance(transform.position, sun.position) <= 4.2f)
        {
            ExplosionAndDestroy(0.01f);
        }
    }
    public void GravityMercury()
    {
        if (Vector3.Distance(transform.position, mercury.position) <= 0.25f)
        {
            ExplosionAndDestroy(0.01f);
        }
    }
    public void GravityVenus()
    {
        if (Vector3.Distance(transform.position, venus.position) <= 0.35f)
        {
            ExplosionAndDestroy(0.01f);
        }
    }
    public void GravityEarth()
    {
        if (Vector3.Distance(transform.position, earth.position) <= 0.4f)
        {
            ExplosionAndDestroy(0.01f);
        }
    }
    public void GravityMoon()
    {
        if (Vector3.Distance(transform.position, moon.position) <= 0.25f)
        {
            ExplosionAndDestroy(0.01f);
        }
    }
    public void GravityMars()
    {
        if (Vector3.Distance(transform.position, mars.position) <= 0.38f)
        {
            ExplosionAndDestroy(0.01f);
        }
    }
    public void GravityJupiter()
    {
        if (Vector3.Distance(transform.position, jupiter.position) <= 5f)
        {
            ExplosionAndDestroy(0.01f);
        }
    }
    public void GravitySaturn()
    {
        if (Vector3.Distance(transform.position, saturn.position) <= 4f)
        {
            ExplosionAndDestroy(0.01f);
        }
    }
    public void GravityUranus()
    {
        if (Vector3.Distance(transform.position, uranus.position) <= 2f)
        {
            ExplosionAndDestroy(0.01f);
        }
    }

    public void GravityNeptune()
    {
        if (Vector3.Distance(transform.position, neptune.position) <= 2f)
        {
            ExplosionAndDestroy(0.01f);
        }
    }
    /// <summary>
    /// Hitting an asteroid, alien or enemy adds 40 to Earth's numSDF_EAR and removes the shot
    /// almost at once. A hit on a body or its army tag counts only while that body's signal_IsRebel
    /// is 1, adds nothing, and removes the shot after 2 seconds.
    /// </summary>
    void OnTriggerEnter(Collider other)
    {
        if(other.gameObject.tag=="Asteroid"||other.gameObject.tag=="Alien"||other.gameObject.tag=="Enemy"){
            earth2.numSDF_EAR+=40f;
            ExplosionAndDestroy(0.01f);
        }
        if(moon2.signal_IsRebel==1){
            if(other.gameObject.tag=="MoonArmy"||other.gameObject.tag=="Moon"){
                ExplosionAndDestroy(2f);
            }
        }
        if(venus2.signal_IsRebel==1){
            if(other.gameObject.tag=="VenusArmy"||other.gameObject.tag=="Venus"){
                ExplosionAndDestroy(2f);
            }
        }
        if(mars2.signal_IsRebel==1){
            if(other.gameObject.tag=="MarsArmy"||other.gameObject.tag=="Mars"){
                ExplosionAndDestroy(2f);
            }
        }
        if(mercury2.signal_IsRebel==1){
            if(other.gameObject.tag=="MercuryArmy"||other.gameObject.tag=="Mercury"){
                ExplosionAndDestroy(2f);
            }
        }
    }

    void Update()
    {
        // Runs every frame, so it replaces the launch velocity from Start and holds the shot at
        // 105 units per second along its current up axis.
        m_rigidbody.velocity = transform.up * 105f;
        // Range limit: if Neptune is 100 units from the sun, the shot is removed once it is more
        // than 130 units from the sun.
        if (signal_ObjectDestroyed == 0 && Vector3.Distance(transform.position, sun.position) >= Vector3.Distance(neptune.position, sun.position) * 1.3f)
        {
            ExplosionAndDestroy(0.01f);
        }
        //Rocket이 파괴되면, z-position=2000. 
        Vector3 pos1 = transform.position;
        if (signal_ObjectDestroyed == 1)
        {
            // Moving a destroyed shot far along z takes it off the play plane during the delay
            // before removal.
            pos1.z = 2000f;
            transform.position = pos1;
        }
        //로켓이 설 때, z값이 음수이면 뒤집어짐.
        if (signal_ObjectDestroyed == 0)
        {
            // A live shot is pinned to z -0.05 every frame, which keeps it on the play plane.
            pos1.z = -0.05f;
            transform.position = pos1;
        }
        //Orientation of Rocket
        Quaternion rot1 = transform.rotation;
        // A nonzero quaternion x or y means the shot has rotated about an axis other than z. It is
        // then pinned to z -0.05 again.
        if(Mathf.Abs(rot1.x)!=0||Mathf.Abs(rot1.y)!=0){
            pos1.z = -0.05f;
            transform.position = pos1;
        }
        // The radius checks run after the position has been set, so they use this frame's pinned
        // position.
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
