/*
 * A laser shot that plays its clip on spawn, flies along its up axis and is removed 1.5 seconds
 * after Start unless ExplosionAndDestroy removes it sooner. Every Update resets its velocity, sets
 * its z depth and compares its distance to each named body with a fixed radius, ending the shot
 * inside any radius. It is also ended beyond 1.3 times Neptune's distance from the Sun.
 * ExplosionAndDestroy sets signal_ObjectDestroyed, which Update reads to push the shot to z 2000
 * until Destroy runs. Trigger contacts with hostile tags credit Earth's numSDF_EAR, and contacts
 * with a rebel body or its army end the shot after 2 seconds.
 */
using UnityEngine;

public class Ctrl_EnemyLaserGun_GR : MonoBehaviour
{
  private Rigidbody m_rigidbody;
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
  public int signal_ObjectDestroyed;
  public int signal_RocketControlOn;

  void Start()
  {
    m_rigidbody = GetComponent<Rigidbody>();
    // Starting speed only; Update replaces it with 105 units per second on the first frame.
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
    // Controller components whose signal_IsRebel flags OnTriggerEnter reads; Earth's is also
    // credited with numSDF_EAR.
    earth2 = GameObject.Find("Earth_GR").GetComponent<Ctrl_Earth_GR>();    
    moon2 = GameObject.Find("Moon_GR").GetComponent<Ctrl_Moon_GR>();   
    venus2 = GameObject.Find("Venus_GR").GetComponent<Ctrl_Venus_GR>();  
    mars2 = GameObject.Find("Mars_GR").GetComponent<Ctrl_Mars_GR>();
    mercury2 = GameObject.Find("Mercury_GR").GetComponent<Ctrl_Mercury_GR>();
    // Each shot gets a new AudioSource and plays the clip as soon as it starts.
    explosionSoundSource = this.gameObject.AddComponent<AudioSource>();
    explosionSoundSource.clip = explosionSoundClip;
    explosionSoundSource.volume = 1;
    explosionSoundSource.Play();
    signal_ObjectDestroyed = 0;
    // Lifetime limit: the object is removed 1.5 seconds after Start even if nothing else ends it.
    Destroy(this.gameObject, 1.5f);            
    signal_RocketControlOn = 1;
  }

  /// <summary>
  /// Sets the flag that makes Update move the shot to z 2000 and skip the range check, then
  /// schedules removal after deathTime seconds. It can run many times, once per frame while the
  /// shot stays inside a radius.
  /// </summary>
  public void ExplosionAndDestroy(float deathTime){
    signal_ObjectDestroyed = 1;
    Destroy(this.gameObject, deathTime);    
  }

  /// <summary>
  /// Applies no force: it only ends the shot when within 2.53 units of the Sun's position, and the
  /// other Gravity methods do the same with their own radii.
  /// </summary>
  public void GravitySun(){
    if (Vector3.Distance(this.transform.position, sun.position) <= 2.53f)
    {
      ExplosionAndDestroy(0.01f);
      return;
    }  
  }

  public void GravityMercury(){
    if (Vector3.Distance(this.transform.position, mercury.position) <= 0.25f)
    {
      ExplosionAndDestroy(0.01f);
      return;
    }    
  }

  public void GravityVenus(){
    if (Vector3.Distance(this.transform.position, venus.position) <= 0.35f)
    {
      ExplosionAndDestroy(0.01f);
      return;
    }  
  }

  public void GravityEarth(){
    if (Vector3.Distance(this.transform.position, earth.position) <= 0.4f)
    {
      ExplosionAndDestroy(0.01f);
      return;
    }  
  }

  public void GravityMoon(){
    if (Vector3.Distance(this.transform.position, moon.position) <= 0.25f)
    {
      ExplosionAndDestroy(0.01f);
      return;
    }           
  }  

  public void GravityMars(){
    if (Vector3.Distance(this.transform.position, mars.position) <= 0.38f)
    {
      ExplosionAndDestroy(0.01f);
      return;
    }            
  }

  /// <summary>
  /// The outer bodies have larger radii: 5 for Jupiter, 4 for Saturn and 2 for Uranus and Neptune.
  /// </summary>
  public void GravityJupiter(){
    if (Vector3.Distance(this.transform.position, jupiter.position) <= 5f)
    {
      ExplosionAndDestroy(0.01f);
      return;
    }     
  }

  public void GravitySaturn(){
    if (Vector3.Distance(this.transform.position, saturn.position) <= 4f)
    {
      ExplosionAndDestroy(0.01f);
      return;
    }           
  }

  public void GravityUranus(){
    if (Vector3.Distance(this.transform.position, uranus.position) <= 2f)
    {
      ExplosionAndDestroy(0.01f);
      return;
    }           
  }

  public void GravityNeptune(){
    if (Vector3.Distance(this.transform.position, neptune.position) <= 2f)
    {
      ExplosionAndDestroy(0.01f);
      return;
    }          
  }        

  void OnTriggerEnter(Collider other)
  {
    // Each contact with one of these tags adds 40 to Earth's numSDF_EAR and ends the shot almost
    // at once.
    if (other.gameObject.tag == "Asteroid" || other.gameObject.tag == "Alien" || other.gameObject.tag == "Rocket")
    {
      earth2.numSDF_EAR += 40;      
      ExplosionAndDestroy(0.01f);
    }

    // -----------------
    // MoonRebel Laser in Contact With
    // -----------------
    if (moon2.signal_IsRebel == 1)
    {    
      // Checked only while the Moon is flagged rebel: touching the Moon or its army ends the shot
      // with a 2 second delay.
      if (other.gameObject.tag == "MoonArmy" || other.gameObject.tag == "Moon")
      {
        ExplosionAndDestroy(2f);
      }    
    }

    // -----------------
    // VenusRebel Laser in Contact With
    // -----------------
    if (venus2.signal_IsRebel == 1)
    {    
      // The same rule for Venus while it is rebel.
      if (other.gameObject.tag == "VenusArmy" || other.gameObject.tag == "Venus")
      {
        ExplosionAndDestroy(2f);
      }    
    }    

    // -----------------
    // MarsRebel Laser in Contact With
    // -----------------
    if (mars2.signal_IsRebel == 1)
    {    
      // The same rule for Mars while it is rebel.
      if (other.gameObject.tag == "MarsArmy" || other.gameObject.tag == "Mars")
      {
        ExplosionAndDestroy(2f);
      }    
    }   

    // -----------------
    // MercuryRebel Laser in Contact With
    // -----------------
    if (mercury2.signal_IsRebel == 1)
    {    
      // The same rule for Mercury while it is rebel.
      if (other.gameObject.tag == "MercuryArmy" || other.gameObject.tag == "Mercury")
      {
        ExplosionAndDestroy(2f);
      }    
    }     
  }

  void Update()
  {
    // Reassigned every frame, so the shot moves at a steady 105 units per second along its current
    // up axis.
    m_rigidbody.velocity = transform.up * 105;
    // Range limit: if Neptune is 30 units from the Sun, the shot is ended once it is 39 or more
    // units from the Sun. Skipped once the flag is set.
    if (signal_ObjectDestroyed == 0 && Vector3.Distance(this.transform.position, sun.position) >= Vector3.Distance(neptune.position, sun.position) * 1.3f){
      ExplosionAndDestroy(0.01f);
    }
    
    Vector3 position4D = this.transform.position;
    // A flagged shot is moved to z 2000 until Destroy removes it; a live one is held at z -0.05.
    if (signal_ObjectDestroyed == 1){
      position4D.z = 2000;
      this.transform.position = position4D;      
    }
    
    if (signal_ObjectDestroyed == 0){
      position4D.z = -0.05f;
      this.transform.position = position4D;
    }  
    
    Quaternion transformQ = this.transform.rotation;
    // When the rotation has an x or y component, this sets z to -0.05 again. It runs after both
    // flag branches, so it also applies to flagged shots.
    if (Mathf.Abs(transformQ.x) != 0 || Mathf.Abs(transformQ.y) != 0){
      position4D.z = -0.05f;
      this.transform.position = position4D;      
    }

    // All ten checks run every frame, even after the flag is set, so each radius the shot is
    // inside schedules another Destroy.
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
