using System.Collections.Generic;
using System.Globalization;
using SimpleJSON;
using UnityEngine;
using Xunit;

// The rules the jobs rest on that need no running scene.
public class RuleTests
{
    // TileLoader's turns of a tile's road codes.
    [Fact]
    public void TileDataTurnsRoadCodesWithTheTile()
    {
        var node = JSONNode.Parse("{\"Name\":\"T\",\"StartTile\":\"false\",\"NorthRoads\":\"1\",\"EastRoads\":\"2\",\"SouthRoads\":\"3\",\"WestRoads\":\"4\",\"Ground\":[],\"Buildings\":[],\"Props\":[]}");
        var quarter = new TileData(node, 90);
        Assert.Equal(new[] { 4, 1, 2, 3 }, new[] { quarter.northRoads, quarter.eastRoads, quarter.southRoads, quarter.westRoads });
        var half = new TileData(node, 180);
        Assert.Equal(new[] { 3, 4, 1, 2 }, new[] { half.northRoads, half.eastRoads, half.southRoads, half.westRoads });
        var threeQuarters = new TileData(node, 270);
        Assert.Equal(new[] { 2, 3, 4, 1 }, new[] { threeQuarters.northRoads, threeQuarters.eastRoads, threeQuarters.southRoads, threeQuarters.westRoads });

        // The level's decimals read the same on a device whose numbers use a decimal comma.
        var culture = CultureInfo.CurrentCulture;
        var comma = (CultureInfo)CultureInfo.InvariantCulture.Clone();
        comma.NumberFormat.NumberDecimalSeparator = ",";
        comma.NumberFormat.NumberGroupSeparator = ".";
        CultureInfo.CurrentCulture = comma;
        try
        {
            var piece = new TileData(JSONNode.Parse("{\"Name\":\"T\",\"StartTile\":\"false\",\"NorthRoads\":\"1\",\"EastRoads\":\"2\",\"SouthRoads\":\"3\",\"WestRoads\":\"4\",\"Ground\":[{\"Name\":\"G\",\"X\":\"1.5\",\"Y\":\"0\",\"Z\":\"-2.25\",\"RX\":\"0\",\"RY\":\"90\",\"RZ\":\"0\",\"SX\":\"1\",\"SY\":\"1\",\"SZ\":\"0.5\"}],\"Buildings\":[],\"Props\":[]}"), 0).groundInfo[0];
            Assert.Equal((1.5f, -2.25f, 0.5f), (piece.location.x, piece.location.z, piece.scale.z));
        }
        finally
        {
            CultureInfo.CurrentCulture = culture;
        }
    }

    // AStarPathFinder: with the target's junction out of reach, the route ends where the search ran out.
    [Fact]
    public void RouteToAnUnreachableJunctionEndsWhereTheSearchRanOut()
    {
        Fixture.Fresh();
        var tile = new GameObject("Tile").AddComponent<Tile>();
        tile.junctions.Add(new RoadInfo { location = Vector3.zero, east = true });
        tile.junctions.Add(new RoadInfo { location = new Vector3(100, 0, 0) });
        tile.junctions.Add(new RoadInfo { location = new Vector3(0, 0, 100) }); // no road leads here
        var path = AStarPathFinder.GetJunctions(new GameObject("Car").transform, new Vector3(0, 0, 100), new List<Tile> { tile });
        Assert.Equal(new[] { tile.junctions[1], tile.junctions[0] }, path);
    }
}
