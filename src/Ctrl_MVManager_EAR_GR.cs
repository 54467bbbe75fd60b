/*
 * Launches paired merchant vessels between Earth and each of Moon, Mars, Mercury and Venus. Each
 * Update spins this object, advances four independent launch timers in LauchingRateControl, then
 * MerchantVesselLaucher spends any ready flag whose body has humans landed and is not rebel. A
 * flag set to 1 by its timer stays set, with its timer paused, until a launch resets it to 0, so a
 * body that becomes eligible late launches on the next frame.
 */
using UnityEngine;

public class Ctrl_MVManager_EAR_GR : MonoBehaviour {

	/// <summary>
	/// Two candidate spawn points for outbound vessels; the one nearer the target body is used.
	/// </summary>
	public Transform pointL1;
	public Transform pointL2;
	private Transform mercury;
	private Transform venus;
	private Transform moon;
	private Transform mars;
	
	private Ctrl_Moon_GR moon2; //Ctrl_Moon_GR 스크립트 갖고 와서 moon2로 정의한다.
	private Ctrl_Venus_GR venus2;
	private Ctrl_Mars_GR mars2;
	private Ctrl_Mercury_GR mercury2;

	public Transform pointMercury;
	public Transform pointVenus; // 금성에서 출발하고 싶다!
	public Transform pointMoon;
	public Transform pointMars;

	public GameObject merchantVessel_ToEarth;
	public GameObject merchantVessel_ToMoon;
	public GameObject merchantVessel_ToVenus;
	public GameObject merchantVessel_ToMars;
	public GameObject merchantVessel_ToMercury;
	
	/// <summary>
	/// Seconds accumulated toward the next launch on each route; they grow only while the matching
	/// ready flag is 0.
	/// </summary>
	private float timeMV_ToMoonLaunch = 0;
	private float timeMV_ToMarsLaunch = 0;
	private float timeMV_ToMercuryLaunch = 0;
	private float timeMV_ToVenusLaunch = 0;
	
	/// <summary>
	/// Seconds each route must wait between launches.
	/// </summary>
	private float waitMV_ToMoonLaunch = 60f; // 60f;
	private float waitMV_ToMarsLaunch = 60f; // 60f;
	private float waitMV_ToMercuryLaunch = 60f; // 60f;
	private float waitMV_ToVenusLaunch = 60f; // 60f;  //이렇게 하면 업그레이드에 따른 시간 조절 가능.
	
	/// <summary>
	/// 1 means a launch is ready and waiting; 0 means the timer is running.
	/// </summary>
	private int signal_ReadyMV_ToMoonLaunch = 0;
	private int signal_ReadyMV_ToVenusLaunch = 0;
	private int signal_ReadyMV_ToMarsLaunch = 0;
	private int signal_ReadyMV_ToMercuryLaunch = 0;
	
	// Use this for initialization
	void Start () {

		this.mercury = GameObject.Find("Mercury_GR").GetComponent<Transform>();
		this.venus = GameObject.Find("Venus_GR").GetComponent<Transform>();
		this.moon = GameObject.Find("Moon_GR").GetComponent<Transform>();
		this.mars = GameObject.Find("Mars_GR").GetComponent<Transform>();
		
		this.moon2 = GameObject.Find("Moon_GR").GetComponent<Ctrl_Moon_GR>(); //Ctrl_Moon_GR 스크립트 갖고 와서 moon2로 정의한다.
		this.venus2 = GameObject.Find("Venus_GR").GetComponent<Ctrl_Venus_GR>();
		this.mars2 = GameObject.Find("Mars_GR").GetComponent<Ctrl_Mars_GR>();
		this.mercury2 = GameObject.Find("Mercury_GR").GetComponent<Ctrl_Mercury_GR>();

		
	}
	
	/// <summary>
	/// Adds Time.deltaTime to each idle route timer. When it passes 60 seconds, the flag goes to 1
	/// and the timer restarts at 0, discarding any overshoot.
	/// </summary>
	private void LauchingRateControl () {	//클론에 따른 시간 조절.
		
		if (this.signal_ReadyMV_ToMoonLaunch == 0) {
			this.timeMV_ToMoonLaunch += Time.deltaTime;
			if(this.timeMV_ToMoonLaunch > this.waitMV_ToMoonLaunch)	{
				this.signal_ReadyMV_ToMoonLaunch = 1;
				this.timeMV_ToMoonLaunch = 0; 
			}
		}
		
		if (this.signal_ReadyMV_ToMarsLaunch == 0) {
			this.timeMV_ToMarsLaunch += Time.deltaTime;
			if(this.timeMV_ToMarsLaunch > this.waitMV_ToMarsLaunch)	{
				this.signal_ReadyMV_ToMarsLaunch = 1;
				this.timeMV_ToMarsLaunch = 0; 
			}
		}
		
		if (this.signal_ReadyMV_ToMercuryLaunch == 0) {
			this.timeMV_ToMercuryLaunch += Time.deltaTime;
			if(this.timeMV_ToMercuryLaunch > this.waitMV_ToMercuryLaunch)	{
				this.signal_ReadyMV_ToMercuryLaunch = 1;
				this.timeMV_ToMercuryLaunch = 0; 
			}
		}
		
		if (this.signal_ReadyMV_ToVenusLaunch == 0) {
			this.timeMV_ToVenusLaunch += Time.deltaTime;
			if(this.timeMV_ToVenusLaunch > this.waitMV_ToVenusLaunch)	{
				this.signal_ReadyMV_ToVenusLaunch = 1;
				this.timeMV_ToVenusLaunch = 0; 
			}
		}


	}
	
	private void MerchantVesselLaucher () {

		// A launch needs humans landed on the Moon, a non-rebel Moon and a ready flag.
		if (this.moon2.signal_HumanLandOnMOO == 1 && this.moon2.signal_IsRebel == 0 ) {
			// The outbound vessel starts at whichever of pointL1 and pointL2 is nearer the Moon;
			// on a tie it uses pointL1.
			if( Vector3.Distance(this.pointL1.position, this.moon.position) > Vector3.Distance(this.pointL2.position, this.moon.position) ) {
				if (this.signal_ReadyMV_ToMoonLaunch == 1) {
					Instantiate (merchantVessel_ToMoon, pointL2.position, pointL2.rotation);
					// A return vessel is spawned at the Moon's point in the same frame, so each
					// launch makes one vessel each way.
					Instantiate (merchantVessel_ToEarth, pointMoon.position, pointMoon.rotation);
					// Clearing the flag restarts the 60 second timer in LauchingRateControl.
					this.signal_ReadyMV_ToMoonLaunch = 0;
				}
			} else {
				if (this.signal_ReadyMV_ToMoonLaunch == 1) {
					Instantiate (merchantVessel_ToMoon, pointL1.position, pointL1.rotation);
					Instantiate (merchantVessel_ToEarth, pointMoon.position, pointMoon.rotation);
					this.signal_ReadyMV_ToMoonLaunch = 0;
				}
			}
		}
		
		// Mars, Mercury and Venus repeat the Moon logic with their own flags, prefabs and return
		// points.
		if (this.mars2.signal_HumanLandOnMAR == 1 && this.mars2.signal_IsRebel == 0 ) {
			if( Vector3.Distance(this.pointL1.position, this.mars.position) > Vector3.Distance(this.pointL2.position, this.mars.position) ) {
				if (this.signal_ReadyMV_ToMarsLaunch == 1) {
					Instantiate (merchantVessel_ToMars, pointL2.position, pointL2.rotation);
					Instantiate (merchantVessel_ToEarth, pointMars.position, pointMars.rotation);
					this.signal_ReadyMV_ToMarsLaunch = 0;
				}
			} else {
				if (this.signal_ReadyMV_ToMarsLaunch == 1) {
					Instantiate (merchantVessel_ToMars, pointL1.position, pointL1.rotation);
					Instantiate (merchantVessel_ToEarth, pointMars.position, pointMars.rotation);
					this.signal_ReadyMV_ToMarsLaunch = 0;
				}
			}
		}
		
		if (this.mercury2.signal_HumanLandOnMER == 1 && this.mercury2.signal_IsRebel == 0 ) {
			if( Vector3.Distance(this.pointL1.position, this.mercury.position) > Vector3.Distance(this.pointL2.position, this.mercury.position) ) {
				if (this.signal_ReadyMV_ToMercuryLaunch == 1) {
					Instantiate (merchantVessel_ToMercury, pointL2.position, pointL2.rotation);
					Instantiate (merchantVessel_ToEarth, pointMercury.position, pointMercury.rotation);
					this.signal_ReadyMV_ToMercuryLaunch = 0;
				}
			} else {
				if (this.signal_ReadyMV_ToMercuryLaunch == 1) {
					Instantiate (merchantVessel_ToMercury, pointL1.position, pointL1.rotation);
					Instantiate (merchantVessel_ToEarth, pointMercury.position, pointMercury.rotation);
					this.signal_ReadyMV_ToMercuryLaunch = 0;
				}
			}
		}
		
		if (this.venus2.signal_HumanLandOnVEN == 1 && this.venus2.signal_IsRebel == 0 ) {
			if( Vector3.Distance(this.pointL1.position, this.venus.position) > Vector3.Distance(this.pointL2.position, this.venus.position) ) {
				if (this.signal_ReadyMV_ToVenusLaunch == 1) {
					Instantiate (merchantVessel_ToVenus, pointL2.position, pointL2.rotation);
					Instantiate (merchantVessel_ToEarth, pointVenus.position, pointVenus.rotation);
					this.signal_ReadyMV_ToVenusLaunch = 0;
				}
			} else {
				if (this.signal_ReadyMV_ToVenusLaunch == 1) {
					Instantiate (merchantVessel_ToVenus, pointL1.position, pointL1.rotation);
					Instantiate (merchantVessel_ToEarth, pointVenus.position, pointVenus.rotation);
					this.signal_ReadyMV_ToVenusLaunch = 0;
				}
			}
		}
		
	}
	
	
	// Update is called once per frame
	void Update () {
		
		// The 5 degree turn is per frame, so the spin speed depends on frame rate.
		transform.Rotate (0.0f, 0.0f, 5f);
		
		// Timers run before the launcher, so a flag that becomes ready this frame is used in the
		// same frame.
		this.LauchingRateControl ();
		MerchantVesselLaucher ();
	}
}
