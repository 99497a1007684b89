// Stand-in for 2D Toolkit: tk2dCamera, an orthographic camera measured in world units.
using UnityEngine;

public class tk2dCamera : MonoBehaviour
{
    // The visible area around the camera: 2 * orthographicSize high, as wide as the screen's aspect makes it.
    public Rect ScreenExtents
    {
        get
        {
            float h = 2 * camera.orthographicSize, w = h * Screen.width / Screen.height;
            return new Rect(-w / 2, -h / 2, w, h);
        }
    }

    // World size of one screen pixel (the same at any distance for an orthographic camera).
    public float GetSizeAtDistance(float distance) { return 2 * camera.orthographicSize / Screen.height; }
}
