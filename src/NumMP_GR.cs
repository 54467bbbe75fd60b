/*
 * Chooses, in Start, how many of the six extra rocket launchers stay active from Earth's
 * multiple-rocket upgrade level. Level 1 hides all of them, level 2 keeps two, level 3 keeps four,
 * and any higher level keeps all six. A level below 1 leaves them as the scene set them.
 */
using UnityEngine;

public class NumMP_GR : MonoBehaviour {

	private Ctrl_Earth_GR                     earth;
	public GameObject addedMP1;
	public GameObject addedMP2;
	public GameObject addedMP3;
	public GameObject addedMP4;
	public GameObject addedMP5;
	public GameObject addedMP6;
	
	// Use this for initialization
	void Start () {	 
		earth = GameObject.Find("Earth_GR").GetComponent<Ctrl_Earth_GR>();	
		
		if(earth.levelMultipleRocketUpgrading == 1) 
		{
			addedMP1.SetActive(false);
			addedMP2.SetActive(false);
			addedMP3.SetActive(false);
			addedMP4.SetActive(false);
			addedMP5.SetActive(false);
			addedMP6.SetActive(false);
		}
		if(earth.levelMultipleRocketUpgrading == 2) 
		{
			addedMP1.SetActive(true);
			addedMP2.SetActive(true);
			addedMP3.SetActive(false);
			addedMP4.SetActive(false);
			addedMP5.SetActive(false);
			addedMP6.SetActive(false);
		}
		if(earth.levelMultipleRocketUpgrading == 3) 
		{
			addedMP1.SetActive(true);
			addedMP2.SetActive(true);
			addedMP3.SetActive(true);
			addedMP4.SetActive(true);
			addedMP5.SetActive(false);
			addedMP6.SetActive(false);
		}
		if(earth.levelMultipleRocketUpgrading > 3) 
		{
			addedMP1.SetActive(true);
			addedMP2.SetActive(true);
			addedMP3.SetActive(true);
			addedMP4.SetActive(true);
			addedMP5.SetActive(true);
			addedMP6.SetActive(true);
		}
	}	
}
