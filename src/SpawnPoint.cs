/*
 * Draws a red sphere of radius 3 at this object's position in the editor.
 */
using UnityEngine;

public class SpawnPoint : MonoBehaviour {

	void OnDrawGizmos()
	{
		Gizmos.color = Color.red;
		Gizmos.DrawSphere(transform.position, 3);
	}
}
