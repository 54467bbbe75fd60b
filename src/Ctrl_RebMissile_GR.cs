/*
 * Flies a shell along its local up axis at a random speed, explodes at once on touching a Rocket
 * or after a short random fuse once it touches Land, and steers toward Rocket-tagged objects its
 * four rays find. Awake picks one of five explosion prefabs, the fuse delay and the delay for a
 * one-time artillery sound. ExplosionAndDestroy is the only path to the explosion; its flag keeps
 * a second explosion from spawning and makes Update push the object along z until the two-second
 * destroy.
 */
using UnityEngine;

public class Ctrl_RebMissile_GR : MonoBehaviour {

    private Rigidbody m_rigidbody; 
    private int signal_ObjectDestroyed;
    private GameObject explosion;    
    public GameObject explosionColony1;
    public GameObject explosionColony2;
    public GameObject explosionColony3;
    public GameObject explosionColony4;
    public GameObject explosionColony5;
    private float randVelocity;
    /// <summary>
    /// Set to 1 by the first Land contact; the fuse then counts in Update.
    /// </summary>
    private int signal_TimeFuseOn = 0;
    public Transform point_LandFinder;
    public Transform point_UnitGuider1;
    public Transform point_UnitGuider2;
    public Transform point_UnitGuider3;
    public Transform pointLeft;
    public Transform pointRight;
    /// <summary>
    /// When this is not 0, both the artillery sound and the steering turns are skipped.
    /// </summary>
    public int signal_ForBomber;
    private float time_Fuse;
    private float wait_Fuse;
    public AudioClip artillerySoundClip;
    private AudioSource artillerySoundSource;
    private float timeArtillerySoundEffect;
    private float waitArtillerySoundEffect;
    private int signal_ArtillerySoundEffectOn = 1;


    // Use this for initialization
    void Awake () {

        m_rigidbody = this.gameObject.GetComponent<Rigidbody>();

        randVelocity = Random.Range (0.4f,0.5f);

        Vector3 pos = this.transform.position;
        // The same 0 to 0.3 value sets the fuse and a backward z shift; e.g. 0.2 moves z by -0.2
        // and delays the blast until more than 0.2 seconds after landing.
        wait_Fuse = Random.Range (0, 0.3f);
        pos.z += wait_Fuse * -1;
        this.transform.position = pos;

        // Removes the shell after 20 seconds even if it never lands or meets a Rocket.
        Destroy (this.gameObject, 20f);


        artillerySoundSource = gameObject.AddComponent<AudioSource>();
        artillerySoundSource.clip = artillerySoundClip;
        artillerySoundSource.volume = 0.5f;


        // The integer range excludes 6, so rand is 1 to 5 and exactly one prefab is picked.
        int rand = Random.Range(1, 6);

        if(rand == 1){
            explosion = explosionColony1;
        }

        if(rand == 2){
            explosion = explosionColony2;
        }

        if(rand == 3){
            explosion = explosionColony3;
        }

        if(rand == 4){
            explosion = explosionColony4;
        }

        if(rand == 5){
            explosion = explosionColony5;
        }

        waitArtillerySoundEffect = Random.Range (0, 2f);
    }
    

    private void ExplosionAndDestroy () {

        // The guard keeps the explosion to a single spawn even if the fuse and a Rocket contact
        // both trigger it.
        if(signal_ObjectDestroyed == 0){
            GameObject exp=Instantiate(explosion, this.transform.position, this.transform.rotation); 
            Destroy (this.gameObject, 2f);
            signal_ObjectDestroyed = 1;
        }
    }


    private void OnTriggerEnter (Collider other) {

        // Collision judgment

        if(other.gameObject.tag=="Rocket") {
            ExplosionAndDestroy();
        }

        if(other.gameObject.tag=="Land") {
           signal_TimeFuseOn = 1;
        }

    }

    private void ArtillerySoundEffect () {

        // Plays the sound once after a random 0 to 2 second delay, then turns itself off.
        if(signal_ForBomber == 0 && signal_ArtillerySoundEffectOn == 1){

            timeArtillerySoundEffect += Time.deltaTime;

            if(timeArtillerySoundEffect > waitArtillerySoundEffect) {
                artillerySoundSource.Play();
                timeArtillerySoundEffect = 0;
                signal_ArtillerySoundEffectOn = 0;
            }
        }
    }


    void Update () {

        ArtillerySoundEffect();

        // Velocity is rewritten each frame, so the shell keeps a constant speed of 0.4 to 0.5
        // along its current up direction while steering turns it.
        m_rigidbody.velocity = this.transform.up * randVelocity;

        if(signal_TimeFuseOn == 1) {
            time_Fuse += Time.deltaTime;
            if(time_Fuse > wait_Fuse) {
                ExplosionAndDestroy();
                time_Fuse = 0;
            }
        }

        if(signal_ObjectDestroyed == 1) {
            Vector3 pos = this.transform.position;
            pos.z += 2000f;
            this.transform.position = pos;
        }



        RaycastHit hit;

        // The "||" stops at the first ray that hits a rocket, and hit then holds that ray's
        // result; a ray that hits something else does not keep the later rays from being tried.
        if((Physics.Raycast(point_LandFinder.position, point_LandFinder.up, out hit, (Screen.width*2)) && hit.collider.gameObject.tag == "Rocket") 
        || (Physics.Raycast(point_UnitGuider1.position, point_UnitGuider1.up, out hit, (Screen.width*2)) && hit.collider.gameObject.tag == "Rocket")
        || (Physics.Raycast(point_UnitGuider2.position, point_UnitGuider2.up, out hit, (Screen.width*2)) && hit.collider.gameObject.tag == "Rocket")
        || (Physics.Raycast(point_UnitGuider3.position, point_UnitGuider3.up, out hit, (Screen.width*2)) && hit.collider.gameObject.tag == "Rocket")){  

            if(hit.collider.gameObject.tag == "Rocket") {
            
                // A Rocket farther from pointLeft than from pointRight turns the shell -1.8
                // degrees about z this frame, the opposite case turns it +1.8, and equal distances
                // leave the heading unchanged.
                if(Vector3.Distance(hit.collider.gameObject.transform.position, pointLeft.position) > 
                Vector3.Distance(hit.collider.gameObject.transform.position, pointRight.position) && 
                signal_ForBomber == 0) {
     
                    this.transform.Rotate (0, 0, -1.8f);
                }
                
                if(Vector3.Distance(hit.collider.gameObject.transform.position, pointLeft.position) < 
                Vector3.Distance(hit.collider.gameObject.transform.position, pointRight.position) && 
                signal_ForBomber == 0) {
            
                    this.transform.Rotate (0, 0, 1.8f);
                }
            }
        }
    }
}
