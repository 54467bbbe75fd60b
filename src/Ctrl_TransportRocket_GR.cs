/*
 * Flies one cargo rocket through a gravity field around the Sun and planets, draws its on-screen
 * label, fuel and marker, and resolves its fate as a landing, a return to Earth or an explosion.
 * Start finds the scene objects by name, registers the rocket's ID with the space center and picks
 * one cargo type from the space center's selection flags. Each Update forces the launch velocity
 * for a short time, applies booster and steering input, keeps the follow camera on this rocket,
 * and then runs every planet's gravity check in a fixed order. A gravity check that reaches its
 * surface threshold either applies colony stats and removes the rocket, or calls
 * ExplosionAndDestroy. The rocket's ID is removed from the space center on each removal path.
 */
using UnityEngine;

public class Ctrl_TransportRocket_GR : MonoBehaviour {

	private Rigidbody m_rigidbody;	// rigidbody 설정

	public Transform rocketRT;		// 로켓 위치 가져오기
	public GameObject explosion;    // 로켓 폭발시 이펙트
	public GameObject booster;		// 로켓 부스터 이펙트
	public GameObject burningEffect;// 태양으로 인해 타는 이펙트
	public GameObject orbitSucess;  // 행성 궤도 도달 이펙트

	public Transform pointLeft;		// 행성 궤도 도달시 사용할 포인팅1
	public Transform pointRight;	// 행성 궤도 도달시 사용할 포인팅2

	private Transform sun;			// 태양
	private Transform mercury;		// 수성
	private Transform venus;			// 금성
	private Transform earth;			// 지구
	private Transform moon;			// 달
	private Transform mars;			// 화성
	private Transform jupiter;       // 목성
	private Transform saturn;        // 토성
	private Transform uranus;        // 천왕성
	private Transform neptune;       // 해왕성
	/// <summary>
	/// Components taken from the same scene objects as the Transforms above; landings and trigger
	/// hits write their colony stats and flags, and the rebel flags are read on collision.
	/// </summary>
	private Ctrl_Earth_GR earth2;
	private Ctrl_Moon_GR moon2;
	private Ctrl_Venus_GR venus2;
	private Ctrl_Mars_GR mars2;
	private Ctrl_Mercury_GR mercury2;

	public AudioClip explosionSoundClip;     	// 충돌 폭발 사운드를 위한 변수
	private AudioSource explosionSoundSource;  // 충돌 폭발 사운드 플레이어

	private MissionManager_GR missionManager;	// 미션 매니저
	private Ctrl_View_GR cameraPosition;		// 카메라 위치 조정을 위한 변수
	private Ctrl_SpaceCenter_GR spaceCenter;	// 우주센터 변수

	/// <summary>
	/// 0 while the rocket is live and 1 once ExplosionAndDestroy has run; it gates the GUI, camera
	/// follow, the range check and further explosions.
	/// </summary>
	public int signal_ObjectDestroyed;		// 로켓 폭파때문에 필요한 시그널
	public int signal_RocketControlOn;		// 로켓 조정 가능여부 시그널
	public float rocketForce;				// 로켓 힘
	public float fuelForRocket;			    // 로켓 연료
	/// <summary>
	/// Counts up only while fuel is at or below zero and no explosion has started; past
	/// waitingTime_Destroy the rocket explodes.
	/// </summary>
	private float timer_Destroy;             // 연료가 바닥난 뒤 흐른 시간
	private float waitingTime_Destroy;		// 로켓 파괴까지 걸리는 시간

	public Rect rect_EdgeImage;				// 로켓 이미지를 띄워줄 Rect
	public Texture image_TransportRocket;	// 로켓 이미지
	public Texture image_TransportHuman;	// 인간 운송 이미지
	public Texture image_TransportRations;	// 식량 운송 이미지
	public Texture image_TransportMinerals;	// 광물 운송 이미지
	public Texture image_TransportEnergyDrum;	// 에너지 드럼 운송 이미지
	public Texture image_TransportSpaceMarine;	// 해병대 출동 이미지

	/// <summary>
	/// Together with wait_Init and signal_COT_Init, this times the launch phase in Update, during
	/// which velocity is overwritten every frame.
	/// </summary>
	private float timer_Init;				// 로켓 최초의 이동을 위한 타이머
	public int idNum;						// 로켓 구별을 위한 아이디
	//종류별 인원수
	public float humanPlus;			// 로켓에 있는 인원
	private float rationsPlus;		// 로켓에 있는 식량 양
	private float mineralsPlus;		// 로켓에 있는 광물 양
	private float energydrumPlus;	// 로켓에 있는 연료 양
	private float spacemarinePlus;	// 로켓에 있는 해병대 양

	/// <summary>
	/// Recomputed at the start of each OnGUI call, then clamped to the screen edge when the rocket
	/// is off-screen.
	/// </summary>
	public Vector3 pos_Rocket;				// 로켓의 스크린좌표

	public Texture image_CrosshairGreen;	// 스크린에서 보여질 크로스헤어
	private Rect rect_CrosshairImage;	    // 크로스헤어가 그려질 Rect


	public int signal_EngineOn;	// 엔진 작동여부


	private int signal_UseOneTime_ReturnToBase = 1;   // 로켓 돌아오는 것 체크할 때 쓰는 시그널

	private float wait_Init = 1.5f;		// 최초로 움직일 시간


	private int signal_EnterOneTime = 1;   // 한번만 돌아오도록 하기 위한 시그널
	private int signal_COT_Init = 1;		// 최초 이동을 단 한 번만 제어하기 위한 시그널

	void Start () {
		m_rigidbody = GetComponent<Rigidbody> ();
		// Sets a first launch speed; Update then overwrites it with transform.up * 3.5 each frame
		// until wait_Init has passed.
		m_rigidbody.velocity = transform.up * 5f; // 로켓을 위쪽으로 가게함

		// GameObject.Find needs these exact object names to be active in the scene, or
		// GetComponent is called on null.
		sun = GameObject.Find ("Sun_GR").GetComponent<Transform> ();
		mercury = GameObject.Find ("Mercury_GR").GetComponent<Transform> ();
		venus = GameObject.Find ("Venus_GR").GetComponent<Transform> ();
		earth = GameObject.Find ("Earth_GR").GetComponent<Transform> ();
		moon = GameObject.Find ("Moon_GR").GetComponent<Transform> ();
		mars = GameObject.Find ("Mars_GR").GetComponent<Transform> ();
		jupiter = GameObject.Find ("Jupiter_GR").GetComponent<Transform> ();
		saturn = GameObject.Find ("Saturn_GR").GetComponent<Transform> ();
		uranus = GameObject.Find ("Uranus_GR").GetComponent<Transform> ();
		neptune = GameObject.Find ("Neptune_GR").GetComponent<Transform> ();

		earth2 = GameObject.Find ("Earth_GR").GetComponent<Ctrl_Earth_GR> ();
		moon2 = GameObject.Find ("Moon_GR").GetComponent<Ctrl_Moon_GR> ();
		venus2 = GameObject.Find ("Venus_GR").GetComponent<Ctrl_Venus_GR> ();
		mars2 = GameObject.Find ("Mars_GR").GetComponent<Ctrl_Mars_GR> ();
		mercury2 = GameObject.Find ("Mercury_GR").GetComponent<Ctrl_Mercury_GR> ();

		missionManager = GameObject.Find ("MissionManager_GR").GetComponent<MissionManager_GR> ();
		cameraPosition = GameObject.Find ("MissionView_SC").GetComponent<Ctrl_View_GR> ();
		spaceCenter = GameObject.Find ("SpaceCenter_GR").GetComponent<Ctrl_SpaceCenter_GR> ();

		explosionSoundSource = gameObject.AddComponent<AudioSource> ();
		explosionSoundSource.clip = explosionSoundClip;
		explosionSoundSource.volume = 1f;

		signal_ObjectDestroyed = 0;
		signal_RocketControlOn = 1;
		rocketForce = 2f;
		// Capacity grows with the square of the Earth fuel level, for example level 2 gives 11 + 4
		// = 15 units, shown on screen as 150.
		fuelForRocket = 11f + earth.GetComponent<Ctrl_Earth_GR>().levelFuelIncreasing*earth.GetComponent<Ctrl_Earth_GR>().levelFuelIncreasing;   // Earth에서 연료탱크의 용량을 찾아옴.
		timer_Destroy = 0f;
		waitingTime_Destroy = 5f;

		cameraPosition.viewPosition = CameraView.Dcs;
		booster.SetActive (false);
		burningEffect.SetActive (false);

		// The new ID also becomes viewNum, so the camera switches to the rocket launched most
		// recently.
		idNum = spaceCenter.UnregisteredNumber ();
		spaceCenter.RegisterUnitID (idNum);
		spaceCenter.viewNum = idNum;

		// Unity's integer Random.Range excludes its upper bound, so cargo is 10 to 19 units. If
		// more than one selection flag is 1, the later block wins, because each block clears the
		// other amounts.
		if(spaceCenter.signal_TransportHumanSelected == 1)
		{
			humanPlus = Random.Range (10, 20);
			rationsPlus = 0f;
			mineralsPlus = 0f;
			energydrumPlus = 0f;
			spacemarinePlus = 0f;
		}
		if(spaceCenter.signal_TransportRationsSelected == 1)
		{
			humanPlus = 0f;
			rationsPlus = Random.Range (10, 20);
			mineralsPlus = 0f;
			energydrumPlus = 0f;
			spacemarinePlus = 0f;
		}
		if(spaceCenter.signal_TransportMineralsSelected == 1)
		{
			humanPlus = 0f;
			rationsPlus = 0f;
			mineralsPlus = Random.Range (10, 20);
			energydrumPlus = 0f;
			spacemarinePlus = 0f;
		}
		if(spaceCenter.signal_TransportEnergyDrumSelected == 1)
		{
			humanPlus = 0f;
			rationsPlus = 0f;
			mineralsPlus = 0f;
			energydrumPlus = Random.Range (10, 20);
			spacemarinePlus = 0f;
		}
		if(spaceCenter.signal_TransportSpaceMarineSelected == 1)
		{
			humanPlus = 0f;
			rationsPlus = 0f;
			mineralsPlus = 0f;
			energydrumPlus = 0f;
			spacemarinePlus = 1;
		}
	}


	void OnGUI()
	{

		// Screen coordinates have their origin at the bottom left and GUI coordinates at the top
		// left, so the labels below use Screen.height minus y.
		pos_Rocket = Camera.main.WorldToScreenPoint (this.transform.position);

		string productName= string.Empty; // 생산품의 종류 출력을 위한 스트링 변수

		// Checks run in order and the last non-zero amount sets the label; with all amounts zero
		// the next check replaces it with "Empty!".
		if(humanPlus != 0)
		{
			productName= "Scientists/Engineers";
		}
		if( rationsPlus != 0)
		{
			productName= "Rations";
		}
		if( mineralsPlus != 0)
		{
			productName= "Minerals";
		}
		if( energydrumPlus != 0)
		{
			productName= "Energy Drums";
		}
		if( spacemarinePlus != 0)
		{
			productName= "Space Marines";
		}
		if(humanPlus + rationsPlus + mineralsPlus + energydrumPlus + spacemarinePlus == 0)
		{
			productName = "Empty!";
		}

		GUIStyle style_ccName2 = new GUIStyle();
		style_ccName2.richText = true;
		// Integer division ties text size to screen height, for example 1080 / 60 = 18 points.
		style_ccName2.fontSize = Screen.height/60;
		style_ccName2.fontStyle = FontStyle.Bold;
		style_ccName2.normal.textColor = Color.white;
	
		if (signal_ObjectDestroyed == 0 && missionManager.missionEnded == 0) {
			// The cargo name sits one thirtieth of the screen height above the fuel label drawn
			// next at the same x.
			GUI.Label (new Rect (pos_Rocket.x , Screen.height - pos_Rocket.y - Screen.height/30, Screen.height/15, Screen.height/15), productName, style_ccName2);
		} // 생산품의 이름 출력

		// 생산품에 따른 이미지 변경
		if (humanPlus > 0) {
			// The last positive amount in this order picks the texture, which the off-screen
			// marker below uses.
			image_TransportRocket = image_TransportHuman;
		}
		if (rationsPlus > 0) {
			image_TransportRocket = image_TransportRations;
		}
		if (mineralsPlus > 0) {
			image_TransportRocket = image_TransportMinerals;
		}
		if (energydrumPlus > 0) {
			image_TransportRocket = image_TransportEnergyDrum;
		}
		if (spacemarinePlus > 0) {
			image_TransportRocket = image_TransportSpaceMarine;
		}

		// 연료량 텍스트 스타일 설정
		GUIStyle style_fuel = new GUIStyle();
		style_fuel.richText = true;
		style_fuel.fontSize = Screen.height/60;
		style_fuel.fontStyle = FontStyle.BoldAndItalic;
		style_fuel.normal.textColor = Color.white;

		if (signal_ObjectDestroyed == 0 && missionManager.missionEnded == 0) {
			// Fuel is shown times ten and truncated, so 3.47 units reads 34.
			GUI.Label (new Rect (pos_Rocket.x, Screen.height - pos_Rocket.y, Screen.height/15, Screen.height/15),((int) (fuelForRocket*10)).ToString() , style_fuel);
		}


		// 로켓 이미지 소환

		if (signal_ObjectDestroyed == 0 && missionManager.missionEnded == 0 && spaceCenter.colonyWarOn == 0) {
			// True when the rocket is off-screen or inside the marker-sized margin at the right
			// and top edges; the marker is then placed on the edge instead of drawing the
			// crosshair.
			if (pos_Rocket.x < 0 || pos_Rocket.x > Screen.width - Screen.height / 20 || pos_Rocket.y < Screen.height / 20 || pos_Rocket.y > Screen.height) {

				// 로켓 이미지를 움직여야 한다면

				if (pos_Rocket.x < 0) {
					pos_Rocket.x = 0;
					// Projects the line from screen centre to the rocket onto the left edge. On a
					// 1920 x 1080 screen, a rocket at (-200, 700) gives slope 160 / -1160, about
					// -0.138, times -960 is about 132, plus 540 and 54, so y is about 726.
					pos_Rocket.y = (Camera.main.WorldToScreenPoint (this.transform.position).y - Screen.height / 2) / (Camera.main.WorldToScreenPoint (this.transform.position).x - Screen.width / 2) * -(Screen.width / 2) + Screen.height / 2 + Screen.height / 20;
				}
				if (pos_Rocket.x > Screen.width - Screen.height / 20) { 
					pos_Rocket.x = Screen.width - Screen.height / 20;
					pos_Rocket.y = (Camera.main.WorldToScreenPoint (this.transform.position).y - Screen.height / 2) / (Camera.main.WorldToScreenPoint (this.transform.position).x - Screen.width / 2) * ((Screen.width) - (Screen.width / 2)) + Screen.height / 2 + Screen.height / 20;
				}
				// These checks use the values already clamped above, so a corner position can be
				// clamped first on x and then again on y.
				if (pos_Rocket.y < Screen.height / 20) {
					pos_Rocket.y = Screen.height / 20;
					pos_Rocket.x = (Camera.main.WorldToScreenPoint (this.transform.position).x - Screen.width / 2) / (Camera.main.WorldToScreenPoint (this.transform.position).y - Screen.height / 2) * (Screen.height / 20 - Screen.height / 2) + Screen.width / 2 - Screen.height / 20;
				}
				if (pos_Rocket.y > Screen.height) {
					pos_Rocket.y = Screen.height;
					pos_Rocket.x = (Camera.main.WorldToScreenPoint (this.transform.position).x - Screen.width / 2) / (Camera.main.WorldToScreenPoint (this.transform.position).y - Screen.height / 2) * ((Screen.height) - (Screen.height / 2)) + Screen.width / 2 - Screen.height / 20;
					// The bottom-edge projection can land past either side, so x is clamped back
					// into the row where the marker fits.
					if (pos_Rocket.x < 0) {
						pos_Rocket.x = 0;
					}
					if (pos_Rocket.x > Screen.width - Screen.height / 20) { 
						pos_Rocket.x = (Screen.width) - Screen.height / 20;
					}
				}

				// The marker is one twentieth of the screen height square, the same margin used by
				// the edge tests above.
				rect_EdgeImage = new Rect (pos_Rocket.x, Screen.height - pos_Rocket.y, Screen.height / 20, Screen.height / 20);

				// No marker is drawn once fuel is nearly gone, so a stranded rocket off-screen
				// disappears from view before it explodes.
				if (fuelForRocket > 0.1f) {
					GUI.DrawTexture (rect_EdgeImage, image_TransportRocket, ScaleMode.StretchToFill, true, 0.0F);
				}
				// Returning here keeps the crosshair from also being drawn for an off-screen
				// rocket.
				return;
			} 

			// 다른 이미지를 움직여야 한다면

			else 
			{
				// Centres a square one twenty-fifth of the screen height on the rocket's screen
				// point.
				rect_CrosshairImage = new Rect(pos_Rocket.x-Screen.height/50, Screen.height-pos_Rocket.y-Screen.height/50, Screen.height/25, Screen.height/25);
				GUI.DrawTexture(rect_CrosshairImage, image_CrosshairGreen, ScaleMode.StretchToFill, true, 0.0F);
			}

		}
	}



	/// <summary>
	/// Starts the explosion at most once: the flag set here makes later calls return early, and
	/// Update then moves the object to z = -2000 while the sound plays until the delayed Destroy.
	/// </summary>
	public void ExplosionAndDestroy(float deathTime)
	{
		if(signal_ObjectDestroyed == 1)
		{
			return;
		}
		explosionSoundSource.Play ();
		Instantiate(explosion, transform.position, transform.rotation);
		signal_ObjectDestroyed = 1;
		spaceCenter.DeleteUnitID(idNum);
		Destroy(this.gameObject, deathTime);
	}

	/// <summary>
	/// Removes the rocket after a landing; Destroy takes effect at the end of the frame, so any
	/// gravity checks still left in the same Update call keep running.
	/// </summary>
	public void DestroyBySucess()
	{
		Instantiate(orbitSucess, transform.position, transform.rotation);
		spaceCenter.DeleteUnitID(idNum);
		Destroy(this.gameObject);
	}


	// 왼쪽으로 회전한다
	void TurnLeft()
	{
		// Each frame the mission manager's turn flag is set costs 0.05 fuel, rotates 3 degrees
		// about z and pushes sideways with rocketForce * 8, which is 16 with the value set in
		// Start.
		if(fuelForRocket>0f){
			fuelForRocket-=0.05f;
			this.transform.Rotate(0,0,+3f); // 회전
			// The cross product of forward and up points opposite transform.right, so the push
			// follows the turn direction; TurnRight uses the reversed product.
			m_rigidbody.AddForce(Vector3.Cross(transform.forward, transform.up)*rocketForce*8); //회전
		}
	}

	// 오른쪽으로 회전한다
	void TurnRight()
	{
		if(fuelForRocket>0f){
			fuelForRocket-=0.05f;
			this.transform.Rotate(0,0,-3f);
			m_rigidbody.AddForce(Vector3.Cross(transform.up, transform.forward)*rocketForce*8); //회전
		}
	}


	/// <summary>
	/// Called once per Update before the gravity checks, so steering forces and rotation apply in
	/// the same frame as the pulls.
	/// </summary>
	void RocketController()
	{
		if( missionManager.turnLeftOn)
		{
			TurnLeft ();
		}
		if( missionManager.turnRightOn)
		{
			TurnRight ();
		}


		// 연료 치트키
		if(Input.GetKey (KeyCode.Alpha0) )
		{
			fuelForRocket += 100;
		}


		//로켓 조정부분

		if (Input.GetKey (KeyCode.S) && fuelForRocket > 0.1f) // S키를 누르면 연료도 바닥나고  // 로켓이 왼쪽으로 회전하면서
		{ 
			// Keyboard steering turns faster than the on-screen flags, 5 degrees per frame, but
			// uses only 0.01 fuel and force rocketForce * 5.
			this.transform.Rotate(0,0,+5f);
			fuelForRocket-=0.01f;

			m_rigidbody.AddForce(Vector3.Cross(transform.forward, transform.up)*rocketForce*5); //회전

		}
		if (Input.GetKey (KeyCode.D) && fuelForRocket > 0.1f)  // D키를 누르면 연료도 바닥나고       // 로켓이 오른쪽으로 회전하면서
		{	
			this.transform.Rotate(0,0,-5f);
			fuelForRocket-=0.01f;

			m_rigidbody.AddForce(Vector3.Cross(transform.up, transform.forward)*rocketForce*5); //회전
		}

		if (Input.GetKey (KeyCode.G)) // 로켓 부스터 작동
		{ 
			signal_EngineOn = 1;
		}

		if (Input.GetKeyUp (KeyCode.G)) // 로켓 부스터 작동 중지
		{ 
			signal_EngineOn = 0;
		}



		//연료 코드
		if (Input.GetKeyDown (KeyCode.Alpha0) ){fuelForRocket += 100;}
	}



	/// <summary>
	/// The pull is the offset vector scaled by k / d squared, so its size is k / d. At d = 20 the
	/// outer pull is 300 / 20 = 15, and because 20 is under 22 the inner pull adds 50 / 20 = 2.5.
	/// </summary>
	public void GravitySun(){ // 태양을 향해 이동한다.

		if(Vector3.Distance(rocketRT.position, sun.position)<26.0f){ 	

			m_rigidbody.AddForce((sun.position - transform.position) *  300 / (Vector3.Distance(rocketRT.position, sun.position) * Vector3.Distance(rocketRT.position, sun.position))); // Sun으로 떨어지게 함

			burningEffect.SetActive(true);
			// Inside the burning zone fuel rises by 0.5 per frame, but only while it is under 15,
			// so it can end up slightly above 15.
			if(fuelForRocket < 15f)
			{
				fuelForRocket += 0.5f;
			}

			if(Vector3.Distance(rocketRT.position, sun.position)<22.0f)
			{
				m_rigidbody.AddForce((sun.position - transform.position) *  50 / (Vector3.Distance(rocketRT.position, sun.position) * Vector3.Distance(rocketRT.position, sun.position))); // Sun으로 떨어지게 함
			}

		}
		else{burningEffect.SetActive(false);}



		// This test is outside the 26-unit block, so it fires however the rocket got within 12
		// units; the ExplosionAndDestroy guard stops repeats on later frames.
		if(Vector3.Distance(rocketRT.position, sun.position)<= 12.0f)
		{
			ExplosionAndDestroy(2.0f);  // 태양이랑 가까워지면 제어력을 잃고 불타면서 사라짐
		}
	}

	/// <summary>
	/// Every landable body follows the same steps: a pull inside an outer radius, turning toward
	/// the target inside a middle radius, and a landing at the inner radius.
	/// </summary>
	public void GravityMercury(){ // 수성근처로 이동

		if(Vector3.Distance(rocketRT.position, mercury.position)<16.0f){

			m_rigidbody.AddForce((mercury.position - transform.position) * 50 / (Vector3.Distance(rocketRT.position, mercury.position) * Vector3.Distance(rocketRT.position, mercury.position))); // 수성 근처에 이동
		}


		// Compares how far the two reference points are from the planet and turns 10 degrees per
		// frame, the sign set by which point is nearer; when the distances are equal, neither
		// rotation runs.
		if(Vector3.Distance(this.transform.position, mercury.position) <=5.0f)
		{
			//안착 시 방향 맞춤
			if(Vector3.Distance(mercury.position,pointLeft.position)>Vector3.Distance(mercury.position,pointRight.position))
			{
				this.transform.Rotate(0,0,-10f);
			}
			if(Vector3.Distance(mercury.position,pointLeft.position)<Vector3.Distance(mercury.position,pointRight.position))
			{
				this.transform.Rotate(0,0,+10f);
			}
		}

		// Only cargo with people sets the human-landed flag; any cargo turns the planet into a
		// colony and adds stats.
		if(Vector3.Distance(rocketRT.position, mercury.position)<=2.0f)
		{
			if(humanPlus > 0)
			{
				mercury2.signal_HumanLandOnMER = 1;
			}

			mercury2.signal_BeColony = 1;
			//스텟에 일정 무작위 값을 더해줌
			mercury2.population_MER += 0.1f * Random.Range(4, 10);
			mercury2.ecoPower_MER += 0.1f * Random.Range(4, 10);
			mercury2.sciTech_MER += 0.1f * Random.Range(4, 10);
			mercury2.milPower_MER += 0.1f * Random.Range(4, 10);
			// The check is made before adding, so intimacy can end above 100, for example 95 plus
			// 39 gives 134.
			if (mercury2.intimacy_MER < 100f) {
				mercury2.intimacy_MER += Random.Range(35, 40);
			}
			mercury2.countVisit++;

			// The integer written here selects the camera view that belongs to this planet.
			cameraPosition.viewPosition = 4;
			DestroyBySucess();

		}
	}

	public void GravityVenus(){ // 금성근처로 이동

		if(Vector3.Distance(rocketRT.position, venus.position)<18.0f){
			m_rigidbody.AddForce((venus.position - transform.position) * 150 / (Vector3.Distance(rocketRT.position, venus.position) * Vector3.Distance(rocketRT.position, venus.position))); // 금성 근처에 이동
		} 


		if(Vector3.Distance(this.transform.position, venus.position) <=5.5f)
		{
			//안착 시 방향 맞춤
			if(Vector3.Distance(venus.position,pointLeft.position)>Vector3.Distance(venus.position,pointRight.position))
			{
				this.transform.Rotate(0,0,-10f);
			}
			if(Vector3.Distance(venus.position,pointLeft.position)<Vector3.Distance(venus.position,pointRight.position))
			{
				this.transform.Rotate(0,0,+10f);
			}
		}

		if(Vector3.Distance(rocketRT.position, venus.position)<=2.0f)
		{
			if(humanPlus > 0)
			{
				venus2.signal_HumanLandOnVEN = 1;
			}

			venus2.signal_BeColony = 1;
			// Venus uses Random.Range(5, 13), so each stat grows by 0.5 to 1.2.
			venus2.population_VEN += 0.1f * Random.Range(5, 13);
			venus2.ecoPower_VEN += 0.1f * Random.Range(5, 13);
			venus2.sciTech_VEN += 0.1f * Random.Range(5, 13);
			venus2.milPower_VEN += 0.1f * Random.Range(5, 13);
			if (venus2.intimacy_VEN < 100f) {
				venus2.intimacy_VEN += Random.Range(25, 30);
			}
			venus2.countVisit++;

			cameraPosition.viewPosition = 2;
			DestroyBySucess();
		}
	}

	/// <summary>
	/// Earth is the return point: no stats are changed, and arrival adds one transporter back to
	/// the space center.
	/// </summary>
	public void GravityEarth(){ // 지구근처로 이동


		if(Vector3.Distance(rocketRT.position, earth.position)<16.5f){
			m_rigidbody.AddForce((earth.position - transform.position) * 50 / (Vector3.Distance(rocketRT.position, earth.position) * Vector3.Distance(rocketRT.position, earth.position))); 

		}

		if(Vector3.Distance(rocketRT.position, earth.position)<=2.4f) 
		{
			// Destroy is delayed by 0.1 s, so this branch can run on several frames. The two flags
			// make sure the success effect shows and the transporter count goes up only once.
			if(signal_UseOneTime_ReturnToBase == 1)
			{
				Instantiate(orbitSucess, transform.position, transform.rotation);
				if(signal_EnterOneTime == 1)
				{
					spaceCenter.numTransporter ++;
					signal_EnterOneTime = 0;
				}

				signal_UseOneTime_ReturnToBase = 0;
				spaceCenter.DeleteUnitID(idNum);
			}
			Destroy (gameObject, 0.1f); 
		}
	}

	public void GravityMoon(){ // 달 근처로 이동

		if(Vector3.Distance(rocketRT.position, moon.position)<15.0f){m_rigidbody.AddForce((moon.position - transform.position) * 80		/ (Vector3.Distance(rocketRT.position, moon.position) * Vector3.Distance(rocketRT.position, moon.position)));}

		if(Vector3.Distance(this.transform.position, moon.position) <=3.0f)
		{
			//안착 시 방향 맞춤
			if(Vector3.Distance(moon.position,pointLeft.position)>Vector3.Distance(moon.position,pointRight.position))
			{
				this.transform.Rotate(0,0,-10f);
			}
			if(Vector3.Distance(moon.position,pointLeft.position)<Vector3.Distance(moon.position,pointRight.position))
			{
				this.transform.Rotate(0,0,+10f);
			}
		}

		if(Vector3.Distance(rocketRT.position, moon.position)<=1.0f)
		{
			if(humanPlus > 0)
			{
				moon2.signal_HumanLandOnMOO = 1;
			}

			moon2.signal_BeColony = 1;
			// Moon landings need the rocket within 1 unit and add 0.5 to 1.4 per stat.
			moon2.population_MOO += 0.1f * Random.Range(5, 15);
			moon2.ecoPower_MOO += 0.1f * Random.Range(5, 15);
			moon2.sciTech_MOO += 0.1f * Random.Range(5, 15);
			moon2.milPower_MOO += 0.1f * Random.Range(5, 15);
			if (moon2.intimacy_MOO < 100f) {
				moon2.intimacy_MOO += Random.Range(10, 20);
			}
			moon2.countVisit++;

			cameraPosition.viewPosition = 1;
			DestroyBySucess();
		}

	}

	public void GravityMars(){ // 화성근처로 이동

		if(Vector3.Distance(rocketRT.position, mars.position)<15.0f){m_rigidbody.AddForce((mars.position - transform.position) * 150 / (Vector3.Distance(rocketRT.position, mars.position) * Vector3.Distance(rocketRT.position, mars.position)));}


		if(Vector3.Distance(this.transform.position, mars.position) <=4.0f)
		{
			//안착 시 방향 맞춤
			if(Vector3.Distance(mars.position,pointLeft.position)>Vector3.Distance(mars.position,pointRight.position))
			{
				this.transform.Rotate(0,0,-10f);
			}
			if(Vector3.Distance(mars.position,pointLeft.position)<Vector3.Distance(mars.position,pointRight.position))
			{
				this.transform.Rotate(0,0,+10f);
			}
		}


		if(Vector3.Distance(rocketRT.position, mars.position)<=1.0f)
		{
			if(humanPlus > 0)
			{
				mars2.signal_HumanLandOnMAR = 1;
			}

			mars2.signal_BeColony = 1;
			// Mars has the widest spread, Random.Range(3, 38) giving 0.3 to 3.7 per stat.
			mars2.population_MAR += 0.1f * Random.Range(3, 38);
			mars2.ecoPower_MAR += 0.1f * Random.Range(3, 38);
			mars2.sciTech_MAR += 0.1f * Random.Range(3, 38);
			mars2.milPower_MAR += 0.1f * Random.Range(3, 38);
			if (mars2.intimacy_MAR < 100f) {
				mars2.intimacy_MAR += Random.Range(25, 30);
			}
			mars2.countVisit++;

			cameraPosition.viewPosition = 3;
			DestroyBySucess();
		}



	}
	/// <summary>
	/// The outer planets only pull and destroy the rocket, with no landing branch.
	/// </summary>
	public void GravityJupiter(){ // 목성 근처로 이동

		if(Vector3.Distance(rocketRT.position, jupiter.position)<15.4f){
			m_rigidbody.AddForce((jupiter.position - transform.position) * 200 / (Vector3.Distance(rocketRT.position, jupiter.position) * Vector3.Distance(rocketRT.position, jupiter.position))); // 목성 근처에 이동
		}


		if(Vector3.Distance(rocketRT.position, jupiter.position)<=5.0f)
		{
			ExplosionAndDestroy(1.0f); // 목성이랑 부딪혀 폭발
		}
	}

	public void GravitySaturn(){ // 토성 근처로 이동

		if(Vector3.Distance(rocketRT.position, saturn.position)<15.4f){
			m_rigidbody.AddForce((saturn.position - transform.position) * 150 / (Vector3.Distance(rocketRT.position, saturn.position) * Vector3.Distance(rocketRT.position, saturn.position))); // 토성 근처에 이동
		}


		// Saturn's crash radius of 6 is the largest of the outer planets, so the rocket explodes
		// well before reaching the centre.
		if(Vector3.Distance(rocketRT.position, saturn.position)<=6.0f)
		{
			ExplosionAndDestroy(1.0f); // 토성이랑 부딪혀 폭발
		}

	}
	public void GravityUranus(){ // 천왕성 근처로 이동

		if(Vector3.Distance(rocketRT.position, uranus.position)<10.4f){
			m_rigidbody.AddForce((uranus.position - transform.position) * 100 / (Vector3.Distance(rocketRT.position, uranus.position) * Vector3.Distance(rocketRT.position, uranus.position))); 	// 천왕성 근처에 이동
		} 

		if(Vector3.Distance(rocketRT.position, uranus.position)<=2.0f)
		{
			ExplosionAndDestroy(1.0f); // 천왕성이랑 부딪혀 폭발
		}

	}

	public void GravityNeptune(){ // 해왕성 근처로 이동

		if(Vector3.Distance(rocketRT.position, neptune.position)<10.4f){
			m_rigidbody.AddForce((neptune.position - transform.position) * 100 / (Vector3.Distance(rocketRT.position, neptune.position) * Vector3.Distance(rocketRT.position, neptune.position))); 	// 해왕성 근처에 이동
		} 

		if(Vector3.Distance(rocketRT.position, neptune.position)<=2.0f)
		{
			ExplosionAndDestroy(1.0f); // 해왕성이랑 부딪혀 폭발
		}

	}

	/// <summary>
	/// Each tag test is independent, so one trigger can match more than one branch; the
	/// ExplosionAndDestroy guard keeps the explosion to one.
	/// </summary>
	void OnTriggerEnter(Collider other)
	{
		if(other.gameObject.tag == "Asteroid" || other.gameObject.tag == "SpaceMine" || other.gameObject.tag == "Alien" ||other.gameObject.tag == "Enemy")
		{
			// Every hostile hit adds 5 to Earth's numSDF_EAR before the rocket explodes.
			earth2.numSDF_EAR += 5f;
			ExplosionAndDestroy (2.0f);	
		}

		if (other.gameObject.tag == "AsteroidMine")
		{
			// With people aboard, the rocket builds a mining station and is removed as a success;
			// any other cargo explodes.
			if(humanPlus >0)
			{
				other.gameObject.GetComponent<Ctrl_AsteroidMine_GR> ().signal_MiningStationBuilt = 1;
				Instantiate(orbitSucess, transform.position, transform.rotation);
				spaceCenter.DeleteUnitID(idNum);
				Destroy(this.gameObject);
			}
			else{
				ExplosionAndDestroy (2.0f);
				spaceCenter.DeleteUnitID(idNum);
			}
		}
		// The army tags only destroy the rocket while the matching planet's rebel flag is 1.
		if (moon2.signal_IsRebel == 1 && other.gameObject.tag == "MoonArmy")
		{
			ExplosionAndDestroy (2.0f);
		}
		if (venus2.signal_IsRebel == 1 && other.gameObject.tag == "VenusArmy")
		{
			ExplosionAndDestroy (2.0f);
		}
		if (mars2.signal_IsRebel == 1 && other.gameObject.tag == "MarsArmy")
		{
			ExplosionAndDestroy (2.0f);
		}
		if (mercury2.signal_IsRebel == 1 && other.gameObject.tag == "MercuryArmy")
		{
			ExplosionAndDestroy (2.0f);
		}
	}

	/// <summary>
	/// The order matters: launch timing, position sync, booster, range and fuel checks, then player
	/// input, then every gravity pull.
	/// </summary>
	void Update () {


		if (signal_COT_Init == 1)
		{
			timer_Init += Time.deltaTime;
			if (timer_Init < wait_Init)
			{
				// Setting velocity directly cancels any force added during the launch phase, so
				// the rocket leaves the pad in a straight line for 1.5 seconds.
				m_rigidbody.velocity = transform.up * 3.5f; //로켓을 위쪽으로 가게함
			}
			else
			{
				signal_COT_Init = 0;
			}
		}


		// The gravity methods measure distance from rocketRT, so it is synced to the rocket here
		// before they run.
		rocketRT.position = transform.position;
		// The booster state comes from the space center's button each frame.
		signal_EngineOn = spaceCenter.signal_BoosterButtonPressed;

		if (signal_EngineOn == 1 && fuelForRocket > 0.0f )
		{
			// Fuel drops 0.1 per frame, not per second, so 15 units last 150 frames of thrust.
			fuelForRocket -= 0.1f;
			m_rigidbody.AddForce(transform.up * rocketForce * 10);
			booster.SetActive(true);
		}
		else {  booster.SetActive(false); }


		// The rocket explodes once it is farther from the Sun than 1.2 times Neptune's distance,
		// for example 120 units if Neptune orbits at 100.
		if(signal_ObjectDestroyed == 0 && Vector3.Distance(rocketRT.position, sun.position) >= Vector3.Distance(neptune.position, sun.position) * 1.2f)   // 태양에서 멀어지면 자동 파괴.
		{
			ExplosionAndDestroy(2.0f);
		}


		Vector3 transformZ = this.transform.position;  // 로켓의 Z축
		Vector3 transformZ2 = this.transform.position;

		// Moves the destroyed rocket far along z so it is no longer in view while the delayed
		// Destroy and explosion sound run.
		if(signal_ObjectDestroyed == 1)   //로켓이 파괴되었을 때
		{
			transformZ.z = -2000;                //로켓을 안보이게 함.
			this.transform.position = transformZ; 
		}

		// The camera keeps its own depth and takes the rocket's x and y.
		transformZ2.z = cameraPosition.transform.position.z;


		if(signal_ObjectDestroyed == 0 )  // 로켓이 살아있을 때
		{
			transformZ.z = -0.05f;   // 파괴되었을 때와 비교해서 안보이게 하는 변수
		}


		if(signal_ObjectDestroyed == 0)
		{
			// Only the rocket whose ID matches viewNum moves the camera and fills the unit name
			// and speed readout, and it stops once fuel runs out.
			if(cameraPosition.viewPosition == CameraView.Dcs && fuelForRocket>0.0f && idNum == spaceCenter.viewNum)
			{
				cameraPosition.transform.position = transformZ2;
				spaceCenter.unitName = "Transport Cargo Rocket";
				spaceCenter.unitVelocity = (int)m_rigidbody.velocity.magnitude;
			}


			if(fuelForRocket <= 0.0f)
			{
				timer_Destroy += Time.deltaTime;
				// The timer is reset after the call, but ExplosionAndDestroy sets the destroyed
				// flag, so this block is skipped on later frames.
				if(timer_Destroy > waitingTime_Destroy){ExplosionAndDestroy(1.0f);timer_Destroy = 0.0f;}
			}
		}

		if(Mathf.Abs(transform.rotation.x) != 0.0f || Mathf.Abs(transform.rotation.y) != 0.0f)
		{
			transformZ.z = -0.05f;   // 파괴되었을 때와 비교해서 안보이게 하는 변수
		}


		RocketController();

		// Every body is checked every frame with no early exit, so the pulls of overlapping zones
		// add up.
		GravitySun();
		GravityMercury();
		GravityVenus();
		GravityEarth();
		GravityMoon();
		GravityMars();
		GravityJupiter();
		GravitySaturn();
		GravityUranus();
		GravityNeptune();
	}
}
