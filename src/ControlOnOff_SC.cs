/*
 * Shows or hides five on-screen control buttons every frame, based on mission state, menu
 * visibility, camera view and rocket production. Start looks up four scene objects by name and
 * hides every button. It then turns on the per-frame logic only after a one-second delay. Update
 * checks its cases in priority order: mission ended, then menu open, then camera view. Buttons
 * appear only in view 0 or the Dcs view, and only while the earth's rocket production signal is 0.
 */
using UnityEngine;
using UnityEngine.UI;

public class ControlOnOff_SC : MonoBehaviour {

	/// <summary>
	/// Button objects are assigned in the Inspector, and Start hides all of them before any state
	/// is checked.
	/// </summary>
	public GameObject launchButton;
	public GameObject boosterButton;
	public GameObject nextUnitButton;
	public GameObject turnLeftButton;
	public GameObject turnRightButton;

	private MissionClientUI_GR missionClient;
	private MissionManager_GR missionPlay;
	private Ctrl_View_GR view;
	private Ctrl_Earth_GR earth;

	private bool activateController;


	// Use this for initialization
	void Start () {
		// GameObject.Find returns null when no object has that exact name, and GetComponent would
		// then throw, so these names must match the scene.
		missionClient = GameObject.Find ("MissionClientUI_GR").GetComponent<MissionClientUI_GR> ();
		missionPlay = GameObject.Find ("MissionManager_GR").GetComponent<MissionManager_GR> ();
		view = GameObject.Find ("MissionView_SC").GetComponent<Ctrl_View_GR> ();
		earth = GameObject.Find ("Earth_GR").GetComponent<Ctrl_Earth_GR> ();

		launchButton.SetActive (false);
		boosterButton.SetActive (false);
		nextUnitButton.SetActive (false);
		turnLeftButton.SetActive (false);
		turnRightButton.SetActive (false);

		// Until ActivateControllers sets the flag, Update skips everything, so the buttons stay
		// hidden for at least the first second.
		Invoke ("ActivateControllers", 1f);
	}

	// 버튼 활성화
	void ActivateControllers () {
		activateController = true;
	}

	// Update is called once per frame
	void Update () {
		if (activateController) {
			// 레벨 클리어 및 게임 오버 시
			if (missionPlay.missionEnded == 1) {
				// Checking activeSelf first means SetActive is only called when the button's state
				// actually changes.
				if (launchButton.activeSelf) {
					launchButton.SetActive (false);
				}
				if (boosterButton.activeSelf) {
					boosterButton.SetActive (false);
				}
				if (nextUnitButton.activeSelf) {
					nextUnitButton.SetActive (false);
				}
				if (turnLeftButton.activeSelf) {
					turnLeftButton.SetActive (false);
				}
				if (turnRightButton.activeSelf) {
					turnRightButton.SetActive (false);
				}
			} // 맵 or 메뉴 화면
			else if (missionClient.menuOn) {
				if (launchButton.activeSelf) { // 버튼이 켜져있을 땐 꺼줌
					launchButton.SetActive (false);
				}
				if (boosterButton.activeSelf) {
					boosterButton.SetActive (false);
				}
				if (nextUnitButton.activeSelf) {
					nextUnitButton.SetActive (false);
				}
				if (turnLeftButton.activeSelf) {
					turnLeftButton.SetActive (false);
				}
				if (turnRightButton.activeSelf) {
					turnRightButton.SetActive (false);
				}
			}
			// 지구 화면 & 각 행성 전경 화면
			else if (view.viewPosition == 0 || view.viewPosition == CameraView.Dcs) {
				// A production signal of 0 shows the controls; any other value hides all five
				// buttons, even in a matching view.
				if (earth.signal_RocketProductionOn == 0) {
					if (!launchButton.activeSelf) {
						launchButton.SetActive (true);
					}
					// 행성 전경 화면에서만 쓰는 버튼
					if (view.viewPosition == CameraView.Dcs) {
						if (!boosterButton.activeSelf) {
							boosterButton.SetActive (true);
						}
						if (!nextUnitButton.activeSelf) {
							nextUnitButton.SetActive (true);
						}
					}
					// 항상 쓰는 버튼
					if (!turnLeftButton.activeSelf) {
						turnLeftButton.SetActive (true);
					}
					if (!turnRightButton.activeSelf) {
						turnRightButton.SetActive (true);
					}
				}
				// 로켓 생산이 미완료일 경우에는 모든 컨트롤러를 비활성화 & 이미 꺼져있을 경우에는 넘어감
				else {
					if (launchButton.activeSelf) {
						launchButton.SetActive (false);
					}
					if (boosterButton.activeSelf) {
						boosterButton.SetActive (false);
					}
					if (nextUnitButton.activeSelf) {
						nextUnitButton.SetActive (false);
					}
					if (turnLeftButton.activeSelf) {
						turnLeftButton.SetActive (false);
					}
					if (turnRightButton.activeSelf) {
						turnRightButton.SetActive (false);
					}
				}
			}
			else {
				if (launchButton.activeSelf) {
					launchButton.SetActive (false);
				}
				if (boosterButton.activeSelf) {
					boosterButton.SetActive (false);
				}
				if (nextUnitButton.activeSelf) {
					nextUnitButton.SetActive (false);
				}
				if (turnLeftButton.activeSelf) {
					turnLeftButton.SetActive (false);
				}
				if (turnRightButton.activeSelf) {
					turnRightButton.SetActive (false);
				}
			}
		}

	}
}
