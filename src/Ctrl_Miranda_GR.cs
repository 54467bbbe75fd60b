/*
 * Rotates this body around target about world Z each physics step. In the Dcs camera view, read
 * from the controller on MissionView_SC, it draws MIRANDA next to the body's screen position.
 */
using UnityEngine;

public class Ctrl_Miranda_GR : MonoBehaviour {

	public Transform target;
	public float rotationVelocity;

	private Ctrl_View_GR cameraPosition;
	private GUIStyle stylePlanetName;
	private Vector2 pos_PlanetImage;

	// Use this for initialization
	void Start () {
	
		// Orbit speed is fixed at 5 degrees per second regardless of serialized data.
		rotationVelocity = 5.0f;
		cameraPosition = GameObject.Find("MissionView_SC").GetComponent<Ctrl_View_GR>();
		Init_GUI();
	}
	
	void FixedUpdate () {
	
		transform.RotateAround(target.position, Vector3.forward, Time.deltaTime * rotationVelocity);
	}

	private void Init_GUI(){

		stylePlanetName = new GUIStyle();
		stylePlanetName.richText = true;
		stylePlanetName.fontSize = Screen.height / 25;
		stylePlanetName.fontStyle = FontStyle.Bold;
		stylePlanetName.normal.textColor = Color.white;
	}

	void OnGUI(){

		if ( cameraPosition.viewPosition == CameraView.Dcs ){

			pos_PlanetImage = Camera.main.WorldToScreenPoint(transform.position);

			// GUI y counts from the top; offsets are one twentieth and one tenth of screen height,
			// e.g. 36 and 72 px at 720.
			GUI.Label( new Rect(pos_PlanetImage.x - Screen.height / 20, Screen.height - pos_PlanetImage.y - Screen.height / 10, Screen.height / 20, Screen.height / 20), "MIRANDA", stylePlanetName);
		}
	}
}
