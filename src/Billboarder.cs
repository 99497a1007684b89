/*
 * Resets the world rotation to -70 degrees about Y every frame, overriding any rotation from the
 * parent.
 */
using UnityEngine;

public class Billboarder : MonoBehaviour 
{
	// Update is called once per frame
	void Update () 
	{
	transform.rotation = Quaternion.Euler(0,-70,0);
	}
}
