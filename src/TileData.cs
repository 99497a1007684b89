/*
 * Holds one map tile's layout parsed from a JSON node: its name, area, edge road codes, start-tile
 * flag, and lists of ground, building and prop placements. The constructor rotates the four edge
 * road codes to match the rotation the tile is placed at, so one JSON entry can be loaded once per
 * rotation. GetRoad turns an edge road code into the edge type at position 1, 2 or 3 of that edge,
 * and HasSouthRoad uses it to test the south edge.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using System.Globalization;
using SimpleJSON;

[System.Serializable]
public class TileData
{
	public float tileRotation;

	public string TileName;
	public enum TileArea{
		Suburb,
		Industrial,
		City
	}
	public TileArea zone;
	/// <summary>
	/// Road codes per edge, limited to 0..7 in the Unity inspector; GetRoad gives each code its
	/// meaning.
	/// </summary>
	[RangeAttribute(0f,7f)]
	public int northRoads;

	[RangeAttribute(0f,7f)]
	public int eastRoads;

	[RangeAttribute(0f,7f)]
	public int southRoads;

	[RangeAttribute(0f,7f)]
	public int westRoads;

	public bool isStartTile;

	public List<GroundData> groundInfo = new List<GroundData>();
	public List<BuildingData> buildingInfo = new List<BuildingData>();
	public List<PropData> propInfo = new List<PropData>();

	public TileData(JSONNode jsonNode, int rotation)
	{
		tileRotation = rotation;
		// The rotation is appended to the name, so rotation 90 gives the JSON name followed by
		// "90", which keeps rotated copies of one entry distinct.
		TileName = jsonNode["Name"] + rotation.ToString();
		// bool.Parse and int.Parse throw on values that are not plain booleans or integers.
		isStartTile = bool.Parse( jsonNode["StartTile"]);

		if(rotation == 0)
		{
			northRoads = int.Parse(jsonNode["NorthRoads"]);
			eastRoads = int.Parse(jsonNode["EastRoads"]);
			southRoads = int.Parse(jsonNode["SouthRoads"]);
			westRoads = int.Parse(jsonNode["WestRoads"]);
		}
		else if(rotation == 90)
		{
			// At 90 degrees each stored edge moves one side clockwise: the JSON north edge becomes
			// east, east becomes south, and so on.
			eastRoads = int.Parse(jsonNode["NorthRoads"]);
			southRoads = int.Parse(jsonNode["EastRoads"]);
			westRoads = int.Parse(jsonNode["SouthRoads"]);
			northRoads = int.Parse(jsonNode["WestRoads"]);
		}
		else if(rotation == 180)
		{
			southRoads = int.Parse(jsonNode["NorthRoads"]);
			westRoads = int.Parse(jsonNode["EastRoads"]);
			northRoads = int.Parse(jsonNode["SouthRoads"]);
			eastRoads = int.Parse(jsonNode["WestRoads"]);
		}
		else 
		{
			// Any rotation other than 0, 90 or 180 is handled as 270, where each edge moves one
			// side counterclockwise.
			westRoads = int.Parse(jsonNode["NorthRoads"]);
			northRoads = int.Parse(jsonNode["EastRoads"]);
			eastRoads = int.Parse(jsonNode["SouthRoads"]);
			southRoads = int.Parse(jsonNode["WestRoads"]);
		}

		JSONNode groundNode = jsonNode["Ground"];
		for(int i=0; i < groundNode.Count; i++)
		{
			groundInfo.Add( new GroundData(groundNode[i], rotation));
		}

		JSONNode buildingNode = jsonNode["Buildings"];
		for(int i=0; i < buildingNode.Count; i++)
		{
			buildingInfo.Add( new BuildingData(buildingNode[i]));
		}

		JSONNode propNode = jsonNode["Props"];
		for(int i=0; i < propNode.Count; i++)
		{
			propInfo.Add( new PropData(propNode[i]));
		}
	}

	public class GroundData
	{
		public string name;

		public Vector3 location;

		public Vector3 rotation;

		public Vector3 scale;

		public GroundData(JSONNode jsonNode, float rot)
		{
			name = jsonNode["Name"];

			// Numbers are parsed with the invariant culture, so a dot is the decimal separator
			// whatever the device locale.
			location = new Vector3( float.Parse( jsonNode["X"], CultureInfo.InvariantCulture), float.Parse( jsonNode["Y"], CultureInfo.InvariantCulture), float.Parse( jsonNode["Z"], CultureInfo.InvariantCulture));
			rotation = new Vector3( float.Parse( jsonNode["RX"], CultureInfo.InvariantCulture), float.Parse( jsonNode["RY"], CultureInfo.InvariantCulture), float.Parse( jsonNode["RZ"], CultureInfo.InvariantCulture));

			rotation.x = ClampRotation(rotation.x);
			rotation.y = ClampRotation(rotation.y);
			rotation.z = ClampRotation(rotation.z);

			scale = new Vector3( float.Parse( jsonNode["SX"], CultureInfo.InvariantCulture), float.Parse( jsonNode["SY"], CultureInfo.InvariantCulture), float.Parse( jsonNode["SZ"], CultureInfo.InvariantCulture));
		}

		/// <summary>
		/// Values strictly within 10 degrees of 90, 180 or 270 snap to that angle, so 89.7 gives
		/// 90. All other values become 0, including 5, 45, 350 and any negative value.
		/// </summary>
		private float ClampRotation(float val)
		{
			if(val > 80 && val < 100)
				return 90f;
			
			if(val > 170f && val < 190f)
				return 180f;
			
			if(val > 260f && val < 280)
				return 270f;

			return 0f;
		}

	}

	public class BuildingData
	{
		public string name;

		public Vector3 location;

		public Vector3 rotation;

		public Vector3 scale;

		public BuildingData(JSONNode jsonNode)
		{
			name = jsonNode["Name"];
			
			location = new Vector3( float.Parse( jsonNode["X"], CultureInfo.InvariantCulture), float.Parse( jsonNode["Y"], CultureInfo.InvariantCulture), float.Parse( jsonNode["Z"], CultureInfo.InvariantCulture));
			rotation = new Vector3( float.Parse( jsonNode["RX"], CultureInfo.InvariantCulture), float.Parse( jsonNode["RY"], CultureInfo.InvariantCulture), float.Parse( jsonNode["RZ"], CultureInfo.InvariantCulture));
			scale = new Vector3( float.Parse( jsonNode["SX"], CultureInfo.InvariantCulture), float.Parse( jsonNode["SY"], CultureInfo.InvariantCulture), float.Parse( jsonNode["SZ"], CultureInfo.InvariantCulture));
		}
	}

	public class PropData
	{
		public string name;
		
		public Vector3 location;
		
		public Vector3 rotation;
		
		public Vector3 scale;

		public PropData(JSONNode jsonNode)
		{
			name = jsonNode["Name"];
			
			location = new Vector3( float.Parse( jsonNode["X"], CultureInfo.InvariantCulture), float.Parse( jsonNode["Y"], CultureInfo.InvariantCulture), float.Parse( jsonNode["Z"], CultureInfo.InvariantCulture));
			rotation = new Vector3( float.Parse( jsonNode["RX"], CultureInfo.InvariantCulture), float.Parse( jsonNode["RY"], CultureInfo.InvariantCulture), float.Parse( jsonNode["RZ"], CultureInfo.InvariantCulture));
			scale = new Vector3( float.Parse( jsonNode["SX"], CultureInfo.InvariantCulture), float.Parse( jsonNode["SY"], CultureInfo.InvariantCulture), float.Parse( jsonNode["SZ"], CultureInfo.InvariantCulture));
		}
	}

	/// <summary>
	/// Returns ROAD, CANAL or EMPTY for an edge position under a road code; any position other than
	/// 1, 2 or 3 gives EMPTY. Positions 1 and 3 share one table, with codes 1 to 3 as road and 4 as
	/// canal. Position 2 has road for 0, 2 and 4 and canal for 3 and 5. So code 2 is road at all
	/// three positions, and code 0 is road only at position 2.
	/// </summary>
	public static Tile.EdgeType GetRoad(int pos, int roadCode)
	{
		if(pos == 1)
		{
			if(roadCode == 1 || roadCode == 2 || roadCode == 3)
				return Tile.EdgeType.ROAD;
			
			if(roadCode == 4)
				return Tile.EdgeType.CANAL;
		}
		else if(pos == 2)
		{
			if(roadCode == 0 || roadCode == 2 || roadCode == 4)
				return Tile.EdgeType.ROAD;
			
			if(roadCode == 3 || roadCode == 5)
				return Tile.EdgeType.CANAL;
		}
		else if(pos == 3)
		{
			if(roadCode == 1 || roadCode == 2 || roadCode == 3)
				return Tile.EdgeType.ROAD;
			
			if(roadCode == 4)
				return Tile.EdgeType.CANAL;
		}

		return Tile.EdgeType.EMPTY;

	}

	/// <summary>
	/// True if any of the three south positions is a road. southRoads 0 passes through position 2,
	/// while codes 5, 6 and 7 give no road anywhere.
	/// </summary>
	public bool HasSouthRoad()
	{
		if(GetRoad(1,southRoads) == Tile.EdgeType.ROAD) return true;
		if(GetRoad(2,southRoads) == Tile.EdgeType.ROAD) return true;
		if(GetRoad(3,southRoads) == Tile.EdgeType.ROAD) return true;

		return false;
	}
}
