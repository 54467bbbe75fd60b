/*
 * Turns its object -3 degrees about local z each frame, so the spin speed follows the frame rate.
 */
using UnityEngine;

public class VGR_Rotator_GR : MonoBehaviour
{
    void Update()
    {
        transform.Rotate(0.0f, 0.0f, -3.0f);
    }
}
