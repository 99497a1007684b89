// The host's two small scenes: the SDK test menu and the level exporter.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using SimpleJSON;
using UnityEngine;

public static class OtherScenes
{
    /// <summary>An object with AVTestSuite; its screens make the managers they reach themselves.</summary>
    public static void BuildTestSuite()
    {
        // Nothing is set up between the calls, so activating the object is what lets AVTestSuite
        // wake, and its screens create whatever managers they reach.
        var suite = new GameObject("AVTestSuite");
        suite.SetActive(false);
        suite.AddComponent<AVTestSuite>();
        suite.SetActive(true);
    }

    /// <summary>A LevelExporter over TilePrefabs made from the shipped level data, with blank pieces.</summary>
    public static void BuildExporter()
    {
        var tiles = new List<TilePrefab>();
        // The exporter reads the same JSON/LevelData resource as the game scene, and each entry of
        // its "Tiles" array becomes one TilePrefab.
        JSONNode data = JSONNode.Parse((Resources.Load("JSON/LevelData") as TextAsset).text)["Tiles"];
        for (int i = 0; i < data.Count; i++)
        {
            JSONNode node = data[i];
            var tile = new GameObject(node["Name"]);
            // The tile object is never reactivated here; LevelExporter reaches it only through the
            // tiles list handed over below.
            tile.SetActive(false);
            TilePrefab prefab = tile.AddComponent<TilePrefab>();
            prefab.name = node["Name"];
            // bool.Parse and int.Parse throw FormatException on any value that does not parse, and
            // that stops the build part-way through.
            prefab.startTile = bool.Parse(node["StartTile"]);
            prefab.northRoads = int.Parse(node["NorthRoads"]);
            prefab.eastRoads = int.Parse(node["EastRoads"]);
            prefab.southRoads = int.Parse(node["SouthRoads"]);
            prefab.westRoads = int.Parse(node["WestRoads"]);
            AddPieces<GroundPiece>(tile, node["Ground"], (p, n) => p.name = n);
            AddPieces<BuildingPiece>(tile, node["Buildings"], (p, n) => p.name = n);
            AddPieces<PropPiece>(tile, node["Props"], (p, n) => p.name = n);
            tiles.Add(prefab);
        }
        var exporter = new GameObject("LevelExporter");
        // LevelExporter is added before ExportPrinter, and ExportPrinter relies on that order so
        // the export has already been written when it runs.
        exporter.AddComponent<LevelExporter>().tiles = tiles;
        exporter.AddComponent<ExportPrinter>();
    }

    /// <summary>
    /// Each entry becomes a child of the tile named after its "Name", placed by nine numeric
    /// fields: X/Y/Z for local position, RX/RY/RZ for Euler angles and SX/SY/SZ for scale. Then a T
    /// is attached and handed to setName.
    /// </summary>
    static void AddPieces<T>(GameObject tile, JSONNode pieces, Action<T, string> setName) where T : Component
    {
        for (int i = 0; i < pieces.Count; i++)
        {
            JSONNode p = pieces[i];
            var piece = new GameObject(p["Name"]);
            piece.transform.parent = tile.transform;
            // The invariant culture makes "1.5" read as 1.5 even under a locale that uses a comma
            // for decimals.
            piece.transform.localPosition = new Vector3(float.Parse(p["X"], CultureInfo.InvariantCulture), float.Parse(p["Y"], CultureInfo.InvariantCulture), float.Parse(p["Z"], CultureInfo.InvariantCulture));
            piece.transform.localEulerAngles = new Vector3(float.Parse(p["RX"], CultureInfo.InvariantCulture), float.Parse(p["RY"], CultureInfo.InvariantCulture), float.Parse(p["RZ"], CultureInfo.InvariantCulture));
            piece.transform.localScale = new Vector3(float.Parse(p["SX"], CultureInfo.InvariantCulture), float.Parse(p["SY"], CultureInfo.InvariantCulture), float.Parse(p["SZ"], CultureInfo.InvariantCulture));
            setName(piece.AddComponent<T>(), p["Name"]);
        }
    }

    /// <summary>Prints on stdout what LevelExporter (which starts before it) wrote through AVFile.</summary>
    class ExportPrinter : MonoBehaviour
    {
        void Start()
        {
            // This reads AVFile's private static m_FakeFileIO by reflection. If that field is
            // renamed or its type changes, GetField or the cast fails and Start throws. Only the
            // values are printed, one JSON text per line, without their keys.
            var files = (Dictionary<string, string>)typeof(AVFile).GetField("m_FakeFileIO", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            foreach (string json in files.Values) Console.WriteLine(json);
        }
    }
}
