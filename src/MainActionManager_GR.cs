/*
 * Spawns traffic for the main menu scene. While the menu UI is shown, it adds up frame time. When
 * the total passes a wait, it spawns a rocket and an asteroid at one of five paired spawn points
 * chosen at random, then resets the total. Start also sets Time.timeScale to 1.
 */
using UnityEngine;
using UnityEngine.UI;
using System;


public class MainActionManager_GR : MonoBehaviour {

	public GameObject rocket;
	public GameObject asteroid;

	public Transform point_Rocket1;
	public Transform point_Rocket2;
	public Transform point_Rocket3;
	public Transform point_Rocket4;
	public Transform point_Rocket5;
	
	public Transform point_Asteroid1;
	public Transform point_Asteroid2;
	public Transform point_Asteroid3;
	public Transform point_Asteroid4;
	public Transform point_Asteroid5;

	private float timerAction;
	private float waitAction;
	private int ranNum;

	private MainClientUI_GR mainGUI;
	
	

	void Start () {
		
		mainGUI = GameObject.Find("MainClientUI_GR").GetComponent<MainClientUI_GR>();

		timerAction = 0f;
		// Overwritten on the first Update that runs with the UI shown, so this value never decides
		// a spawn.
		waitAction = 1.1f;

		Time.timeScale = 1f;


	}
	
	// Update is called once per frame
	void Update () {

		if(mainGUI.hideClientUI == false){

			// The int overload gives 4, 5 or 6, drawn again each frame. Once the timer passes 4,
			// any frame that draws 4 fires, so gaps fall between 4 and 6 seconds.
			waitAction = UnityEngine.Random.Range(4,7);

			timerAction += Time.deltaTime;

			if(timerAction > waitAction){


				// The upper bound is exclusive, so ranNum is 1 to 5 and the default branch is
				// never taken.
				ranNum = UnityEngine.Random.Range(1,6);



				switch (ranNum)
				{		    
				case 1:
					Instantiate(rocket, point_Rocket1.position, point_Rocket1.rotation);	
					Instantiate(asteroid, point_Asteroid1.position, point_Asteroid1.rotation);
					break;
				case 2:
					Instantiate(rocket, point_Rocket2.position, point_Rocket2.rotation);
					Instantiate(asteroid, point_Asteroid2.position, point_Asteroid2.rotation);
					break;
				case 3:
					Instantiate(rocket, point_Rocket3.position, point_Rocket3.rotation);
					Instantiate(asteroid, point_Asteroid3.position, point_Asteroid3.rotation);
					break;
				case 4:
					Instantiate(rocket, point_Rocket4.position, point_Rocket4.rotation);
					Instantiate(asteroid, point_Asteroid4.position, point_Asteroid4.rotation);
					break;
				case 5:
					Instantiate(rocket, point_Rocket5.position, point_Rocket5.rotation);
					Instantiate(asteroid, point_Asteroid5.position, point_Asteroid5.rotation);
					break;
					
				default:
					break;
				}

				// Reset to zero rather than reduced by the wait, so time beyond the threshold is
				// dropped.
				timerAction = 0f;

            }
		}
	}
}
