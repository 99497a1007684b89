/*
 * A tile being authored for the level data. GetJson writes the object TileData reads: the tile's
 * name, whether it is a start tile, its four road codes (0..7, see TileData.GetRoad) and the JSON of
 * the ground, building and prop pieces below it, in hierarchy order. The pieces are direct
 * children of the tile and the tile stands at the origin: ground and building pieces write their
 * local position, props their world position.
 */
using System.Linq;
using System.Text;
using UnityEngine;

public class TilePrefab : MonoBehaviour
{
	public string name;
	public bool startTile;
	public int northRoads;
	public int eastRoads;
	public int southRoads;
	public int westRoads;

	public object GetJson()
	{
		StringBuilder stringBuilder = new StringBuilder();
		stringBuilder.Append("{");
		REUtility.JSONParsing.AppendKeyValueJSONPair("Name", name, stringBuilder);
		stringBuilder.Append(",");
		REUtility.JSONParsing.AppendKeyValueJSONPair("StartTile", startTile ? "true" : "false", stringBuilder);
		stringBuilder.Append(",");
		REUtility.JSONParsing.AppendKeyValueJSONPair("NorthRoads", northRoads, stringBuilder);
		stringBuilder.Append(",");
		REUtility.JSONParsing.AppendKeyValueJSONPair("EastRoads", eastRoads, stringBuilder);
		stringBuilder.Append(",");
		REUtility.JSONParsing.AppendKeyValueJSONPair("SouthRoads", southRoads, stringBuilder);
		stringBuilder.Append(",");
		REUtility.JSONParsing.AppendKeyValueJSONPair("WestRoads", westRoads, stringBuilder);
		stringBuilder.Append(",\"Ground\":[").Append(string.Join(",", GetComponentsInChildren<GroundPiece>().Select(p => p.GetJson())));
		stringBuilder.Append("],\"Buildings\":[").Append(string.Join(",", GetComponentsInChildren<BuildingPiece>().Select(p => p.GetJson())));
		stringBuilder.Append("],\"Props\":[").Append(string.Join(",", GetComponentsInChildren<PropPiece>().Select(p => p.GetJson())));
		stringBuilder.Append("]}");
		return stringBuilder.ToString();
	}
}
