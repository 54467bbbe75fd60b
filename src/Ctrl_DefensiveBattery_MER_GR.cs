/*
 * Rotates a four-barrel turret one degree per frame and, while Mercury's milPower_MER is above 5,
 * casts a ray along each barrel's up axis to decide whether to spawn a rocketDGM there. A hit on
 * an Alien, Asteroid or Enemy spawns a rocket on every frame the ray touches it. A hit on a Rocket
 * fires only when Mercury's signal_IsRebel is 1 and that barrel's ready flag is set.
 * LaunchingRateRegulate runs first each frame to rearm barrels that fired at rockets, so the
 * cooldown only limits that rebel case.
 */
using UnityEngine;

public class Ctrl_DefensiveBattery_MER_GR : MonoBehaviour
{
  /// <summary>
  /// Barrel transforms: each one's position and up vector are the ray's origin and direction, and
  /// its rotation is copied to the rockets it spawns.
  /// </summary>
  public Transform battery1;
  public Transform battery2;
  public Transform battery3;
  public Transform battery4; 
  public GameObject rocketDGM;
  private Transform earth;
  private Ctrl_Mercury_GR mercury2;
  /// <summary>
  /// Distance from this turret to Earth, measured once in Start and used as every ray's length, so
  /// it does not follow later movement of either object.
  /// </summary>
  private float distanceMoonToEarth;

  /// <summary>
  /// Seconds counted toward rearming each barrel; a timer only advances while its matching ready
  /// flag is 0.
  /// </summary>
  private float timeB1;
  private float timeB2;
  private float timeB3;
  private float timeB4; 
  /// <summary>
  /// 1 means the barrel may fire at a Rocket and 0 means it is cooling down; every barrel starts
  /// armed.
  /// </summary>
  private int signal_ReadyB1 = 1;
  private int signal_ReadyB2 = 1;
  private int signal_ReadyB3 = 1;
  private int signal_ReadyB4 = 1;
  /// <summary>
  /// Cooldown length in seconds. At 60 frames per second deltaTime is about 0.0167, so the timer
  /// first exceeds 0.9 after about 55 frames.
  /// </summary>
  private float waitB1 = 0.9f;
  private float waitB2 = 0.9f;
  private float waitB3 = 0.9f;
  private float waitB4 = 0.9f;  

  void Start()
  {
    // Both lookups run once here; Update reads mercury2 every frame and relies on these objects
    // being found.
    earth = GameObject.Find("Earth_GR").GetComponent<Transform>();
    mercury2 = GameObject.Find("Mercury_GR").GetComponent<Ctrl_Mercury_GR>();
    distanceMoonToEarth = Vector3.Distance(this.transform.position, earth.position);
  }

  /// <summary>
  /// For each disarmed barrel, adds the frame time to its timer and, once the timer strictly
  /// exceeds the wait, sets the flag back to 1 and resets the timer to 0, dropping any overshoot.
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
    // One degree about local z per frame, so the barrels sweep around and the sweep speed depends
    // on the frame rate.
    this.transform.Rotate(0, 0, 1);
    if (mercury2.milPower_MER > 5){
      // One hit variable serves all four casts; each Raycast overwrites it, and each block reads
      // only the result of its own cast.
      RaycastHit hit;
      
      // ------------------
      // START B1
      // ------------------
      if (Physics.Raycast(battery1.position, battery1.up, out hit, distanceMoonToEarth)){
        // No ready check here, so a hostile target that stays in the ray gets a new rocket every
        // frame.
        if (hit.collider.gameObject.tag == "Alien" || hit.collider.gameObject.tag == "Asteroid" || hit.collider.gameObject.tag == "Enemy")
        {
          Instantiate(rocketDGM, battery1.position, battery1.rotation);          
        }     
        // Setting the flag to 0 after firing hands this barrel to LaunchingRateRegulate, which
        // rearms it once waitB1 has passed.
        if (mercury2.signal_IsRebel == 1 && hit.collider.gameObject.tag == "Rocket" && signal_ReadyB1 == 1)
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
        if (mercury2.signal_IsRebel == 1 && hit.collider.gameObject.tag == "Rocket" && signal_ReadyB2 == 1)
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
        if (mercury2.signal_IsRebel == 1 && hit.collider.gameObject.tag == "Rocket" && signal_ReadyB3 == 1)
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
        if (mercury2.signal_IsRebel == 1 && hit.collider.gameObject.tag == "Rocket" && signal_ReadyB4 == 1)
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
