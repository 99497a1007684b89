using SimpleJSON;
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
    }
}
