/*
 * Builds the SDK test menu, the level exporter and the game scene, then checks each by printed
 * screen text, recorded native calls and objects found in the scene. The exporter tests compare
 * tiles through Describe, which flattens each TileData to one string so whole tiles compare with a
 * single Assert.Equal. The traffic test calls VehicleManager by hand, once a frame, over the tiles
 * the game built. Round starts the game scene with a chosen car, either on the start screen or in
 * a single-player round.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SimpleJSON;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

// Jobs 18 to 21: traffic, scene components, the SDK test menu, level export.
public class ScenesTests
{
    // Job 20: the menu opens each screen, whose buttons reach the manager and the native stand-in.
    [Fact]
    public void TestMenuScreensReachTheirManagers()
    {
        Fixture.Fresh();
        OtherScenes.BuildTestSuite();
        // One frame lets the built menu appear before its screen is read.
        Engine.Frame();
        Assert.Contains("button: Notifications", Fixture.Run("screen"));
        Assert.Contains("Video Shown at ", Fixture.Run("tap AdColony", "tap Init", "tap Show Video", "wait 1"));
        Assert.Contains("AdColony.ShowVideo(YOUR_ANDROID_ADCOLONY_ZONE_1)", AVAndroidInterface.Calls);
        Fixture.Run("tap Main Menu", "tap Admob", "tap Init Adverts", "tap Show Banner");
        Assert.True(AVAndroidInterface.AdMob.BannerShown);
        var screen = Fixture.Run("tap Main Menu", "tap GameServices", "tap Sign In", "wait 0.5");
        Assert.Contains("button: Sign Out", screen);
        Assert.Contains("button: Unlock Achievement", screen);
        Assert.Contains("button: Sign In", Fixture.Run("tap Sign Out", "wait 0.5"));
        // The Van's count is read before buying, so the label after one purchase must show bought
        // + 1.
        var van = AVAppConstants.InAppPurchases.First(i => i.Display == "Van");
        int bought = van.AmountBought;
        van.OnBought = () => { }; // as AVAppConstants sets it, in a process that never built the game scene (its cars set it)
        AVAndroidInterface.Billing.Paid = true;
        Assert.Contains("label: Van, Price $0.99 , amount:" + (bought + 1), Fixture.Run("tap Main Menu", "tap IAP'S", "tap Purchase Van", "wait 0.5"));
        using (var server = new Server("full"))
        {
            // WWW_REDIRECT points the house-ad requests at the local server; the using block
            // disposes the server when done.
            Environment.SetEnvironmentVariable("WWW_REDIRECT", server.Url);
            Fixture.Run("tap Main Menu", "tap HouseAds", "tap Init Adverts");
            // Fetching is asynchronous, so this polls the screen until the fetch is reported.
            Fixture.Until(() => Program.Screen().Contains("label: Ads Fetched"));
            Assert.Contains("label: Ads Fetched", Fixture.Run("tap Show Advert"));
            // The texture on the ad renderer is named after the image URL it was loaded from.
            Assert.Equal("http://127.0.0.1/img/ad.png", ((AVAdRenderer)Object.FindObjectOfType(typeof(AVAdRenderer))).renderer.material.mainTexture.name);
        }
        Assert.Contains("button: AdColony", Fixture.Run("tap Main Menu"));
        Fixture.NoExceptions();
    }

    // Job 21: the exporter scene writes the shipped level data; TileData reads back the same tiles.
    [Fact]
    public void ExportedLevelReadsBackAsTheShippedTiles()
    {
        Fixture.Fresh();
        OtherScenes.BuildExporter();
        Engine.Frame();
        var shipped = JSONNode.Parse(Resources.Load<TextAsset>("JSON/LevelData").text)["Tiles"];
        var exported = JSONNode.Parse(Exported())["Tiles"];
        Assert.Equal(shipped.Count, exported.Count);
        // Each tile is read with no turn and compared field by field through Describe.
        for (int i = 0; i < shipped.Count; i++) Assert.Equal(Describe(new TileData(shipped[i], 0)), Describe(new TileData(exported[i], 0)));

        // Past MAX_PER_FILE tiles the export goes on in a second file, and AVFile reads back what it wrote.
        Fixture.Fresh();
        OtherScenes.BuildExporter();
        var exporter = (LevelExporter)Object.FindObjectOfType(typeof(LevelExporter));
        // This pads the list to MAX_PER_FILE + 1 by repeating the first tile, so the first file
        // holds MAX_PER_FILE tiles and LevelData1 holds the one left over.
        exporter.tiles.AddRange(Enumerable.Repeat(exporter.tiles[0], LevelExporter.MAX_PER_FILE + 1 - exporter.tiles.Count).ToList());
        // The export runs on this frame, after the padding has been added.
        Engine.Frame();
        Assert.Equal(LevelExporter.MAX_PER_FILE, JSONNode.Parse(Exported())["Tiles"].Count);
        Assert.Equal(1, JSONNode.Parse(AVFile.ReadAllText("Assets/Resources/JSON/LevelData1.json"))["Tiles"].Count);
        Fixture.NoExceptions();
    }

    // LevelExporter: tiles built inactive are switched on to be read, the first tile of a file is moved to the origin
    // (props write world values), ground turns are written as whole degrees.
    [Fact]
    public void ExporterReadsInactiveTilesFromTheOriginWithWholeGroundTurns()
    {
        Fixture.Fresh();
        OtherScenes.BuildExporter();
        var exporter = (LevelExporter)Object.FindObjectOfType(typeof(LevelExporter));
        // The first tile is moved well away from the origin, yet it must still export exactly like
        // the shipped first tile.
        exporter.tiles[0].transform.position = new Vector3(800, 0, 800);
        var bend = new GameObject("Bend");
        // The tile is inactive when it is built, so the exporter has to switch it on to read its
        // children.
        bend.SetActive(false);
        var tile = bend.AddComponent<TilePrefab>();
        tile.name = "Bend";
        tile.eastRoads = 4;
        var corner = new GameObject("Corner");
        corner.transform.parent = bend.transform;
        corner.transform.localPosition = new Vector3(10, 0, 0);
        // A 90.4 degree ground turn is written as the whole number "90", as the checks below show.
        corner.transform.localEulerAngles = new Vector3(0, 90.4f, 0);
        corner.AddComponent<GroundPiece>().name = "Corner";
        var bench = new GameObject("Bench");
        bench.transform.parent = corner.transform;
        bench.transform.localPosition = new Vector3(0, 0, 5);
        bench.transform.localRotation = Quaternion.identity;
        bench.AddComponent<PropPiece>().name = "Bench";
        exporter.tiles.Add(tile);
        Engine.Frame();
        var tiles = JSONNode.Parse(Exported())["Tiles"];
        Assert.Equal(Describe(new TileData(JSONNode.Parse(Resources.Load<TextAsset>("JSON/LevelData").text)["Tiles"][0], 0)), Describe(new TileData(tiles[0], 0)));
        // Reading with a 90 degree turn appends 90 to the name and moves the east road code to the
        // south side, so eastRoads 4 reads back as southRoads 4.
        var read = new TileData(tiles[1], 90);
        Assert.Equal(("Bend90", false, 4), (read.TileName, read.isStartTile, read.southRoads));
        Assert.Equal("Corner(10.0, 0.0, 0.0)(0.0, 90.0, 0.0)", read.groundInfo.Single().name + read.groundInfo[0].location + read.groundInfo[0].rotation);
        Assert.Equal("90", (string)tiles[1]["Ground"][0]["RY"]);
        var prop = read.propInfo.Single();
        Assert.Equal("Bench", prop.name);
        // The bench sits at local (0,0,5) under a corner turned about 90 degrees at (10,0,0).
        // Rotating (0,0,5) by 90 degrees about y gives (5,0,0), so its world position is near
        // (15,0,0). Its 90.4 degree turn is kept and not rounded to whole degrees.
        Assert.True((prop.location - new Vector3(15, 0, 0)).magnitude < 0.1f && Math.Abs(prop.rotation.y - 90.4f) < 0.01f);
        Fixture.NoExceptions();
    }

    // Job 18: a caller in a room over a built 2x2 area spawns traffic, drives it through junctions and clears it.
    [Fact]
    public void TrafficSpawnsOnJunctionsDrivesTurnsAndClears()
    {
        Fixture.Game();
        // After a second in the room the game has built a 2x2 area, so four tiles.
        PhotonNetwork.JoinOrCreateRoom("traffic", new RoomOptions { maxPlayers = 4 }, null);
        Fixture.Run("wait 1");
        var tiles = ((GameController)Object.FindObjectOfType(typeof(GameController))).tiles;
        Assert.Equal(4, tiles.Count);
        var junctions = tiles.SelectMany(t => t.junctions).Select(j => j.location).ToList();
        var vm = VehicleManager.Instance;
        LevelInfo.Instance.timeLeft = 1000; // the room stays in its lobby
        // A fixed seed makes the spawn positions and count repeat from run to run.
        UnityEngine.Random.InitState(7);
        vm.SpawnStartingVehicles(tiles, new TileLocation(0, 0), Vector3.zero);
        var cars = vm.activeNonHostileVehicles.ToList();
        Assert.InRange(cars.Count, 1, 5);
        // Each car must start between 7 and 13.01 units from its nearest junction.
        Assert.All(cars, c => Assert.InRange(junctions.Min(j => (j - c.transform.position).magnitude), 7f, 13.01f));
        var headings = cars.Select(c => c.transform.eulerAngles.y).ToList();
        var start = cars.Select(c => c.transform.position).ToList();
        foreach (var c in cars) c.speed = 25;
        bool turned = false;
        for (int f = 0; f < 1020; f++)
        {
            // The update is called by hand before each frame, always with tile (0,0) as the
            // reference.
            vm.MyUpdate(tiles, new TileLocation(0, 0), Vector3.zero, null);
            Engine.Frame();
            // Adding 540, taking % 360 and subtracting 180 maps a heading change into [-180, 180).
            // For example, a start of 350 and a current 10 give (10 - 350 + 540) % 360 - 180 = 20.
            // A change of more than 60 degrees counts as a turn.
            turned |= cars.Where((c, i) => Math.Abs((c.transform.eulerAngles.y - headings[i] + 540) % 360 - 180) > 60).Any();
        }
        Assert.True(turned);
        Assert.All(cars, c => Assert.True((c.transform.position - start[cars.IndexOf(c)]).magnitude > 50));
        // After the clear and one frame, no traffic car is left in the scene or in the manager's
        // list.
        vm.ClearAllCars();
        Engine.Frame();
        Assert.Empty(Object.FindObjectsOfType<NonHostileVehicle>());
        Assert.Empty(vm.activeNonHostileVehicles);
        Fixture.NoExceptions();
    }

    // Job 19: the scene components, on the start screen and in a single-player round with the school bus (roll bar).
    [Fact]
    public void SceneComponentsRunInTheGame()
    {
        // This stays on the start screen with the school bus as the current car.
        Round(Fixture.Car("School Bus"), false);
        var audio = MyAudioManager.Instance.GetComponent<AudioSource>();
        Fixture.Run("tap StartScreen/optionsBtn");
        Assert.Equal("clickPos", audio.lastOneShot.name); // AudioEnabler unmuted, ButtonClickSound played
        var screen = Fixture.Run("wait 0.1");
        Assert.Contains("label: Connecting", screen);
        Assert.Contains("label: Status: JoinedLobby", screen);
        Assert.NotNull(GameObject.Find("PunSupportLogger").GetComponent<SupportLogging>());
        // The coin bar's width must equal 200 to within the given precision of 3 decimal places.
        Assert.Equal(200, Program.Find("TopBar/coinBar").GetComponent<tk2dSlicedSprite>().dimensions.x, 3);
        var sparkle = Program.Find("coinIcon/sparkle").GetComponent<MeshRenderer>();
        var shown = new HashSet<bool>();
        // Over 120 frames the sparkle must be seen both enabled and disabled.
        for (int i = 0; i < 120; i++) { Engine.Frame(); shown.Add(sparkle.enabled); }
        Assert.Equal(2, shown.Count);
        var ripples = Object.FindObjectsOfType<RippleRotator>();
        Assert.Contains(ripples, r => r.transform.localScale.x == -1);
        Assert.Contains(ripples, r => r.transform.localScale.x == 1);
        var cam = Camera.main.transform;
        var rest = cam.localPosition;
        // The shake moves the camera away from rest, and two seconds later it is back at rest.
        Fixture.Run("call FXManager.ShakeCamera", "wait 0.5");
        Assert.NotEqual(rest, cam.localPosition);
        Fixture.Run("wait 1.5");
        Assert.Equal(rest, cam.localPosition);
        Fixture.Run("tap StartScreen/singlePlayerBtn", "wait 2");
        var bus = Program.Find("me").GetComponent<RollBar>();
        Assert.Same(bus.rBody, Program.Find("me").GetComponent<Rigidbody>());
        // eulerAngles.y lies in [0, 360), so 290 minus 360 gives the -70 being checked.
        Assert.Equal(-70, Program.Find("TargetDisk/Billboard").transform.eulerAngles.y - 360, 1);
        var plane = Program.Find("Flag/Billboard").transform;
        Assert.True(Vector3.Angle(plane.up, cam.position - plane.position) < 1);
        var tracker = Program.Find("HUD/flagTracker").transform;
        var flagHolder = ((HUD)MenuManager.Instance.hud).flagHolder;
        Fixture.Run("wait 0.1");
        // The tracker copies the flag holder's local position and active state.
        Assert.Equal(flagHolder.transform.localPosition, tracker.localPosition);
        Assert.Equal(flagHolder.activeSelf, tracker.GetChild(0).gameObject.activeSelf);
        Fixture.Run("wait 3", "tap HUD/centreBtn");
        Assert.Equal(0, Program.Find("me").GetComponent<Motor>().specialsPlayed); // the bus has no special
        Fixture.NoExceptions();
    }

    // The specials on the HUD centre button: not before 10 s since the last, trails and bursts drop particles that
    // shrink or stay, then go back to a pool the next special takes them from.
    [Fact]
    public void SpecialsCoolDownAndReuseTheirParticles()
    {
        // The Mr Whippy round is past its start, so the first tap plays a special.
        Round(Fixture.Car("Mr Whippy"), true);
        var seen = new HashSet<TrailParticle>();
        Fixture.Run("tap HUD/centreBtn", "wait 0.5");
        var drops = Object.FindObjectsOfType<TrailParticle>();
        // Each dropped particle is still smaller than full size half a second later.
        Assert.True(drops.Length >= 2 * 8);
        Assert.All(drops, d => Assert.InRange(d.transform.localScale.x, 0f, 0.999f));
        // Every particle seen over these frames is recorded, so the later drops can be checked as
        // reused.
        for (int i = 0; i < 90; i++) { Engine.Frame(); seen.UnionWith(Object.FindObjectsOfType<TrailParticle>()); }
        Fixture.Run("wait 1");
        // FindObjectsOfType returns active objects only, so none of the particles is active any
        // more.
        Assert.Empty(Object.FindObjectsOfType<TrailParticle>());
        Fixture.Run("tap HUD/centreBtn", "wait 0.2");
        Assert.Empty(Object.FindObjectsOfType<TrailParticle>()); // cooling down
        // Once the cooldown has run out, the new special's drops must all come from those seen
        // before, which shows they were taken from the pool.
        Fixture.Run("wait 8", "tap HUD/centreBtn", "wait 0.2");
        drops = Object.FindObjectsOfType<TrailParticle>();
        Assert.NotEmpty(drops);
        Assert.Subset(seen, new HashSet<TrailParticle>(drops));
        Assert.Equal(2, Program.Find("me").GetComponent<Motor>().specialsPlayed);

        Round(Fixture.Car("Traveller"), true);
        Fixture.Run("tap HUD/centreBtn", "wait 1.5");
        var burst = Object.FindObjectsOfType<GameObject>().Where(g => g.name.StartsWith("TravellerTrail")).ToList();
        Assert.InRange(burst.Count, 2 * 59, 2 * 62); // one a frame at each exhaust for a second
        Fixture.Run("wait 2");
        Assert.All(burst, g => Assert.False(g.activeSelf)); // pooled two seconds after the burst

        Round(Fixture.Car("Undertaker"), true);
        Fixture.Run("tap HUD/centreBtn");
        Assert.True(Program.Find("me").GetComponentInChildren<GhostSpecial>().particles.isPlaying);
        Fixture.NoExceptions();
    }

    // The game scene with the given car, on the start screen or 10 s into a single-player round (a special is ready).
    static void Round(string car, bool play)
    {
        // CurrentCar is written before Start so the scene starts with that car; CompletedTutorial
        // is set once the scene is up.
        Fixture.Fresh();
        PlayerPrefs.SetString("CurrentCar", car);
        Fixture.Start();
        SaveData.CompletedTutorial = true;
        if (play) Fixture.Run("tap StartScreen/singlePlayerBtn", "wait 9");
    }

    /// <summary>
    /// This reads the first export file only; tiles past MAX_PER_FILE go to LevelData1.json.
    /// </summary>
    static string Exported() => AVFile.ReadAllText("Assets/Resources/JSON/LevelData.json");

    /// <summary>
    /// Joins the name, the start flag and the four road codes, then each ground, building and prop
    /// piece's name, location, rotation and scale, all separated by "|". Vectors use their default
    /// one-decimal text, so comparisons hold only to that precision.
    /// </summary>
    static string Describe(TileData t) =>
        string.Join("|", new object[] { t.TileName, t.isStartTile, t.northRoads, t.eastRoads, t.southRoads, t.westRoads }
            .Concat(t.groundInfo.Select(g => g.name + g.location + g.rotation + g.scale))
            .Concat(t.buildingInfo.Select(g => g.name + g.location + g.rotation + g.scale))
            .Concat(t.propInfo.Select(g => g.name + g.location + g.rotation + g.scale)));
}
