/*
 * At Start, stretches the sliced sprite to span the horizontal gap between two targets and moves
 * the text to fit.
 */
using UnityEngine;

[RequireComponent (typeof(tk2dSlicedSprite))]
public class BarAdjuster : MonoBehaviour 
{
	public Transform targetRight;
	public Transform targetLeft;

	public Transform textTransform;

	void Start () 
	{
		tk2dSlicedSprite sprite = GetComponent<tk2dSlicedSprite>();

		float distance = targetRight.position.x - targetLeft.position.x;

		// A gap of 3 units gives a width of 300, and the text's local x becomes -3 + 0.5 = -2.5.
		sprite.dimensions = new Vector2(distance * 100, sprite.dimensions.y);

		textTransform.localPosition = new Vector3(-distance + 0.5f, textTransform.localPosition.y, textTransform.localPosition.z);

	}
}
