/*
 * Builds every scene of the example in code, as a list of name and build method that
 * Engine.SetBuildList takes and Engine.Load runs by index, so a scene's build index is its
 * position in BuildList. Each build method makes GameObjects through Obj, adds the game's
 * components and fills their inspector fields: public ones by plain assignment, the rest by name
 * through Set and Children, which find the fields by reflection. Objects made with active false
 * are left out of the host's printout and passed over when Load wakes the scene. Creation order
 * matters, because the Engine keeps objects in that order and wakes and starts their components in
 * it.
 */
using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds the scenes of the build list in code, as their scene files would: objects, names, tags,
/// active states, components and inspector fields. Art is left out; a Text stands where a script
/// sets text.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// Position sets the build index: GameInit 0, Splash 1, AllScenes 2, GamePlay 3. The host loads
    /// index 0 first, and a scene load by name looks up the name half of these pairs.
    /// </summary>
    public static readonly (string name, Action build)[] BuildList =
    {
        ("GameInit", GameInit), ("Splash", Splash), ("AllScenes", AllScenes), ("GamePlay", GamePlay)
    };

    /// <summary>
    /// Suffixes of LevelLockManager's ten OnStarsLevel fields, one per level button; entry i names
    /// level i + 1, so index 2 gives OnStarsLevelThree.
    /// </summary>
    static readonly string[] LevelNames = { "One", "Two", "Three", "Four", "Five", "Six", "Seven", "Eight", "Nine", "Ten" };

    /// <summary>
    /// With parent null the object is a root: Load destroys roots that are not kept when the scene
    /// changes, and the host prints each active root at the top of its tree.
    /// </summary>
    static GameObject Obj(string name, GameObject parent = null, bool active = true)
    {
        var go = new GameObject(name);
        go.transform.parent = parent?.transform;
        go.SetActive(active);
        return go;
    }

    /// <summary>
    /// The component goes on a new child object of that name, not on parent itself:
    /// Add&lt;Text&gt;("Cash", shop) makes a Cash object under Shop.
    /// </summary>
    static T Add<T>(string name, GameObject parent) where T : Component
    {
        return Obj(name, parent).AddComponent<T>();
    }

    /// <summary>
    /// Sets an inspector field, public or serialized private, by name.
    /// </summary>
    static void Set(object target, string field, object value)
    {
        // GetField sees public fields and this type's own private ones, but not private fields
        // declared on a base class; a name it does not find gives null, and the scene build then
        // stops with an exception.
        target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(target, value);
    }

    /// <summary>
    /// Gives each named GameObject field a child object of that name.
    /// </summary>
    static void Children(Component owner, params string[] fields)
    {
        foreach (var field in fields)
        {
            // The new object takes the field's name, so the host's printout shows each one under
            // its field name, for example pauseMenu under GameManager.
            Set(owner, field, Obj(field, owner.gameObject));
        }
    }

    static void GameInit()
    {
        var init = Obj("GameInit").AddComponent<GameSceneInit>();
        Set(init, "slider", Add<Slider>("Slider", init.gameObject));
        Set(init, "OpenTime", 1f);
    }

    static void Splash()
    {
        Obj("Splash").AddComponent<SplashManager>();
    }

    static void AllScenes()
    {
        var menu = Obj("Menu");
        var social = menu.AddComponent<SocailManager>();
        menu.AddComponent<FirstOpenGameUI>();
        social.StartMenuScene = Obj("StartMenuScene", menu);
        // Of the sound pair only SoundOffBtn starts visible.
        social.SoundOnBtn = Obj("SoundOnBtn", social.StartMenuScene, false);
        social.SoundOffBtn = Obj("SoundOffBtn", social.StartMenuScene);
        social.ShopScene = Obj("ShopScene", menu);
        social.levelSelectionScene = Obj("levelSelectionScene", menu);
        // The loading panel starts hidden, so the LoadingManager built under it further down is
        // not woken with the rest of the scene.
        social.loadingScene = Obj("loadingScene", menu, false);

        var shop = Obj("Shop", social.ShopScene);
        var selection = shop.AddComponent<SelectionManager>();
        var trucks = shop.AddComponent<vehicleLockManager>();
        // Both shop managers hold the same panel objects that SocailManager holds, so a SetActive
        // from any of them acts on one shared panel.
        selection.ShopScene = social.ShopScene;
        selection.levelSelectionScene = social.levelSelectionScene;
        selection.vehicles = new GameObject[3];
        selection.descriptions = new GameObject[3];
        trucks.plyerCash = Add<Text>("Cash", shop);
        trucks.outOfCash = Obj("OutOfCash", shop, false);
        trucks.truckHolder = Obj("TruckHolder", shop);
        // Trucks 1 to 4 sit under TruckHolder with only Truck1 active. Each truck's Buy, Play and
        // Price children go into vehicleLockManager fields carrying the truck number, as buyBTN3
        // for n = 3. Only n up to 3 fill the three-slot vehicles and descriptions arrays, so
        // Truck4 is known to vehicleLockManager alone.
        for (int n = 1; n <= 4; n++)
        {
            var truck = Obj("Truck" + n, trucks.truckHolder, n == 1);
            Set(trucks, "buyBTN" + n, Obj("Buy" + n, truck));
            Set(trucks, "playBTN" + n, Obj("Play" + n, truck));
            Set(trucks, "priceBTN" + n, Obj("Price" + n, truck));
            if (n <= 3)
            {
                selection.vehicles[n - 1] = truck;
                selection.descriptions[n - 1] = Obj("Description" + n, shop, n == 1);
            }
        }

        var levels = Obj("LevelSelection", social.levelSelectionScene).AddComponent<LevelLockManager>();
        levels.loadingScene = social.loadingScene;
        levels.levelSelectionScene = social.levelSelectionScene;
        levels.StartMenuScene = social.StartMenuScene;
        levels.buttons = new GameObject[9];
        // Ten buttons, Level1 to Level10, each with a Label showing its number. From i = 1 on, a
        // button gets a Lock child and goes into buttons at i - 1, so the nine slots hold Level2
        // to Level10 and Level1 has no Lock. Each button's three hidden stars go into the field
        // named by LevelNames[i].
        for (int i = 0; i < 10; i++)
        {
            var button = Obj("Level" + (i + 1), levels.gameObject);
            button.AddComponent<Button>();
            Add<Text>("Label", button).text = "" + (i + 1);
            if (i > 0)
            {
                Obj("Lock", button);
                levels.buttons[i - 1] = button;
            }
            var stars = new GameObject[3];
            for (int s = 0; s < 3; s++)
            {
                stars[s] = Obj("Star" + (s + 1), button, false);
            }
            Set(levels, "OnStarsLevel" + LevelNames[i], stars);
        }

        var loading = Obj("Loading", social.loadingScene).AddComponent<LoadingManager>();
        // Spelled as the GamePlay entry of BuildList.
        loading.LevelName = "GamePlay";
        loading.loadingText = Add<Text>("LoadingText", loading.gameObject);
        loading.loadingSlider = Add<Slider>("LoadingSlider", loading.gameObject);

        // Music is a root of its own rather than a child of Menu; of its two buttons MusicOffBtn
        // starts shown and MusicOnBtn hidden.
        loading.Music = Obj("Music");
        loading.Music.AddComponent<MusicManager>();
        var musicButtons = loading.Music.AddComponent<MusciContrller>();
        musicButtons.MusicOnBtn = Add<Button>("MusicOnBtn", loading.Music);
        musicButtons.MusicOffBtn = Add<Button>("MusicOffBtn", loading.Music);
        musicButtons.MusicOnBtn.gameObject.SetActive(false);

        Kac(ShopUIManager.ScenesTag.meun).mLevelLockManager = levels;
    }

    static ShopUIManager Kac(ShopUIManager.ScenesTag tag)
    {
        // Named KAC because the Android activity stub sends the payment callback CallBackKAC to
        // the object it finds by that name.
        var kac = Obj("KAC").AddComponent<ShopUIManager>();
        kac.S_Tag = tag;
        Children(kac, "KAC0", "KAC1", "KAC2", "bg");
        kac.icon = new[] { Obj("icon", kac.gameObject) };
        return kac;
    }

    static void GamePlay()
    {
        // Built first, so that its Start shows the chosen truck before the level items look for
        // the object tagged Player.
        var truckSwitch = Obj("TruckSwitchManager").AddComponent<TruckSwitchManager>();
        Children(truckSwitch, "btn6x", "btn4x", "CarCam", "streeing", "btns", "tlit");

        var game = Obj("GameManager").AddComponent<GameManager>();
        // The AudioSource sits on the GameManager object itself; bgMusic is an empty clip.
        game.mAudioSource = game.gameObject.AddComponent<AudioSource>();
        game.bgMusic = new AudioClip();
        Children(game, "pauseMenu", "levelFailedMenu", "levelCompleteMenu", "timesUp", "objectiveMenu", "SettingManu",
            "MusicOffBtn", "MusicOnBtn", "SoundOnBtn", "SoundOffBtn", "backgroundMusic", "Low", "Medium", "High");
        // Of the fourteen children only the settings panel starts hidden.
        game.SettingManu.SetActive(false);
        foreach (var quality in new[] { game.Low, game.Medium, game.High })
        {
            quality.AddComponent<Image>();
        }
        game.objText = Add<Text>("objText", game.objectiveMenu);
        game.cashEarn = Add<Text>("cashEarn", game.levelCompleteMenu);
        game.onStars = new GameObject[3];
        for (int s = 0; s < 3; s++)
        {
            game.onStars[s] = Obj("Star" + (s + 1), game.levelCompleteMenu);
        }

        var studio = Obj("CymeVoStudio").AddComponent<CymeVoStudio>();
        // Index i holds level i + 1: ten objectives, and ten times of 120 seconds each.
        studio.levelObjectives = new string[10];
        studio.levelTimes = new float[10];
        for (int i = 0; i < 10; i++)
        {
            studio.levelObjectives[i] = "Level " + (i + 1) + ": deliver the load before time runs out";
            studio.levelTimes[i] = 120;
        }
        game.mCymeVo = studio;

        var clock = Obj("TimeManager").AddComponent<TimeManager>();
        clock.mCymeVo = studio;
        clock.mGameManager = game;
        clock.timeText = Add<Text>("timeText", clock.gameObject);
        // TimeManager and GameManager hold each other, and both hold the same CymeVoStudio.
        game.mTimeManager = clock;

        var positions = Obj("PlayerPositionManager").AddComponent<PlayerPositionManager>();
        positions.mGameManager = game;
        game.mPlayerPosManager = positions;
        positions.blockOut = Obj("blockOut", positions.gameObject);
        positions.playerPositions = new GameObject[10];
        positions.levelItems = new GameObject[10];
        for (int i = 0; i < 10; i++)
        {
            // Start points stand 100 apart along x at z 50, so StartPoint3 is at (300, 0, 50).
            positions.playerPositions[i] = Obj("StartPoint" + i, positions.gameObject);
            positions.playerPositions[i].transform.position = new Vector3(100 * i, 0, 50);
            // Level item objects are roots, not children of the manager; index 3 is named
            // MidleTrigger and the others LevelItems plus their index, so there is no LevelItems3.
            positions.levelItems[i] = Obj(i == 3 ? "MidleTrigger" : "LevelItems" + i);
        }
        positions.playerHolder = Obj("playerHolder");
        // Three player trucks, p1, p3 and p4, all hidden at first and tagged Player. Each carries
        // its Rigidbody, collision detector and LoadingPoint on itself, plus a Body child with the
        // suspension, whose Wheel is a child of the truck, not of Body. Set then fills the
        // TruckSwitchManager field of the same name.
        foreach (var name in new[] { "p1", "p3", "p4" })
        {
            var truck = Obj(name, positions.playerHolder, false);
            truck.tag = "Player";
            truck.AddComponent<Rigidbody>();
            var detector = truck.AddComponent<PlayerCollisionDetector>();
            detector.mGameManager = game;
            detector.loadingPoint = truck.AddComponent<LoadingPoint>();
            Add<CymeVoeSuspension>("Body", truck).wheel = Obj("Wheel", truck);
            Set(truckSwitch, name, truck);
        }

        var items = positions.levelItems;
        // The managers sit on level items 0, 1 and 2, and their children are made under those
        // items; item 3 gets its manager below, and items 4 to 9 stay empty.
        Children(items[0].AddComponent<LevelVideoManager>(),
            "Video1", "Video2", "Video3", "RccCarCamera", "RCCUi", "UICanvas", "GeneralCanvas", "trafficSpawner");
        Children(items[1].AddComponent<levelHelicopterVideoManager>(),
            "Video1", "Video2", "Video3", "RccCarCamera", "HelicopterJoyStick", "GeneralCanvas", "RCCUi", "UICanvas");
        Children(items[2].AddComponent<MidleVideoStartManager>(),
            "GoTowardsPatient", "CarryPatient", "RccCarCamera", "Accident", "previousDestination", "nextDestination", "trafficSpwaner");
        // The clips stand beside the trigger, which hides itself when the player enters.
        var midle = items[3].AddComponent<MidleVideoManager>();
        midle.StartingVideo = Obj("StartingVideo");
        midle.MidleVideo = Obj("MidleVideo");

        // The game scene's KAC, joined to this GameManager as the menu's one is to
        // LevelLockManager.
        Kac(ShopUIManager.ScenesTag.game).mGameManager = game;
        var award = Obj("HbUiManager").AddComponent<HbUiManager>();
        award.Award2 = Obj("Award2", award.gameObject, false);
        Obj("StartPlayAd").AddComponent<StartPlayAd>();
        // Tag strings are used exactly as spelled here, Pedestrain and FemalePedestrain included.
        Obj("Water").tag = "Water";
        Obj("Pedestrian").tag = "Pedestrain";
        Obj("FemalePedestrian").tag = "FemalePedestrain";

        // The cast below relies on the RectTransform in the type list being the object's
        // transform; the map is 200 by 120.
        var map = new GameObject("MiniMap", typeof(RectTransform), typeof(Image), typeof(InnerMap), typeof(MouseDrag));
        ((RectTransform)map.transform).sizeDelta = new Vector2(200, 120);
        // Both map parts are made as roots, then moved under MiniMap.
        new GameObject("MapArrow", typeof(RectTransform), typeof(MapArrow)).transform.parent = map.transform;
        new GameObject("MarkerGroup", typeof(RectTransform), typeof(MarkerGroup)).transform.parent = map.transform;
    }
}
