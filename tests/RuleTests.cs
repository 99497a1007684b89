using System.Linq;
using SimpleJSON;
using UnityEngine;
using Xunit;

// The rules the jobs rest on that need no running scene.
public class RuleTests
{
    public RuleTests() { Fixture.Fresh(); }

    [Fact]
    public void TileDataTurnsRoadCodesWithTheTile()
    {
        var node = JSONNode.Parse("{\"Name\":\"T\",\"StartTile\":\"false\",\"NorthRoads\":\"1\",\"EastRoads\":\"2\",\"SouthRoads\":\"3\",\"WestRoads\":\"4\",\"Ground\":[],\"Buildings\":[],\"Props\":[]}");
        var quarter = new TileData(node, 90);
        Assert.Equal("T90", quarter.TileName);
        Assert.Equal(new[] { 4, 1, 2, 3 }, new[] { quarter.northRoads, quarter.eastRoads, quarter.southRoads, quarter.westRoads });
        var half = new TileData(node, 180);
        Assert.Equal(new[] { 3, 4, 1, 2 }, new[] { half.northRoads, half.eastRoads, half.southRoads, half.westRoads });
        var threeQuarters = new TileData(node, 270);
        Assert.Equal(new[] { 2, 3, 4, 1 }, new[] { threeQuarters.northRoads, threeQuarters.eastRoads, threeQuarters.southRoads, threeQuarters.westRoads });
    }

    [Fact]
    public void ProfanityFilterMasksListedWordsIgnoringCase()
    {
        ProfanityFilter.LoadFilter();
        var word = Resources.Load<TextAsset>("profanities").text.Split('\n')[0];
        var name = "x" + word.ToUpper() + "y";
        Assert.True(ProfanityFilter.ContainsProfanity(name));
        Assert.Equal("x" + new string('*', word.Length) + "y", ProfanityFilter.FilterString(name));
        Assert.Equal("bob", ProfanityFilter.FilterString("bob"));
        Assert.Equal(string.Empty, ProfanityFilter.FilterString(null));
    }

    [Fact]
    public void AchievementProgressClampsAtGoalLocksAndReloads()
    {
        var id = new AVAchievementID { Name = "Test", Goal = 10 };
        id.Progress = 8;
        id.Save();
        id.Progress = id.Progress + 3;
        Assert.Equal(10, id.Progress);
        Assert.True(id.IsComplete);
        id.Progress = 2;
        Assert.Equal(10, id.Progress);
        PlayerPrefs.Save();
        Engine.Reset();
        var again = new AVAchievementID { Name = "Test", Goal = 10 };
        again.Load();
        Assert.Equal(10, again.Progress);
        Assert.True(again.IsComplete);
    }

    [Fact]
    public void FirebaseParametersArePackedAsKeyHashValueWithSeparatorsStripped()
    {
        AVAndroidInterface.Calls.Clear();
        AnalyticsManager.LogFireBaseEvent("Car_Unlocked", new FireBaseAnalytics.AnalyticsEventKey("Car", "a,b#c"), new FireBaseAnalytics.AnalyticsEventKey("Total", "3"));
        Assert.Contains(AVAndroidInterface.Calls, c => c.Contains("Car_Unlocked") && c.Contains("Car#abc,Total#3"));
    }
}
