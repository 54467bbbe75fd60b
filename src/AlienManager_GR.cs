/*
 * Spawns alien fleets on a fixed calendar driven by the mission manager's in-game year, and ends
 * the mission with success or failure based on Earth's population. Start looks up the planet,
 * mission-manager and space-center components by scene object name, so those objects must exist
 * when it runs. Each frame, Update compares updatedYear against paired spawn and reset years,
 * using a latch so that each scheduled year brings one fleet. It records in commandingTarget a
 * number that falls from 8 to 0 across the schedule. A keyboard or touch shortcut forces a fleet
 * and sets every planet except Earth to a population of 100.
 */
using UnityEngine;

public class AlienManager_GR : MonoBehaviour {


	/// <summary>
	/// Gate for the whole spawn schedule and the year-2160 success check. Start and the shortcut
	/// both set it to 1, and while it holds any other value neither runs, though the Earth failure
	/// check still does.
	/// </summary>
	public int signal_GenAlien;

	public GameObject alien1;
	public GameObject alien2;
	public GameObject alienCorps;
	/// <summary>
	/// Position and rotation given to every fleet this component creates, whether scheduled or
	/// forced.
	/// </summary>
	public Transform pointAlienNEP;

    private Ctrl_Mercury_GR mercury;
    private Ctrl_Venus_GR venus;
    private Ctrl_Earth_GR earth;
    private Ctrl_Moon_GR moon;
    private Ctrl_Mars_GR mars;
    private Ctrl_Jupiter_GR jupiter;
    private Ctrl_Saturn_GR saturn;
    private Ctrl_Uranus_GR uranus;
    private Ctrl_Neptune_GR neptune;
    private MissionManager_GR missionManager;
    private Ctrl_SpaceCenter_GR spaceCenter;

    /// <summary>
    /// Starts at 20, outside the 0 to 9 range the rest of this class assigns. Each scheduled spawn
    /// lowers it by one, from 8 at 2099 to 0 at 2159, and the shortcut sets it to 1.
    /// </summary>
    public int commandingTarget;
    public int numTotalAlien;

    /// <summary>
    /// One-shot latch for the scheduled spawns. A spawn clears it (2112's sets 2, for 2113 alone),
    /// and a later reset year sets it again, so each scheduled year spawns one fleet rather than
    /// one per frame.
    /// </summary>
    private int createOneTime = 1;

// Use this for initialization
void Start () {

		signal_GenAlien = 1;

        // GameObject.Find returns null when no object has the name, so GetComponent would throw
        // here and leave the later fields unset; every one of these objects must be active in the
        // scene at start.
        mercury = GameObject.Find("Mercury_GR").GetComponent<Ctrl_Mercury_GR>();
        venus = GameObject.Find("Venus_GR").GetComponent<Ctrl_Venus_GR>();
        earth = GameObject.Find("Earth_GR").GetComponent<Ctrl_Earth_GR>();
        moon = GameObject.Find("Moon_GR").GetComponent<Ctrl_Moon_GR>();
        mars = GameObject.Find("Mars_GR").GetComponent<Ctrl_Mars_GR>();
        jupiter = GameObject.Find("Jupiter_GR").GetComponent<Ctrl_Jupiter_GR>();
        saturn = GameObject.Find("Saturn_GR").GetComponent<Ctrl_Saturn_GR>();
        uranus = GameObject.Find("Uranus_GR").GetComponent<Ctrl_Uranus_GR>();
        neptune = GameObject.Find("Neptune_GR").GetComponent<Ctrl_Neptune_GR>();
        missionManager = GameObject.Find("MissionManager_GR").GetComponent<MissionManager_GR>();
        spaceCenter = GameObject.Find("SpaceCenter_GR").GetComponent<Ctrl_SpaceCenter_GR>();

        commandingTarget = 20;

    }

    /// <summary>
    /// After 2100, counts how far the planets have fallen from Neptune inward: the target is the
    /// number of planets still alive, provided every dead planet lies beyond every living one. For
    /// example, with Neptune and Uranus at 0 and the rest positive, only the third test matches and
    /// the target becomes 6. A pattern with a gap, such as Neptune alive and Uranus dead, matches
    /// none of the tests and leaves the target as it was.
    /// </summary>
    private void AlienCommander(){

    if(missionManager.updatedYear>2100){
    if(neptune.population_NEP>0 && uranus.population_URA>0 && saturn.population_SAT>0 && jupiter.population_JUP>0 && mars.population_MAR>0 && mercury.population_MER>0 && venus.population_VEN>0 && moon.population_MOO>0 && earth.population_EAR>0){
        commandingTarget = 8;
    }

    if(neptune.population_NEP<=0 && uranus.population_URA>0 && saturn.population_SAT>0 && jupiter.population_JUP>0 && mars.population_MAR>0 && mercury.population_MER>0 && venus.population_VEN>0 && moon.population_MOO>0 && earth.population_EAR>0){
        commandingTarget = 7;
    }

    if(neptune.population_NEP<=0 && uranus.population_URA<=0 && saturn.population_SAT>0 && jupiter.population_JUP>0 && mars.population_MAR>0 && mercury.population_MER>0 && venus.population_VEN>0 && moon.population_MOO>0 && earth.population_EAR>0){
        commandingTarget = 6;
    }

    if(neptune.population_NEP<=0 && uranus.population_URA<=0 && saturn.population_SAT<=0 && jupiter.population_JUP>0 && mars.population_MAR>0 && mercury.population_MER>0 && venus.population_VEN>0 && moon.population_MOO>0 && earth.population_EAR>0){
        commandingTarget = 5;
    }

    if(neptune.population_NEP<=0 && uranus.population_URA<=0 && saturn.population_SAT<=0 && jupiter.population_JUP<=0 && mars.population_MAR>0 && mercury.population_MER>0 && venus.population_VEN>0 && moon.population_MOO>0 && earth.population_EAR>0){
        commandingTarget = 4;
    }

    if(neptune.population_NEP<=0 && uranus.population_URA<=0 && saturn.population_SAT<=0 && jupiter.population_JUP<=0 && mars.population_MAR<=0 && mercury.population_MER>0 && venus.population_VEN>0 && moon.population_MOO>0 && earth.population_EAR>0){
        commandingTarget = 3;
    }

    if(neptune.population_NEP<=0 && uranus.population_URA<=0 && saturn.population_SAT<=0 && jupiter.population_JUP<=0 && mars.population_MAR<=0 && mercury.population_MER<=0 && venus.population_VEN>0 && moon.population_MOO>0 && earth.population_EAR>0){
        commandingTarget = 2;
    }

    if(neptune.population_NEP<=0 && uranus.population_URA<=0 && saturn.population_SAT<=0 && jupiter.population_JUP<=0 && mars.population_MAR<=0 && mercury.population_MER<=0 && venus.population_VEN<=0 && moon.population_MOO>0 && earth.population_EAR>0){
        commandingTarget = 1;
    }

    if(neptune.population_NEP<=0 && uranus.population_URA<=0 && saturn.population_SAT<=0 && jupiter.population_JUP<=0 && mars.population_MAR<=0 && mercury.population_MER<=0 && venus.population_VEN<=0 && moon.population_MOO<=0 && earth.population_EAR>0){
        commandingTarget = 0;
    }

    // Runs after the pattern tests, so a dead Earth fails the mission whatever the outer planets
    // hold.
    if(earth.population_EAR<=0){
        missionManager.MissionFail();
    }
    }
    else if(moon.population_MOO>0){
        commandingTarget = 1;
    }
        else{
            commandingTarget = 0;
            if(earth.population_EAR<1){
                commandingTarget = 9;
            }
        }
    }

	
	// Update is called once per frame
	void Update () {

		// Each fleet spawns only while the space battleship is available. Every spawn year but
		// 2112 is followed by a reset year before the next spawn year, because updatedYear holds
		// one value for a whole minute and the latch must stop repeated spawns within that minute.
		if(signal_GenAlien==1){

		// The first fleet needs the latch armed by the 2090 reset below. A fleet is skipped
		// entirely if the battleship is unavailable for the whole of its year, because the year
		// only rises and this check cannot match again.
		if(spaceCenter.signal_SpaceBattleshipIsAvailable==1 && missionManager.updatedYear==2099 && createOneTime==1){
			Instantiate(alienCorps, pointAlienNEP.position, pointAlienNEP.rotation);
			createOneTime = 0;
            commandingTarget = 8;
		}
		if(missionManager.updatedYear==2090){
			createOneTime = 1;
		}

		if(spaceCenter.signal_SpaceBattleshipIsAvailable==1 && missionManager.updatedYear==2105 && createOneTime==1){
			Instantiate(alienCorps, pointAlienNEP.position, pointAlienNEP.rotation);
			createOneTime = 0;
            commandingTarget = 7;
		}
		// The 2100 reset comes after the 2099 spawn, so the 2105 spawn finds the latch armed.
		if(missionManager.updatedYear==2100){
			createOneTime = 1;
		}

		// No reset year can fall between 2112 and 2113, so the 2112 spawn leaves the latch at 2,
		// which only the 2113 spawn takes.
		if(spaceCenter.signal_SpaceBattleshipIsAvailable==1 && missionManager.updatedYear==2112 && createOneTime==1){
			Instantiate(alienCorps, pointAlienNEP.position, pointAlienNEP.rotation);
			createOneTime = 2;
            commandingTarget = 6;
		}
		if(missionManager.updatedYear==2106){
			createOneTime = 1;
		}

		if(spaceCenter.signal_SpaceBattleshipIsAvailable==1 && missionManager.updatedYear==2113 && createOneTime>=1){
			Instantiate(alienCorps, pointAlienNEP.position, pointAlienNEP.rotation);
			createOneTime = 0;
            commandingTarget = 5;
		}
		if(missionManager.updatedYear==2114){
			createOneTime = 1;
		}

		// From here on the reset years no longer sit one year after each spawn: 2114 arms this
		// 2121 spawn, and 2128 arms the 2135 spawn.
		if(spaceCenter.signal_SpaceBattleshipIsAvailable==1 && missionManager.updatedYear==2121 && createOneTime==1){
			Instantiate(alienCorps, pointAlienNEP.position, pointAlienNEP.rotation);
			createOneTime = 0;
            commandingTarget = 4;
		}
		if(missionManager.updatedYear==2128){
			createOneTime = 1;
		}

		if(spaceCenter.signal_SpaceBattleshipIsAvailable==1 && missionManager.updatedYear==2135 && createOneTime==1){
			Instantiate(alienCorps, pointAlienNEP.position, pointAlienNEP.rotation);
			createOneTime = 0;
            commandingTarget = 3;
        }
		if(missionManager.updatedYear==2136){
			createOneTime = 1;
		}

		if(spaceCenter.signal_SpaceBattleshipIsAvailable==1 && missionManager.updatedYear==2143 && createOneTime==1){
			Instantiate(alienCorps, pointAlienNEP.position, pointAlienNEP.rotation);
			createOneTime = 0;
            commandingTarget = 2;
		}
		if(missionManager.updatedYear==2144){
			createOneTime = 1;
		}

		if(spaceCenter.signal_SpaceBattleshipIsAvailable==1 && missionManager.updatedYear==2151 && createOneTime==1){
			Instantiate(alienCorps, pointAlienNEP.position, pointAlienNEP.rotation);
			createOneTime = 0;
            commandingTarget = 1;
		}
		if(missionManager.updatedYear==2152){
			createOneTime = 1;
		}

		if(spaceCenter.signal_SpaceBattleshipIsAvailable==1 && missionManager.updatedYear==2159 && createOneTime==1){
			Instantiate(alienCorps, pointAlienNEP.position, pointAlienNEP.rotation);
			createOneTime = 0;
            commandingTarget = 0;
		}

		// Runs on every frame for all of 2160 while Earth lives, so MissionSuccess is called
		// repeatedly; it only sets flags, so the repeats change nothing.
		if(missionManager.updatedYear==2160 && earth.population_EAR>0){
			missionManager.MissionSuccess();
		}
		}

        // Sits outside the signal_GenAlien gate, so losing Earth ends the mission even when the
        // schedule is switched off. Like the success check, it repeats each frame.
        if (earth.population_EAR <= 0)
        {
            missionManager.MissionFail();
            
        }

        // GetKeyDown is true only in the frame the key goes down, but touchCount == 9 holds on
        // every frame that nine fingers stay on screen. With touch input this block therefore
        // repeats, creating one fleet per frame.
        if (Input.GetKeyDown(KeyCode.A) || Input.touchCount == 9)
        {
            signal_GenAlien = 1;
            commandingTarget = 1;
            Instantiate(alienCorps, pointAlienNEP.position, pointAlienNEP.rotation);
            // Earth's population is left as it is, and any failure flags already set stay set.
            mercury.population_MER = 100;
            venus.population_VEN = 100;
            moon.population_MOO = 100;
            mars.population_MAR = 100;
            jupiter.population_JUP = 100;
            saturn.population_SAT = 100;
            uranus.population_URA = 100;
            neptune.population_NEP = 100;

            spaceCenter.signal_isActivatedNeptune = 1;
            spaceCenter.signal_NEPAvail = 1;
        }



    }
}
