/*
 * Registers with Host a builder for each scene name, and each builder makes that scene's objects
 * through a few small helpers. Components are added and their fields and event listeners are set
 * by hand, in place of values a scene file would hold. Program calls Register before loading
 * StartMenu. Sprites are cached by name in Art, so the same name returns one shared Sprite across
 * both scenes. Prefabs for foods, orders, splats and sauce balls come from Host.MakePrefab and are
 * stored in the generators' and ControlInput's arrays.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

// Builds the two scenes that the game loads by name, with the field values a scene would hold.
// Art and sound are blank placeholders with telling names.
public static class Scenes
{
    /// <summary>
    /// Lives for the whole run, so each level button and the win/lose menu asking for "star_empty"
    /// get the same Sprite object.
    /// </summary>
    static readonly Dictionary<string, Sprite> sprites = new Dictionary<string, Sprite>();
    /// <summary>
    /// Index order matches SauceManager's constants, KETCHUP 0 to RELISH 3, and sauceColors uses
    /// the same order, so index 1 is mustard with a yellow colour.
    /// </summary>
    static readonly string[] sauceNames = { "Ketchup", "Mustard", "Mayo", "Relish" };
    static readonly Color[] sauceColors = { new Color(0.8f, 0.1f, 0.1f), new Color(0.95f, 0.8f, 0.1f), new Color(1f, 0.97f, 0.85f), new Color(0.3f, 0.6f, 0.1f) };
    /// <summary>
    /// The index here is the food type, used for order cards, food prefabs and Food.type alike.
    /// </summary>
    static readonly string[] foodNames = { "Burger", "Fries", "Hotdog", "Sandwich", "FriedChicken" };

    /// <summary>
    /// Used both for the marker object under the belts and as every food prefab's start position.
    /// </summary>
    public static readonly Vector3 FoodWaitingArea = new Vector3(0, -10, 3);

    public static void Register()
    {
        // These names must match the names passed to LoadScene elsewhere, such as "StartMenu" in
        // Program.
        Host.RegisterScene("StartMenu", BuildStartMenu);
        Host.RegisterScene("GameNonVR", BuildGame);
    }

    // ---- placeholders and small builders ----

    static Sprite Art(string name)
    {
        // The first request for a name creates and stores a blank sprite with that name, and later
        // requests return that same instance.
        if (!sprites.TryGetValue(name, out var sprite)) sprites[name] = sprite = new Sprite { name = name };
        return sprite;
    }

    /// <summary>
    /// Unlike sprites, each call makes a new material and square texture. Walls use size 64 and
    /// foods 32, and "_MainTex" is the standard main texture property.
    /// </summary>
    static Material Paper(string name, int size)
    {
        var material = new Material { name = name };
        material.SetTexture("_MainTex", new Texture2D(size, size) { name = name });
        return material;
    }

    static GameObject Obj(string name, GameObject parent, Vector3 local)
    {
        var g = new GameObject(name);
        // With no parent the object stays at the root, so the local position is its world
        // position.
        if (parent != null) g.transform.SetParent(parent.transform);
        g.transform.localPosition = local;
        return g;
    }

    static SpriteRenderer Picture(string name, GameObject parent, Vector3 local, string sprite, bool enabled = true)
    {
        var r = Obj(name, parent, local).AddComponent<SpriteRenderer>();
        r.sprite = Art(sprite);
        // Passing false gives hidden marks, such as the order board checks and the "complete"
        // tags, which start invisible.
        r.enabled = enabled;
        return r;
    }

    static Text Label(string name, GameObject parent, Vector3 local, string text)
    {
        var t = Obj(name, parent, local).AddComponent<Text>();
        t.text = text;
        return t;
    }

    static EventTrigger Button(string name, GameObject parent, Vector3 local, string label, UnityAction click)
    {
        // A button is a label that also has an EventTrigger. A null click lets callers add a
        // component first and then attach that component's Clicked, as the mode, back, prev and
        // next buttons do.
        var trigger = Label(name, parent, local, label).gameObject.AddComponent<EventTrigger>();
        if (click != null) trigger.PointerClick.AddListener(click);
        return trigger;
    }

    static Camera MainCamera(Vector3 position)
    {
        var camera = Obj("Main Camera", null, position).AddComponent<Camera>();
        // Camera.main looks up cameras by the "MainCamera" tag, and that lookup is how Player
        // finds this camera for its screen checks.
        camera.tag = "MainCamera";
        return camera;
    }

    // ---- StartMenu ----

    static void BuildStartMenu()
    {
        MainCamera(new Vector3(0, 1, -3));
        var startMenu = Obj("StartMenu", null, Vector3.zero).AddComponent<StartMenu>();
        var startStuff = Obj("StartStuff", null, new Vector3(0, 1, 0));
        Label("Title", startStuff, new Vector3(0, 0.8f, 0), "Choose a mode");
        for (var type = 0; type < 2; type++)
        {
            // Type 0 becomes "Normal" at x -0.8 and type 1 becomes "Multi" at x 0.8, both under
            // StartStuff.
            var mode = Button(type == 0 ? "Normal" : "Multi", startStuff, new Vector3(type == 0 ? -0.8f : 0.8f, 0, 0), type == 0 ? "Normal" : "Multi", null);
            var modeButton = mode.gameObject.AddComponent<ModeButton>();
            modeButton.type = type == 0 ? ModeButton.NORMAL_MODE : ModeButton.MULTI_MODE;
            modeButton.startMenuRef = startMenu;
            // Listeners are attached after ModeButton exists, since the Button helper was given no
            // click.
            mode.PointerClick.AddListener(modeButton.Clicked);
            mode.PointerEnter.AddListener(modeButton.PointerEnter);
            mode.PointerExit.AddListener(modeButton.PointerExit);
        }
        var loading = Obj("LoadingScreen", null, new Vector3(0, 1, 0));
        loading.AddComponent<LoadingScreen>();
        Label("LoadingText", loading, Vector3.zero, "Loading...");
        // The loading screen is built and then deactivated, so FindObjectsOfType skips it and Look
        // does not list it until it is shown.
        loading.SetActive(false);
        startMenu.StartStuff = startStuff;
        startMenu.LoadingScreen = loading;
    }

    // ---- GameNonVR ----

    static void BuildGame()
    {
        var camera = MainCamera(new Vector3(0, 2.1f, -2.5f));
        var cameraController = camera.gameObject.AddComponent<CameraController>();
        // Children of the camera move with it, which keeps the aim point, reticle, sauce holder
        // and instructions fixed in view.
        var aim = Obj("AimPoint", camera.gameObject, new Vector3(0, 0, 0.5f));
        var reticle = Picture("Reticle", camera.gameObject, new Vector3(0, 0, 1), "reticle");
        var sauceHolder = Picture("SauceHolder", camera.gameObject, new Vector3(0.9f, -0.45f, 1.2f), "sauce_holder");
        var joystickInstructions = Picture("JoystickInstructions", camera.gameObject, new Vector3(0, -0.3f, 1.5f), "joystick_instructions").gameObject;
        joystickInstructions.SetActive(false);

        var gameManager = Obj("GameManager", null, Vector3.zero).AddComponent<GameManager>();
        var jukeBox = Obj("JukeBox", null, Vector3.zero).AddComponent<JukeBox>();
        // Look reads the first JukeBox's audioSource to report the music as playing, paused or
        // stopped.
        jukeBox.audioSource = jukeBox.gameObject.AddComponent<AudioSource>();
        jukeBox.audioSource.clip = new AudioClip { name = "music" };
        var sounds = Obj("Sounds", null, Vector3.zero).AddComponent<Sounds>();
        sounds.audioSource = sounds.gameObject.AddComponent<AudioSource>();
        sounds.buzzerSound = new AudioClip { name = "buzzer" };
        sounds.squirtSound = new AudioClip { name = "squirt" };
        sounds.bellSound = new AudioClip { name = "bell" };

        var controlInput = Obj("ControlInput", null, Vector3.zero).AddComponent<ControlInput>();
        cameraController.controlInput = controlInput;

        // the sauce selector
        var sauces = Picture("Sauces", camera.gameObject, new Vector3(0.9f, -0.3f, 1.2f), "ketchup");
        var sauceManager = sauces.gameObject.AddComponent<SauceManager>();
        var pointer = sauces.gameObject.AddComponent<SauceReticlePointer>();
        pointer.controlInput = controlInput;
        pointer.sauceManager = sauceManager;
        pointer.sauceRend = sauces;
        pointer.sauceSprites = new[] { Art("ketchup"), Art("mustard"), Art("mayo"), Art("relish") };
        // This trigger gets enter and exit listeners only. Entering shows the reticle through the
        // pointer and leaving hides it.
        var selector = sauces.gameObject.AddComponent<EventTrigger>();
        selector.PointerEnter.AddListener(pointer.PointerEnter);
        selector.PointerExit.AddListener(pointer.PointerExit);
        // Built inactive, so it is neither drawn nor found by name until something activates it.
        sauces.gameObject.SetActive(false);

        controlInput.sauceManagerRef = sauceManager;
        controlInput.sauceReticlePointer = pointer;
        controlInput.gameManagerRef = gameManager;
        controlInput.sounds = sounds;
        controlInput.aimCardboard = aim;
        controlInput.reticleRend = reticle;
        controlInput.cardboardSauceRend = sauceHolder;
        controlInput.sauceBalls = new GameObject[4];
        // Ball i is the sauce with index i, in the same order as sauceNames.
        for (var i = 0; i < 4; i++) controlInput.sauceBalls[i] = SauceBall(i);

        // the room, whose walls are the inner faces of big spheres around it
        var room = Obj("Room", null, Vector3.zero).AddComponent<Room>();
        // Each sphere has radius 100, so its inner face lies 100 units in from the centre. The
        // back wall at z 107 meets the room at z 7, the front at z -4, the sides at x ±8, the
        // floor at y -1 and the ceiling at y 8.
        Wall(room, "WallBack", new Vector3(0, 3, 107));
        Wall(room, "WallFront", new Vector3(0, 3, -104));
        Wall(room, "WallLeft", new Vector3(-108, 3, 3));
        Wall(room, "WallRight", new Vector3(108, 3, 3));
        Wall(room, "Floor", new Vector3(0, -101, 3));
        Wall(room, "Ceiling", new Vector3(0, 108, 3));

        // the order board
        var orderGenerator = Obj("OrderGenerator", null, Vector3.zero).AddComponent<OrderGenerator>();
        var og = orderGenerator.gameObject;
        orderGenerator.levelText = Label("LevelText", og, new Vector3(-2.1f, 5.45f, 4.89f), "");
        // Five row heights from the top down, each shared by a goal label and its done label.
        var rows = new[] { 4.93f, 4.43f, 3.936f, 3.44f, 2.94f };
        var goals = new Text[5];
        var dones = new Text[5];
        for (var i = 0; i < 5; i++)
        {
            goals[i] = Label("Goal" + (i + 1), og, new Vector3(-0.75f, rows[i], 4.89f), "");
            dones[i] = Label("Done" + (i + 1), og, new Vector3(-0.25f, rows[i], 4.89f), "");
            // The check mark is a child of its done label and starts disabled.
            Picture("Done" + (i + 1) + "Check", dones[i].gameObject, new Vector3(0.25f, 0, 0), "check", false);
        }
        (orderGenerator.Goal1Text, orderGenerator.Goal2Text, orderGenerator.Goal3Text, orderGenerator.Goal4Text, orderGenerator.Goal5Text) = (goals[0], goals[1], goals[2], goals[3], goals[4]);
        (orderGenerator.Done1Text, orderGenerator.Done2Text, orderGenerator.Done3Text, orderGenerator.Done4Text, orderGenerator.Done5Text) = (dones[0], dones[1], dones[2], dones[3], dones[4]);
        orderGenerator.foodOrders = new GameObject[5];
        for (var i = 0; i < 5; i++)
        {
            // Order card i is named after foodNames[i] and uses its lower-case sprite, for example
            // "OrderHotdog" with "hotdog", plus a hidden "Complete" child.
            var order = Host.MakePrefab(new GameObject("Order" + foodNames[i]));
            order.AddComponent<SpriteRenderer>().sprite = Art(foodNames[i].ToLower());
            order.AddComponent<OrderFood>().completeRend = Picture("Complete", order, new Vector3(0.2f, 0, 0), "complete", false);
            orderGenerator.foodOrders[i] = order;
        }
        orderGenerator.sauceSplats = new GameObject[4];
        for (var i = 0; i < 4; i++)
        {
            // One splat per sauce, for example "KetchupSplat" with sprite "ketchup_splat".
            var splat = Host.MakePrefab(new GameObject(sauceNames[i] + "Splat"));
            splat.AddComponent<SpriteRenderer>().sprite = Art(sauceNames[i].ToLower() + "_splat");
            orderGenerator.sauceSplats[i] = splat;
        }
        orderGenerator.gameManager = gameManager;
        orderGenerator.sounds = sounds;

        // the belts
        var foodGenerator = Obj("FoodGenerator", null, Vector3.zero).AddComponent<FoodGenerator>();
        orderGenerator.foodGenerator = foodGenerator;
        var belts = Obj("ConveyorBelts", null, Vector3.zero);
        Obj("FoodWaitingArea", belts, FoodWaitingArea);
        var beltNames = new[] { "BottomBelt", "MiddleBelt", "TopBelt" };
        var beltObjects = new GameObject[3];
        for (var b = 0; b < 3; b++)
        {
            // Belt b sits at y 0.3 + 0.7b and z 3 + 0.5b, so the bottom belt is at (0, 0.3, 3),
            // the middle at (0, 1.0, 3.5) and the top at (0, 1.7, 4.0).
            beltObjects[b] = Obj(beltNames[b], belts, new Vector3(0, 0.3f + 0.7f * b, 3 + 0.5f * b));
            var belt = beltObjects[b].AddComponent<ConveyorBelt>();
            belt.type = b;
            belt.gameManagerRef = gameManager;
            belt.foodGeneratorRef = foodGenerator;
            belt.orderGeneratorRef = orderGenerator;
            for (var u = 0; u < 12; u++)
            {
                // Twelve units per belt, one unit apart at local x -6 to 5, named for example
                // BottomUnit1 to BottomUnit12.
                var unit = Obj(beltNames[b].Replace("Belt", "Unit") + (u + 1), beltObjects[b], new Vector3(u - 6, 0, 0));
                unit.AddComponent<MeshRenderer>();
                unit.AddComponent<ConveyorUnit>();
            }
            // The belts start inactive, and LevelGenerator receives their objects below.
            beltObjects[b].SetActive(false);
        }
        // The loop kept only the GameObjects, so the ConveyorBelt components are fetched back
        // here.
        foodGenerator.bottomBelt = beltObjects[0].GetComponent<ConveyorBelt>();
        foodGenerator.middleBelt = beltObjects[1].GetComponent<ConveyorBelt>();
        foodGenerator.topBelt = beltObjects[2].GetComponent<ConveyorBelt>();
        foodGenerator.foods = new GameObject[5];
        // foods[i] is the prefab of type i, in foodNames order.
        for (var i = 0; i < 5; i++) foodGenerator.foods[i] = FoodPrefab(i);

        // the clock
        var clock = Picture("Clock", null, new Vector3(2.6f, 4, 4.89f), "clock_face").gameObject.AddComponent<Clock>();
        // The four labels sit 0.7 from the clock's centre at the top, left, bottom and right.
        clock.timeInterval1Text = Label("ClockLabel1", clock.gameObject, new Vector3(0, 0.7f, 0), "");
        clock.timeInterval2Text = Label("ClockLabel2", clock.gameObject, new Vector3(-0.7f, 0, 0), "");
        clock.timeInterval3Text = Label("ClockLabel3", clock.gameObject, new Vector3(0, -0.7f, 0), "");
        clock.timeInterval4Text = Label("ClockLabel4", clock.gameObject, new Vector3(0.7f, 0, 0), "");
        clock.needleTransform = Picture("Needle", clock.gameObject, Vector3.zero, "needle").transform;
        clock.gameManagerRef = gameManager;
        clock.sounds = sounds;

        var levelGenerator = Obj("LevelGenerator", null, Vector3.zero).AddComponent<LevelGenerator>();
        levelGenerator.foodGeneratorRef = foodGenerator;
        levelGenerator.orderGeneratorRef = orderGenerator;
        levelGenerator.clockRef = clock;
        (levelGenerator.conveyorBeltBottomObj, levelGenerator.conveyorBeltMiddleObj, levelGenerator.conveyorBeltTopObj) = (beltObjects[0], beltObjects[1], beltObjects[2]);

        var howToPlay = Picture("HowToPlay", null, new Vector3(0, 3.9f, 4.5f), "how_to_play").gameObject.AddComponent<HowToPlay>();
        // Built inactive.
        howToPlay.gameObject.SetActive(false);

        // the menus
        var gameMenu = Obj("GameMenu", null, new Vector3(0, 2.1f, 0.5f)).AddComponent<GameMenu>();
        var menu = gameMenu.gameObject;
        // Every menu except the main menu starts 25 units along x from GameMenu. PauseMenu hides
        // itself with the same 25-unit offset.
        var hidden = new Vector3(25, 0, 0);
        gameMenu.controlInput = controlInput;
        gameMenu.joystickIntructions = joystickInstructions;

        var pauseBurger = Picture("Pause", null, new Vector3(4.5f, 5.5f, 4.89f), "pause_button").gameObject.AddComponent<PauseBurger>();
        pauseBurger.gameManager = gameManager;
        pauseBurger.gameMenu = gameMenu;
        pauseBurger.gameObject.AddComponent<EventTrigger>().PointerClick.AddListener(pauseBurger.Clicked);
        // The pause button starts hidden and inactive.
        pauseBurger.gameObject.SetActive(false);

        var mainMenu = Obj("MainMenu", menu, Vector3.zero).AddComponent<MainMenu>();
        mainMenu.gameMenu = gameMenu;
        Label("MainMenuTitle", mainMenu.gameObject, new Vector3(0, 0.8f, 0), "Main Menu");
        // Each main menu button passes its MainMenu constant to the one ButtonClicked handler.
        Button("Levels", mainMenu.gameObject, new Vector3(0, 0.3f, 0), "Levels", () => mainMenu.ButtonClicked(MainMenu.PLAY_BUTTON));
        Button("Controls", mainMenu.gameObject, new Vector3(0, -0.1f, 0), "Controls", () => mainMenu.ButtonClicked(MainMenu.SETTINGS_BUTTON));
        Button("Credits", mainMenu.gameObject, new Vector3(0, -0.5f, 0), "Credits", () => mainMenu.ButtonClicked(MainMenu.CREDITS_BUTTON));
        Button("Quit", mainMenu.gameObject, new Vector3(0, -0.9f, 0), "Quit", () => mainMenu.ButtonClicked(MainMenu.START_SCREEN_BUTTON));

        var settingsMenu = Obj("SettingsMenu", menu, hidden).AddComponent<SettingsMenu>();
        settingsMenu.gameMenu = gameMenu;
        Label("ControlsTitle", settingsMenu.gameObject, new Vector3(0, 0.6f, 0), "Controls");
        Button("Swipe", settingsMenu.gameObject, new Vector3(-0.6f, 0, 0), "Swipe", () => settingsMenu.ButtonClicked(SettingsMenu.SWIPE_BUTTON));
        Button("Gyro", settingsMenu.gameObject, new Vector3(0.6f, 0, 0), "Gyro", () => settingsMenu.ButtonClicked(SettingsMenu.GYRO_BUTTON));

        var creditsMenu = Obj("CreditsMenu", menu, hidden).AddComponent<CreditsMenu>();
        creditsMenu.gameMenu = gameMenu;
        Label("CreditsText", creditsMenu.gameObject, new Vector3(0, 0.4f, 0), "Made by the team");
        // The Back button is made without a click, given a CreditsMenuButton, and then wired to
        // that component's Clicked.
        var back = Button("Back", creditsMenu.gameObject, new Vector3(0, -0.6f, 0), "Back", null).gameObject.AddComponent<CreditsMenuButton>();
        back.creditsMenu = creditsMenu;
        back.GetComponent<EventTrigger>().PointerClick.AddListener(back.Clicked);

        var levelsMenu = Obj("LevelsMenu", menu, hidden).AddComponent<LevelsMenu>();
        levelsMenu.gameMenu = gameMenu;
        levelsMenu.levelGenerator = levelGenerator;
        levelsMenu.gameManager = gameManager;
        levelsMenu.orderGenerator = orderGenerator;
        for (var i = 0; i < 15; i++)
        {
            var name = "Level" + (i + 1);
            // A grid of five columns 0.6 apart and three rows 0.55 apart. For example, i = 7 is
            // column 2 and row 1, which puts it at (0, 0.15).
            var levelButton = Obj(name, levelsMenu.gameObject, new Vector3(-1.2f + 0.6f * (i % 5), 0.7f - 0.55f * (i / 5), 0)).AddComponent<LevelButton>();
            // The Text is added straight onto the button's object rather than through Label, so it
            // starts with no text.
            levelButton.levelText = levelButton.gameObject.AddComponent<Text>();
            levelButton.lockRend = Picture(name + "Lock", levelButton.gameObject, new Vector3(0, 0.1f, 0), "lock");
            levelButton.scoreStarSprites = new[] { Art("star_empty"), Art("star_full") };
            levelButton.scoreStars = new SpriteRenderer[3];
            for (var s = 0; s < 3; s++)
                levelButton.scoreStars[s] = Picture(name + "Star" + (s + 1), levelButton.gameObject, new Vector3(-0.15f + 0.15f * s, -0.2f, 0), "star_empty");
            levelButton.gameObject.AddComponent<EventTrigger>().PointerClick.AddListener(levelButton.Clicked);
        }
        var prev = Button("Prev", levelsMenu.gameObject, new Vector3(-1.2f, -1.0f, 0), "Prev", null).gameObject.AddComponent<LevelsMenuPrevButton>();
        prev.LevelsMenu = levelsMenu;
        prev.GetComponent<EventTrigger>().PointerClick.AddListener(prev.Clicked);
        var next = Button("Next", levelsMenu.gameObject, new Vector3(1.2f, -1.0f, 0), "Next", null).gameObject.AddComponent<LevelsMenuNextButton>();
        next.LevelsMenu = levelsMenu;
        next.GetComponent<EventTrigger>().PointerClick.AddListener(next.Clicked);
        levelsMenu.prevButton = prev.gameObject;
        levelsMenu.nextButton = next.gameObject;

        var winLoseMenu = Obj("WinLoseMenu", menu, hidden).AddComponent<WinLoseMenu>();
        winLoseMenu.gameMenu = gameMenu;
        winLoseMenu.orderGenerator = orderGenerator;
        winLoseMenu.clock = clock;
        winLoseMenu.resultText = Label("ResultText", winLoseMenu.gameObject, new Vector3(0, 0.6f, 0), "");
        winLoseMenu.scoreStarSprites = new[] { Art("star_empty"), Art("star_full") };
        winLoseMenu.scoreStars = new SpriteRenderer[3];
        for (var s = 0; s < 3; s++)
            winLoseMenu.scoreStars[s] = Picture("ResultStar" + (s + 1), winLoseMenu.gameObject, new Vector3(-0.4f + 0.4f * s, 0.1f, 0), "star_empty");
        Button("Continue", winLoseMenu.gameObject, new Vector3(0, -0.5f, 0), "Continue", winLoseMenu.ButtonClicked);

        var pauseMenu = Obj("PauseMenu", menu, hidden).AddComponent<PauseMenu>();
        pauseMenu.gameMenu = gameMenu;
        pauseMenu.gameManager = gameManager;
        Label("PauseTitle", pauseMenu.gameObject, new Vector3(0, 0.6f, 0), "Paused");
        Button("Resume", pauseMenu.gameObject, new Vector3(0, 0.1f, 0), "Resume", () => pauseMenu.ButtonClicked(PauseMenu.RESUME_BUTTON));
        Button("QuitLevel", pauseMenu.gameObject, new Vector3(0, -0.4f, 0), "Quit Level", () => pauseMenu.ButtonClicked(PauseMenu.QUIT_BUTTON));

        (gameMenu.mainMenu, gameMenu.settingsMenu, gameMenu.creditsMenu) = (mainMenu, settingsMenu, creditsMenu);
        (gameMenu.levelsMenu, gameMenu.winLoseMenu, gameMenu.pauseMenu) = (levelsMenu, winLoseMenu, pauseMenu);

        // GameManager is wired last, once every object it refers to has been built.
        gameManager.jukeBoxRef = jukeBox;
        gameManager.gameMenu = gameMenu;
        gameManager.levelGenerator = levelGenerator;
        gameManager.room = room;
        gameManager.pauseBurger = pauseBurger;
        gameManager.howToPlay = howToPlay;
    }

    static void Wall(Room room, string name, Vector3 centre)
    {
        var wall = Obj(name, room.gameObject, centre);
        // Each wall is tagged "Wall" and gets a sphere mesh, a radius-100 collider and a paintable
        // 64-pixel paper texture.
        wall.tag = "Wall";
        wall.AddComponent<MeshRenderer>().sharedMaterial = Paper(name, 64);
        wall.AddComponent<MeshFilter>().sharedMesh = new Mesh { name = "sphere" };
        wall.AddComponent<SphereCollider>().radius = 100;
        wall.AddComponent<P3D_Paintable>();
    }

    // A paintable food, in Food's type order, waiting out of view until a belt takes it
    static GameObject FoodPrefab(int type)
    {
        var food = Host.MakePrefab(new GameObject(foodNames[type]));
        // Each food is tagged "Food", and the collider radius 0.25 gives it a hit size.
        food.tag = "Food";
        food.transform.position = FoodWaitingArea;
        food.AddComponent<MeshRenderer>().sharedMaterial = Paper(foodNames[type].ToLower(), 32);
        food.AddComponent<MeshFilter>().sharedMesh = new Mesh { name = foodNames[type].ToLower() };
        food.AddComponent<SphereCollider>().radius = 0.25f;
        food.AddComponent<P3D_Paintable>();
        var component = food.AddComponent<Food>();
        component.type = type;
        component.correctWrongSprites = new[] { Art("correct"), Art("wrong") };
        // The mark starts showing the "correct" sprite. correctWrongSprites holds correct at index
        // 0 and wrong at index 1.
        component.correctWrongRend = Picture(foodNames[type] + "Mark", food, new Vector3(0, 0.4f, 0), "correct");
        return food;
    }

    // A sauce ball in SauceManager's order: it paints the food it hits and goes; on a wall it leaves a splat of paint
    static GameObject SauceBall(int sauce)
    {
        var ball = Host.MakePrefab(new GameObject(sauceNames[sauce] + "Ball"));
        // Each ball is tagged with its sauce name, for example "Mustard".
        ball.tag = sauceNames[sauce];
        ball.AddComponent<MeshRenderer>();
        ball.AddComponent<Rigidbody>();
        ball.AddComponent<SphereCollider>().radius = 0.1f;
        var onCollision = ball.AddComponent<P3D_OnCollision>();
        onCollision.FindPaintablePoint = true;
        onCollision.MaxDistance = 0.5f;
        var painter = ball.AddComponent<P3D_Painter>();
        // The ball paints with an 8x8 brush in its sauce colour, twice the 4x4 brush of the wall
        // splat it spawns.
        painter.Brush.Color = sauceColors[sauce];
        painter.Brush.Size = new Vector2(8, 8);
        var destroyer = ball.AddComponent<P3D_Destroyer>();
        destroyer.Target = ball;
        var spawner = ball.AddComponent<P3D_Spawner>();
        // Each ball gets its own splat prefab in the matching sauce colour.
        spawner.Prefabs.Add(WallSplat(sauce));
        onCollision.OnCollisionPaintablePoint.AddListener(painter.PaintAt);
        // A ball that hits food is destroyed, a ball that hits a wall spawns its splat and is
        // destroyed, and any other hit also destroys it.
        onCollision.OnCollisionFood.AddVoidPersistentListener(destroyer.DestroyTarget);
        onCollision.OnCollisionWall.AddListener(spawner.SpawnAt);
        onCollision.OnCollisionWall.AddVoidPersistentListener(destroyer.DestroyTarget);
        onCollision.OnCollisionOther.AddVoidPersistentListener(destroyer.DestroyTarget);
        return ball;
    }

    static GameObject WallSplat(int sauce)
    {
        var splat = Host.MakePrefab(new GameObject(sauceNames[sauce] + "WallSplat"));
        var explosion = splat.AddComponent<P3D_Explosion>();
        // The splat's explosion has radius 1 and paints what it hits in the sauce colour. Its
        // destroyer has Seconds set to 0.5.
        explosion.Radius = 1;
        var painter = splat.AddComponent<P3D_Painter>();
        painter.Brush.Color = sauceColors[sauce];
        painter.Brush.Size = new Vector2(4, 4);
        explosion.OnHit.AddListener(painter.PaintAt);
        splat.AddComponent<PaintIn3D.P3dDestroyer>().Seconds = 0.5f;
        return splat;
    }
}
