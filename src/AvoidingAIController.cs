/*
 * Steers a car toward a target and away from buildings. While the target is farther than a tenth
 * of a tile, the route is replanned on every call and the car aims at the next junction on it. Two
 * rays are then cast from the car's left and right edges along the heading. If either ray hits a
 * building box collider, the car steers to a point 6 units off that surface along its normal, and
 * the left side is checked first.
 */
using UnityEngine;
using System.Collections.Generic;

public class AvoidingAIController : AIController
{

	private RoadAIController roadController;
	private List<Tile> tiles;

	public AvoidingAIController(List<Tile> tiles, Transform transform)
	{
		this.tiles = tiles;
		roadController = new RoadAIController(tiles, transform);
	}

	public override float GetSteeringDirection(Vector3 target, Transform myTransform, float carWidth)
	{

		Vector3 direction = target - myTransform.position;

		float magnitude = direction.magnitude;

		if (magnitude > GameConstants.TILE_SIZE / 10)
		{

			List<RoadInfo> path = AStarPathFinder.GetJunctions(myTransform, target, tiles);

			// A single-entry path means the start and end junctions are the same.
			if (path.Count == 1)
			{
				target = path[0].location;
			}
			else if ((path[path.Count - 1].location - myTransform.position).magnitude < GameConstants.TILE_SIZE / 10)
			{
				target = path[path.Count - 2].location;
			}
			else
			{
				target = path[path.Count - 1].location;
			}


		}

		direction = target - myTransform.position;

		magnitude = direction.magnitude;

		Vector3 offset = new Vector3(0, 5, 0);

		Vector3 rayStart = myTransform.position + offset;
		target += offset;

		RaycastHit hit;

		// The rays start a car-width to each side and one unit up, so they sweep the car's full
		// breadth.
		Vector3 left = myTransform.position - (myTransform.right * carWidth) + Vector3.up;

		if (Physics.Raycast(left, direction, out hit, magnitude, GameLayers.BuildingCollisionMask))
		{
			if (hit.collider is BoxCollider)
			{
				Vector3 avoidPoint = hit.point + (hit.normal * 6);
				return GetTurnDirection(avoidPoint, myTransform);

			}

		}

		Vector3 right = myTransform.position + (myTransform.right * carWidth) + Vector3.up;

		if (Physics.Raycast(right, direction, out hit, magnitude, GameLayers.BuildingCollisionMask))
		{
			if (hit.collider is BoxCollider)
			{
				Vector3 avoidPoint = hit.point + (hit.normal * 6);
				return GetTurnDirection(avoidPoint, myTransform);
			}

		}

		return GetTurnDirection(target, myTransform);
	}

	private Vector3 AddCarWidth(Vector3 vector)
	{
		Vector3 normalized = vector.normalized;
		// Lengthens the vector by 4 units along its own direction and keeps its original height.
		Vector3 width = vector + (normalized * 4);
		width.y = vector.y;

		return width;
	}

}
