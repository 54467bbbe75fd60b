/*
 * Spins a four-barrel turret one degree each frame and, while Venus's milPower_VEN is above 5,
 * fires a rocketDGM from any barrel whose ray hits a listed target. Each ray starts at its barrel,
 * points along the barrel's up axis and reaches as far as Earth was from this turret at Start.
 * Alien, Asteroid and Enemy hits fire every frame the ray touches them, without any cooldown.
 * Rocket hits fire only while Venus's signal_IsRebel is 1 and that barrel is armed, and firing
 * disarms it until LaunchingRateRegulate rearms it 0.9 seconds later.
 */
using UnityEngine;

public class Ctrl_DefensiveBattery_VEN_GR : MonoBehaviour
{
  /// <summary>
  /// Ray origins and directions come from these transforms, and spawned rockets take their
  /// rotation.
  /// </summary>
  public Transform battery1;
  public Transform battery2;
  public Transform battery3;
  public Transform battery4;
  public GameObject rocketDGM;
  private Transform earth;
  private Ctrl_Venus_GR venus2;
  /// <summary>
  /// Turret-to-Earth distance from Start, used as the ray length and never refreshed.
  /// </summary>
  private float distanceMoonToEarth;

  /// <summary>
  /// Per-barrel cooldown timers in seconds, advanced only while that barrel is disarmed.
  /// </summary>
  private float timeB1;
  private float timeB2;
  private float timeB3;
  private float timeB4;
  /// <summary>
  /// Armed state per barrel for the rebel Rocket case: 1 may fire, 0 is cooling down.
  /// </summary>
  private int signal_ReadyB1 = 1;
  private int signal_ReadyB2 = 1;
  private int signal_ReadyB3 = 1;
  private int signal_ReadyB4 = 1;
  /// <summary>
  /// Seconds a disarmed barrel waits before rearming.
  /// </summary>
  private float waitB1 = 0.9f;
  private float waitB2 = 0.9f;
  private float waitB3 = 0.9f;
  private float waitB4 = 0.9f;  

  void Start()
  {
    // Resolved once; Update uses venus2 every frame without checking it.
    earth = GameObject.Find("Earth_GR").GetComponent<Transform>();
    venus2 = GameObject.Find("Venus_GR").GetComponent<Ctrl_Venus_GR>();
    distanceMoonToEarth = Vector3.Distance(this.transform.position, earth.position);
  }

  /// <summary>
  /// Runs before any firing in Update, so a barrel whose timer passes its wait this frame can fire
  /// at a Rocket in the same frame. The timer resets to 0 on rearm rather than carrying the excess.
  /// </summary>
  private void LaunchingRateRegulate(){
    if(signal_ReadyB1 == 0){
        timeB1 += Time.deltaTime;
        if(timeB1 > waitB1){
          signal_ReadyB1 = 1;
          timeB1 = 0;
        }
      } 
      if(signal_ReadyB2 == 0){
        timeB2 += Time.deltaTime;
        if(timeB2 > waitB2){
          signal_ReadyB2 = 1;
          timeB2 = 0;
        }
      }        
      if(signal_ReadyB3 == 0){
        timeB3 += Time.deltaTime;
        if(timeB3 > waitB3){
          signal_ReadyB3 = 1;
          timeB3 = 0;
        }
      }
      if(signal_ReadyB4 == 0){
        timeB4 += Time.deltaTime;
        if(timeB4 > waitB4){
          signal_ReadyB4 = 1;
          timeB4 = 0;
        }
      }        
  }  

  void Update()
  {
    LaunchingRateRegulate();
    // One degree per frame about local z; the sweep is frame-rate dependent.
    this.transform.Rotate(0, 0, 1);
    if (venus2.milPower_VEN > 5){
      // Shared between the four casts; each block only reads what its own Raycast just wrote.
      RaycastHit hit;
      
      // ------------------
      // START B1
      // ------------------
      if (Physics.Raycast(battery1.position, battery1.up, out hit, distanceMoonToEarth)){
        // Fires on every frame a hostile stays in the ray, since no ready flag is consulted.
        if (hit.collider.gameObject.tag == "Alien" || hit.collider.gameObject.tag == "Asteroid" || hit.collider.gameObject.tag == "Enemy")
        {
          Instantiate(rocketDGM, battery1.position, battery1.rotation);          
        }          
        // Clearing the ready flag stops this barrel firing at Rockets until about 0.9 seconds have
        // passed.
        if (venus2.signal_IsRebel == 1 && hit.collider.gameObject.tag == "Rocket" && signal_ReadyB1 == 1)
        {
          Instantiate(rocketDGM, battery1.position, battery1.rotation);
          signal_ReadyB1 = 0;
        }
      }
      // ------------------
      // END B1
      // ------------------
      
      // ------------------
      // START B2
      // ------------------
      if (Physics.Raycast(battery2.position, battery2.up, out hit, distanceMoonToEarth)){
        if (hit.collider.gameObject.tag == "Alien" || hit.collider.gameObject.tag == "Asteroid" || hit.collider.gameObject.tag == "Enemy")
        {
          Instantiate(rocketDGM, battery2.position, battery2.rotation);          
        }                 
        if (venus2.signal_IsRebel == 1 && hit.collider.gameObject.tag == "Rocket" && signal_ReadyB2 == 1)
        {
          Instantiate(rocketDGM, battery2.position, battery2.rotation);
          signal_ReadyB2 = 0;
        }
      }
      // ------------------
      // END B2
      // ------------------      
      // ------------------
      // START B3
      // ------------------
      if (Physics.Raycast(battery3.position, battery3.up, out hit, distanceMoonToEarth)){
        if (hit.collider.gameObject.tag == "Alien" || hit.collider.gameObject.tag == "Asteroid" || hit.collider.gameObject.tag == "Enemy")
        {
          Instantiate(rocketDGM, battery3.position, battery3.rotation);          
        }              
        if (venus2.signal_IsRebel == 1 && hit.collider.gameObject.tag == "Rocket" && signal_ReadyB3 == 1)
        {
          Instantiate(rocketDGM, battery3.position, battery3.rotation);
          signal_ReadyB3 = 0;
        }
      }
      // ------------------
      // END B3
      // ------------------      
      // ------------------
      // START B4
      // ------------------
      if (Physics.Raycast(battery4.position, battery4.up, out hit, distanceMoonToEarth)){
        if (hit.collider.gameObject.tag == "Alien" || hit.collider.gameObject.tag == "Asteroid" || hit.collider.gameObject.tag == "Enemy")
        {
          Instantiate(rocketDGM, battery4.position, battery4.rotation);          
        }          
        if (venus2.signal_IsRebel == 1 && hit.collider.gameObject.tag == "Rocket" && signal_ReadyB4 == 1)
        {
          Instantiate(rocketDGM, battery4.position, battery4.rotation);
          signal_ReadyB4 = 0;
        }
      }
      // ------------------
      // END B4
      // ------------------ 
    }    
  }
}
