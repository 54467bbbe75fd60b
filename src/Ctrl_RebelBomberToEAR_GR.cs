/*
 * Drives a single rebel bomber in the solar-system scene. Each Update it recolours itself as enemy
 * or friend from its home colony's rebel flag, explodes once its hit points run out, steers toward
 * Earth or back home, forces a fixed speed along its up axis and adds pull from nearby bodies.
 * Start looks up the bodies, the mission manager and the space center by scene object name, so
 * those objects must exist when it runs. OnGUI draws a crosshair over the bomber while it is on
 * screen, or an icon pinned to the screen edge while it is off screen. ExplosionAndDestroy is the
 * shared exit for hits, crashes and drifting out of range.
 */
using UnityEngine;

public class Ctrl_RebelBomberToEAR_GR : MonoBehaviour
{

	/// <summary>
	/// Start overwrites this with GetComponent, so any inspector assignment is replaced. Update
	/// sets its velocity every frame, and the Gravity methods add forces to it.
	/// </summary>
	public	Rigidbody						m_rigidbody;
	/// <summary>
	/// Prefab spawned at the bomber's pose by ExplosionAndDestroy.
	/// </summary>
	public	GameObject						explosion;
	/// <summary>
	/// Hidden in Start and shown by GravitySun only while the bomber is within 12.4 units of the
	/// sun.
	/// </summary>
	public	GameObject						burningEffect;

	/// <summary>
	/// Steering compares a target's distance to pointLeft and pointRight, and the nearer point
	/// decides which way to turn. The two points therefore need to sit on opposite sides of the
	/// bomber.
	/// </summary>
	public	Transform						pointLeft;
	public	Transform						pointRight;

	/// <summary>
	/// Must carry RebelBomberFleetInfo_GR. Its signal_ExistLeader is set to 0 whenever this bomber
	/// explodes or lands at home.
	/// </summary>
	public	GameObject						armadaInfo;

	//	天体の Transform
	private	Transform						sun;
	private	Transform						mercury;
	private	Transform						venus;
	private	Transform						earth;
	private	Transform						moon;
	private	Transform						mars;
	private	Transform						jupiter;
	private	Transform						saturn;
	private	Transform						uranus;
	private	Transform						neptune;

	//	天体の 自作スクリプト
	private	Ctrl_Moon_GR					moon2;
	/// <summary>
	/// These components are read only for signal_IsRebel. The one chosen depends on affiliation 1
	/// to 4, and it drives both the crosshair colour and the decision to turn home.
	/// </summary>
	private	Ctrl_Venus_GR					venus2;
	private	Ctrl_Mars_GR					mars2;
	private	Ctrl_Mercury_GR					mercury2;

	// サウンド：爆発音
	public	AudioClip						explosionSoundClip;
	/// <summary>
	/// Added at runtime in Start rather than assigned in the inspector.
	/// </summary>
	private	AudioSource						explosionSoundSource;

	//	MissionManager の自作スクリプト
	private	MissionManager_GR				missionManager;

	//	スペースセンター の自作スクリプト
	private	Ctrl_SpaceCenter_GR				spaceCenter;


	//	衝突時に爆発して消えるために使うシグナル "1"
	public int								signal_ObjectDestroyed;

	// GUI：照準
	private	Rect							rect_EdgeImage;

	//	帰還シグナル "1"
	private	int								signal_ReturnToBase;

	//	所属コロニー：
	//		(天体名)							(数字)
	//	…	月		…	"1"
	//	…	金星	…	"2"
	//	…	火星	…	"3"
	//	…	水星	…	"4"
	public	int								affiliation;

	//	飛行中、天体の周りを回るときの曲がり具合
	private float							turningAngle;

	// 反乱軍の地球攻撃回数
	private	int 							countAttack;

	//	反乱軍機のHP
	private	int 							hp_Interceptor 		= 10;

	//	反乱軍が敵味方かを判定するシグナル
	//	…	"1"：敵軍（赤）
	//	…	"0"：友軍（緑）
	private int								signal_IsEnemy 		= 1;

	// 爆発エフェクトのオブジェクトを 1 回だけ消滅させるシグナル
	private	int 							signal_CallOnetime	= 1;

	//	GUIの設定
	private	GUIStyle						styleFuel;

	/// <summary>
	/// Recomputed in every OnGUI call. x and y are pixels, with y counting up from the bottom of
	/// the screen, as WorldToScreenPoint returns them.
	/// </summary>
	private	Vector3							pos_Rocket;

	/// <summary>
	/// Edge icon drawn while the bomber is off screen. The two crosshairs below are used while it
	/// is on screen.
	/// </summary>
	public	Texture							image_RebelBomber;
	public	Texture							image_CrosshairRed;
	public	Texture							image_CrosshairGreen;
	private	Rect							rect_CrosshairImage;


	void Start ()
	{
		m_rigidbody							= GetComponent<Rigidbody> ();

		// GameObject.Find returns null for a missing name, and the chained GetComponent then
		// throws. Every named object must therefore be in the scene before this Start runs.
		sun									= GameObject.Find ("Sun_GR").GetComponent<Transform> ();
		mercury								= GameObject.Find ("Mercury_GR").GetComponent<Transform> ();
		venus								= GameObject.Find ("Venus_GR").GetComponent<Transform> ();
		earth								= GameObject.Find ("Earth_GR").GetComponent<Transform> ();
		moon								= GameObject.Find ("Moon_GR").GetComponent<Transform> ();
		mars								= GameObject.Find ("Mars_GR").GetComponent<Transform> ();
		jupiter								= GameObject.Find ("Jupiter_GR").GetComponent<Transform> ();
		saturn								= GameObject.Find ("Saturn_GR").GetComponent<Transform> ();
		uranus								= GameObject.Find ("Uranus_GR").GetComponent<Transform> ();
		neptune								= GameObject.Find ("Neptune_GR").GetComponent<Transform> ();

		// These are the same scene objects as above, now fetched for their scripts. If a script is
		// missing, the field stays null and later reads of signal_IsRebel fail.
		moon2								= GameObject.Find ("Moon_GR").GetComponent <Ctrl_Moon_GR> ();
		venus2								= GameObject.Find ("Venus_GR").GetComponent <Ctrl_Venus_GR> ();
		mars2								= GameObject.Find ("Mars_GR").GetComponent <Ctrl_Mars_GR> ();
		mercury2							= GameObject.Find ("Mercury_GR").GetComponent <Ctrl_Mercury_GR> ();

		missionManager						= GameObject.Find ("MissionManager_GR").GetComponent<MissionManager_GR> ();
		spaceCenter							= GameObject.Find ("SpaceCenter_GR").GetComponent<Ctrl_SpaceCenter_GR> ();

		// The source gets the explosion clip at full volume and is played once, in
		// ExplosionAndDestroy.
		explosionSoundSource				= gameObject.AddComponent<AudioSource> ();
		explosionSoundSource.clip			= explosionSoundClip;
		explosionSoundSource.volume			= 1.0f;

		// Cleared so that an inspector value cannot hide the GUI or park the bomber at z = 2000
		// from the first frame.
		signal_ObjectDestroyed				= 0;

		//	天体の周囲を回る時の回転角をランダムにする
		//	整数でランダムに生成して、0.1倍して小数にする
		turningAngle						= Random.Range (8,10) * 0.1f;

		// Kept off until GravitySun first finds the bomber within 12.4 units of the sun.
		burningEffect.SetActive(false);

		Debug.Log ("Start");

		Init_GUI ();
	}

	//　GUIの設定
	void Init_GUI()
	{
		styleFuel							= new GUIStyle ();
		styleFuel.richText					= true;
		// Integer division sets the size: 1080 px of height gives 18, and 1000 gives 16 because
		// 1000/60 truncates.
		styleFuel.fontSize					= Screen.height / 60;
		styleFuel.fontStyle					= FontStyle.BoldAndItalic;
		styleFuel.normal.textColor			= Color.white;
	}

	void OnGUI()
	{

		// Recomputed from scratch each GUI event, so edits to pos_Rocket never carry over to the
		// next call.
		pos_Rocket							= Camera.main.WorldToScreenPoint (this.transform.position);

		// Nothing is drawn once the bomber has exploded, the mission has ended or the colony war
		// is on.
		if (signal_ObjectDestroyed == 0 && missionManager.missionEnded == 0 && spaceCenter.colonyWarOn == 0) {
			// The margin Screen.height/20 equals the edge icon's size. The upper x bound and the
			// lower y bound leave room so the icon stays fully visible.
			if (pos_Rocket.x < 0.0f || pos_Rocket.x > Screen.width - Screen.height / 20 || pos_Rocket.y < Screen.height / 20 || pos_Rocket.y > Screen.height) {
				if (pos_Rocket.x < 0.0f) {
				//　反乱軍機が画面の左の枠外に出たとき
					pos_Rocket.x		= 0;
					// The icon slides along the line from the screen centre toward the bomber
					// until that line meets the left border. For example, at 1600x900 with the
					// bomber at (-400, 650): slope 200/-1200 times -800 gives 133.3, and adding
					// 450 and 45 gives y ≈ 628.3.
					pos_Rocket.y		= (Camera.main.WorldToScreenPoint (this.transform.position).y - Screen.height / 2) / 
						(Camera.main.WorldToScreenPoint (this.transform.position).x - Screen.width / 2) * - (Screen.width / 2) +
						Screen.height / 2 + Screen.height / 20;
				}
				if (pos_Rocket.x > Screen.width - Screen.height / 20) {
				//　反乱軍機が画面の右の枠外に出たとき
					pos_Rocket.x		= Screen.width - Screen.height / 20;
					// Same projection onto the right border: the slope times the positive half
					// width, plus the centre and the icon offset.
					pos_Rocket.y		= (Camera.main.WorldToScreenPoint (this.transform.position).y - Screen.height / 2) / 
						(Camera.main.WorldToScreenPoint (this.transform.position).x - Screen.width / 2) * (Screen.width - Screen.width / 2) +
						Screen.height / 2 + Screen.height / 20;
				}
				// The four checks are not exclusive. Near a corner, a later branch recomputes the
				// coordinate an earlier branch set. This one scales dx/dy by the signed distance
				// from the centre to the y bound.
				if (pos_Rocket.y < Screen.height / 20) {
				//　反乱軍機が画面の上の枠外に出たとき	
					pos_Rocket.y		= Screen.height / 20;
					pos_Rocket.x		= (Camera.main.WorldToScreenPoint (this.transform.position).x - Screen.width / 2) / 
						(Camera.main.WorldToScreenPoint (this.transform.position).y - Screen.height / 2) * (Screen.height / 20 - Screen.height / 2) +
						Screen.width / 2 - Screen.height / 20;
				}
				if (pos_Rocket.y > Screen.height) { 
				//　反乱軍機が画面の下の枠外に出たとき
					pos_Rocket.y		= Screen.height;
					// After projecting onto the y = Screen.height bound, x is clamped to the
					// screen. A steep corner exit can otherwise push the icon past either side.
					pos_Rocket.x		= (Camera.main.WorldToScreenPoint (this.transform.position).x - Screen.width / 2) / 
						(Camera.main.WorldToScreenPoint (this.transform.position).y - Screen.height / 2) * (Screen.height - Screen.height / 2) +
						Screen.width / 2 - Screen.height / 20;

					if (pos_Rocket.x < 0.0f) {
						pos_Rocket.x	= 0.0f;
					}
					if (pos_Rocket.x > Screen.width - Screen.height / 20) {
						pos_Rocket.x	= Screen.width - Screen.height / 20;
					}
				}

				// Screen-space y counts up from the bottom, while GUI rects count down from the
				// top, hence Screen.height - pos_Rocket.y.
				rect_EdgeImage 			= new Rect (
						pos_Rocket.x,
						Screen.height - pos_Rocket.y,
						Screen.height / 20,
						Screen.height / 20
					); 
				GUI.DrawTexture (rect_EdgeImage, image_RebelBomber);

			} else {
				// The square is Screen.height/25 wide and is centred by offsetting half its size.
				// At 900 px that gives an offset of 18 and a size of 36.
				rect_CrosshairImage 	= new Rect (
						pos_Rocket.x - Screen.height / 50,
						Screen.height - pos_Rocket.y - Screen.height / 50,
						Screen.height / 25,
						Screen.height / 25
					);

				// signal_IsEnemy is refreshed every Update by IdentificationOfFriendOrFoe.
				if (signal_IsEnemy == 1) {
					GUI.DrawTexture (rect_CrosshairImage, image_CrosshairRed);
				} else {
					GUI.DrawTexture (rect_CrosshairImage, image_CrosshairGreen);
				}
			}
		}
	}


	//	衝突時に爆発して消えるメソッド
	public void ExplosionAndDestroy (float deathTime)
	{
		// signal_CallOnetime turns repeated calls from Update, the gravity checks and triggers
		// into no-ops. Destroy is delayed by deathTime so the sound can play. Meanwhile
		// signal_ObjectDestroyed = 1 stops the GUI drawing and makes Update move the bomber to z =
		// 2000.
		if (signal_CallOnetime == 1) {

			armadaInfo.gameObject.GetComponent<RebelBomberFleetInfo_GR> ().signal_ExistLeader	= 0;

			explosionSoundSource.Play ();
			// Spawned before Update moves the bomber away, so the explosion appears where the hit
			// happened.
			Instantiate (explosion, transform.position, transform.rotation);
			signal_ObjectDestroyed		= 1;
			signal_CallOnetime			= 0;
			Destroy(this.gameObject, deathTime);

			Debug.Log ("End");
		}
	}

	//	母艦や守備隊によって敵として認識された後の帰還メソッド
	private void ReturnToBase ()
	{
		//	反乱軍による地球への攻撃回数が 8回以上になると帰還する
		if (countAttack > 7 ) {
			// countAttack rises once per Earth trigger, so the eighth contact sends the bomber
			// home for good.
			signal_ReturnToBase		= 1;
		}

		// Turns one degree per frame about z toward whichever side the home body is nearer to.
		// Equal distances, or an affiliation outside 1 to 4, leave the heading unchanged.
		if (signal_ReturnToBase == 1) {

			if (affiliation == 1) {
				if (Vector3.Distance (moon.position, pointLeft.position) > Vector3.Distance (moon.position, pointRight.position)) {
					transform.Rotate (0f, 0f, -1f);
				}
				if (Vector3.Distance (moon.position, pointLeft.position) < Vector3.Distance (moon.position, pointRight.position)) {
					transform.Rotate (0f, 0f, 1f);
				}
			}
			if (affiliation == 2) {
				if (Vector3.Distance (venus.position, pointLeft.position) > Vector3.Distance (venus.position, pointRight.position)) {
					transform.Rotate (0.0f, 0.0f, -1.0f);
				}
				if (Vector3.Distance (venus.position, pointLeft.position) < Vector3.Distance (venus.position, pointRight.position)) {
					transform.Rotate (0.0f, 0.0f, 1.0f);
				}
			}
			if (affiliation == 3) {
				if (Vector3.Distance (mars.position, pointLeft.position) > Vector3.Distance (mars.position, pointRight.position)) {
					transform.Rotate (0.0f, 0.0f, -1.0f);
				}
				if (Vector3.Distance (mars.position, pointLeft.position) < Vector3.Distance (mars.position, pointRight.position)) {
					transform.Rotate (0.0f, 0.0f, 1.0f);
				}
			}
			if (affiliation == 4) {
				if (Vector3.Distance (mercury.position, pointLeft.position) > Vector3.Distance (mercury.position, pointRight.position)) {
					transform.Rotate (0.0f, 0.0f, -1.0f);
				}
				if (Vector3.Distance (mercury.position, pointLeft.position) < Vector3.Distance (mercury.position, pointRight.position)) {
					transform.Rotate (0.0f, 0.0f, 1.0f);
				}
			}
		}

		// Once the home colony stops rebelling, the bomber switches to returning. Nothing here
		// resets signal_ReturnToBase to 0, so the switch is permanent.
		if (signal_ReturnToBase == 0) {

			if (affiliation == 1 && moon2.signal_IsRebel == 0) {
			//友軍に 蜂起しなくなった時
				signal_ReturnToBase 	= 1;
			}
			if (affiliation == 2 && venus2.signal_IsRebel == 0) {
			//友軍に 蜂起しなくなった時
				signal_ReturnToBase 	= 1;
			}
			if (affiliation == 3 && mars2.signal_IsRebel == 0) {
			//友軍に 蜂起しなくなった時
				signal_ReturnToBase 	= 1;
			}
			if (affiliation == 4 && mercury2.signal_IsRebel == 0) {
			//友軍に 蜂起しなくなった時
				signal_ReturnToBase 	= 1;
			}
		}
	}

	//	母艦や守備隊によって敵として認識されるまで、地球へ向かうメソッド
	private void GuideToDestination ()
	{
		if (signal_ReturnToBase == 0) {
			// turningAngle is 0.8 or 0.9 degrees per frame, because Random.Range with int
			// arguments excludes its upper bound of 10. The turn sign follows the same left/right
			// distance test used in ReturnToBase.
			if (Vector3.Distance (earth.position, pointLeft.position) > Vector3.Distance (earth.position, pointRight.position)) {
			//	地球が右側にあるとき
				transform.Rotate (0.0f, 0.0f, -turningAngle);
			}
			if (Vector3.Distance (earth.position, pointLeft.position) < Vector3.Distance (earth.position, pointRight.position)) {
			//	地球が左側にあるとき
				transform.Rotate (0.0f, 0.0f, turningAngle);
			}
		}
	}

	//	天体と衝突しないようにするメソッド
	private void AvoidCrash ()
	{
		if (affiliation == 1 && Vector3.Distance (transform.position, moon.position) < 1.0f) {

		}

		// Near a body, the bomber turns 3.5 degrees with the opposite sign to the homing turn, so
		// it veers away from that body. The radius depends on the body, for example 5 for the sun
		// and 2 or 5 for Venus depending on affiliation.
		if (affiliation == 2) {
			if (Vector3.Distance (transform.position, moon.position) < 1.0f) {
				if (Vector3.Distance (moon.position, pointLeft.position) > Vector3.Distance (moon.position, pointRight.position)) {
					transform.Rotate (0f, 0f, 3.5f);
				}
				if (Vector3.Distance (moon.position, pointLeft.position) < Vector3.Distance (moon.position, pointRight.position)) {
					transform.Rotate (0f, 0f, -3.5f);
				}
			}
			if (Vector3.Distance (transform.position, mercury.position) < 1.0f) {
				if (Vector3.Distance (mercury.position, pointLeft.position) > Vector3.Distance (mercury.position, pointRight.position)) {
					transform.Rotate (0f, 0f, 3.5f);
				}
				if (Vector3.Distance (mercury.position, pointLeft.position) < Vector3.Distance (mercury.position, pointRight.position)) {
					transform.Rotate (0f, 0f, -3.5f);
				}
			}
		}

		if (affiliation == 3) {
			if (Vector3.Distance (transform.position, moon.position) < 1.0f) {
				if (Vector3.Distance (moon.position, pointLeft.position) > Vector3.Distance (moon.position, pointRight.position)) {
					transform.Rotate (0f, 0f, 3.5f);
				}
				if (Vector3.Distance (moon.position, pointLeft.position) < Vector3.Distance (moon.position, pointRight.position)) {
					transform.Rotate (0f, 0f, -3.5f);
				}
			}
			if (Vector3.Distance (transform.position, sun.position) < 5.0f) {
				if (Vector3.Distance (sun.position, pointLeft.position) > Vector3.Distance (sun.position, pointRight.position)) {
					transform.Rotate (0f, 0f, 3.5f);
				}
				if (Vector3.Distance (sun.position, pointLeft.position) < Vector3.Distance (sun.position, pointRight.position)) {
					transform.Rotate (0f, 0f, -3.5f);
				}
			}
			if (Vector3.Distance (transform.position, venus.position) < 2.0f) {
				if (Vector3.Distance (venus.position, pointLeft.position) > Vector3.Distance (venus.position, pointRight.position)) {
					transform.Rotate (0f, 0f, 3.5f);
				}
				if (Vector3.Distance (venus.position, pointLeft.position) < Vector3.Distance (venus.position, pointRight.position)) {
					transform.Rotate (0f, 0f, -3.5f);
				}
			}
			if (Vector3.Distance (transform.position, mercury.position) < 1.0f) {
				if (Vector3.Distance (mercury.position, pointLeft.position) > Vector3.Distance (mercury.position, pointRight.position)) {
					transform.Rotate (0f, 0f, 3.5f);
				}
				if (Vector3.Distance (mercury.position, pointLeft.position) < Vector3.Distance (mercury.position, pointRight.position)) {
					transform.Rotate (0f, 0f, -3.5f);
				}
			}
		}
		if (affiliation == 4) {
			if (Vector3.Distance (transform.position, moon.position) < 1.0f) {
				if (Vector3.Distance (moon.position, pointLeft.position) > Vector3.Distance (moon.position, pointRight.position)) {
					transform.Rotate (0f, 0f, 3.5f);
				}
				if (Vector3.Distance (moon.position, pointLeft.position) < Vector3.Distance (moon.position, pointRight.position)) {
					transform.Rotate (0f, 0f, -3.5f);
				}
			}
			if (Vector3.Distance (transform.position, sun.position) < 5.0f) {
				if (Vector3.Distance (sun.position, pointLeft.position) > Vector3.Distance (sun.position, pointRight.position)) {
					transform.Rotate (0f, 0f, 3.5f);
				}
				if (Vector3.Distance (sun.position, pointLeft.position) < Vector3.Distance (sun.position, pointRight.position)) {
					transform.Rotate (0f, 0f, -3.5f);
				}
			}
			if (Vector3.Distance (transform.position, venus.position) < 5.0f) {
				if (Vector3.Distance (venus.position, pointLeft.position) > Vector3.Distance (venus.position, pointRight.position)) {
					transform.Rotate (0f, 0f, 3.5f);
				}
				if (Vector3.Distance (venus.position, pointLeft.position) < Vector3.Distance (venus.position, pointRight.position)) {
					transform.Rotate (0f, 0f, -3.5f);
				}
			}
		}
	}


	//　天体の重力と落下メソッド（太陽用、水星用、金星用、月用、火星用、木星用、土星用、天王星用、海王星用がある）

	//	太陽
	public void GravitySun ()
	{
		// Three radii apply: flames inside 12.4, pull inside 5.4, and destruction at 4.2 or less.
		// The offset vector has length d, so the pull's magnitude is 50/d; at d = 5 it is 10.
		if (Vector3.Distance (transform.position, sun.position) < 12.4f) {
			burningEffect.SetActive(true);
			if (Vector3.Distance (transform.position, sun.position) < 5.4f) {
				m_rigidbody.AddForce ((sun.position - transform.position) * 50f / 
					(Vector3.Distance (transform.position, sun.position) * Vector3.Distance (transform.position, sun.position)));
			}
			//AddForce はrigidbody 版
		} else {
			burningEffect.SetActive(false);
		}

		// This test fires on every frame inside the radius, and the one-time guard in
		// ExplosionAndDestroy absorbs the repeats.
		if (Vector3.Distance (transform.position, sun.position) <= 4.2f) {
			ExplosionAndDestroy (2.0f);
		}
	}

	//	水星
	public void GravityMercury ()
	{
		// Pull magnitude is 20/d inside 8.4 units, so at d = 4 it is 5.
		if (Vector3.Distance (transform.position, mercury.position) < 8.4f) {
			m_rigidbody.AddForce ((mercury.position - transform.position) * 20f / 
				(Vector3.Distance (transform.position, mercury.position) * Vector3.Distance (transform.position, mercury.position)));
		}
		// A bomber from this colony is removed at once, with no explosion or sound. Bombers from
		// other colonies explode.
		if (Vector3.Distance (transform.position, mercury.position) <= 0.25f) {
			if (affiliation == 4) {
				signal_ObjectDestroyed  = 0;
				armadaInfo.gameObject.GetComponent<RebelBomberFleetInfo_GR> ().signal_ExistLeader	= 0;

				Destroy (this.gameObject);
			} else {
				ExplosionAndDestroy (2.0f);	
			}
		}
	}

	//	金星
	public void GravityVenus ()
	{
		// Pull is 150/d inside 5 units. Landing within 0.35 is handled like Mercury: home bombers
		// vanish and others explode.
		if (Vector3.Distance (transform.position, venus.position) < 5.0f) {
			m_rigidbody.AddForce ((venus.position - transform.position) * 150f / 
				(Vector3.Distance (transform.position, venus.position) * Vector3.Distance (transform.position, venus.position)));
		}
		if (Vector3.Distance (transform.position, venus.position) <= 0.35f) {
			if (affiliation == 2) {
				signal_ObjectDestroyed	= 0;
				armadaInfo.gameObject.GetComponent<RebelBomberFleetInfo_GR> ().signal_ExistLeader	= 0;

				Destroy (this.gameObject);
			} else {
				ExplosionAndDestroy (2.0f);
			}
		}
	}

	//	月
	public void GravityMoon ()
	{
		// Pull is 80/d inside 6 units, with the same home-or-explode rule at 0.25.
		if (Vector3.Distance (transform.position, moon.position) < 6.0f) {
			m_rigidbody.AddForce ((moon.position - transform.position) * 80f / 
				(Vector3.Distance (transform.position, moon.position) * Vector3.Distance (transform.position, moon.position)));
		}
		if (Vector3.Distance (transform.position, moon.position) <= 0.25f) {
			if (affiliation == 1) {
				signal_ObjectDestroyed	= 0;
				armadaInfo.gameObject.GetComponent<RebelBomberFleetInfo_GR> ().signal_ExistLeader	= 0;

				Destroy (this.gameObject);
			} else {
				ExplosionAndDestroy (2.0f);
			}
		}
	}

	//	火星
	public void GravityMars ()
	{
		// Pull is 150/d inside 8.54 units, with the same home-or-explode rule at 0.38.
		if (Vector3.Distance (transform.position, mars.position) < 8.54f) {
			m_rigidbody.AddForce ((mars.position - transform.position) * 150f / 
				(Vector3.Distance (transform.position, mars.position) * Vector3.Distance (transform.position, mars.position)));
		}
		if (Vector3.Distance (transform.position, mars.position) <= 0.38f) {
			if (affiliation == 3) {
				signal_ObjectDestroyed	= 0;
				armadaInfo.gameObject.GetComponent<RebelBomberFleetInfo_GR> ().signal_ExistLeader	= 0;

				Destroy (this.gameObject);
			} else {
				ExplosionAndDestroy (2.0f);
			}
		}
	}

	//	木星
	public void GravityJupiter ()
	{
		// The outer bodies only pull and destroy; no affiliation lands here. Update does not call
		// this method or the three after it.
		if (Vector3.Distance (transform.position, jupiter.position) < 15.4f) {
			m_rigidbody.AddForce ((jupiter.position - transform.position) * 200f / 
				(Vector3.Distance (transform.position, jupiter.position) * Vector3.Distance (transform.position, jupiter.position)));
		}
		if (Vector3.Distance (transform.position, jupiter.position) <= 5.0f) {
			ExplosionAndDestroy (2.0f);
		}
	}

	//	土星
	public void GravitySaturn ()
	{
		if (Vector3.Distance (transform.position, saturn.position) < 15.4f) {
			m_rigidbody.AddForce ((saturn.position - transform.position) * 150f / 
				(Vector3.Distance (transform.position, saturn.position) * Vector3.Distance (transform.position, saturn.position)));
		}
		if (Vector3.Distance (transform.position, saturn.position) <= 4.0f) {
			ExplosionAndDestroy (2.0f);
		}
	}

	//	天王星
	public void GravityUranus ()
	{
		if (Vector3.Distance (transform.position, uranus.position) < 10.4f) {
			m_rigidbody.AddForce ((uranus.position - transform.position) * 100f / 
				(Vector3.Distance (transform.position, uranus.position) * Vector3.Distance (transform.position, uranus.position)));
		}
		if (Vector3.Distance (transform.position, uranus.position) <= 2.0f) {
			ExplosionAndDestroy (2.0f);
		}
	}

	//	海王星
	public void GravityNeptune ()
	{
		if (Vector3.Distance (transform.position, neptune.position) < 10.4f) {
			m_rigidbody.AddForce ((neptune.position - transform.position) * 100f / 
				(Vector3.Distance (transform.position, neptune.position) * Vector3.Distance (transform.position, neptune.position)));
		}
		if (Vector3.Distance (transform.position, neptune.position) <= 2.0f) {
			ExplosionAndDestroy (2.0f);
		}
	}


	/// <summary>
	/// Frozen once the bomber is exploding, so the last colour remains.
	/// </summary>
	private void IdentificationOfFriendOrFoe ()
	{
		if (signal_ObjectDestroyed == 0) {
			if (affiliation == 1) {
				if (moon2.signal_IsRebel == 1) {	//	反乱してる⇒敵っぽい(赤)
					signal_IsEnemy		= 1;
				} else {	//	友軍⇒友軍っぽい(緑)
					signal_IsEnemy		= 0;
				}
			}

			if (affiliation == 2) {
				if (venus2.signal_IsRebel == 1) {
					signal_IsEnemy		= 1;
				} else {
					signal_IsEnemy		= 0;
				}
			}

			if (affiliation == 3) {
				if (mars2.signal_IsRebel == 1) {
					signal_IsEnemy		= 1;
				} else {
					signal_IsEnemy		= 0;
				}
			}

			if (affiliation == 4) {
				if (mercury2.signal_IsRebel == 1) {
					signal_IsEnemy		= 1;
				} else {
					signal_IsEnemy		= 0;
				}
			}
		}
	}


	void OnTriggerEnter(Collider other)
	{
		// Asteroids and aliens destroy the bomber with a 3-second delay.
		if (other.gameObject.tag == "Asteroid" || other.gameObject.tag == "Alien") {
		//　反乱バザードが小惑星やエイリアンに当たった時
			ExplosionAndDestroy (3.0f);
			armadaInfo.gameObject.GetComponent<RebelBomberFleetInfo_GR> ().signal_ExistLeader	= 0;
		}

		// Hits from rockets and from other colonies' armies cost one point each, while the
		// bomber's own colony's army tag is ignored. Starting from 10, the tenth hit reaches 0 and
		// Update explodes the bomber.
		if (affiliation == 1) {
			if (other.gameObject.tag == "Rocket" || other.gameObject.tag == "VenusArmy" ||
			    other.gameObject.tag == "MarsArmy" || other.gameObject.tag == "MercuryArmy") {
				hp_Interceptor --;
			}
		}

		if (affiliation == 2) {
			if (other.gameObject.tag == "Rocket" || other.gameObject.tag == "MoonArmy" ||
				other.gameObject.tag == "MarsArmy" || other.gameObject.tag == "MercuryArmy") {
				hp_Interceptor --;
			}
		}

		if (affiliation == 3) {
			if (other.gameObject.tag == "Rocket" || other.gameObject.tag == "MoonArmy" ||
				other.gameObject.tag == "VenusArmy" || other.gameObject.tag == "MercuryArmy") {
				hp_Interceptor --;
			}
		}

		if (affiliation == 4) {
			if (other.gameObject.tag == "Rocket" || other.gameObject.tag == "MoonArmy" ||
				other.gameObject.tag == "VenusArmy" || other.gameObject.tag == "MarsArmy") {
				hp_Interceptor --;
			}
		}

			

		// This count feeds the countAttack > 7 rule in ReturnToBase.
		if (other.gameObject.tag == "Earth") {//反乱バザードが地球に当たった時
			countAttack++;
		}
	}
	

	//　Update メソッド内で個別に行うメソッド
	void Update ()
	{
		// The colour is refreshed first, so OnGUI later in the frame shows the current allegiance.
		IdentificationOfFriendOrFoe ();

		if (hp_Interceptor < 1) {
			armadaInfo.gameObject.GetComponent<RebelBomberFleetInfo_GR> ().signal_ExistLeader	= 0;

			ExplosionAndDestroy (2.0f);
		}

		// The return decision comes before steering, so a switch made this frame already stops the
		// turns toward Earth.
		ReturnToBase ();
		if (signal_ReturnToBase == 0) {
			GuideToDestination();
		}

		// The velocity is reset every frame, so gravity forces only bend the path between Updates
		// and never build up speed. The check that follows explodes the bomber once it is 1.3
		// times Neptune's sun distance out; with Neptune at 100 units, that is beyond 130.
		m_rigidbody.velocity				= transform.up * 4.0f;
		//Rigidbodyにより移動スピードを与える

		if (signal_ObjectDestroyed == 0 && Vector3.Distance (transform.position, sun.position) >= 
			Vector3.Distance (neptune.position, sun.position) * 1.3f ) {
		//　反乱バザードが太陽系の外に出て行ったらつくられリュケイオンが消える	
			ExplosionAndDestroy (2.0f);
		}
			


		Vector3 pos							= transform.position;

		// Runs on each frame between ExplosionAndDestroy and the delayed Destroy, 2 or 3 seconds
		// later.
		if (signal_ObjectDestroyed == 1) {
			pos.z = 2000.0f;	//　爆発したリュケイオンが写らないようにする
			transform.position 				= pos;	//	爆発したリュケイオンを天体の外に移動させる
		}

		if (signal_ObjectDestroyed == 0) {
			pos.z 							= -0.05f;
		}

		Quaternion 	angle					= transform.rotation;
		if (Mathf.Abs(angle.x) != 0.0f || Mathf.Abs(angle.y) != 0.0f ) {
			pos.z							= -0.05f;	
		}


		// Destroy takes effect after the frame, so the remaining calls still run in the frame a
		// landing happens.
		GravitySun();
		GravityMercury ();
		GravityVenus ();
		GravityMoon ();
		GravityMars ();
	}

}
