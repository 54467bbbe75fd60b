/*
 * Draws Pluto, which orbits the object named Sun_GR and spins against the orbit. It draws a marker
 * clamped to the screen edge when Pluto is off screen, a name label in the Dcs view when it is on
 * screen, and an icon, gravity range and tag in world view. Start must find the sun, view, mission
 * manager and space center objects by name before OnGUI and FixedUpdate can run.
 */
using UnityEngine;

public class Ctrl_Pluto_GR : MonoBehaviour 
{
    private Transform sun;
    private Ctrl_View_GR view;

    private MissionManager_GR missionManager;
    private Ctrl_SpaceCenter_GR spaceCenter;
    
    public float rotationVelocity;
    
    private GUIStyle stylePlanetName;
    private GUIStyle stylePlantTag;
    
    private Vector2 pos_PlanetImage;
    public Texture image_Planet;
    public Texture image_GravityRange;
    private Rect rect_EdgeImage;
    private Rect rect_WorldView;
	
    void Start () 
    {
        // Each Find must succeed, otherwise GetComponent throws and OnGUI and FixedUpdate fail on
        // the null references.
        sun = GameObject.Find("Sun_GR").GetComponent<Transform>();
        view = GameObject.Find("MissionView_SC").GetComponent<Ctrl_View_GR>();
        missionManager = GameObject.Find("MissionManager_GR").GetComponent<MissionManager_GR>();
        spaceCenter = GameObject.Find("SpaceCenter_GR").GetComponent<Ctrl_SpaceCenter_GR>();
        Init_GUI();
	}


    /// <summary>
    /// Both styles take their font sizes from Screen.height when Start runs, for example 36 and 16
    /// px on a 900 px tall screen.
    /// </summary>
    void Init_GUI()
    {
        stylePlanetName = new GUIStyle();
        stylePlanetName.richText = true;
        stylePlanetName.fontSize = Screen.height/25;
        stylePlanetName.fontStyle = FontStyle.Bold;
        stylePlanetName.normal.textColor = Color.white;
        
        stylePlantTag = new GUIStyle();
        stylePlantTag.richText = true;
        stylePlantTag.fontSize = Screen.height/55;
        stylePlantTag.fontStyle = FontStyle.Bold;
        stylePlantTag.normal.textColor = Color.white;
    }
    void OnGUI()
    {  
        // The projection happens before the mission and war check. The same point feeds the edge
        // marker, the Dcs label and the world-view drawing.
        pos_PlanetImage = Camera.main.WorldToScreenPoint(transform.position);
        if(missionManager.missionEnded == 0 && spaceCenter.colonyWarOn == 0)
        {
            // Same edge placement as the other planet scripts, but with a height/31 marker, for
            // example 29 px on a 900 px screen. Points are moved along the line from the screen
            // center, and later checks can overwrite earlier ones.
            if(pos_PlanetImage.x < 0 || pos_PlanetImage.x > Screen.width || pos_PlanetImage.y < 0 || pos_PlanetImage.y > Screen.height)
            {
                if(pos_PlanetImage.x < 0)
                {
                    pos_PlanetImage.x = 0;
                    // With 1600x900 and Pluto at (-200, 600): slope -0.15 times -800 gives 120,
                    // plus 450 plus 29 gives y = 599, so the marker's top is at 301.
                    pos_PlanetImage.y = (Camera.main.WorldToScreenPoint(transform.position).y - Screen.height / 2) / (Camera.main.WorldToScreenPoint(transform.position).x - Screen.width / 2) * (-Screen.width / 2) + (Screen.height / 2) + Screen.height / 31;                
                }                
                if(pos_PlanetImage.x > Screen.width - Screen.height/31)
                {
                    pos_PlanetImage.x = Screen.width - Screen.height/31;    
                    pos_PlanetImage.y = (Camera.main.WorldToScreenPoint(transform.position).y - Screen.height / 2) / (Camera.main.WorldToScreenPoint(transform.position).x - Screen.width / 2) * (Screen.width - Screen.width / 2) + (Screen.height / 2) + Screen.height/31;                                
                }                
                if(pos_PlanetImage.y <  Screen.height / 31)
                {
                    pos_PlanetImage.y =  Screen.height / 31;
                    pos_PlanetImage.x = (Camera.main.WorldToScreenPoint(transform.position).x - Screen.width / 2) / (Camera.main.WorldToScreenPoint(transform.position).y - Screen.height / 2) * (Screen.height / 31 - Screen.height / 2) + (Screen.width / 2) - Screen.height/31;               
                }
                if(pos_PlanetImage.y > Screen.height)
                {
                    pos_PlanetImage.y = Screen.height;
                    pos_PlanetImage.x = (Camera.main.WorldToScreenPoint(transform.position).x - Screen.width / 2) / (Camera.main.WorldToScreenPoint(transform.position).y - Screen.height / 2) * (Screen.height - Screen.height / 2) + (Screen.width / 2) - Screen.height/31 ;
                    if(pos_PlanetImage.x < 0)
                    {
                        pos_PlanetImage.x = 0;
                    }
                    if(pos_PlanetImage.x > Screen.width - Screen.height/31)
                    {
                        pos_PlanetImage.x = Screen.width - Screen.height/31;   
                    }    
                }
                rect_EdgeImage = new Rect(pos_PlanetImage.x, Screen.height - pos_PlanetImage.y, Screen.height/31, Screen.height/31);
                GUI.DrawTexture(rect_EdgeImage, image_Planet);
            }
            else
            {
                // The name label appears only while Pluto is on screen and the view is Dcs, placed
                // up and to the left of the planet's point.
                if(view.viewPosition == CameraView.Dcs)
                {
                   GUI.Label(new Rect(pos_PlanetImage.x - Screen.height/20, Screen.height - pos_PlanetImage.y - Screen.height/10, Screen.height/20, Screen.height/20), "PLUTO", stylePlanetName);
                }
            }
            // In world view, the icon is height/55 and the gravity range is height/17, both
            // centered on Pluto's point. The tag uses the fixed white style, and no activation
            // color is applied.
            if(view.viewPosition == CameraView.WorldView)
            { 
                rect_WorldView = new Rect(pos_PlanetImage.x - Screen.height/110, Screen.height - pos_PlanetImage.y - Screen.height/110, Screen.height/55, Screen.height/55);
                GUI.Label(rect_WorldView, image_Planet );
                GUI.Label(new Rect(pos_PlanetImage.x - Screen.height/34, Screen.height - pos_PlanetImage.y - Screen.height/34, Screen.height/17, Screen.height/17), image_GravityRange);
                GUI.Label(new Rect(pos_PlanetImage.x - Screen.height/56, Screen.height - pos_PlanetImage.y - Screen.height/30, Screen.height/20, Screen.height/20), "PLUTO", stylePlantTag);              
            }
        }
    }
    /// <summary>
    /// This matches the orbit in the other planet scripts: a 10°/s orbit leaves a net spin of
    /// -3.25°/s, since RotateAround also turns the orientation.
    /// </summary>
    void FixedUpdate() 
    {
        transform.RotateAround(sun.position,Vector3.forward,Time.deltaTime * rotationVelocity);
        transform.Rotate(0f, 0f, Time.deltaTime * rotationVelocity * -1.325f);
    }
}
