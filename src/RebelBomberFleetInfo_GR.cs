/*
 * Holds references to a fleet leader and six interceptors, along with a public flag for whether
 * the leader exists.
 */
using UnityEngine;

public class RebelBomberFleetInfo_GR : MonoBehaviour
{
    public GameObject armadaLeader;
    public GameObject intercepter1;
    public GameObject intercepter2;
    public GameObject intercepter3;
    public GameObject intercepter4;
    public GameObject intercepter5;
    public GameObject intercepter6;

    public int signal_ExistLeader = 1;

    // ---

    void Start()
    {
        // Start overwrites any Inspector value with 1.
        signal_ExistLeader = 1;
    }
}
