/*
 * Plans a car's route as a chain of road junctions across the tile grid. GetJunctions snaps the
 * car's position and the target to their nearest junctions. It then grows an open set outward from
 * the start: each step expands the cheapest open node through ExploreNode, so the search behaves
 * like Dijkstra's, since no distance-to-target estimate enters the weights. The finished route is
 * read back through parent links, so it lists the end junction first and the start junction last,
 * which is the order AvoidingAIController relies on.
 */
using UnityEngine;
using System.Collections.Generic;

public class AStarPathFinder
{

	/// <summary>
	/// Search bookkeeping for one junction: the cost to reach it from the start and the node it was
	/// reached from.
	/// </summary>
	private class RoadInfoNode
	{

		public RoadInfo ri;
		public float weight;
		public RoadInfoNode parent;

	}

	public static List<RoadInfo> GetJunctions(Transform myPosition, Vector3 targetLocation, List<Tile> tiles)
	{

		List<RoadInfo> path = new List<RoadInfo>();
		List<RoadInfoNode> closedSet = new List<RoadInfoNode>();
		List<RoadInfoNode> openSet = new List<RoadInfoNode>();

		RoadInfo startJunction = GetTargetJunction(myPosition.position, tiles);
		RoadInfo endJunction = GetTargetJunction(targetLocation, tiles);

		RoadInfoNode rootNode = new RoadInfoNode();
		rootNode.ri = startJunction;
		rootNode.weight = 0;

		openSet.Add(rootNode);

		RoadInfoNode nextToExplore = GetLowestCost(openSet);

		// Stops once the cheapest open node is the end junction; its parent chain is then the
		// cheapest route found.
		while (nextToExplore.ri != endJunction && openSet.Count > 0)
		{

			nextToExplore = ExploreNode(nextToExplore, openSet, closedSet, tiles);

		}

		// The path is built from the goal backwards, so index 0 is the end junction and the last
		// index is the start junction.
		path.Add(nextToExplore.ri);

		while (nextToExplore.parent != null)
		{

			nextToExplore = nextToExplore.parent;

			path.Add(nextToExplore.ri);

		}

		return path;
	}

	private static RoadInfoNode ExploreNode(RoadInfoNode nextToExplore, List<RoadInfoNode> openSet, List<RoadInfoNode> closedSet, List<Tile> tiles)
	{

		List<RoadInfo> neighbors = GetNeighbors(nextToExplore.ri, tiles);

		for (int i = 0; i < neighbors.Count; i++)
		{
			RoadInfo neighbor = neighbors[i];

			// Closed junctions already have their final cost and are skipped.
			RoadInfoNode node = IsInList(neighbor, closedSet);

			if (node == null)
			{

				node = IsInList(neighbor, openSet);

				if (node != null)
				{

					float newDistance = nextToExplore.weight + GetMovementCost(nextToExplore.ri, neighbor);

					// A cheaper route to a junction that is already open re-parents it to the
					// current node.
					if (newDistance < node.weight)
					{

						node.weight = newDistance;
						node.parent = nextToExplore;

					}

				}
				else
				{

					node = new RoadInfoNode();
					node.ri = neighbor;
					node.parent = nextToExplore;
					node.weight = nextToExplore.weight + GetMovementCost(nextToExplore.ri, neighbor);

					openSet.Add(node);
				}

			}

		}
		// The expanded node moves to the closed set before the next cheapest is chosen; with none
		// left the end is out of reach, and the search stops at the node just expanded.
		openSet.Remove(nextToExplore);
		closedSet.Add(nextToExplore);


		return openSet.Count > 0 ? GetLowestCost(openSet) : nextToExplore;
	}

	private static List<RoadInfo> GetNeighbors(RoadInfo ri, List<Tile> tiles)
	{

		List<RoadInfo> neighbors = new List<RoadInfo>();

		for (int i = 0; i < tiles.Count; i++)
		{

			// Every tile is asked for the junction's neighbours, so links that cross tile borders
			// are collected too.
			List<RoadInfo> n = tiles[i].GetNeighbors(ri);

			for (int j = 0; j < n.Count; j++)
			{
				neighbors.Add(n[j]);
			}
		}

		return neighbors;
	}

	private static RoadInfoNode GetLowestCost(List<RoadInfoNode> nodes)
	{

		// Linear scan; on equal weights the earliest entry in the list wins.
		RoadInfoNode lowestWeighted = nodes[0];

		for (int i = 0; i < nodes.Count; i++)
		{

			if (nodes[i].weight < lowestWeighted.weight)
			{
				lowestWeighted = nodes[i];
			}

		}

		return lowestWeighted;
	}

	private static RoadInfoNode IsInList(RoadInfo ri, List<RoadInfoNode> nodes)
	{

		for (int i = 0; i < nodes.Count; i++)
		{
			// Junctions are matched by reference, not by location.
			if (nodes[i].ri == ri)
			{
				return nodes[i];
			}
		}

		return null;
	}

	private static RoadInfo GetTargetJunction(Vector3 targetLocation, List<Tile> tiles)
	{
		// Starts from tile 0, so the tile list must not be empty.
		RoadInfo targetJunction = tiles[0].GetNearestJunction(targetLocation);

		float distance = (targetJunction.location - targetLocation).magnitude;

		for (int i = 1; i < tiles.Count; i++)
		{

			RoadInfo junc = tiles[i].GetNearestJunction(targetLocation);

			float currentDistance = (junc.location - targetLocation).magnitude;

			if (currentDistance < distance)
			{
				distance = currentDistance;
				targetJunction = junc;
			}

		}

		return targetJunction;
	}

	private static float DistanceFromJunctionToTarget(RoadInfo r, Vector3 target)
	{

		return Mathf.Abs(r.location.x - target.x) + Mathf.Abs(r.location.z - target.z);
	}

	private static float GetMovementCost(RoadInfo r1, RoadInfo r2)
	{

		// The random jitter of ±0.5 per step breaks ties and can change the chosen route from one
		// call to the next.
		return (r1.location - r2.location).magnitude + Random.Range(-0.5f, 0.5f);
	}

}
