/*
 * Applies a fixed local scale each time the object is enabled, if the screen's height-to-width
 * ratio is below minRatio. A 1920x1080 landscape screen gives 0.5625, while a 1080x1920 portrait
 * screen gives about 1.78.
 */
using UnityEngine;

public class ScaleIfBelowScreenRatio : MonoBehaviour {

    public float minRatio;
    public float XScale;
    public float yScale;
    public float zScale = 1;

    public bool CheckScale()
    {
        float ratio = (float)Screen.height / (float)Screen.width;
        if (ratio < minRatio)
        {
            transform.localScale = new Vector3(XScale, yScale, zScale);
            return true;
        }

        return false;
            
        
    }

    private void OnEnable()
    {
        CheckScale();
    }
}
