/*
 * Drives a car along the road grid junction by junction. At each junction it picks a new heading
 * through RoadInfo.GetNewHostileDirection, then finds the next junction that way on the current
 * tile or on the next tile across. The chosen junction and heading persist between calls. Close to
 * the target the car steers straight at it.
 */
using System.Collections.Generic;
using UnityEngine;

public class RoadAIController : AIController
{

	private List<Tile> tiles;
	private RoadInfo targetJunction;

	private RoadInfo.Direction currentDirection;


	public RoadAIController(List<Tile> tiles, Transform transform)
	{

		this.tiles = tiles;

		Tile currentTile = GetCurrentTile(tiles, transform);

		targetJunction = currentTile.GetNearestJunction(transform.position);
	}

	public override float GetSteeringDirection(Vector3 target, Transform myTransform, float carWidth)
	{

		// Within a fifth of a tile the car drives straight at the target. Clearing the junction
		// makes the next far call pick a fresh one from the car's position.
		if ((myTransform.position - target).magnitude < GameConstants.TILE_SIZE / 5)
		{
			targetJunction = null;

			return GetTurnDirection(target, myTransform);
		}

		if (targetJunction == null)
		{

			Tile currentTile = GetCurrentTile(tiles, myTransform);

			targetJunction = currentTile.GetNearestJunction(myTransform.position);

			currentDirection = targetJunction.GetNewHostileDirection(currentDirection, target);
		}

		// The car counts as having reached a junction within a twentieth of a tile, and only then
		// is the next one chosen.
		if ((myTransform.position - targetJunction.location).magnitude < GameConstants.TILE_SIZE / 20)
		{

			currentDirection = targetJunction.GetNewHostileDirection(currentDirection, target);

			targetJunction = GetTargetJunction(currentDirection, targetJunction, tiles, myTransform);

			// A road that leaves the grid has no next junction: the car heads for the target.
			if (targetJunction == null)
				return GetTurnDirection(target, myTransform);
		}
		return GetTurnDirection(targetJunction.location, myTransform);
	}

	protected RoadInfo GetTargetJunction(RoadInfo.Direction direction, RoadInfo currentJunction, List<Tile> tiles, Transform transform)
	{

		Tile currentTile = GetCurrentTile(tiles, transform);

		RoadInfo targetJunction = currentTile.GetNextJunction(direction, currentJunction);

		// A null result means the road leaves the current tile, so the neighbouring tile in the
		// given direction is asked.
		if (targetJunction == null)
		{

			Tile newTile = null;

			// NORTH is +z and EAST is +x in tile coordinates.
			switch (direction)
			{
				case RoadInfo.Direction.NORTH:
					newTile = GetTileAt(currentTile.location.Add(new TileLocation(0, 1)), tiles);
					break;

				case RoadInfo.Direction.EAST:
					newTile = GetTileAt((currentTile.location.Add(new TileLocation(1, 0))), tiles);
					break;

				case RoadInfo.Direction.SOUTH:
					newTile = GetTileAt(currentTile.location.Add(new TileLocation(0, -1)), tiles);
					break;

				case RoadInfo.Direction.WEST:
					newTile = GetTileAt(currentTile.location.Add(new TileLocation(-1, 0)), tiles);
					break;

			}

			if (newTile != null)
			{
				targetJunction = newTile.GetNextJunction(direction, currentJunction);
			}


		}

		return targetJunction;
	}

	private Tile GetTileAt(TileLocation loc, List<Tile> tiles)
	{

		for (int i = 0; i < tiles.Count; i++)
		{

			if (tiles[i].location.Equals(loc))
			{
				return tiles[i];
			}

		}

		return null;
	}

	protected Tile GetCurrentTile(List<Tile> tiles, Transform transform)
	{
		Vector3 worldlocation = transform.position;

		// Shifting by half a tile before dividing by 400 rounds the position to the nearest cell.
		// For example, an x that becomes 850 after the shift maps to column 2. The int cast
		// truncates toward zero.
		worldlocation.x += GameConstants.TILE_SIZE / 2;
		worldlocation.z += GameConstants.TILE_SIZE / 2;

		worldlocation.x = worldlocation.x / GameConstants.TILE_SIZE;
		worldlocation.z = worldlocation.z / GameConstants.TILE_SIZE;

		TileLocation tileLocation = new TileLocation((int)worldlocation.x, (int)worldlocation.z);

		Tile t = GetTileAt(tileLocation, tiles);

		if (t != null)
		{

			return t;
		}
		else
		{
			// Off-grid positions fall back to tile (0,0); the result is null if that tile is
			// absent too.
			return GetTileAt(new TileLocation(0, 0), tiles);
		}

	}
}
