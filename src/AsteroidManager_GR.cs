/*
 * Drops single asteroids and asteroid groups at one of five target points once the mission year
 * passes 2050. Update first lets TargetAllocator choose the point. It then turns spawning off
 * while any of the Moon, Venus, Mars or Mercury is in revolt during a colony war, and otherwise
 * passes the chosen point to the two spawn methods. Both methods share ranTime, and their waits
 * grow with the year.
 */
using UnityEngine;

public class AsteroidManager_GR : MonoBehaviour {

	public GameObject asteroid1, asteroid2, asteroid3;
    public GameObject asteroidGroup1, asteroidGroup2, asteroidGroup3;
	private float timerSingle, timerGroup;
	private float waitingTimeSingle, waitingTimeGroup;
	public int signal_GenAsteroid;
	public Transform pointAsteroidEAR1, pointAsteroidEAR2, pointAsteroidEAR3, pointAsteroidEAR4, pointAsteroidEAR5;

    private MissionManager_GR missionManager;
    private Ctrl_SpaceCenter_GR spaceCenter;
    private Ctrl_Moon_GR moon;
    private Ctrl_Venus_GR venus;
    private Ctrl_Mars_GR mars;
    private Ctrl_Mercury_GR mercury;

    private Transform targetPosition;

    private float ranTime;
    private GameObject ranAstSelected;
    private int ranAstNum;

    private float timeTA;
    private float waitTA = 15;
    private int targetAllocated;



// Use this for initialization
void Start () {
		signal_GenAsteroid = 1;
		timerSingle = 0;
		waitingTimeSingle = 15;

		timerGroup = 0;
		waitingTimeGroup = 25;

        missionManager = GameObject.Find("MissionManager_GR").GetComponent<MissionManager_GR>();
        spaceCenter = GameObject.Find("SpaceCenter_GR").GetComponent<Ctrl_SpaceCenter_GR>();
        moon = GameObject.Find("Moon_GR").GetComponent<Ctrl_Moon_GR>();
        venus = GameObject.Find("Venus_GR").GetComponent<Ctrl_Venus_GR>();
        mars = GameObject.Find("Mars_GR").GetComponent<Ctrl_Mars_GR>();
        mercury = GameObject.Find("Mercury_GR").GetComponent<Ctrl_Mercury_GR>();

        targetPosition = pointAsteroidEAR1;
    }

	/// <summary>
	/// Random.Range with int arguments excludes the maximum, so ranTime is 1 or 2 and ranAstNum is
	/// 1 to 4, both redrawn every frame. The default case picks asteroid3 for 4, so asteroid3 comes
	/// half the time. A spawn happens on the first frame after the timer passes the shorter wait on
	/// which a 1 is drawn, or at twice the wait at the latest.
	/// </summary>
	public void SingleAsteroid(Transform targetPosition){
		timerSingle += Time.deltaTime;
        ranTime = Random.Range(1, 3);
        ranAstNum = Random.Range(1,5);

        switch (ranAstNum)
        {
            case 1:
                ranAstSelected = asteroid3;
                break;
            case 2:
                ranAstSelected = asteroid2;
                break;
            case 3:
                ranAstSelected = asteroid1;
                break;
            default:
                ranAstSelected = asteroid3;
                break;
        }

		if (timerSingle > waitingTimeSingle*ranTime) {
			Instantiate (ranAstSelected, targetPosition.position, targetPosition.rotation);
			timerSingle = 0;
		}
	}
		
	/// <summary>
	/// Here both ranTime and n are 2, 3 or 4, with 4 falling to asteroidGroup1. Because ranTime is
	/// redrawn every frame, a group comes soon after the timer passes twice the wait.
	/// </summary>
	public void AsteroidGroup(Transform targetPosition){
        timerGroup += Time.deltaTime;


        ranTime = Random.Range(2, 5);

        int n = Random.Range(2, 5);

		if (timerGroup > waitingTimeGroup*ranTime) {
			if(n==1)
			Instantiate (asteroidGroup1, targetPosition.position, targetPosition.rotation);
			if(n==2)
			Instantiate (asteroidGroup2, targetPosition.position, targetPosition.rotation);
			if(n==3)
			Instantiate (asteroidGroup3, targetPosition.position, targetPosition.rotation);
			if(n>3)
			Instantiate (asteroidGroup1, targetPosition.position, targetPosition.rotation);
			timerGroup = 0;
		}
	}

    /// <summary>
    /// targetAllocated stays 0 until the first 15-second pick and matches no case, so the point set
    /// in Start is used until then. Random.Range(1, 6) gives 1 to 5, one value per point.
    /// </summary>
    public void TargetAllocator()
    {
        timeTA += Time.deltaTime;
        if (timeTA > waitTA) {
        
            targetAllocated = Random.Range(1, 6);
            timeTA = 0;
        }


        switch (targetAllocated)
        {
            case 1:
                targetPosition = pointAsteroidEAR1;
                break;
            case 2:
                targetPosition = pointAsteroidEAR2;
                break;
            case 3:
                targetPosition = pointAsteroidEAR3;
                break;
            case 4:
                targetPosition = pointAsteroidEAR4;
                break;
            case 5:
                targetPosition = pointAsteroidEAR5;
                break;
        }


    }

	// Update is called once per frame
	void Update () {

        TargetAllocator();

        // Any positive rebel signal makes the sum positive, but spawning stops only while a colony
        // war is also on.
        if ((moon.signal_IsRebel + venus.signal_IsRebel + mars.signal_IsRebel + mercury.signal_IsRebel > 0) && spaceCenter.colonyWarOn == 1)
        {
            signal_GenAsteroid = 0;
        }
        else {
            signal_GenAsteroid = 1;
        }

        if (missionManager.updatedYear > 2050)
        {
            if (signal_GenAsteroid == 1)
            {
                SingleAsteroid(targetPosition);
                AsteroidGroup(targetPosition);
            }


            // Waits grow with the year: in 2051 both are 41 seconds, so a single asteroid needs 41
            // to 82 seconds. They are set after the spawn calls, so the first frame past 2050
            // still uses 15 and 25 from Start. They also keep updating while spawning is
            // suppressed.
            waitingTimeSingle = missionManager.updatedYear - 2010;
            waitingTimeGroup = missionManager.updatedYear - 2010;
        }

    }
}
