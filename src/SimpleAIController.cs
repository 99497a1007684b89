/*
 * Steers straight at the target, ignoring roads and buildings entirely.
 */
using UnityEngine;

public class SimpleAIController : AIController
{
		
	public override float GetSteeringDirection(Vector3 target, Transform myTransform, float carWidth)
	{

		return GetTurnDirection(target, myTransform);
	}
}
