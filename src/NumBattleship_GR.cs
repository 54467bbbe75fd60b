/*
 * Sets, once in Start, how many of the nine escort interceptors are active, based on Earth's
 * battleship upgrade level. Level 1 hides all of them, level 2 shows the first three, level 3
 * shows five, and any higher level shows all nine. Any level below 1 leaves every escort as the
 * scene set it. Start then sets signal_ExistLeader to 1.
 */
using UnityEngine;

public class NumBattleship_GR : MonoBehaviour {

	public GameObject                          armadaLeader;
	public GameObject intercepter1;
	public GameObject intercepter2;
	public GameObject intercepter3;
	public GameObject intercepter4;
	public GameObject intercepter5;
	public GameObject intercepter6;
	public GameObject intercepter7;
	public GameObject intercepter8;
	public GameObject intercepter9;
	/// <summary>
	/// Set to 1 at the end of Start, after the escorts are chosen.
	/// </summary>
	public int                           signal_ExistLeader;
	private Ctrl_Earth_GR                        earth;
	
	// Use this for initialization
	void Start () {			
		earth = GameObject.Find("Earth_GR").GetComponent<Ctrl_Earth_GR>();
		
		if(earth.levelSpaceBattleshipUpgrading == 1) 
		{
			intercepter1.SetActive(false);
			intercepter2.SetActive(false);
			intercepter3.SetActive(false);
			intercepter4.SetActive(false);
			intercepter5.SetActive(false);
			intercepter6.SetActive(false);
			intercepter7.SetActive(false);
			intercepter8.SetActive(false);
			intercepter9.SetActive(false);
		}
		if(earth.levelSpaceBattleshipUpgrading == 2) 
		{
			intercepter1.SetActive(true);
			intercepter2.SetActive(true);
			intercepter3.SetActive(true);
			intercepter4.SetActive(false);
			intercepter5.SetActive(false);
			intercepter6.SetActive(false);
			intercepter7.SetActive(false);
			intercepter8.SetActive(false);
			intercepter9.SetActive(false);
		}
		if(earth.levelSpaceBattleshipUpgrading == 3) 
		{
			intercepter1.SetActive(true);
			intercepter2.SetActive(true);
			intercepter3.SetActive(true);
			intercepter4.SetActive(true);
			intercepter5.SetActive(true);
			intercepter6.SetActive(false);
			intercepter7.SetActive(false);
			intercepter8.SetActive(false);
			intercepter9.SetActive(false);
		}
		// Every level above 3 is handled the same way, so upgrades beyond 4 add no more escorts.
		if(earth.levelSpaceBattleshipUpgrading > 3) 
		{
			intercepter1.SetActive(true);
			intercepter2.SetActive(true);
			intercepter3.SetActive(true);
			intercepter4.SetActive(true);
			intercepter5.SetActive(true);
			intercepter6.SetActive(true);
			intercepter7.SetActive(true);
			intercepter8.SetActive(true);
			intercepter9.SetActive(true);
		}
		
		signal_ExistLeader = 1;
	}
}
