/*
 * Makes this camera sort transparent objects by depth along its view axis rather than by distance.
 */
using UnityEngine;

[RequireComponent(typeof(Camera))]
public class CameraOrthoTransparencySort : MonoBehaviour
{
    void Start()
    {
        camera.transparencySortMode = TransparencySortMode.Orthographic;
    }
}
