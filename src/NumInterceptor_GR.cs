/*
 * Chooses, in Start, how many of the six formation interceptors are active from Earth's fleet
 * upgrade level. Level 1 shows none, level 2 shows three, and any higher level shows all six. A
 * level below 1 leaves them as placed, and signal_ExistLeader becomes 1 after the choice.
 */
using UnityEngine;

public class NumInterceptor_GR : MonoBehaviour {

	public GameObject                          formationLeader;
	public GameObject intercepter1;
	public GameObject intercepter2;
	public GameObject intercepter3;
	public GameObject intercepter4;
	public GameObject intercepter5;
	public GameObject intercepter6;
	public int                           signal_ExistLeader;
	private Ctrl_Earth_GR                        earth;
	
	// Use this for initialization
	void Start () {			
		earth = GameObject.Find("Earth_GR").GetComponent<Ctrl_Earth_GR>();
		
		if(earth.levelSpaceFleetUpgrading == 1) 
		{
			intercepter1.SetActive(false);
			intercepter2.SetActive(false);
			intercepter3.SetActive(false);
			intercepter4.SetActive(false);
			intercepter5.SetActive(false);
			intercepter6.SetActive(false);
		}
		if(earth.levelSpaceFleetUpgrading == 2) 
		{
			intercepter1.SetActive(true);
			intercepter2.SetActive(true);
			intercepter3.SetActive(true);
			intercepter4.SetActive(false);
			intercepter5.SetActive(false);
			intercepter6.SetActive(false);
		}
		if(earth.levelSpaceFleetUpgrading > 2) 
		{
			intercepter1.SetActive(true);
			intercepter2.SetActive(true);
			intercepter3.SetActive(true);
			intercepter4.SetActive(true);
			intercepter5.SetActive(true);
			intercepter6.SetActive(true);
		}
		
		signal_ExistLeader = 1;
	}
		
}
