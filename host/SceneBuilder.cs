// Builds the game scene in code from the game's classes (SCENE.md): managers, world, menus and the prefabs code loads by name.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using SimpleJSON;
using UnityEngine;

public static class SceneBuilder
{
    /// <summary>
    /// These flags cover instance fields of any visibility. Fields uses them with DeclaredOnly, and
    /// Car uses them to reach Wheel's private tyre field.
    /// </summary>
    const BindingFlags All = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
    /// <summary>
    /// BuildGame resets both lists. roots holds the parentless objects to activate at the end.
    /// prefabs holds those handed to Engine.MakePrefab, which never join roots.
    /// </summary>
    static List<GameObject> roots, prefabs;
    /// <summary>
    /// This is the single sprite collection used by every sprite and button. It must exist before
    /// the first Sprite or Button call.
    /// </summary>
    static tk2dSpriteCollectionData sheet;
    /// <summary>
    /// Font uses this as a cache keyed by field name, so every field with the same name shares one
    /// font.
    /// </summary>
    static Dictionary<string, tk2dFontData> fonts;
    /// <summary>
    /// Every Material built here uses this shader, so it is looked up before the first material is
    /// created.
    /// </summary>
    static Shader shader;

    public static void BuildGame()
    {
        roots = new List<GameObject>();
        prefabs = new List<GameObject>();
        fonts = new Dictionary<string, tk2dFontData>();
        // The sheet is made first because Fill, Button and Sprite all read it.
        sheet = Add<tk2dSpriteCollectionData>(Prefab("Sprites"));
        shader = Shader.Find("Unlit");

        // Managers first: Start runs in creation order, and SCENE.md §7.2 wants these before the menus. They sit
        // under the game's root, whose audio sources MyAudioManager mutes and unmutes.
        var game = Go("Game");
        var net = Add<NetworkManager>(Go("NetworkManager", game));
        Add<SupportLogger>(net.gameObject);
        var loader = Add<TileLoader>(Go("TileLoader", game));
        var gc = Add<GameController>(Go("GameController", game));
        var audio = Go("MyAudioManager", game);
        Add<AudioSource>(audio);
        var am = Add<MyAudioManager>(audio);
        // The clips are assigned before Fill, and Fill only touches fields that are still null, so
        // these two are kept.
        am.carBumps = new[] { Clip("carBump1"), Clip("carBump2") };
        am.gameRoot = game;
        Fill(am);
        Add<AudioEnabler>(Go("AudioEnabler", game));
        var fx = Add<FXManager>(Go("FXManager", game));
        var mmGo = Go("MenuManager", game); // its MenuManager is added after the settings toggles (UI below)
        var music = Add<AudioSource>(Go("music", mmGo));
        music.enabled = false;

        // World: camera rig, listener, light, flag, target disk, and the camera the car previews are seen with.
        var rig = Go("CameraHolder");
        // The camera sits at (0, 60, -60) tilted 45 degrees down, so its centre ray meets the
        // ground plane at the rig's origin: it drops 60 while moving 60 forward.
        var camGo = Go("GameCamera", rig, layer: 24);
        camGo.tag = "MainCamera";
        camGo.transform.localPosition = new Vector3(0, 60, -60);
        camGo.transform.localRotation = Quaternion.Euler(45, 0, 0);
        var cam = Add<Camera>(camGo);
        cam.orthographicSize = 25;
        var arrow = Add<CameraArrow>(camGo);
        // CameraArrow's collider lives on the camera object itself.
        arrow.collider = Add<BoxCollider>(camGo);
        arrow.viewCamera = cam;
        Fill(arrow);
        fx.gameCamera = cam;
        var listener = Go("AudioListener");
        Add<AudioListener>(listener);
        var light = Add<Light>(Go("GameLight"));
        var flag = Go("Flag", layer: 20);
        var flagTrigger = Add<SphereCollider>(flag);
        flagTrigger.isTrigger = true;
        flagTrigger.radius = 8; // wider than the tightest circle a car drives (wheel base 2.8 at 20 degrees: 7.7), so a car circling it takes it
        Add<BillboardPlane>(Go("Billboard", flag));
        var disk = Go("TargetDisk");
        Add<Billboarder>(Go("Billboard", disk));
        var charCam = Add<Camera>(Go("CharCamera"));
        charCam.orthographicSize = 3;
        Add<CameraOrthoTransparencySort>(charCam.gameObject);

        // Level pieces, named as the level data names them, and the edge pieces.
        var tile = Prefab("Tile");
        // The Tile prefab becomes the template that TileLoader instantiates per tile.
        Fill(Add<Tile>(tile));
        loader.tilePrefab = tile;
        var level = JSONNode.Parse(Resources.Load<TextAsset>("JSON/LevelData").text)["Tiles"];
        // There is one prefab per distinct piece name across all tiles, ordered by first
        // appearance in the level data.
        loader.groundPrefabs = Names(level, "Ground").Select(Ground).ToArray();
        loader.buildingPrefabs = Names(level, "Buildings").Select(Building).ToArray();
        loader.propPrefabs = Names(level, "Props").Select(Prop).ToArray();
        loader.allowRotation = true;
        // The second argument is the wall width Edge builds, so cliffs get 50 and cliff corners
        // get 20 against 100 for the others.
        gc.tunnelPrefab = Edge("tunnelPrefab", 100);
        gc.noTunnelPrefab = Edge("noTunnelPrefab", 100);
        gc.cliffPrefab = Edge("cliffPrefab", 50);
        gc.cliffCornerPrefab = Edge("cliffCornerPrefab", 20);
        foreach (var cliff in new[] { gc.cliffPrefab, gc.cliffCornerPrefab }) Add<RippleRotator>(Go("ripple", cliff)); // the sea below the cliffs
        gc.canalPrefab = Edge("canalPrefab", 100);
        Add<RippleRotator>(Go("ripple", gc.canalPrefab));
        gc.startPiecePrefab = Edge("startPrefab", 100);
        // There are four spawn points in the start piece's local space, at x ±4, height 1, and
        // depths 10 and 25.
        foreach (var (x, z) in new[] { (-4, 10), (4, 10), (-4, 25), (4, 25) })
            Add<SpawnPoint>(Go("SpawnPoint", gc.startPiecePrefab)).transform.localPosition = new Vector3(x, 1, z);

        // Prefabs loaded by name.
        var renderCam = Prefab("RenderCamera");
        Add<Camera>(renderCam);
        renderCam.transform.position = new Vector3(0, -1000, 0); // car previews are staged off the play area (flag and cars stay clear of them)
        var levelInfo = Prefab("LevelInfo");
        Add<LevelInfo>(levelInfo);
        Add<PhotonView>(levelInfo);
        // Registering under this name lets code that loads the prefab by name find this object.
        Resources.Register("LevelInfo", levelInfo);
        var lobbyInfo = Prefab("LobbyInfo");
        Add<LobbyInfo>(lobbyInfo).cameraPrefab = renderCam;
        Add<PhotonView>(lobbyInfo);
        Resources.Register("LobbyInfo", lobbyInfo);
        // The cars are built here so the car select screen and the hidden car panel further down
        // can reference them.
        var cars = Cars();
        // Traffic: VehicleManager instantiates its non-hostile prefabs by name (SCENE.md, Vehicle: boxCollider, centerOfGravity).
        var traffic = Prefab("trafficCar");
        traffic.layer = GameLayers.NON_HOSTILE_VEHICLE_LAYER;
        Add<Rigidbody>(traffic).useGravity = false;
        Add<PhotonView>(traffic);
        Add<AudioSource>(traffic);
        var trafficCar = Add<NonHostileVehicle>(traffic);
        trafficCar.boxCollider = Add<BoxCollider>(traffic);
        // The centre at 1.1 with a height of 2 makes the box span y 0.1 to 2.1 above the traffic
        // car's origin.
        trafficCar.boxCollider.center = new Vector3(0, 1.1f, 0);
        trafficCar.boxCollider.size = new Vector3(2.5f, 2, 5);
        trafficCar.centerOfGravity = Go("centerOfGravity", traffic);
        Resources.Register("trafficCar", traffic);
        Add<VehicleManager>(Go("VehicleManager")).nonHostilePrefabs = new[] { traffic };

        // UI: menus at 500 above the world, so their colliders never meet the cars.
        var ui = Go("UI");
        ui.transform.position = new Vector3(0, 500, 0);
        var background = Go("Background", ui);
        var ratio = Add<ScaleIfBelowScreenRatio>(background);
        ratio.minRatio = 0.5f;
        ratio.XScale = ratio.yScale = 1.2f;
        var topBar = Fill(Add<TopBar>(Go("TopBar", ui)));
        var bar = Go("coinBar", topBar.gameObject);
        Sprite<tk2dSlicedSprite>(bar, "coin-bar");
        var adjuster = Add<BarAdjuster>(bar);
        adjuster.targetLeft = Go("coinIcon", topBar.gameObject).transform;
        adjuster.targetLeft.localPosition = new Vector3(-2, 0, 0);
        adjuster.targetRight = topBar.coinTxt.transform;
        adjuster.textTransform = topBar.coinTxt.transform;
        var sparkle = Go("sparkle", adjuster.targetLeft.gameObject);
        Add<MeshRenderer>(sparkle);
        var anim = Add<tk2dSpriteAnimator>(sparkle);
        anim.Library = Add<tk2dSpriteAnimation>(Prefab("SparkleAnimation"));
        // The clip has 8 frames at 12 fps, so one sparkle lasts two thirds of a second.
        anim.Library.clips = new[] { new tk2dSpriteAnimationClip { name = "sparkle", frameCount = 8, fps = 12 } };
        anim.playAutomatically = true;
        Add<Sparkle>(sparkle).sparkle = anim;
        // HouseAd is an inactive child of UI and stays hidden until something activates it; its
        // close button deactivates it again.
        var houseAd = Go("HouseAd", ui, false);
        Add<MeshRenderer>(houseAd).material = new Material(shader);
        Add<AVAdRenderer>(houseAd).slotName = "Interstitial";
        ((tk2dUIItem)Button(houseAd, "closeBtn", typeof(tk2dUIItem))).OnClick += () => houseAd.SetActive(false); // a full-screen ad's close button

        // The settings toggles start before MenuManager (a script order): a toggle flips itself before the click
        // handlers SettingsScreen.MyStart adds read its state.
        var settings = Fill(Menu<SettingsScreen>(ui, true, true));
        var mm = Add<MenuManager>(mmGo);
        mm.audioSources = new[] { music };
        // The two flags of Menu are showBackground and showTopBar; the start screen shows the top
        // bar without the background, and the HUD shows neither.
        var start = Menu<StartScreen>(ui, false, true);
        var hud = Menu<HUD>(ui, false, false);
        var carSelect = Menu<CharacterSelectScreen>(ui, true, true);
        var preGame = Menu<PreGameLobby>(ui, true, false);
        var endMP = Menu<EndMultiPlayerScreen>(ui, true, true);
        var gameOver = Go("mainGameOver", ui); // holds the end screen, which the hatch and gift panels hide while they are open
        // Reparenting puts the multiplayer end screen under mainGameOver, so hiding that holder
        // hides the end screen.
        endMP.transform.parent = gameOver.transform;
        var endSP = Menu<EndSinglePlayerScreen>(ui, true, true);
        var lobby = Menu<LobbyScreen>(ui, true, true);
        var roomCreate = Menu<RoomCreationScreen>(ui, true, true);
        var hatch = Add<HatchCharacterPanel>(Go("HatchCharacterPanel", ui, false));
        var hidden = Add<HiddenCarUnlockPanel>(Go("HiddenCarUnlockPanel", ui, false));
        var tutorial = Add<TutorialPopup>(Go("TutorialPopup", ui));
        Fill(Add<AVTextInputBox>(Go("AVTextInputBox", ui)));
        Fill(Add<AVMsgBox>(Go("AVMsgBox", ui)));

        net.gameController = gc;
        net.hud = hud;
        gc.cameraHolder = rig.transform;
        gc.flag = flag;
        gc.targetDisk = disk;
        gc.hud = hud;
        gc.audioListener = listener;
        gc.charSelectScreeen = carSelect;
        mm.startScreen = start;
        mm.lobbyScreen = lobby;
        mm.hud = hud;
        mm.endMultiplayerScreen = endMP;
        mm.preGameLobby = preGame;
        mm.characterSelectScreen = carSelect;
        mm.roomCreateScreen = roomCreate;
        mm.endSinglePlayerScreen = endSP;
        mm.settingsScreen = settings;
        mm.gameController = gc;
        mm.hiddenCars = hidden;
        mm.background = background;
        mm.topBar = topBar.gameObject;
        mm.houseAd = houseAd;
        tutorial.hud = hud;
        // The tutorial is filled after its hud is wired. Fill skips fields that are already set,
        // so no placeholder replaces the HUD.
        Fill(tutorial);

        start.gameController = gc;
        Fill(start);
        // The four buttons exist only after Fill(start) above. Moving them under optionsPanel
        // makes them hide and show with that panel.
        foreach (var b in new Component[] { start.settingsBtn, start.achBtn, start.lbBtn, start.gamesBtn }) b.transform.parent = start.optionsPanel.transform;
        // The skin gets an empty box style and exactly one custom style, so code that indexes
        // customStyles[0] finds something there.
        Add<ShowStatusWhenConnecting>(Go("connectingStatus", start.gameObject)).Skin = new GUISkin { box = new GUIStyle(), customStyles = new[] { new GUIStyle() } };

        hud.gameController = gc;
        hud.cameraArrow = arrow;
        hud.gameCamera = cam;
        Fill(hud);
        var tracker = Add<SpriteTracker>(Go("flagTracker", hud.gameObject));
        tracker.target = hud.flagHolder.transform;
        tracker.child = Go("icon", tracker.gameObject);

        settings.gameLight = light;
        Fill(settings);

        // Car select: the category strip (one button per pack, 2.5 apart) and the car list prefab.
        carSelect.vehiclePrefabs = cars;
        carSelect.gameLight = light;
        carSelect.charCamera = charCam;
        carSelect.hatchPanel = hatch;
        carSelect.buttonScroll = Scroll(carSelect.gameObject, "buttonScroll");
        var packs = (Motor.Pack[])Enum.GetValues(typeof(Motor.Pack));
        // Each pack gets a CategoryButton placed 2.5 apart along x. With four packs they sit at 0,
        // 2.5, 5 and 7.5, and the content length set below is 2.5 × 3 = 7.5, the position of the
        // last button.
        carSelect.categoryBtns = packs.Select((p, i) =>
        {
            var b = Fill(Add<CategoryButton>(Go(p.ToString(), carSelect.buttonScroll.contentContainer)));
            b.pack = p;
            b.transform.localPosition = new Vector3(2.5f * i, 0, 0);
            return b;
        }).ToArray();
        carSelect.buttonScroll.ContentLength = 2.5f * (packs.Length - 1);
        var list = Prefab("CarScrollList");
        var carList = Add<CarScrollList>(list);
        carList.scrollArea = Scroll(list, "scrollArea");
        carList.carHolder = carList.scrollArea.contentContainer;
        carSelect.carScrollListPrefab = list;
        carSelect.commonTextPrefab = TextPrefab("commonText");
        carSelect.rareTextPrefab = TextPrefab("rareText");
        carSelect.exoticTextPrefab = TextPrefab("exoticText");
        carSelect.epicTextPrefab = TextPrefab("epicText");
        // rarityTxt is skipped, so it stays null instead of getting a placeholder text.
        Fill(carSelect, "rarityTxt");
        carSelect.buyTxt.transform.parent = carSelect.buyBtn.transform; // the price shows on the buy button
        carSelect.scrollHolder.transform.localPosition = new Vector3(0, -20, 0);
        charCam.transform.position = new Vector3(0, 480, -10);

        Fill(preGame);

        // The three bars are named slideInBar1 to slideInBar3, created in that order under the end
        // screen.
        endMP.slideInBars = Enumerable.Range(1, 3).Select(i => Go("slideInBar" + i, endMP.gameObject)).ToArray();
        endMP.cameraPrefab = renderCam;
        endMP.characterPanel = hatch;
        endMP.giftPanel = Add<GiftPanel>(Go("GiftPanel", ui, false)); // beside the end screen's holder, which it hides while it is open
        var giftBox = Add<GiftBox>(Go("giftBox", endMP.giftPanel.gameObject));
        // The coin prefab gets a Rigidbody after GiftBox is added, so it is a physics body when it
        // is instantiated.
        giftBox.coinPrefab = Prefab("Coin");
        Add<Rigidbody>(giftBox.coinPrefab);
        Fill(giftBox);
        endMP.giftPanel.giftBox = giftBox;
        endMP.giftPanel.background = background;
        endMP.giftPanel.mainGameOver = gameOver;
        Fill(endMP.giftPanel);
        // houseAd and loadingPanel are skipped here, so Fill leaves them null.
        Fill(endMP, "houseAd", "loadingPanel");

        endSP.cameraPrefab = renderCam;
        Fill(endSP);

        var room = Prefab("RoomInfoPanel");
        Fill(Add<RoomInfoPanel>(room));
        lobby.roomPrefab = room;
        // The lobby's room list scrolls vertically, while the other scroll areas built here use
        // the default X axis.
        lobby.scrollArea = Scroll(lobby.gameObject, "scrollArea", false);
        lobby.roomHolder = lobby.scrollArea.contentContainer.transform;
        Fill(lobby);
        Fill(roomCreate);

        hatch.charScreen = carSelect;
        hatch.parentHasBackGround = true;
        hatch.mainGameOver = gameOver;
        Fill(hatch, "previousMonster", "eggHolder", "carHolder", "houseAd");
        // Rarity titles and "try again" are art the code toggles; here they read as the label they show.
        foreach (var (title, text) in new[] { (carSelect.commonTitle, "Common"), (carSelect.rareTitle, "Rare"), (carSelect.exoticTitle, "Exotic"),
            (carSelect.epicTitle, "Epic"), (carSelect.hiddenTitle, "Hidden"), (carSelect.IAPOnlyTitle, "Store only"), (hatch.commonTxt, "Common"),
            (hatch.rareTxt, "Rare"), (hatch.exoticTxt, "Exotic"), (hatch.epicTxt, "Epic"), (hatch.tryAgainTxt, "Try again") })
            Fill(Add<tk2dTextMesh>(title)).text = text;
        endMP.characterBtn.gameObject.SetActive(false); // MyUpdate shows it once coins reach 100, "N To go" until then
        hidden.characterSelectScreen = carSelect;
        hidden.carCamera = charCam;
        // First throws if no car has HIDDEN rarity; Cars always ends with secretCar, which does.
        var secret = cars.First(c => c.rarity == Motor.Rarity.HIDDEN);
        hidden.hiddenCars = new[] { new HiddenCarUnlockPanel.HiddenCar
        {
            // This needs at least one hatchable car. Only the in-app purchase loop in Cars makes
            // them, for indices whose remainder modulo 5 is not 4. The vehicle-win requirement
            // uses cars[0], the default car.
            prefab = secret, requiredCars = new[] { cars.First(c => c.hatchable) }, requiredWins = 1,
            requiredVehicleWin = cars[0], requiredVehicleWinCount = 1
        } };
        Fill(hidden);

        // Every toggle belongs to one group; groups sit on an always active object.
        var groups = Go("ToggleGroups");
        foreach (var g in new[] {
            new[] { settings.musicBtn }, new[] { settings.notifBtn }, new[] { settings.batteryBtn },
            new[] { settings.europe, settings.usa, settings.asia, settings.japan, settings.australia },
            new[] { roomCreate.publicBtn, roomCreate.privateBtn }, new[] { roomCreate.smallBtn, roomCreate.largeBtn },
            new[] { roomCreate.time60Btn, roomCreate.time90Btn, roomCreate.time120Btn },
            new[] { roomCreate.score25Btn, roomCreate.score50Btn, roomCreate.score100Btn },
            new[] { roomCreate.players2Btn, roomCreate.players3Btn, roomCreate.players4Btn } })
            Add<AVtk2dToggleButtonGroup>(groups).buttons = g;

        // Prefab roots are turned into assets before anything is activated. Because they were
        // never added to roots, they stay inactive.
        foreach (var p in prefabs) Engine.MakePrefab(p);
        // The roots are activated in the order they were created, so the Game managers come before
        // the world and the UI.
        foreach (var r in roots) r.SetActive(true);
    }

    // A new object: a child of parent, or an inactive root that is activated at the end when active (SCENE.md §0 rule 2).
    static GameObject Go(string name, GameObject parent = null, bool active = true, int layer = 0)
    {
        var go = new GameObject(name);
        go.layer = layer;
        // A parentless object starts inactive, so nothing on it wakes while the scene is still
        // being wired. Only roots marked active are switched on at the end.
        if (parent == null)
        {
            go.SetActive(false);
            if (active) roots.Add(go);
            return go;
        }
        // Resetting the local transform puts the child at its parent's origin with no rotation and
        // unit scale, whatever the parent's world transform is.
        go.transform.parent = parent.transform;
        go.transform.localPosition = Vector3.zero;
        go.transform.localRotation = Quaternion.identity;
        go.transform.localScale = Vector3.one;
        if (!active) go.SetActive(false);
        return go;
    }

    // A prefab root; it becomes an asset once the scene is built.
    static GameObject Prefab(string name)
    {
        // Passing active false keeps a prefab root out of roots, so it is never activated here.
        var go = Go(name, null, false);
        prefabs.Add(go);
        return go;
    }

    // AddComponent, then what Unity's deserializer gives: no null serialized string, array or list (SCENE.md §0 rule 1).
    static T Add<T>(GameObject go) where T : Component
    {
        var c = go.AddComponent<T>();
        // Only serialized fields that are still null are replaced. A string becomes "", a string[]
        // becomes a new string[0], and a List<int> becomes an empty list. Object references stay
        // null for Fill or the caller to set.
        foreach (var f in Fields(typeof(T)).Where(f => f.GetValue(c) == null))
            if (f.FieldType == typeof(string)) f.SetValue(c, "");
            else if (f.FieldType.IsArray) f.SetValue(c, Array.CreateInstance(f.FieldType.GetElementType(), 0));
            else if (f.FieldType.IsGenericType && f.FieldType.GetGenericTypeDefinition() == typeof(List<>)) f.SetValue(c, Activator.CreateInstance(f.FieldType));
        return c;
    }

    /// <summary>
    /// This looks up the generic Add overload with one type parameter and one GameObject argument,
    /// closes it over t and invokes it. A type known only at runtime therefore gets the same field
    /// defaults.
    /// </summary>
    static Component Add(GameObject go, Type t) =>
        (Component)typeof(SceneBuilder).GetMethod("Add", 1, BindingFlags.Static | BindingFlags.NonPublic, null, new[] { typeof(GameObject) }, null)
            .MakeGenericMethod(t).Invoke(null, new object[] { go });

    static IEnumerable<FieldInfo> Fields(Type type)
    {
        // The walk goes up the base chain only while the type belongs to the game's assembly (the
        // one holding MenuManager), so it stops at the first engine base type. It yields public or
        // [SerializeField] fields, minus [NonSerialized] ones and delegates.
        for (var t = type; t.Assembly == typeof(MenuManager).Assembly; t = t.BaseType)
            foreach (var f in t.GetFields(All | BindingFlags.DeclaredOnly))
                if ((f.IsPublic || f.IsDefined(typeof(SerializeField))) && !f.IsDefined(typeof(NonSerializedAttribute)) && !typeof(Delegate).IsAssignableFrom(f.FieldType))
                    yield return f;
    }

    // Every still empty UI field of owner gets a child named after the field, holding what the field's type needs.
    static T Fill<T>(T owner, params string[] skip) where T : Component
    {
        // Strings, arrays and lists were already made non-null by Add, so only null references,
        // minus the skipped names, are considered here.
        foreach (var f in Fields(owner.GetType()).Where(f => f.GetValue(owner) == null && !skip.Contains(f.Name)))
        {
            var t = f.FieldType;
            // Each handled type gets a child named after the field; clips and fonts are not
            // children, and Font shares one per name. Text meshes, renderers, animators, particle
            // systems and lobby slots are filled recursively by their runtime type. Any other type
            // yields null and stays unset.
            object v = t == typeof(GameObject) ? Go(f.Name, owner.gameObject)
                : t == typeof(Transform) ? Go(f.Name, owner.gameObject).transform
                : t == typeof(AudioClip) ? Clip(f.Name)
                : t == typeof(tk2dFontData) ? Font(f.Name)
                : t == typeof(tk2dUIItem) || t == typeof(AVtk2dSlicedSpriteButton) || t == typeof(AVtk2dToggleButton) ? Button(owner.gameObject, f.Name, t)
                : t == typeof(tk2dSprite) || t == typeof(tk2dSlicedSprite) ? Sprite(Go(f.Name, owner.gameObject), t, f.Name)
                : t == typeof(tk2dTextMesh) || t == typeof(MeshRenderer) || t == typeof(Animator) || t == typeof(ParticleSystem) || t == typeof(LobbySlot)
                    ? Fill(Add(Go(f.Name, owner.gameObject), t))
                : null;
            if (v != null) f.SetValue(owner, v);
        }
        return owner;
    }

    // A tk2d button: the sprite, item and collider its [RequireComponent]s name, the AV button script, and a click sound.
    static Component Button(GameObject parent, string name, Type t)
    {
        var go = Go(name, parent);
        if (t == typeof(AVtk2dSlicedSpriteButton)) Sprite(go, typeof(tk2dSlicedSprite), name);
        if (t == typeof(AVtk2dToggleButton)) Sprite(go, typeof(tk2dSprite), name);
        var item = Add<tk2dUIItem>(go);
        Add<BoxCollider>(go);
        // The name is lowercased before the check, so "closeBtn" and "BackButton" give a negative
        // click sound, while "buyBtn" gives a positive one.
        Add<ButtonClickSound>(go).positive = !new[] { "back", "close", "nobutton", "unready" }.Any(name.ToLower().Contains);
        // A plain tk2dUIItem field gets just the item. The other button types add their own script
        // on top of it.
        if (t == typeof(tk2dUIItem)) return item;
        var b = Add(go, t);
        // The pressed and selected states look up sprites named after the button plus a suffix, so
        // "buyBtn" uses "buyBtn-pressed".
        if (b is AVtk2dSlicedSpriteButton s) s.PressedID = sheet.GetSpriteIdByName(name + "-pressed");
        if (b is AVtk2dToggleButton tb) tb.SelectedID = sheet.GetSpriteIdByName(name + "-on");
        return b;
    }

    static Component Sprite(GameObject go, Type t, string name)
    {
        // The sprite component is added through the reflective Add, so it gets the usual defaults,
        // then its collection and its sprite by name.
        var s = (tk2dBaseSprite)Add(go, t);
        s.Collection = sheet;
        s.SetSprite(name);
        return s;
    }

    static T Sprite<T>(GameObject go, string name) where T : tk2dBaseSprite => (T)Sprite(go, typeof(T), name);

    static tk2dUIScrollableArea Scroll(GameObject parent, string name, bool horizontal = true)
    {
        var area = Add<tk2dUIScrollableArea>(Go(name, parent));
        area.scrollAxes = horizontal ? tk2dUIScrollableArea.Axes.XAxis : tk2dUIScrollableArea.Axes.YAxis;
        // The scrolled items go under a "content" child, and callers put their items there.
        area.contentContainer = Go("content", area.gameObject);
        return area;
    }

    static AudioClip Clip(string name) => new AudioClip { name = name };

    /// <summary>
    /// Two fields both named "font", even on different owners, share the same font prefab.
    /// </summary>
    static tk2dFontData Font(string name)
    {
        if (!fonts.ContainsKey(name)) fonts[name] = Add<tk2dFontData>(Prefab(name));
        return fonts[name];
    }

    static T Menu<T>(GameObject ui, bool background, bool topBar) where T : Menu
    {
        // Each menu's object is named after its type, for example "HUD" or "LobbyScreen".
        var m = Add<T>(Go(typeof(T).Name, ui));
        m.showBackground = background;
        m.showTopBar = topBar;
        return m;
    }

    static GameObject TextPrefab(string name)
    {
        var go = Prefab(name);
        Add<tk2dTextMesh>(go);
        return go;
    }

    /// <summary>
    /// Names come from every tile's list in order. Distinct keeps the first occurrence of each, so
    /// the prefab order follows the level data.
    /// </summary>
    static IEnumerable<string> Names(JSONNode tiles, string list)
    {
        var names = new List<string>();
        for (int i = 0; i < tiles.Count; i++)
            for (int j = 0; j < tiles[i][list].Count; j++)
                names.Add(tiles[i][list][j]["Name"]);
        return names.Distinct();
    }

    // Ground: road pieces carry the road collider (layer 22) cars test for; water pieces have ripples.
    static GroundPiece Ground(string name)
    {
        var go = Prefab(name);
        var g = Add<GroundPiece>(go);
        g.name = name;
        // The match is case-sensitive, so "RoadStraight" is a road and "road" is not. A name such
        // as "CanalBridge" gets both the road layer and a ripple.
        var road = new[] { "Road", "Corner", "Junction", "Cross", "Bridge" }.Any(name.Contains);
        var box = Add<BoxCollider>(Go("ground", go, layer: road ? GameLayers.ROAD_LAYER : 0));
        // The 400 × 1 × 400 box centred 0.5 down has its top face exactly at the piece's y 0.
        box.center = new Vector3(0, -0.5f, 0);
        box.size = new Vector3(400, 1, 400);
        if (name.Contains("Canal") || name.Contains("Water")) Add<RippleRotator>(Go("ripple", go));
        return g;
    }

    // An edge piece faces into its tile (local +z); a wall just outside on the building layer keeps AI cars in.
    static GameObject Edge(string name, float width)
    {
        var go = Prefab(name);
        var wall = Add<BoxCollider>(Go("wall", go, layer: GameLayers.BUILDING_LAYER));
        // The wall spans local z from -20 to 0 and y from 0 to 10, just behind the face the piece
        // turns to its tile.
        wall.center = new Vector3(0, 5, -10);
        wall.size = new Vector3(width, 10, 20);
        return go;
    }

    static BuildingPiece Building(string name)
    {
        var b = Add<BuildingPiece>(Prefab(name));
        b.name = name;
        b.boxColliderHolder = Go("boxColliderHolder", b.gameObject, layer: GameLayers.BUILDING_LAYER);
        b.boxCollider = Add<BoxCollider>(b.boxColliderHolder);
        // The 40 × 20 × 40 box, centred at 10, stands on the ground from y 0 to 20.
        b.boxCollider.center = new Vector3(0, 10, 0);
        b.boxCollider.size = new Vector3(40, 20, 40);
        // Rubble starts inactive.
        b.rubble = Go("rubble", b.gameObject, false);
        return b;
    }

    // A prop's collider sits on its own object with the PropPiece (SCENE.md F17); Reset picks the layer.
    static PropPiece Prop(string name)
    {
        var go = Prefab(name);
        go.layer = GameLayers.COLLIDABLE_PROP_LAYER;
        var p = Add<PropPiece>(go);
        p.name = name;
        p.collidable = p.destructable = true;
        p.boxCollider = Add<BoxCollider>(go);
        p.boxCollider.center = new Vector3(0, 2, 0);
        // The 2 × 4 × 2 box centred at 2 spans y 0 to 4 on the prop's own object.
        p.boxCollider.size = new Vector3(2, 4, 2);
        return p;
    }

    // The cars of CharacterSelectScreen.vehiclePrefabs: the free default car, one purchasable car per in-app
    // purchase (the last one the coin doubler), hatchable ones of every rarity spread over the packs, and a hidden car.
    static Motor[] Cars()
    {
        var cars = new List<Motor> { Car("defaultCar", Motor.Rarity.COMMON, Motor.Pack.STANDARD, false, false) };
        var iaps = AVAppConstants.InAppPurchases;
        // The enum values come from the index. For i = 7 the car gets rarity value 3, pack value 7
        // and is hatchable; for i = 4 it gets rarity value 0, pack value 4, and is purchase-only
        // instead of hatchable.
        for (int i = 0; i < iaps.Length; i++)
        {
            var name = iaps[i].Name;
            // A name ending in "dollardollar" overrides the index rule: the car is EPIC, in
            // DOUBLE_COIN, and purchase-only.
            cars.Add(name.EndsWith("dollardollar") ? Car(name, Motor.Rarity.EPIC, Motor.Pack.DOUBLE_COIN, false, true)
                : Car(name, (Motor.Rarity)(i % 4), (Motor.Pack)(i % 8), i % 5 != 4, i % 5 == 4));
        }
        cars.Add(Car("secretCar", Motor.Rarity.HIDDEN, Motor.Pack.SPECIAL, false, false));
        return cars.ToArray();
    }

    static Motor Car(string name, Motor.Rarity rarity, Motor.Pack pack, bool hatchable, bool purchaseOnly)
    {
        var go = Prefab(name);
        go.layer = 14;
        var rb = Add<Rigidbody>(go);
        rb.useGravity = false;
        var m = Add<Motor>(go);
        var np = Add<NetworkPlayer>(go);
        Add<PhotonView>(go);
        Add<AudioSource>(go);
        m.boxCollider = Add<BoxCollider>(go);
        m.boxCollider.center = new Vector3(0, 0.75f, 0);
        m.boxCollider.size = new Vector3(2, 1.5f, 4);
        // The Motor is disabled on the prefab.
        m.enabled = false;
        m.prefabName = m.characterName = name;
        m.purchaseReferenceName = name;
        m.rarity = rarity;
        m.pack = pack;
        m.hatchable = hatchable;
        m.purchaseOnly = purchaseOnly;
        // maxSpeed and enginePower are read as AddComponent left them, and the casts truncate, so
        // 45.7 would show as 45.
        m.characterSelectLines = new[] { "Top speed " + (int)m.maxSpeed, "Power " + (int)m.enginePower };
        m.material = new Material(shader) { name = name };
        m.lockedMaterial = new Material(shader) { name = "locked " + name };
        var body = Add<MeshRenderer>(Go("body", go));
        body.material = m.material;
        m.renderers = new[] { body };
        m.centerOfMass = Go("centerOfMass", go).transform;
        m.engineSound = Clip("engine");
        m.networkPlayer = np;
        np.motor = m;
        // The front wheels sit at z 1.4 and the rear wheels at -1.4, with x at ±0.9 and height
        // 0.5. Each WheelCollider is disabled, and the private tyre field is set by reflection.
        m.wheels = new[] { ("wheelFL", -0.9f, 1.4f), ("wheelFR", 0.9f, 1.4f), ("wheelRL", -0.9f, -1.4f), ("wheelRR", 0.9f, -1.4f) }.Select(w =>
        {
            var wgo = Go(w.Item1, go);
            wgo.transform.localPosition = new Vector3(w.Item2, 0.5f, w.Item3);
            Add<WheelCollider>(wgo).enabled = false;
            var wheel = Add<Wheel>(wgo);
            typeof(Wheel).GetField("tyre", All).SetValue(wheel, Go("tyre", wgo).transform);
            return wheel;
        }).ToArray();
        // The first two wheels are FL and FR, and child 0 of each is its tyre, the only child made
        // under the wheel.
        np.turningWheels = m.wheels.Take(2).Select(w => w.transform.GetChild(0)).ToArray();
        // The special object is always created and stays empty when the name matches none of the
        // suffixes below.
        var special = Go("special", go);
        if (name.EndsWith("undertaker") || name.EndsWith("goon")) Add<GhostSpecial>(special).particles = Add<ParticleSystem>(special);
        if (name.EndsWith("steamer") || name.EndsWith("stagecoach")) Add<TrainSpecial>(special).particles = Add<ParticleSystem>(special);
        if (name.EndsWith("mrwhippy"))
        {
            // Each matching car makes its own TrailParticle prefab, which both emitters share.
            var drop = Prefab("TrailParticle");
            Add<TrailParticle>(drop);
            Add<IceCreamSpecial>(special).trails = new[] { -0.8f, 0.8f }.Select(x =>
            {
                var e = Add<TrailEmitter>(Go("trail", special));
                // The two emitters sit 0.8 to either side, 0.2 up and 2 behind the car's origin.
                e.transform.localPosition = new Vector3(x, 0.2f, -2);
                e.particlePrefab = drop.GetComponent<TrailParticle>();
                return e;
            }).ToArray();
        }
        if (name.EndsWith("traveller"))
        {
            var t = Add<TravellerSpecial>(special);
            t.particlePrefab = Prefab("TravellerTrail");
            t.emmisionPoints = new[] { Go("exhaustL", special), Go("exhaustR", special) };
        }
        if (name.EndsWith("doubledecker") || name.EndsWith("schoolbus"))
        {
            var bar = Add<RollBar>(go);
            // Wheels 2 and 3 are the rear pair, RL and RR, in the order listed above.
            bar.WheelL = m.wheels[2].GetComponent<WheelCollider>();
            bar.WheelR = m.wheels[3].GetComponent<WheelCollider>();
            bar.rBody = rb;
        }
        Resources.Register(name, go);
        return m;
    }
}
