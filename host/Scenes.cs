/*
 * Builds the six scenes in code, in build order, as the scene files would have set the Inspector
 * fields that the scripts read. Art and sounds are blank named placeholders.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Register lists each scene name with the method that builds it. The builders create objects with
/// Obj and Add and fill the script fields that the game reads.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// Garage arrays use this order, so index 0 to 3 line up with BusRate and with Bus0 to Bus3 in
    /// gameplay.
    /// </summary>
    static readonly string[] BusNames = { "CityBus", "SchoolBus", "Coach", "DoubleDecker" };
    /// <summary>
    /// Ten fares per destination, the same count as the ten levels built in GamePlayScene.
    /// </summary>
    static readonly int[] FirstFares = { 20, 30, 40, 60, 70, 80, 110, 120, 130, 140 };
    static readonly int[] SecondFares = { 150, 160, 220, 230, 240, 250, 260, 270, 280, 290 };
    static readonly int[] ThirdFares = { 300, 310, 320, 430, 440, 450, 460, 470, 480, 490 };

    public static void Register()
    {
        // List order is build order, so a scene's position here is its build index.
        Engine.scenes = new List<KeyValuePair<string, System.Action>>
        {
            new KeyValuePair<string, System.Action>("MainMenu", MainMenuScene),
            new KeyValuePair<string, System.Action>("BusSelection", BusSelectionScene),
            new KeyValuePair<string, System.Action>("LevelSelection", LevelSelectionScene),
            new KeyValuePair<string, System.Action>("ModeSelection", ModeSelectionScene),
            new KeyValuePair<string, System.Action>("Loading", LoadingScene),
            new KeyValuePair<string, System.Action>("GamePlay", GamePlayScene)
        };
    }

    /// <summary>
    /// Parenting happens before activation. A false flag makes an object that starts hidden, which
    /// Snapshot reports as "hidden".
    /// </summary>
    static GameObject Obj(string name, Transform parent = null, bool active = true)
    {
        GameObject go = new GameObject(name);
        go.transform.SetParent(parent);
        go.SetActive(active);
        return go;
    }

    /// <summary>
    /// Each call makes a new object, so every component gets its own named object.
    /// </summary>
    static T Add<T>(string name, Transform parent = null, bool active = true) where T : Component, new()
    {
        return Obj(name, parent, active).AddComponent<T>();
    }

    static Text Label(string name, Transform parent, string text = "")
    {
        Text label = Add<Text>(name, parent);
        label.text = text;
        return label;
    }

    /// <summary>
    /// Art and sounds are only named objects. Format prints that name, which is how they show up in
    /// command output.
    /// </summary>
    static T Asset<T>(string name) where T : Object, new()
    {
        return new T { name = name };
    }

    /// <summary>
    /// The index fills the format, so "SteerPressed{0}" with 3 gives SteerPressed0 to
    /// SteerPressed2.
    /// </summary>
    static Sprite[] Sprites(string format, int count)
    {
        Sprite[] sprites = new Sprite[count];
        for (int i = 0; i < count; i++)
        {
            sprites[i] = Asset<Sprite>(string.Format(format, i));
        }
        return sprites;
    }

    /// <summary>
    /// Children are returned in the order of the names, which is the order that index-based arrays
    /// rely on.
    /// </summary>
    static GameObject[] Children(Transform parent, bool active, params string[] names)
    {
        GameObject[] children = new GameObject[names.Length];
        for (int i = 0; i < names.Length; i++)
        {
            children[i] = Obj(names[i], parent, active);
        }
        return children;
    }

    /// <summary>
    /// The camera carries the music source, already playing. It is returned so GamePlayScene can
    /// give it to SoundModel as CameraSource.
    /// </summary>
    static AudioSource MainCamera()
    {
        GameObject cam = Obj("MainCamera");
        cam.tag = "MainCamera";
        cam.AddComponent<Camera>();
        AudioSource music = cam.AddComponent<AudioSource>();
        music.clip = Asset<AudioClip>("Music");
        music.Play();
        return music;
    }

    static GameObject[] SteerButtons(Transform parent)
    {
        // The three steering choices come in this order: wheel, buttons, tilt. GamePlaySteers and
        // the three pressed sprites follow the same order.
        GameObject[] buttons = Children(parent, true, "SteeringButton", "ButtonsButton", "TiltButton");
        foreach (GameObject button in buttons)
        {
            button.AddComponent<Image>();
            // Each button's disabled sprite is named after it, such as "TiltButtonNormal".
            button.AddComponent<Button>().spriteState.disabledSprite = Asset<Sprite>(button.name + "Normal");
        }
        return buttons;
    }

    static void MainMenuScene()
    {
        MainCamera();
        Transform canvas = Obj("Canvas").transform;
        MainMenu menu = Add<MainMenu>("MainMenu");
        // Panel order is Main, Settings, Exit. The steering buttons and both sliders sit on
        // Settings at index 1.
        menu.panels = Children(canvas, true, "MainPanel", "SettingsPanel", "ExitPanel");
        menu.steeringControls = SteerButtons(menu.panels[1].transform);
        menu.pressedSprites = Sprites("SteerPressed{0}", 3);
        menu.ad = menu.gameObject.AddComponent<AudioSource>();
        menu.ac = Asset<AudioClip>("ButtonClick");
        menu.btn = Obj("RemoveAdsButton", menu.panels[0].transform);
        menu.musics = Add<Slider>("MusicSlider", menu.panels[1].transform);
        menu.sounds = Add<Slider>("SoundSlider", menu.panels[1].transform);
        menu.Package = "com.example.busdriver";

        MainAnim anim = Add<MainAnim>("MainAnim");
        // Five animators sit on the main panel in the order of these names, each disabled when
        // built.
        Animator[] animators = new Animator[5];
        string[] names = { "LogoAnim", "PlayAnim", "RateUsAnim", "SettingsAnim", "ExitAnim" };
        for (int i = 0; i < 5; i++)
        {
            animators[i] = Add<Animator>(names[i], menu.panels[0].transform);
            animators[i].enabled = false;
        }
        anim.Logo = animators[0];
        anim.Play = animators[1];
        anim.RateUs = animators[2];
        anim.Settings = animators[3];
        anim.Exit = animators[4];

        PlayRotation rotation = Add<PlayRotation>("PlayRotation", menu.panels[0].transform);
        rotation.outer = Obj("OuterRing", rotation.transform).transform;
        rotation.middle = Obj("MiddleRing", rotation.transform).transform;
        rotation.inner = Obj("InnerRing", rotation.transform).transform;

        Loading loading = Add<Loading>("Loading", canvas);
        // The loading script and its bar start off, with the fill at 0.
        loading.enabled = false;
        loading.bar = Add<Image>("LoadingBar", loading.transform);
        loading.bar.fillAmount = 0;
    }

    static void BusSelectionScene()
    {
        MainCamera();
        Transform canvas = Obj("Canvas").transform;
        BusSelec garage = Add<BusSelec>("BusSelec");
        // Prices by bus index. CityBus at index 0 costs 0.
        garage.BusRate = new int[] { 0, 1000, 2500, 4000 };
        garage.BusName = new GameObject[4];
        garage.Busses = new GameObject[4];
        for (int i = 0; i < 4; i++)
        {
            // Name labels go on the canvas. The models stay at the root.
            garage.BusName[i] = Obj(BusNames[i] + "Name", canvas);
            garage.Busses[i] = Obj(BusNames[i] + "Model");
        }
        garage.TextAvailable = Label("CashText", canvas);
        garage.TextRequired = Label("PriceText", canvas);
        garage.BuyBtn = Obj("BuyButton", canvas);
        garage.Required = Obj("PriceTag", canvas);
        garage.Locked = Obj("LockIcon", canvas);
        garage.RewardBtn = Obj("RewardButton", canvas);
        garage.LockedButton = Obj("LockedButton", canvas);
        garage.OwnedButton = Obj("SelectButton", canvas);
        // Both warning panels start hidden, so opening one prints "hidden -> shown".
        garage.LockedPanel = Obj("LockedPanel", canvas, false);
        garage.CashNotEnough = Obj("CashNotEnough", canvas, false);
        garage.ad = garage.gameObject.AddComponent<AudioSource>();
        garage.btnclick = Asset<AudioClip>("ButtonClick");
    }

    static void LevelSelectionScene()
    {
        MainCamera();
        Transform canvas = Obj("Canvas").transform;
        LevelSelection selection = Add<LevelSelection>("LevelSelection");
        selection.AllLevels = Obj("AllLevels", canvas);
        selection.Medals = new GameObject[10];
        for (int i = 0; i < 10; i++)
        {
            // For each level there is a button with a lock child and a separate medal group
            // holding four hidden star objects. Level 3, for example, gets Level3Button,
            // Level3Lock, Level3Medals and Level3Stars0 to Level3Stars3.
            Transform button = Add<Image>("Level" + i + "Button", selection.AllLevels.transform).transform;
            Obj("Level" + i + "Lock", button);
            selection.Medals[i] = Obj("Level" + i + "Medals", canvas);
            Children(selection.Medals[i].transform, false, "Level" + i + "Stars0", "Level" + i + "Stars1", "Level" + i + "Stars2", "Level" + i + "Stars3");
        }
        selection.pressedLevels = Sprites("LevelPressed{0}", 10);
        selection.LevelsimpleSprites = Sprites("Level{0}", 10);
        selection.LevelLocked = Obj("LevelLocked", canvas, false);
        selection.ad = selection.gameObject.AddComponent<AudioSource>();
        selection.btnclick = Asset<AudioClip>("ButtonClick");
    }

    static void ModeSelectionScene()
    {
        MainCamera();
        // Mode selection needs only its script and a click sound.
        ModeSelection mode = Add<ModeSelection>("ModeSelection");
        mode.ad = mode.gameObject.AddComponent<AudioSource>();
        mode.btnclick = Asset<AudioClip>("ButtonClick");
    }

    static void LoadingScene()
    {
        // The loading scene is built without a camera.
        Transform canvas = Obj("Canvas").transform;
        loadesign loader = Add<loadesign>("loadesign", canvas);
        loader.Image = Add<Image>("LoadingBar", canvas).gameObject;
        loader.loadingBus = Add<Slider>("LoadingBus", canvas);
    }

    static void GamePlayScene()
    {
        AudioSource cameraSource = MainCamera();
        cameraSource.gameObject.AddComponent<EVP.VehicleCameraController>();
        Light sun = Add<Light>("DirectionalLight");
        Transform canvas = Obj("Canvas").transform;

        // The model, view and controller each get their own child. All model parts share the Model
        // object, and all controllers share the Controller object.
        Game game = Add<Game>("Game");
        game.model = Add<Model>("Model", game.transform);
        game.view = Add<View>("View", game.transform);
        game.controller = Add<Controller>("Controller", game.transform);
        GameObject model = game.model.gameObject;
        GeneralModel general = game.model.general = model.AddComponent<GeneralModel>();
        UIModel ui = game.model.ui = model.AddComponent<UIModel>();
        LevelModel level = game.model.level = model.AddComponent<LevelModel>();
        SoundModel sounds = game.model.sounds = model.AddComponent<SoundModel>();
        HintModel hints = game.model.hints = model.AddComponent<HintModel>();
        GameObject controller = game.controller.gameObject;
        game.controller.general = controller.AddComponent<GeneralController>();
        game.controller.level = controller.AddComponent<LevelController>();
        game.controller.sound = controller.AddComponent<SoundController>();
        game.controller.camera = controller.AddComponent<CameraController>();
        game.controller.player = controller.AddComponent<PlayerController>();

        // UI: panels in GeneralModel's order, the HUD and what each panel shows
        general.panels = Children(canvas, false, "HudPanel", "PausePanel", "LevelCompletePanel", "LevelFailedPanel", "TimesUpPanel", "AllLevelsDonePanel", "ArrivedPanel", "ObjectivePanel");
        // Indexes into the panel order: 0 is the HUD, 1 pause, 2 level complete, 3 level failed, 4
        // times up and 7 objective.
        Transform hud = general.panels[0].transform;
        Transform pause = general.panels[1].transform;
        Transform complete = general.panels[2].transform;
        general.objText = Label("ObjectiveText", general.panels[7].transform);
        general.RateUsDialogue = Obj("RateUsDialogue", complete);
        general.steeringControls = SteerButtons(pause);
        general.pressedSprites = Sprites("SteerPressed{0}", 3);
        // Same order as SteerButtons: wheel, buttons, tilt.
        general.GamePlaySteers = new GameObject[] { Add<SteeringWheel>("SteeringWheel", hud).gameObject, Obj("SteerButtons", hud), Obj("TiltControl", hud) };
        general.DayLight = Asset<Material>("DaySkybox");
        general.Night = Asset<Material>("NightSkybox");
        // The parking bar starts hidden.
        general.Parking = Add<Slider>("ParkingBar", hud, false);
        general.firstDestinationFare = FirstFares;
        general.SecondDestinationFare = SecondFares;
        general.ThirdDestinationFare = ThirdFares;
        general.MoneyText = Label("MoneyText", hud);
        // Money is shown on the HUD and again on the pause panel, where the names end in 1. Each
        // collected image starts hidden and holds its gained label.
        general.MoneyCollected = Add<Image>("MoneyCollected", hud, false);
        general.MoneyGained = Label("MoneyGained", general.MoneyCollected.transform);
        general.MoneyText1 = Label("MoneyText1", pause);
        general.MoneyCollected1 = Add<Image>("MoneyCollected1", pause, false);
        general.MoneyGained1 = Label("MoneyGained1", general.MoneyCollected1.transform);
        general.Drive = Asset<Sprite>("Drive");
        general.Reverse = Asset<Sprite>("Reverse");
        general.DrivePressed = Asset<Sprite>("DrivePressed");
        general.ReversePressed = Asset<Sprite>("ReversePressed");
        general.DriveObj = Add<Image>("DriveButton", hud).gameObject;
        general.ReverseObj = Add<Image>("ReverseButton", hud).gameObject;
        general.minimap = Add<bl_MiniMap>("MiniMap", hud);
        // The reward video panel sits inside the times-up panel and starts hidden.
        general.RewardVideoPanel = Obj("RewardVideoPanel", general.panels[4].transform, false);
        general.DirectionalLight = sun;
        ui.musics = Add<Slider>("MusicSlider", pause);
        ui.sounds = Add<Slider>("SoundSlider", pause);
        hints.HintBox = Obj("HintBox", hud, false);
        hints.hintText = Label("HintText", hints.HintBox.transform);

        // The timer gets its own object and is also stored on GeneralModel.
        Timer timer = general.timer = Add<Timer>("Timer");
        timer.timerText = Label("TimerText", hud);
        timer.DialogueTimeText = Label("DialogueTimeText", complete);
        // Three medals on the HUD and three on the level complete panel.
        timer.Medals = Children(hud, true, "HudMedal0", "HudMedal1", "HudMedal2");
        timer.DialogueMedals = Children(complete, true, "DialogueMedal0", "DialogueMedal1", "DialogueMedal2");

        level.isLevelEndTime = true;
        // Every optional level step is switched on, with the time value set next to its flag.
        level.EndTime = 3;
        level.isActivationDeactivationDelay = true;
        level.ActivationDeactivationDelayTime = 1;
        level.isLevelCompleteExtraText = true;
        level.levelCompleteText = Label("LevelCompleteText", complete);
        level.CompletedText = "Every passenger reached the stop!";
        level.isLevelFailedExtraText = true;
        level.levelFailedText = Label("LevelFailedText", general.panels[3].transform);
        level.FailedText = "Game over: the bus crashed!";
        level.isGameOverDelay = true;
        level.GameOverDelay = 2;
        // The fade animator starts on a hidden object and is disabled.
        level.FadeInAndOut = Add<Animator>("Fade", canvas, false);
        level.FadeInAndOut.enabled = false;
        level.isFadeOutEffect = true;
        level.FadeInOutTime = 1;
        level.isDisplayBox = true;
        level.isBoxDelay = true;
        level.HintBoxDelayTime = 1;
        level.HintBoxDisplayTime = 3;
        // Each chained assignment turns on both the activation and the deactivation flag.
        level.is1stDestinationActivation = level.is1stDestinationDeactivation = true;
        level.is2ndDestinationActivation = level.is2ndDestinationDeactivation = true;
        level.isLevelEndActivation = level.isLevelEndDeactivation = true;

        // Sounds: the camera plays the music, five more sources play the rest
        sounds.CameraSource = cameraSource;
        // The five sources share one parent object named Sounds.
        Transform soundObject = Obj("Sounds").transform;
        sounds.PanelsSource = Add<AudioSource>("PanelsSource", soundObject);
        sounds.LevelsSource = Add<AudioSource>("LevelsSource", soundObject);
        sounds.ButtonSource = Add<AudioSource>("ButtonSource", soundObject);
        sounds.OtherSource1 = Add<AudioSource>("OtherSource1", soundObject);
        sounds.OtherSource2 = Add<AudioSource>("OtherSource2", soundObject);
        sounds.GamePlay = Asset<AudioClip>("GamePlayMusic");
        sounds.PauseMenu = Asset<AudioClip>("PauseMenuMusic");
        sounds.LevelComplete = Asset<AudioClip>("LevelCompleteSound");
        sounds.LevelFailed = Asset<AudioClip>("LevelFailedSound");
        sounds.ButtonClick = Asset<AudioClip>("ButtonClick");
        sounds.ObjectiveMenu = Asset<AudioClip>("ObjectiveMusic");
        sounds.OtherClip1 = Asset<AudioClip>("Ambience");
        sounds.OtherClip2 = Asset<AudioClip>("Horn");

        // Buses, each with its lights, car sounds and three camera points
        general.player_vehicles = new GameObject[4];
        // These arrays share the bus index, so entry i of each belongs to Bus i.
        sounds.CarsAudioSources = new GameObject[4];
        game.view.Camera = new GameObject[4];
        for (int i = 0; i < 4; i++)
        {
            string name = "Bus" + i;
            GameObject bus = general.player_vehicles[i] = Obj(name);
            // The Player tag and the Collider let a bare "enter" find a bus. All four buses start
            // active, so the first active one in the engine's list is used.
            bus.tag = "Player";
            bus.AddComponent<Collider>();
            bus.AddComponent<Rigidbody>();
            bus.AddComponent<EVP.VehicleController>();
            bus.AddComponent<EVP.VehicleAudio>();
            CarFeatures features = bus.AddComponent<CarFeatures>();
            features.HeadLights = Obj(name + "HeadLights", bus.transform);
            // The indicators start hidden, and each holds a front and a back light that are
            // disabled.
            features.LeftIndicator = Obj(name + "LeftIndicator", bus.transform, false);
            features.RightIndicator = Obj(name + "RightIndicator", bus.transform, false);
            foreach (GameObject indicator in new GameObject[] { features.LeftIndicator, features.RightIndicator })
            {
                Add<Light>(indicator.name + "Front", indicator.transform).enabled = false;
                Add<Light>(indicator.name + "Back", indicator.transform).enabled = false;
            }
            features.InnerLights = Obj(name + "InnerLights", bus.transform, false);
            features.BrakeLights = Obj(name + "BrakeLights", bus.transform, false);
            sounds.CarsAudioSources[i] = Obj(name + "Sounds", bus.transform);
            Add<AudioSource>(name + "Engine", sounds.CarsAudioSources[i].transform);
            Add<AudioSource>(name + "Skid", sounds.CarsAudioSources[i].transform);
            game.view.Camera[i] = Obj(name + "Cameras", bus.transform);
            // Camera points are in the order back, top, driver.
            Children(game.view.Camera[i].transform, true, name + "CameraBack", name + "CameraTop", name + "CameraDriver");
        }

        // Levels, each with a start point, three stops, its triggers, traffic, walker and objects
        Levels levels = game.view.level = Add<Levels>("Levels", game.view.transform);
        levels.AllLevels = new GameObject[10];
        levels.level_no = new Level_Design[10];
        general.objectives = new string[10];
        hints.hint1 = new string[10];
        hints.hint2 = new string[10];
        timer.TotalTime = new float[10];
        timer.Time1 = new float[10];
        timer.Time2 = new float[10];
        level.FirstDestinationActivation = new GameObject[10];
        level.FirstDestinationDeactivation = new GameObject[10];
        level.SecondDestinationActivation = new GameObject[10];
        level.SecondDestinationDeactivation = new GameObject[10];
        level.LevelEndActivation = new GameObject[10];
        level.LevelEndDeactivation = new GameObject[10];
        for (int i = 0; i < 10; i++)
        {
            string name = "Level" + i;
            Transform root = (levels.AllLevels[i] = Obj(name, levels.transform)).transform;
            Level_Design design = levels.level_no[i] = new Level_Design();
            design.starting_point = Obj(name + "Start", root);
            // Start points are 1000 apart on x, so Level3Start is at (3000, 0, 0).
            design.starting_point.transform.position = new Vector3(i * 1000, 0, 0);
            design.destination_point = new GameObject[3];
            for (int n = 0; n < 3; n++)
            {
                // Only Stop1 starts active. Stop2 and Stop3 start hidden. Each stop has a
                // collider, a LevelCompleteTrigger and a minimap item.
                GameObject stop = design.destination_point[n] = Obj(name + "Stop" + (n + 1), root, n == 0);
                stop.AddComponent<Collider>();
                stop.AddComponent<LevelCompleteTrigger>();
                stop.AddComponent<bl_MiniMapItem>();
                Transform spot = Obj(stop.name + "Spot", stop.transform).transform;
                // Spots sit 200 apart on z and turn 90 degrees per stop. For example,
                // Level2Stop3Spot is at (2000, 0, 600), turned 180.
                spot.position = new Vector3(i * 1000, 0, (n + 1) * 200);
                spot.rotation = Quaternion.Euler(0, 90 * n, 0);
                Add<bl_MiniMapItem>(stop.name + "Icon", stop.transform).enabled = false;
            }
            // Touch needs only an active object of the name, so "enter Level0Fail" works on these
            // even though they have no collider.
            Add<LevelFailTrigger>(name + "Fail", root);
            Add<DangerousArea>(name + "Danger", root);
            GameObject traffic = Obj(name + "Traffic", root);
            // This object is tagged traffic, but "enter ... traffic" uses the separate
            // trafficCollider, not this object.
            traffic.tag = "traffic";
            traffic.AddComponent<UnityEngine.AI.NavMeshAgent>();
            traffic.AddComponent<Rigidbody>();
            Add<StopTraffic>(name + "TrafficSensor", traffic.transform);
            Add<MoveForward>(name + "Walker", root).transform.rotation = Quaternion.Euler(0, 90, 0);
            // Each activation object starts hidden and each deactivation object starts shown, so
            // switching them prints as changes.
            level.FirstDestinationActivation[i] = Obj(name + "Blocker1", root, false);
            level.FirstDestinationDeactivation[i] = Obj(name + "Barrier1", root);
            level.SecondDestinationActivation[i] = Obj(name + "Blocker2", root, false);
            level.SecondDestinationDeactivation[i] = Obj(name + "Barrier2", root);
            level.LevelEndActivation[i] = Obj(name + "Celebration", root, false);
            level.LevelEndDeactivation[i] = Obj(name + "Passengers", root);

            // Limits grow by level. Level 0 gets 120, 80 and 40. Level 9 gets 300, 170 and 85.
            timer.TotalTime[i] = 120 + 20 * i;
            timer.Time1[i] = 80 + 10 * i;
            timer.Time2[i] = 40 + 5 * i;
            // The float is joined into the text with the invariant culture that Open set. Level
            // index 1, for example, reads "Level 2: ... within 140 seconds."
            general.objectives[i] = "Level " + (i + 1) + ": pick up passengers at 3 stops and park in each within " + timer.TotalTime[i] + " seconds.";
            hints.hint1[i] = "Level " + (i + 1) + ": the second stop is on the map, mind the blocked road.";
            hints.hint2[i] = "Level " + (i + 1) + ": one stop left, drive carefully.";
        }
    }
}
