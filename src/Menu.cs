/*
 * Abstract base for menus. Subclasses override the empty MyStart, MyEnable and MyUpdate hooks, and
 * the two flags state whether a background and top bar are shown. In the editor it outlines the
 * tk2d camera's screen extents around the menu's position.
 */
using UnityEngine;

public abstract class Menu : MonoBehaviour {
	[Header ("Background")]
	public bool showBackground;
	
	public bool showTopBar;
	
	public virtual void MyUpdate()
	{
		
	}
    public virtual void MyStart()
    {
		
	}

    public virtual void MyEnable()
    {

    }
	
	/// <summary>
	/// Editor-only outline: the camera's screen extents, offset by this transform's position, drawn
	/// as four yellow lines.
	/// </summary>
	void OnDrawGizmos()
	{
		Gizmos.color = Color.yellow;
		
		tk2dCamera cam = FindObjectOfType(typeof(tk2dCamera)) as tk2dCamera;
		if (cam != null)
		{
			float scale = 1;
			Rect screenExtents = new Rect();
			if (screenExtents != null)
	        {
	            screenExtents = cam.ScreenExtents;
	            scale = cam.GetSizeAtDistance(1);
	
				
				float yMin = screenExtents.yMin;
                float yMax = screenExtents.yMax;
                float centerY = (yMin + yMax) / 2;
                float xMin = screenExtents.xMin;
                float xMax = screenExtents.xMax;
                float centerX = (xMin + xMax) / 2;
               
				Vector3 topLeft = transform.position + new Vector3(xMin, yMin, 0);
				Vector3 topRight = transform.position + new Vector3(xMax, yMin, 0);
				Vector3 bottomLeft = transform.position + new Vector3(xMin, yMax, 0);
				Vector3 bottomRight = transform.position + new Vector3(xMax, yMax, 0);
				
				Gizmos.DrawLine(topLeft, topRight);
				Gizmos.DrawLine(topRight, bottomRight);
				Gizmos.DrawLine(bottomRight, bottomLeft);
				Gizmos.DrawLine(bottomLeft, topLeft);
				
			}
		}
	}
}
