using UnityEngine;
using System;
using UnityEngine.UI;


using UnityEngine.Advertisements;

public class Ctrl_TransportRocketGuidedToMoon_GR : MonoBehaviour {

	Rigidbody m_rigidbody;

	//변수-Transform
	public Transform rocketRT;// 로켓의 현재 위치가 매 프레임 저장되는 Transform입니다.

	//변수-GameObject
	public GameObject explosion;//Exposion프리팹이 들어갑니다.
	public GameObject booster;//Booster프리팹이 들어갑니다.
	public GameObject burningEffect;//화염효과 프리팹이 들어갑니다.
	public GameObject orbitSucess;//OribitSucess프리팹이 들어갑니다.

	//변수-Transform
	public Transform pointLeft;
	public Transform pointRight;

	Transform sun;
	Transform mercury;
	Transform venus;
	Transform earth;
	Transform moon;
	Transform mars;
	Transform neptune;

	Ctrl_Earth_GR earth2;
	Ctrl_Moon_GR moon2;
	Ctrl_Venus_GR venus2;
	Ctrl_Mars_GR mars2;
	Ctrl_Mercury_GR mercury2;

	//변수-AudioClip
	public AudioClip explosionSoundClip;

	//변수-AudioSource
	AudioSource explosionSoundSource;

	MissionManager_GR missionManager;
	Ctrl_SpaceCenter_GR spaceCenter;

	//변수-신호
	public int signal_ObjectDestroyed;

	//변수-int
	public float rocketForce;
	public float fuelForRocket;

	//변수-Timer

	float timer_Destroy;
	float timer_Init;

	//변수-WaitTime
	float waitingTime_Destroy;
	float wait_Init = 1.5f;

	public Rect rect_EdgeImage; // 이미지 위치를 지정하는 *Rect변수

	//변수-Texture
	public Texture image_TransportRocket;
	public Texture image_TransportHuman;
	public Texture image_TransportRations;
	public Texture image_TransportMinerals;
	public Texture image_TransportEnergyDrum;
	public Texture image_TransportSpaceMarine;

	int signal_EnterOneTime = 1;

	float humanPlus;
	float rationsPlus ;
	float mineralsPlus;
	float energydrumPlus ;
	float spacemarinePlus;
	float angleRandom ;

	public Vector3 pos_Rocket;

	//변수-GUIImage
	public Texture image_CrosshairGreen;

	Rect rect_CrosshairImage; // 이미지 위치를 지정하는 *Rect변수

	void Start () {

		m_rigidbody = GetComponent<Rigidbody>();

		m_rigidbody.velocity = transform.up * 5f;

		//변수-GameObject

		sun = GameObject.Find ("Sun_GR").GetComponent<Transform>();// 이름이 "Sun_GR"인 객체를 찾아서 <Transform>에 저장합니다.
		mercury = GameObject.Find ("Mercury_GR").GetComponent<Transform>();
		venus = GameObject.Find ("Venus_GR").GetComponent<Transform>();
		earth = GameObject.Find ("Earth_GR").GetComponent<Transform>();
		moon = GameObject.Find ("Moon_GR").GetComponent<Transform>();
		mars = GameObject.Find ("Mars_GR").GetComponent<Transform>();
		neptune = GameObject.Find ("Neptune_GR").GetComponent<Transform>();


		earth2 = GameObject.Find ("Earth_GR").GetComponent <Ctrl_Earth_GR>();// "Earth_GR"에 있는 "Ctrl_Earth_GR"스크립트에서 가져옵니다.
		moon2 = GameObject.Find ("Moon_GR").GetComponent <Ctrl_Moon_GR>();// "Moon_GR"에 있는 "Ctrl_Moon_GR"스크립트에서 가져옵니다.
		venus2 = GameObject.Find ("Venus_GR").GetComponent <Ctrl_Venus_GR>();// "Venus_GR"에 있는 "Ctrl_Venus_GR"스크립트에서 가져옵니다.
		mars2 = GameObject.Find ("Mars_GR").GetComponent <Ctrl_Mars_GR>();// "Mars_GR"에 있는 "Ctrl_Mars_GR"스크립트에서 가져옵니다.
		mercury2 = GameObject.Find ("Mercury_GR").GetComponent <Ctrl_Mercury_GR>();// "Mercury_GR"에 있는 "Ctrl_Mercury_GR"스크립트에서 가져옵니다.

		missionManager = GameObject.Find ("MissionManager_GR").GetComponent<MissionManager_GR> ();
		spaceCenter = GameObject.Find ("SpaceCenter_GR").GetComponent <Ctrl_SpaceCenter_GR>();

		//변수-AudioSource

		explosionSoundSource = gameObject.AddComponent<AudioSource>();// 이 스크립트으로 객체에 AudioSource를 추가합니다.
		explosionSoundSource.clip = explosionSoundClip;
		explosionSoundSource.volume = 1; // 볼륨 설정

		//변수-신호

		signal_ObjectDestroyed = 0;// 신호-오브젝트 파괴를 0으로 초기화합니다.


		// The float overload of Random.Range includes both ends, so the turn rate is 0.8 to 1.5
		// degrees.
		angleRandom = UnityEngine.Random.Range (0.8f, 1.5f); // 각도를 랜덤으로 결정합니다.
 

		//각종변수 초기화 된 부분

		//변수-int

		rocketForce = 2f;
		fuelForRocket = 90f;

		//변수-Timer

		timer_Destroy = 0;

		//변수-WaitTime

		waitingTime_Destroy = 5f;

		//변수-GameObject

		booster.SetActive (false);
		burningEffect.SetActive (false); // 화염 객체를 비활성화합니다.

		// Only one cargo should be selected. If several flags are 1, the last check here wins.
		if (spaceCenter.signal_TransportHumanSelected == 1) {
			// The int overload of Random.Range excludes its upper bound, so the amount is 10 to
			// 19. Space marines below are always exactly 1.
			humanPlus = UnityEngine.Random.Range (10, 20);
			rationsPlus = 0;
			mineralsPlus = 0;
			energydrumPlus = 0;
			spacemarinePlus = 0;
		}
		if (spaceCenter.signal_TransportRationsSelected == 1) {
			humanPlus = 0;
			rationsPlus = UnityEngine.Random.Range (10, 20);
			mineralsPlus = 0;
			energydrumPlus = 0;
			spacemarinePlus = 0;
		}
		if (spaceCenter.signal_TransportMineralsSelected == 1) {
			humanPlus = 0;
			rationsPlus = 0;
			mineralsPlus = UnityEngine.Random.Range (10, 20);
			energydrumPlus = 0;
			spacemarinePlus = 0;
		}
		if (spaceCenter.signal_TransportEnergyDrumSelected == 1) {
			humanPlus = 0;
			rationsPlus = 0;
			mineralsPlus = 0;
			energydrumPlus = UnityEngine.Random.Range (10, 20);
			spacemarinePlus = 0;
		}
		if (spaceCenter.signal_TransportSpaceMarineSelected == 1) {
			humanPlus = 0;
			rationsPlus = 0;
			mineralsPlus = 0;
			energydrumPlus = 0;
			spacemarinePlus = 1;
		}

	}
		
		

	void OnGUI()
	{// OnGUI 함수는 UI (유저 인터페이스) 이미지, 버튼, 레이블 등 GUI 요소를 표시(랜더링) 합니다.

		pos_Rocket = Camera.main.WorldToScreenPoint(transform.position); 

		//로켓의 현재 정보를 레이블로 출력


		string textString = string.Empty;

		// Later checks overwrite earlier ones. With no cargo at all, the label reads "Empty!".
		if (humanPlus != 0)
			textString = "Scientists/Engineers";

		if (rationsPlus != 0)
			textString = "Rations";

		if (mineralsPlus != 0)
			textString = "Minerals";

		if (energydrumPlus != 0)
			textString = "Energy Drums";

		if (spacemarinePlus != 0)
			textString = "Space Marines";

		if (humanPlus + rationsPlus + mineralsPlus + energydrumPlus + spacemarinePlus == 0)
			textString = "Empty!";
			
		GUIStyle myStyle = new GUIStyle();// GUI 스타일 객체 myStyle을 생성합니다.
		myStyle.richText = true; //리치 텍스트 사용 여부 설정 변수 <richText>를 true로 설정합니다.
		// Screen.height / 60 is integer division, so 1080 gives a font size of 18.
		myStyle.fontSize = Screen.height / 60; // 폰트 사이즈는 Screen.height/60
		myStyle.fontStyle = FontStyle.Bold; // 폰트 스타일을 Bold로 설정합니다.
		myStyle.normal.textColor = Color.white;// 텍스트 색을 white로 설정합니다.


		// The cargo label is drawn only while the rocket is alive and the mission is running.
		if (signal_ObjectDestroyed == 0 && missionManager.missionEnded == 0) { 
			GUI.Label( new Rect(pos_Rocket.x, Screen.height - pos_Rocket.y, Screen.height / 15, Screen.height / 15), textString, myStyle); //로켓객체의 화면 위치에 출력되도록 설정.
		}

		if (humanPlus > 0)
			image_TransportRocket = image_TransportHuman;

		if (rationsPlus > 0)
			image_TransportRocket = image_TransportRations;

		if (mineralsPlus > 0)
			image_TransportRocket = image_TransportMinerals;

		if (energydrumPlus > 0)
			image_TransportRocket = image_TransportEnergyDrum;

		if (spacemarinePlus > 0)
			image_TransportRocket = image_TransportSpaceMarine;

		// Markers are also hidden during a colony war.
		if (signal_ObjectDestroyed == 0 && missionManager.missionEnded == 0 && spaceCenter.colonyWarOn == 0) {  // 발사체가 파괴되지 않았고 미션이 종료되지 않았으며 식민지 전쟁 중이 아니면

			// The rocket counts as off screen past the left, right, bottom or top edge. The right
			// and bottom limits are inset by Screen.height/20 so the marker stays fully visible.
			if ((pos_Rocket.x < 0 || pos_Rocket.x > Screen.width - Screen.height/20) || (pos_Rocket.y < Screen.height/20 || pos_Rocket.y > Screen.height)) { // 로켓이 화면 밖에 포착되었다면

				// The marker is placed where the line from the screen centre to the rocket crosses
				// the edge. For example, on a 1920x1080 screen with the rocket at (-100, 700), the
				// slope is 160 / -1060 ≈ -0.151. That gives y ≈ -0.151 * -960 + 540 + 54 ≈ 739.
				if (pos_Rocket.x < 0) {
					pos_Rocket.x = 0;
					pos_Rocket.y = (Camera.main.WorldToScreenPoint (transform.position).y - Screen.height / 2) / (Camera.main.WorldToScreenPoint (transform.position).x - Screen.width / 2) 
						* -(Screen.width / 2) + (Screen.height/2) + Screen.height/20;
				}
				if (pos_Rocket.x > Screen.width - Screen.height/20) {
					pos_Rocket.x = Screen.width - Screen.height/20;
					pos_Rocket.y = (Camera.main.WorldToScreenPoint (transform.position).y - Screen.height / 2) / (Camera.main.WorldToScreenPoint (transform.position).x - Screen.width / 2) 
						* (Screen.width - Screen.width / 2) + (Screen.height/2) + Screen.height/20;
				}
				if (pos_Rocket.y < Screen.height/20) {
					pos_Rocket.y = Screen.height/20;
					pos_Rocket.x = (Camera.main.WorldToScreenPoint (transform.position).x - Screen.width / 2) / (Camera.main.WorldToScreenPoint (transform.position).y - Screen.height / 2) 
						* (Screen.height/20 - Screen.height / 2 ) + (Screen.width/2) - Screen.height/20;
				}
				if (pos_Rocket.y > Screen.height) {
					pos_Rocket.y = Screen.height;
					pos_Rocket.x = (Camera.main.WorldToScreenPoint (transform.position).x - Screen.width / 2) / (Camera.main.WorldToScreenPoint (transform.position).y - Screen.height / 2) 
						* (Screen.height - Screen.height / 2 ) + (Screen.width/2) - Screen.height/20;
					// A steep line can put x beyond a side edge here, so x is clamped back into
					// the visible range.
					if (pos_Rocket.x < 0)
						pos_Rocket.x = 0;
					if (pos_Rocket.x > Screen.width - Screen.height/20)
						pos_Rocket.x = Screen.width-Screen.height/20;
				}

				rect_EdgeImage = new Rect(pos_Rocket.x, Screen.height - pos_Rocket.y, Screen.height / 20, Screen.height / 20);// 출력할 이미지의 Rect변수를 설정합니다.

				// The edge marker is hidden once fuel is spent, while the rocket waits to explode.
				if (fuelForRocket > 0.1f) {
					GUI.DrawTexture (rect_EdgeImage, image_TransportRocket, ScaleMode.StretchToFill, true, 0); // 위에서 설정된 Rect변수를 토대로 텍스쳐를 표현.
				}

			} else {

				rect_CrosshairImage = new Rect (pos_Rocket.x - Screen.height / 50, Screen.height - pos_Rocket.y - Screen.height / 50,  
					Screen.height / 25, Screen.height / 25);// 출력할 이미지의 Rect변수를 설정합니다.

				GUI.DrawTexture (rect_CrosshairImage, image_CrosshairGreen, ScaleMode.StretchToFill, true, 0); // 위에서 설정된 Rect변수를 토대로 텍스쳐를 표현.
			}

		}

	}

	/// <summary>
	/// This sets signal_ObjectDestroyed, which stops the label, markers, fuel timer and range check
	/// from acting on a dying rocket.
	/// </summary>
	public void ExplosionAndDestroy(float deathTime){ // 폭발 효과를 만들고 deathTime초 뒤에 파괴됩니다.

			explosionSoundSource.Play(); // 효과음을 출력합니다.
			Instantiate (explosion, transform.position, transform.rotation); // 폭파 폭발 효과 프리팹을 객체의 현재 위치와 현재 회전 값을 사용하여 생성합니다.
			signal_ObjectDestroyed = 1;// 신호-오브젝트 파괴를 1로합니다.
			Destroy (this.gameObject, deathTime); // 객체를 파괴합니다.
	}


	public void DestroyBySucess(){ // 궤도 진입 성공 효과를 만들고 파괴됩니다.

		Instantiate (orbitSucess, transform.position, transform.rotation); // 성공 효과 프리팹을 객체의 현재 위치와 현재 회전 값을 사용하여 생성합니다.
		Destroy (this.gameObject); // 객체를 파괴합니다.
	}
		


	public void GravitySun(){
		
		if (Vector3.Distance (rocketRT.position, sun.position) < 12.4f) {// 주변에 태양이 12.4f미만으로 들어왔을 때
			// The direction vector is not normalized, so the pull has magnitude 180 / d. At d = 10
			// this is a force of 18, rising to 180/5 + 50/5 = 46 at d = 5.
			m_rigidbody.AddForce ((sun.position - transform.position) *180/ (Vector3.Distance (rocketRT.position, sun.position) * Vector3.Distance (rocketRT.position, sun.position)));	
			burningEffect.SetActive(true); // 화염 객체를 활성화합니다.
			// Near the sun, fuel is topped up by 0.5 per frame, but only while it is below 15.
			if (fuelForRocket < 15)
				fuelForRocket += 0.5f;

			if (Vector3.Distance (rocketRT.position, sun.position) < 5.4f) {// 주변에 태양이 5.4f미만으로 들어왔을 때
				m_rigidbody.AddForce ((sun.position - transform.position) *50/ (Vector3.Distance (rocketRT.position, sun.position) * Vector3.Distance (rocketRT.position, sun.position)));	
			}	
		} else {
			burningEffect.SetActive(false); // 화염 객체를 비활성화합니다.	
		}

			

		// Inside 4.2 the rocket is destroyed with a 2 second delay. This radius lies inside the
		// 5.4 band, so the extra pull always acts first.
		if (Vector3.Distance (rocketRT.position, sun.position) <= 4.2f) {// 만약 주변에 태양이 4.2f이하로 들어왔을 때
			
			ExplosionAndDestroy (2f); // 2초뒤에 파괴됩니다.
																												
		}
	}
		
	public void GravityMercury(){
		if (Vector3.Distance (rocketRT.position, mercury.position) < 8.4f) {// 주변에 MERCURY가 8.4f미만으로 들어왔을 때
			m_rigidbody.AddForce ((mercury.position- transform.position) * 50 / (Vector3.Distance (rocketRT.position, mercury.position) * 
				Vector3.Distance (rocketRT.position, mercury.position)));	
		}
		// Reaching Mercury, Venus or Mars removes the rocket with the success effect, but no cargo
		// or counter is updated.
		if (Vector3.Distance (rocketRT.position, mercury.position) <= 0.25f) {// 만약 주변에 MERCURY가 0.25f이하로 들어왔을 때
			DestroyBySucess ();
		}
	}

	public void GravityVenus(){
		if (Vector3.Distance (rocketRT.position, venus.position) < 5f) {// 주변에 VENUS가 5f미만으로 들어왔을 때
			m_rigidbody.AddForce ((venus.position - transform.position) * 150 / (Vector3.Distance (rocketRT.position, venus.position) 
				* Vector3.Distance (rocketRT.position, venus.position)));	
		}
		if (Vector3.Distance (rocketRT.position, venus.position) <= 0.35f) {// 만약 주변에 VENUS가 0.35f이하로 들어왔을 때
			DestroyBySucess ();
		}
	}

	public void GravityEarth(){
		if (Vector3.Distance (rocketRT.position, earth.position) < 8.4f) {// 주변에 EARTH가 8.4f미만으로 들어왔을 때
			m_rigidbody.AddForce ((earth.position - transform.position) *3/ (Vector3.Distance (rocketRT.position, earth.position) 
				* Vector3.Distance (rocketRT.position, earth.position)));	
			// Within 8.4 of Earth, an extra push along the heading is added on top of Earth's weak
			// pull (factor 3).
			m_rigidbody.AddForce (transform.up * 5f);
		}

		if (Vector3.Distance (rocketRT.position, earth.position) <= 0.4f) {// 만약 주변에 EARTH가 0.4f이하로 들어왔을 때

			// The arrival check runs every frame until the delayed Destroy takes effect 0.1 s
			// later. This flag makes the success effect and the numTransporter rise happen only
			// once per rocket.
			if (signal_EnterOneTime == 1) {
				Instantiate (orbitSucess, transform.position, transform.rotation); // 성공 효과 프리팹을 객체의 현재 위치와 현재 회전 값을 사용하여 생성합니다.
				spaceCenter.numTransporter++;
				signal_EnterOneTime = 0;
			}
			Destroy (this.gameObject, 0.1f); // 객체를 파괴합니다.																								
		}
	}

	public void GravityMoon(){

		if (Vector3.Distance (rocketRT.position, moon.position) < 6f) {// 주변에 MOON가 6f미만으로 들어왔을 때
			m_rigidbody.AddForce ((moon.position - transform.position) * 80 / (Vector3.Distance (rocketRT.position, moon.position)
				* Vector3.Distance (rocketRT.position, moon.position)));	
		}

		// This steers toward the moon by turning toward whichever of pointLeft or pointRight is
		// nearer the moon. If both are the same distance, the rocket neither turns nor burns fuel.
		if (Vector3.Distance (moon.position, pointLeft.position) >
		    Vector3.Distance (moon.position, pointRight.position)) {
			// Fuel is charged per frame, not per second. From 90, steady steering empties it after
			// 90 / 0.01 = 9000 frames.
			fuelForRocket -=0.01f;
			// The turn rate is fixed per rocket in Start, between 0.8 and 1.5 degrees per frame.
			transform.Rotate (0, 0, -angleRandom);
		}

		if (Vector3.Distance (moon.position, pointLeft.position) <
		    Vector3.Distance (moon.position, pointRight.position)) {
			fuelForRocket -=0.01f;
			transform.Rotate (0, 0, angleRandom);
		}

		// Landing on the moon delivers the cargo. The casts to int drop any fraction of each
		// amount.
		if (Vector3.Distance (rocketRT.position, moon.position) <= 0.5f) {// 만약 주변에 MOON가 0.5f이하로 들어왔을 때
			if(humanPlus > 0)
				moon2.signal_HumanLandOnMOO = 1;	
			moon2.signal_BeColony = 1;
			moon2.humanPlus += (int)humanPlus; // 운송한 인간을 지급.
			moon2.rationsPlus += (int)rationsPlus; // 운송한 식량을 지급.
			moon2.mineralsPlus += (int)mineralsPlus; // 운송한 미네랄을 지급.
			moon2.energydrumPlus += (int)energydrumPlus; // 운송한 에너지 드럼을 지급.
			moon2.sizeOfDispatchedArmy += (int)spacemarinePlus; // 운송한 스페이스 마린을 지급.

			// Random.Range(2,7) gives 2 to 6, so each stat rises by 0.2 to 0.6.
			moon2.population_MOO += 0.1f * UnityEngine.Random.Range(2,7);
			moon2.ecoPower_MOO += 0.1f * UnityEngine.Random.Range(2,7);
			moon2.sciTech_MOO += 0.1f * UnityEngine.Random.Range(2,7);
			moon2.milPower_MOO += 0.1f * UnityEngine.Random.Range(2,7);

			// The check runs before the add, so intimacy can go above 100. For example, 95 + 19 =
			// 114.
			if (moon2.intimacy_MOO < 100)
				moon2.intimacy_MOO += UnityEngine.Random.Range(10,20);
			

			moon2.countVisit ++;
			DestroyBySucess ();
		}
	}
		
	public void GravityMars(){

		if (Vector3.Distance (rocketRT.position, mars.position) < 8.54f) {// 주변에 MARS가 8.54f미만으로 들어왔을 때
			m_rigidbody.AddForce ((mars.position - transform.position) * 150 / (Vector3.Distance (rocketRT.position, mars.position)
				* Vector3.Distance (rocketRT.position, mars.position)));	
		}

		if (Vector3.Distance (rocketRT.position, mars.position) <= 0.38f) {// 만약 주변에 MARS가 0.38f이하로 들어왔을 때

			DestroyBySucess();
																		
		}
	}
		
	void OnTriggerEnter(Collider other){
		// These hostile tags always destroy the rocket and add 5 to Earth's numSDF_EAR. Planet
		// army tags destroy it only while that planet's signal_IsRebel is 1.
		if (other.gameObject.tag == "Asteroid" || other.gameObject.tag == "SpaceMine" || other.gameObject.tag == "Alien" || other.gameObject.tag == "Enemy") {

			earth2.numSDF_EAR += 5f;

			ExplosionAndDestroy (2f); // 2초뒤에 파괴됩니다.
		}	
		if (moon2.signal_IsRebel == 1 && other.gameObject.tag == "MoonArmy") {
			ExplosionAndDestroy (2f); // 2초뒤에 파괴됩니다.
		}	
		if (venus2.signal_IsRebel == 1 && other.gameObject.tag == "VenusArmy") {
			ExplosionAndDestroy (2f); // 2초뒤에 파괴됩니다.
		}	
		if (mars2.signal_IsRebel == 1 && other.gameObject.tag == "MarsArmy") {
			ExplosionAndDestroy (2f); // 2초뒤에 파괴됩니다.
		}	
		if (mercury2.signal_IsRebel == 1 && other.gameObject.tag == "MercuryArmy") {
			ExplosionAndDestroy (2f); // 2초뒤에 파괴됩니다.
		}	

	}
		



	/// <summary>
	/// Speed is set directly every frame, so the rocket always travels along transform.up. It moves
	/// at 3 for the first wait_Init (1.5) seconds with the booster hidden, then at 5 with the
	/// booster shown.
	/// </summary>
	void Update () {

		timer_Init += Time.deltaTime;
		if (timer_Init < wait_Init) {
			m_rigidbody.velocity = transform.up * 3;
			booster.SetActive (false);
		} else {
			m_rigidbody.velocity = transform.up * 5;
			booster.SetActive (true);
		}


		rocketRT.position = transform.position;// Rocket 프리팹의 Transform변수에게 객체인 Rocket의 위치값을 넣음.

		// Any rocket farther from the sun than 1.3 times Neptune's distance is treated as lost and
		// destroyed.
		if (signal_ObjectDestroyed == 0 && Vector3.Distance (rocketRT.position, sun.position) >= Vector3.Distance (neptune.position, sun.position) * 1.3f) { // 만약 로켓과 SUN의 거리가 NEPTUNE과 SUN의 거리의 1.3배 이상으로 벌어졌다면

			ExplosionAndDestroy (2f); // 2초뒤에 파괴됩니다.
		}
			


		Vector3 pos = transform.position; // 벡터3 변수 위치를 선언하여 그 안에 객체인 Rocket의 Transform컴포넌트의 위치정보를 저장합니다.

		// A destroyed object stays alive for deathTime. Pushing it to z = 2000 moves it out of the
		// play plane while the explosion plays.
		if (signal_ObjectDestroyed == 1) { // 만약 신호-오브젝트 파괴가 1이라면
			pos.z = 2000; // z축 값을 2000으로 하여 멀리 날려보냅니다.
			transform.position = pos; // 객체의 Transform의 위치정보를 벡터3 변수 위치로 변경합니다.
		}
		if (signal_ObjectDestroyed == 0) {
			pos.z = -0.05f;
		}


		if (signal_ObjectDestroyed == 0) { // 만약 신호-오브젝트 파괴가 0이면 (발사체가 파괴되지도 않았으면)
			// Once fuel reaches 0, the rocket drifts for waitingTime_Destroy (5 s) before
			// exploding with a 1 s delay. Setting signal_ObjectDestroyed stops this from
			// repeating.
			if (fuelForRocket <= 0) { // 만약 연료가 0이하라면
				timer_Destroy += Time.deltaTime; // 파괴 타이머에 시간을 더합니다.
				if (timer_Destroy > waitingTime_Destroy) {// 만약 해당 타이머가 5보다 크다면
					ExplosionAndDestroy (1f);//1초뒤에 파괴됩니다.
					timer_Destroy = 0; // 타이머를 0으로 초기화 합니다.
				}
			}
		}

		Quaternion rot = transform.rotation; // 쿼터니온 변수 회전를 선언하여 그 안에 객체인 Rocket의 Transform컴포넌트의 회전정보를 저장합니다.

		if (Mathf.Abs (rot.x) != 0 || Mathf.Abs (rot.y) != 0) {
			pos.z = -0.05f;
		}

		GravitySun ();

		GravityMercury ();

		GravityVenus ();

		GravityEarth ();

		GravityMoon ();

		GravityMars ();
	}
}
