/*
 * Base steering logic for AI cars. GetSteeringDirection returns 0 here and is virtual for
 * subclasses. GetTurnDirection turns a target point into a steer value, and GetEscapeTarget picks
 * a random nearby junction.
 */
using UnityEngine;
using System.Collections.Generic;

public class AIController {

    public virtual float GetSteeringDirection(Vector3 target, Transform myTransform, float carWidth)
    {
        return 0;
    }

    protected float GetTurnDirection(Vector3 target, Transform transform)
    {
        // Working in local space makes x the sideways offset, negative to the left.
        Vector3 turnDirVector = transform.InverseTransformPoint(target);

        // A far target that is nearly straight ahead gets no steering. For example, local (5, 0,
        // 80) returns 0, local (3, 0, 20) returns 1 after clamping, and local (0.4, 0, 5) returns
        // 0.4.
        if (turnDirVector.magnitude > 50 && Mathf.Abs(turnDirVector.x) < 10)
        {
            return 0;
        }

        if (turnDirVector.x < 0)
        {
            return Mathf.Max(turnDirVector.x, -1);
        }
        else
        {
            return Mathf.Min(turnDirVector.x, 1);
        }
    }

    public Vector3 GetEscapeTarget(Transform transform, List<Tile> tiles)
	{
		List<RoadInfo> closeJunctions = new List<RoadInfo>();

		for(int i = 0; i < tiles.Count; i ++)
		{
			for(int j = 0; j < tiles[i].junctions.Count; j ++)
			{
				// A junction counts as close when it lies within 200 units of the car.
				if((tiles[i].junctions[j].location - transform.position).magnitude < 200)
				{
					closeJunctions.Add(tiles[i].junctions[j]);
				}
			}
		}

		if(closeJunctions.Count > 0)
		{
			// Random.Range with ints excludes the upper bound, so the index is always valid.
			return closeJunctions[Random.Range(0, closeJunctions.Count)].location;
		}

        // When no junction is close, the result is the world origin.
        return Vector3.zero;
       
    }

}
