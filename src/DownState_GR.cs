/*
 * Nudges a spawned down-state marker 0.02 along z and removes it after a random 78 to 95 seconds.
 */
using UnityEngine;

public class DownState_GR : MonoBehaviour {

    private float time;


    // Use this for initialization 
    void Awake () {

        Vector3 pos = this.transform.position;
        pos.z += 0.02f;
        this.transform.position = pos;

        time = Random.Range (78f,95f);

        Destroy (this.gameObject, time);
    }
}
