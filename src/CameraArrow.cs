/*
 * Places an arrow where the line from a target to the view camera crosses colliders on the camera
 * layer, including a box sized to the camera's view. ResizeCollider runs on enable. MyUpdate then
 * moves the arrow to the crossing each time it is called and hides the arrow when nothing is hit
 * or showArrow is false.
 */
using UnityEngine;

public class CameraArrow : MonoBehaviour
{
	public BoxCollider collider;
	public Camera viewCamera;
	public GameObject arrow;

	public float offset = 5;

	void OnEnable()
	{
		ResizeCollider();
	}
		
	public void MyUpdate(Vector3 targetPosition, Vector3 currentPosition, bool showArrow)
	{
		currentPosition = viewCamera.transform.position;

		RaycastHit hit;
		Vector3 direction = (currentPosition - targetPosition).normalized;

		float length = (currentPosition - targetPosition).magnitude;

		Debug.DrawRay(targetPosition, currentPosition - targetPosition, Color.magenta);

		// The ray runs from the target back toward the camera and stops at the distance between
		// them, so only a crossing between the two counts.
		if (Physics.Raycast(targetPosition, currentPosition - targetPosition, out hit, length, GameLayers.GameCameraMask))
		{
			arrow.transform.position = hit.point;
			// After the arrow moves to the hit point, its local z is pinned to 30, and then it is
			// pushed out along the surface normal by offset.
			arrow.transform.localPosition = new Vector3(arrow.transform.localPosition.x, arrow.transform.localPosition.y, 30);
			arrow.transform.localPosition += hit.normal * offset;

			arrow.gameObject.SetActive(true);
		}
		else
		{
			arrow.gameObject.SetActive(false);
		}

		if(!showArrow)
		{
			arrow.gameObject.SetActive(false);
		}
	}

	public void ResizeCollider()
	{
		// Width and height come from the distances between viewport corners at depth 0 of the
		// component's own camera.
		float width = (camera.ViewportToWorldPoint(new Vector3(1, 1, 0)) - camera.ViewportToWorldPoint(new Vector3(0, 1, 0))).magnitude;
		float height = (camera.ViewportToWorldPoint(new Vector3(1, 1 ,0)) - camera.ViewportToWorldPoint(new Vector3(1, 0, 0))).magnitude;

		// With a depth of 4000 centred at -1000, the box spans local z from -3000 to 1000.
		collider.center = new Vector3(0, 0, -1000);
		collider.size = new Vector3(width, height, 4000);
	}
}
