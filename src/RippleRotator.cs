/*
 * Mirrors the object along X when its world yaw is within 45° of 0° or 180°, and resets scale to 1
 * otherwise.
 */
using UnityEngine;

public class RippleRotator : MonoBehaviour {

	public void CorrectRotation()
	{
		float rotation = transform.eulerAngles.y;
		if (rotation < 45 || rotation > 315)
			transform.localScale = new Vector3(-1, 1, 1);
		else if (rotation > 135 && rotation < 225)
			transform.localScale = new Vector3(-1, 1, 1);
		else
			transform.localScale = new Vector3(1, 1, 1);
	}
}
