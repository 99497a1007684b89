/*
 * Integer grid coordinate of a tile, with north at y + 1 and east at x + 1, plus value equality
 * and neighbour tests.
 */
using UnityEngine;

public class TileLocation {

	public int x;
	public int y;

	public TileLocation(int x, int y)
	{
		this.x = x;
		this.y = y;
	}

	/// <summary>
	/// Equal only to an object of exactly the same type with the same x and y.
	/// </summary>
	public override bool Equals(object obj)
	{
		if (obj == null || GetType() != obj.GetType())
			return false;

		TileLocation p = (TileLocation)obj;

		return (x == p.x) && (y == p.y);
	}

	public TileLocation Add(TileLocation tileLocation)
	{
		// Returns a new location; neither operand is changed.
		return new TileLocation(tileLocation.x+x, tileLocation.y+y);
	}

	public bool IsNorthOf(TileLocation location)
	{
		return x == location.x && y == location.y+1;
	}

	public bool IsSouthOf(TileLocation location)
	{
		return x == location.x && y == location.y-1;
	}

	public bool IsEastOf(TileLocation location)
	{
		return y == location.y && x == location.x+1;
	}

	public bool IsWestOf(TileLocation location)
	{
		return y == location.y && x == location.x-1;
	}

	public string ToString()
	{
		return "x:"+x+",y:"+y;
	}
}
