/*
 * Rotates a four-barrel turret one degree per frame and, while the Moon's milPower_MOO is above 3,
 * casts a ray from each barrel to choose whether to spawn a rocketDGM. Rays are 70 percent of the
 * Moon-to-Earth distance taken at Start. Alien, Asteroid and Enemy hits spawn rockets every frame
 * the ray hits them, and barrel 1 spawns two. Rocket hits spawn one only while the Moon is flagged
 * rebel and that barrel is armed. Each rebel shot clears the barrel's ready flag, and
 * LaunchingRateRegulate restores it after 0.9 seconds.
 */
using UnityEngine;

public class Ctrl_DefensiveBattery_MOO_GR : MonoBehaviour
{
  /// <summary>
  /// Each barrel's position and up axis define its ray, and its rotation orients the spawned
  /// rocket.
  /// </summary>
  public Transform battery1;
  public Transform battery2;
  public Transform battery3;
  public Transform battery4;
  public GameObject rocketDGM;
  private Transform moon;
  private Transform earth;
  private Ctrl_Moon_GR moon2;
  /// <summary>
  /// Distance between the Moon_GR and Earth_GR objects taken once in Start. The rays use 0.7 of it:
  /// a distance of 10 gives rays 7 units long.
  /// </summary>
  private float distanceMoonToEarth;

  /// <summary>
  /// Cooldown timers, advanced only while the matching ready flag is 0.
  /// </summary>
  private float timeB1;
  private float timeB2;
  private float timeB3;
  private float timeB4;
  /// <summary>
  /// Ready flags gate only the rebel Rocket case: 1 is armed, and 0 is waiting for the timer.
  /// </summary>
  private int signal_ReadyB1 = 1;
  private int signal_ReadyB2 = 1;
  private int signal_ReadyB3 = 1;
  private int signal_ReadyB4 = 1;
  /// <summary>
  /// Wait in seconds before a barrel rearms; the timer must strictly exceed it.
  /// </summary>
  private float waitB1 = 0.9f;
  private float waitB2 = 0.9f;
  private float waitB3 = 0.9f;
  private float waitB4 = 0.9f;   

  void Start()
  {
    moon = GameObject.Find("Moon_GR").GetComponent<Transform>();
    earth = GameObject.Find("Earth_GR").GetComponent<Transform>();
    // Found once and read every frame for milPower_MOO and signal_IsRebel.
    moon2 = GameObject.Find("Moon_GR").GetComponent<Ctrl_Moon_GR>();
    distanceMoonToEarth = Vector3.Distance(moon.position, earth.position);
  }

  /// <summary>
  /// Each disarmed barrel's timer grows by deltaTime; once it passes the wait, the barrel is armed
  /// again and the timer returns to 0. With deltaTime 0.02, the timer reaches 0.92 on the 46th
  /// frame, which rearms the barrel.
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
    // Turns the turret one degree about local z every frame, so the firing directions sweep at a
    // rate tied to frame rate.
    this.transform.Rotate(0, 0, 1);
    LaunchingRateRegulate();    
    if (moon2.milPower_MOO > 3){
      // Reused by each of the four casts below; every Raycast replaces its contents.
      RaycastHit hit;
      // ------------------
      // START B1
      // ------------------
      if (Physics.Raycast(battery1.position, battery1.up, out hit, distanceMoonToEarth * 0.7f)){
        // Hostile tags skip the ready flag, so a target held in the ray keeps drawing fire each
        // frame.
        if (hit.collider.gameObject.tag == "Alien" || hit.collider.gameObject.tag == "Asteroid" || hit.collider.gameObject.tag == "Enemy")
        {
          // Barrel 1 spawns two rockets per hostile hit; the other three barrels spawn one.
          Instantiate(rocketDGM, battery1.position, battery1.rotation);
          Instantiate(rocketDGM, battery1.position, battery1.rotation);
        }      
        // Rebel case: after firing, the flag drops to 0 and this barrel ignores Rocket hits until
        // LaunchingRateRegulate rearms it.
        if (moon2.signal_IsRebel == 1 && hit.collider.gameObject.tag == "Rocket" && signal_ReadyB1 == 1)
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
      if (Physics.Raycast(battery2.position, battery2.up, out hit, distanceMoonToEarth * 0.7f)){
        if (hit.collider.gameObject.tag == "Alien" || hit.collider.gameObject.tag == "Asteroid" || hit.collider.gameObject.tag == "Enemy")
        {
          Instantiate(rocketDGM, battery2.position, battery2.rotation);          
        }            
        if (moon2.signal_IsRebel == 1 && hit.collider.gameObject.tag == "Rocket" && signal_ReadyB2 == 1)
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
      if (Physics.Raycast(battery3.position, battery3.up, out hit, distanceMoonToEarth * 0.7f)){
        if (hit.collider.gameObject.tag == "Alien" || hit.collider.gameObject.tag == "Asteroid" || hit.collider.gameObject.tag == "Enemy")
        {
          Instantiate(rocketDGM, battery3.position, battery3.rotation);          
        }          
        if (moon2.signal_IsRebel == 1 && hit.collider.gameObject.tag == "Rocket" && signal_ReadyB3 == 1)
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
      if (Physics.Raycast(battery4.position, battery4.up, out hit, distanceMoonToEarth * 0.7f)){
        if (hit.collider.gameObject.tag == "Alien" || hit.collider.gameObject.tag == "Asteroid" || hit.collider.gameObject.tag == "Enemy")
        {
          Instantiate(rocketDGM, battery4.position, battery4.rotation);          
        }          
        if (moon2.signal_IsRebel == 1 && hit.collider.gameObject.tag == "Rocket" && signal_ReadyB4 == 1)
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
