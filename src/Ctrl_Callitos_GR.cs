/*
 * Orbits this body around target about the world Z axis at a fixed physics-step rate. Only while
 * the MissionView_SC camera controller is in the Dcs view, it draws the label CALLITOS near the
 * body's screen position.
 */
using UnityEngine;

public class Ctrl_Callitos_GR : MonoBehaviour {

	public Transform target;
	public float rotationVelocity;

	private Ctrl_View_GR cameraPosition;
	private GUIStyle stylePlanetName;
	private Vector2 pos_PlanetImage;

	// Use this for initialization
	void Start () {
	
		// Overrides any Inspector value, giving an orbit of 5 degrees per second.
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

			// GUI y runs from the top, so screen y is flipped; at a height of 1080 the 54 by 54
			// box sits 54 px left of and 108 px above the body.
			GUI.Label( new Rect(pos_PlanetImage.x - Screen.height / 20, Screen.height - pos_PlanetImage.y - Screen.height / 10, Screen.height / 20, Screen.height / 20), "CALLITOS", stylePlanetName);
		}
	}
}
