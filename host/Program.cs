// The start: builds a scene from the game's classes and runs frames, driven by typed commands.
using System;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;
using Object = UnityEngine.Object;

public static class Program
{
    public static int Main(string[] args)
    {
        CultureInfo.DefaultThreadCurrentCulture = CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        Engine.Reset();
        string scene = args.Length > 0 ? args[0] : "game";
        if (scene == "testsuite") OtherScenes.BuildTestSuite();
        else if (scene == "exporter") OtherScenes.BuildExporter();
        else SceneBuilder.BuildGame();
        Engine.Frame();
        string line;
        while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
        {
            try { Execute(line); }
            catch (FormatException e) { Console.WriteLine("error: " + e.Message); }
            catch (ArgumentException e) { Console.WriteLine("error: " + e.Message); }
        }
        Execute("quit");
        return 0;
    }

    /// <summary>Runs one typed command (see DESIGN.md, "The start").</summary>
    public static void Execute(string commandLine)
    {
        string[] words = commandLine.Trim().Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return;
        string arg = words.Length > 1 ? words[1].Trim() : string.Empty;
        switch (words[0])
        {
            case "tap": Tap(arg); break;
            case "hold": Item(arg, item => item.Press()); break;
            case "release": Item(arg, item => item.Release()); break;
            case "scroll":
                string path = arg.Substring(0, Math.Max(arg.LastIndexOf(' '), 0));
                tk2dUIScrollableArea area = Find(path)?.GetComponent<tk2dUIScrollableArea>();
                if (area == null) { Error(path); break; }
                float value = float.Parse(arg.Substring(path.Length + 1), CultureInfo.InvariantCulture);
                Frame(() => area.Value = value);
                break;
            case "key":
                Input.keysDown.Add((KeyCode)Enum.Parse(typeof(KeyCode), arg, true));
                Engine.Frame();
                break;
            case "wait": Engine.Run(float.Parse(arg, CultureInfo.InvariantCulture)); break;
            case "pause":
            case "resume":
                Engine.Broadcast("OnApplicationPause", words[0] == "pause");
                Engine.Broadcast("OnApplicationFocus", words[0] == "resume");
                break;
            case "screen": Console.Write(Screen()); break;
            case "quit": PlayerPrefs.Save(); break; // Unity writes the prefs when the application quits
            case "call": Call(arg); break;
            default: Console.WriteLine("error: unknown command: " + commandLine); break;
        }
    }

    /// <summary>The live active object whose "/"-separated path from the root ends with path.</summary>
    public static GameObject Find(string path)
    {
        return Object.FindObjectsOfType<GameObject>().FirstOrDefault(go => { string p = Path(go); return p == path || p.EndsWith("/" + path); });
    }

    public static string Path(GameObject go)
    {
        return go.transform.parent == null ? go.name : Path(go.transform.parent.gameObject) + "/" + go.name;
    }

    // `call Type.Method`: a caller outside the menus (e.g. MenuManager.ShowLobby) calls a public method without
    // arguments on the live behaviour of that type in the next frame, as a message is: what it throws is logged.
    static void Call(string arg)
    {
        int dot = arg.LastIndexOf('.');
        var b = dot < 0 ? null : Object.FindObjectsOfType<MonoBehaviour>().FirstOrDefault(x => x.GetType().Name == arg.Substring(0, dot));
        var m = b?.GetType().GetMethod(arg.Substring(dot + 1), Type.EmptyTypes);
        if (m == null) { Console.WriteLine("error: nothing to call: " + arg); return; }
        Engine.Later(() => m.Invoke(b, null));
        Engine.Frame();
    }

    static void Error(string path)
    {
        Console.WriteLine("error: nothing at " + path);
    }

    // Press/Release for hold and release: one frame, the item's events raised in the frame's input step.
    static void Item(string path, Action<tk2dUIItem> act)
    {
        GameObject go = Find(path);
        if (go == null || go.GetComponent<tk2dUIItem>() == null) { Error(path); return; }
        Frame(() => act(go.GetComponent<tk2dUIItem>()));
    }

    static void Frame(Action input)
    {
        Engine.BeforeFrame += input;
        Engine.Frame();
        Engine.BeforeFrame -= input;
    }

    // A tk2d button is pressed in one frame and released and clicked in the next; an IMGUI button returns true
    // in the next pass; anything else is touched for one frame at its screen position through the camera
    // whose ray there hits it (the next frame, without the touch, ends it).
    static void Tap(string path)
    {
        GameObject go = Find(path);
        if (go != null && BoxPanel(go.transform)?.activeSelf == false) { Error(path); return; } // a closed box's buttons are hidden with its panel
        tk2dUIItem item = go != null ? go.GetComponent<tk2dUIItem>() : null;
        if (item != null)
        {
            Frame(() => item.Press());
            Frame(() => { item.Release(); item.Click(); });
            return;
        }
        if (GUI.Items.Contains("button: " + path))
        {
            GUI.Tap(path);
            Engine.Frame();
            Engine.Frame();
            return;
        }
        BoxCollider box = go != null ? go.GetComponent<BoxCollider>() : null;
        Vector3 at = box != null ? box.transform.TransformPoint(box.center) : go != null ? go.transform.position : Vector3.zero;
        foreach (Camera cam in go != null ? Object.FindObjectsOfType<Camera>() : new Camera[0])
        {
            Vector3 point = cam.WorldToScreenPoint(at);
            RaycastHit hit;
            if (point.z > 0 && Physics.Raycast(cam.ScreenPointToRay(point), out hit, 1000)
                && (Below(hit.collider.transform, go.transform) || Below(go.transform, hit.collider.transform)))
            {
                Input.touchList.Add(new Touch { position = point });
                Engine.Frame();
                Engine.Frame();
                return;
            }
        }
        Error(path);
    }

    // Active, and not squashed flat by a scale of 0 on the way up (the start screen's closed options panel).
    static bool Shown(GameObject go)
    {
        if (!go.activeInHierarchy) return false;
        for (Transform t = go.transform; t != null; t = t.parent)
        {
            if (t.localScale.y == 0) return false;
        }
        return true;
    }

    // The panel of the box whose text or button c is (its own line prints them while it is open), or null.
    static GameObject BoxPanel(Component c)
    {
        Transform up = c.transform.parent;
        return up == null ? null : up.GetComponent<AVMsgBox>()?.panel ?? up.GetComponent<AVTextInputBox>()?.PanelParent;
    }

    static bool Below(Transform t, Transform ancestor)
    {
        for (; t != null; t = t.parent)
        {
            if (t == ancestor) return true;
        }
        return false;
    }

    /// <summary>What the player sees: menus, texts, boxes, IMGUI, and the world (tiles, cars, flag).</summary>
    public static string Screen()
    {
        var s = new StringBuilder();
        foreach (Menu menu in Object.FindObjectsOfType<Menu>()) s.AppendLine("menu: " + menu.name);
        foreach (tk2dTextMesh text in Object.FindObjectsOfType<tk2dTextMesh>().Where(t => Shown(t.gameObject) && !string.IsNullOrEmpty(t.text) && BoxPanel(t) is null))
        {
            s.AppendLine(Path(text.gameObject) + ": " + text.text.Replace("\n", "\\n"));
        }
        s.AppendLine("buttons: " + string.Join(", ", Object.FindObjectsOfType<tk2dUIItem>().Where(i => Shown(i.gameObject) && BoxPanel(i) is null)
            .Select(i => i.name + (i.GetComponent<tk2dBaseSprite>() != null && i.GetComponent<tk2dBaseSprite>().color.a < 1 ? " (disabled)" : "") + (i.GetComponent<AVtk2dToggleButton>()?.isSelected == true ? " (selected)" : ""))));
        foreach (AVMsgBox box in Object.FindObjectsOfType<AVMsgBox>()) Box(s, box, box.panel, box.titleText, box.messageText);
        foreach (AVTextInputBox box in Object.FindObjectsOfType<AVTextInputBox>()) Box(s, box, box.PanelParent, box.MainTextLabel, box.InputTextLabel);
        foreach (string item in GUI.Items) s.AppendLine(item);
        foreach (SettingsScreen set in Object.FindObjectsOfType<SettingsScreen>())
            s.AppendLine("volume " + AudioListener.volume + ", shadows " + set.gameLight.shadows + ", frame rate " + Application.targetFrameRate);
        foreach (AVAdRenderer ad in Object.FindObjectsOfType<AVAdRenderer>())
            s.AppendLine("house ad " + ad.name + ": " + (ad.renderer.enabled ? ad.renderer.material.mainTexture?.name : "none"));
        GameController gc = Object.FindObjectOfType(typeof(GameController)) as GameController;
        if (gc == null) return s.ToString();
        s.AppendLine("tiles: " + gc.tiles.Count);
        bool lobbyScores = NetworkManager.Instance != null && NetworkManager.Instance.IsPlayingMultiplayer() && PhotonNetwork.room != null; // as LevelInfo: rounds without a room keep scores on the cars
        Motor[] cars = Object.FindObjectsOfType<Motor>().Where(m => m.gameObject.layer != GameLayers.CHARACTER_SELECT_LAYER).ToArray();
        LobbyInfo[] infos = Object.FindObjectsOfType<LobbyInfo>();
        foreach (Motor car in cars)
        {
            LobbyInfo info = infos.FirstOrDefault(l => l.playerID == car.GetMyID());
            s.AppendLine("car " + car.name + ": position " + V(car.transform.position) + " heading " + car.transform.eulerAngles.y.ToString("0")
                + " score " + (lobbyScores && info != null ? info.score : car.score) + (car.name != car.prefabName ? " (" + car.prefabName + ")" : ""));
        }
        LevelInfo level = LevelInfo.Instance;
        if (level != null && level.currentEscaperID != -1)
        {
            Motor holder = cars.FirstOrDefault(m => m.GetMyID() == level.currentEscaperID);
            s.AppendLine("flag: held by " + (holder != null ? holder.name : "player " + level.currentEscaperID));
        }
        else s.AppendLine("flag: at " + V(level != null ? level.flagLocation : gc.flag.transform.position));
        return s.ToString();
    }

    // An open box: its texts and the names of its shown buttons.
    static void Box(StringBuilder s, MonoBehaviour box, GameObject panel, params tk2dTextMesh[] texts)
    {
        if (!panel.activeInHierarchy) return;
        s.AppendLine("box " + box.name + ": " + string.Join(" | ", texts.Select(t => t.text))
            + " [" + string.Join(", ", box.GetComponentsInChildren<tk2dUIItem>().Select(i => i.name)) + "]");
    }

    static string V(Vector3 v)
    {
        return string.Format(CultureInfo.InvariantCulture, "({0:0.0}, {1:0.0}, {2:0.0})", v.x, v.y, v.z);
    }
}
