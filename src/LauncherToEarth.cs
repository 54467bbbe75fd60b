/*
 * Turns its object one degree per frame about local z until leftPoint and rightPoint are equally
 * far from Earth_GR.
 */
using UnityEngine;

public class LauncherToEarth : MonoBehaviour
{
    Transform earth;

    public Transform leftPoint;
    public Transform rightPoint;

	// ---

	 void Start()
    {
        earth = GameObject.Find("Earth_GR").GetComponent<Transform>();
    }

    void Update()
    {
        // Equal distances cause no turn, so the object stops turning only at an exact tie.
        if (Vector3.Distance(leftPoint.position, earth.position) > Vector3.Distance(rightPoint.position, earth.position))
        {
            transform.Rotate(0.0f, 0.0f, -1.0f);
        }

        if (Vector3.Distance(leftPoint.position, earth.position) < Vector3.Distance(rightPoint.position, earth.position))
        {
            transform.Rotate(0.0f, 0.0f, 1.0f);
        }
    }
}
