// The game's two scenes, built in code the way the editor would hold them: only the objects,
// components, tags and field values that the scripts use. Art and sound are placeholders.
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>
    /// The new object is first a root, because the GameObject constructor adds it to the roots, and
    /// is then moved under its parent. Setting the parent before SetActive lets activeInHierarchy
    /// take the parent into account. Nothing is woken here: Engine.Open wakes the whole scene only
    /// after the build returns, so every field assigned in these methods is already set when Awake
    /// runs.
    /// </summary>
    static GameObject Make(string name, GameObject parent = null, bool active = true, string tag = "Untagged")
    {
        var go = new GameObject(name) { tag = tag };
        go.transform.parent = parent?.transform;
        go.SetActive(active);
        return go;
    }

    /// <summary>
    /// The position is stored as given and is not offset by the parent's position.
    /// </summary>
    static Transform Point(string name, GameObject parent, float x, float y)
    {
        Transform point = Make(name, parent).transform;
        point.position = new Vector3(x, y, 0);
        return point;
    }

    static TextMeshProUGUI Text(string name, GameObject parent, string text = "")
    {
        TextMeshProUGUI label = Make(name, parent).AddComponent<TextMeshProUGUI>();
        label.text = text;
        return label;
    }

    /// <summary>
    /// Only the name matters, because AudioSource prints the clip's name when it plays.
    /// </summary>
    static AudioClip Clip(string name) => new AudioClip { name = name };

    public static void MainMenu()
    {
        Make("GamePlayStatistic").AddComponent<GamePlayStatistic>();
        // The DataHolder tag lets the holder be found through FindGameObjectWithTag. When the main
        // menu is built again, its new holder destroys itself in Awake, and the kept one stays.
        Make("DataHolder", tag: "DataHolder").AddComponent<UserStatsHolder>();
        GameObject soundObject = Make("MMSoundManager");
        soundObject.AddComponent<AudioSource>();
        MMSoundManager sound = soundObject.AddComponent<MMSoundManager>();
        sound.BGSounds = new[] { Clip("menu-music"), Clip("level-select-music") };
        sound.clickSound = Clip("click");
        sound.typingSound = new[] { Clip("type-1"), Clip("type-2") };

        GameObject menuObject = Make("MainMenu");
        MainMenuController menu = menuObject.AddComponent<MainMenuController>();
        menu.currentCash = Text("Cash", menuObject);
        // The loading screen starts shut. Its bar is an Image whose fillAmount starts at 0.
        menu.loadingScreen = Make("LoadingScreen", menuObject, false);
        menu.progressionBar = Make("LoadingBar", menu.loadingScreen).AddComponent<Image>();
        menu.gameDesScreen = Make("Intro", menuObject, false);
        GameDescriptionHandler intro = menu.gameDesScreen.AddComponent<GameDescriptionHandler>();
        intro.des = new[] { "Drive.", "Swap cars.", "Buy jobs.", "Make deals." };
        intro.desTM = Text("IntroText", menu.gameDesScreen);
        // Both intro buttons start shut, and the Intro screen's Animator is disabled.
        intro.btnNext = Make("BtnNext", menu.gameDesScreen, false);
        intro.btnDone = Make("BtnDone", menu.gameDesScreen, false);
        menu.gameDesScreen.AddComponent<Animator>().enabled = false;

        GameObject select = Make("LevelSelect", menuObject, false);
        LevelSelectionController picker = select.AddComponent<LevelSelectionController>();
        picker.menuController = menu;
        // Page2 starts shut, so only its parent page decides whether buttons 3 and 4 are visible.
        picker.levelParts = new[] { Make("Page1", select), Make("Page2", select, false) };
        picker.btnLevels = new GameObject[4];
        for (int i = 0; i < picker.btnLevels.Length; i++)
        {
            // i / 2 puts buttons 1 and 2 on Page1 and buttons 3 and 4 on Page2. For example, i = 3
            // gives 3 / 2 = 1, which is Page2.
            GameObject button = picker.btnLevels[i] = Make("BtnLevel" + (i + 1), picker.levelParts[i / 2]);
            // Every level button starts not interactable, with a Lock child and a "Level n" label.
            button.AddComponent<Button>().interactable = false;
            Text("Label", button, "Level " + (i + 1));
            Make("Lock", button);
        }
        picker.btnNext = Make("BtnNextPage", select);
        // Only the next-page button is showing at first. The back button starts shut.
        picker.btnBack = Make("BtnBackPage", select, false);
    }

    public static void GamePlay()
    {
        GameObject soundObject = Make("GP_SoundManager");
        soundObject.AddComponent<AudioSource>();
        GP_SoundManager sound = soundObject.AddComponent<GP_SoundManager>();
        sound.BGEffect = new[] { Clip("win"), Clip("fail") };
        sound.clickSoundEffect = Clip("click");
        sound.typingSound = new[] { Clip("type-1"), Clip("type-2") };
        sound.reachEffect = Clip("reach");

        // The one HUD cash text is shared by LevelManager, HelperMethods and both deal dialogs, so
        // each writes to the same label.
        TextMeshProUGUI cash = Text("Cash", Make("HUD"));
        Make("LevelManager").AddComponent<LevelManager>().currentCashTM = cash;
        GameObject helperObject = Make("HelperMethods");
        HelperMethods helper = helperObject.AddComponent<HelperMethods>();
        helper.currentCashTM = cash;
        // The same MissionComplete screen is later handed to the tap detector, so both refer to
        // one object.
        helper.missionCompleteScreen = Make("MissionComplete", helperObject, false);
        helper.missionCompleteScreen.AddComponent<MissionCompleteController>();
        helper.showMissionDealDes = Make("MissionDeal", helperObject, false);
        helper.successPanel = Make("SuccessPanel", helperObject, false);
        Text("SuccessText", Make("SuccessBox", helper.successPanel));
        helper.successTM = "Well done!";
        helper.loadingScreen = Make("LoadingScreen", helperObject, false);
        helper.progressionBar = Make("LoadingBar", helper.loadingScreen).AddComponent<Image>();
        Make("MissionFail", active: false).AddComponent<MissionFailHandler>();
        // The Canvas raycaster exists but starts disabled.
        Make("Canvas").AddComponent<GraphicRaycaster>().enabled = false;
        // The MainCamera tag is how Camera.main finds this camera. At z = -10, rays start at z =
        // -10, and every point built here lies at z = 0, so its colliders pass the raycast's z >=
        // origin test.
        GameObject camera = Make("MainCamera", tag: "MainCamera");
        camera.AddComponent<Camera>();
        camera.transform.position = new Vector3(0, 0, -10);

        // Prefabs lie outside the running scene, so they are kept under a shut holder.
        GameObject prefabs = Make("Prefabs", active: false);
        // The Prefabs holder is shut, so everything under it is inactive in the hierarchy. Tag
        // lookups, FindObjectsOfType and Drive skip these objects, while Find prefers an active
        // copy with the same name.
        GameObject carController = Make("CarController", prefabs, tag: "Controller");
        var cars = new GameObject[3];
        for (int i = 0; i < cars.Length; i++)
        {
            // Each car starts shut with its controller disabled. Its Body collider is its first
            // child, which is the child Host.Drive reads with GetChild(0).
            cars[i] = Make("Car" + (i + 1), carController, false);
            cars[i].AddComponent<RCC_CarControllerV3>().enabled = false;
            Make("Body" + (i + 1), cars[i]).AddComponent<Collider>();
        }
        GameObject miniMap = Make("MiniMap", carController, tag: "MiniMap");
        // The minimap holds the prefab cars. When CarController is instantiated, Remap points this
        // array at the copied cars.
        miniMap.AddComponent<MiniMapCarAssignerScript>().cars = cars;
        miniMap.AddComponent<MapCanvasController>();
        GameObject tankController = Make("TankController", prefabs);
        Make("TankCamera", tankController);
        Make("PlayerTank", tankController);
        GameObject cutSceneObject = Make("CutScene", prefabs);
        CutSceneController cutScene = cutSceneObject.AddComponent<CutSceneController>();
        // Both cut-scene sets start shut.
        cutScene.set_1 = Make("Set_1", cutSceneObject, false);
        cutScene.set_2 = Make("Set_2", cutSceneObject, false);

        GameObject levels = Make("Levels");
        levels.AddComponent<LevelPlacementManager>();
        Level_Controller Level(string name, int levelType, string description, GameObject prefab)
        {
            // Each level starts shut, under the LevelController tag. Its objects share its name as
            // a prefix, for example GarageDescription and GarageSpawn.
            GameObject levelObject = Make(name, levels, false, "LevelController");
            Level_Controller level = levelObject.AddComponent<Level_Controller>();
            level.levelType = levelType;
            level.missionDescription = description;
            level.ControllerPrefab = prefab;
            level.missionDescriptionScreen = Make(name + "Description", levelObject, false);
            Text(name + "DescriptionText", Make(name + "DescriptionBox", level.missionDescriptionScreen));
            // Every level's spawn point is (0, -10).
            level.spawnPosition = Point(name + "Spawn", levelObject, 0, -10);
            level.controllerParent = Make(name + "Vehicles", levelObject).transform;
            return level;
        }

        Level_Controller garage = Level("Garage", 2, "Buy a job.", carController);
        garage.carsIDs = new[] { 0 };
        garage.carsPostions = new[] { Point("GarageStart", garage.gameObject, 0, -5) };
        GameObject gate = Make("GarageGate", garage.gameObject);
        gate.AddComponent<Animator>().enabled = false;
        GameObject alert = Make("AlertDialog", garage.gameObject, false);
        Text("AlertText", alert);
        GameObject tapObject = Make("TapDetector", garage.gameObject, false);
        DetectTapOnGameObject tap = tapObject.AddComponent<DetectTapOnGameObject>();
        // Job prices pair with shutters by index. Shutter i sits at x = 10 + 2i, for example i = 2
        // gives x = 14. The 2-unit spacing is wider than the raycast's one-unit hit width, so a
        // tap on one shutter's position hits only that shutter.
        tap.jobsAmount = new[] { 30000, 60000, 150000, 250000 };
        tap.shutters = new GameObject[4];
        for (int i = 0; i < tap.shutters.Length; i++)
        {
            tap.shutters[i] = Point("Shutter_" + (i + 1), garage.gameObject, 10 + 2 * i, 0).gameObject;
            // The collider makes the shutter hittable by Physics.Raycast, and its Animator starts
            // disabled.
            tap.shutters[i].AddComponent<Collider>();
            tap.shutters[i].AddComponent<Animator>().enabled = false;
        }
        tap.successfullBuyedDialog = Make("BoughtDialog", garage.gameObject, false);
        Text("BoughtText", tap.successfullBuyedDialog);
        tap.missionCompleteScreen = helper.missionCompleteScreen;
        // Two checkpoints, ids 1 and 2, both carry levelID 1 and share the same gate, tap
        // detector, alert and tap script.
        for (int id = 1; id <= 2; id++)
        {
            CheckPointDetector checkPoint = Make("Checkpoint" + id, garage.gameObject).AddComponent<CheckPointDetector>();
            checkPoint.levelID = 1;
            checkPoint.checkPointID = id;
            checkPoint.garageGate = gate;
            checkPoint.tapDetector = tapObject;
            checkPoint.genericAlertDialog = alert;
            checkPoint.detectTapScript = tap;
        }

        Level_Controller handOff = Level("HandOff", 1, "Swap cars.", carController);
        handOff.carsIDs = new[] { 0, 1 };
        handOff.carsPostions = new[] { Point("HandOffStart1", handOff.gameObject, 0, -5), Point("HandOffStart2", handOff.gameObject, 3, -5) };
        // Detector2 starts shut. Detector1 is tagged CarCollisionDetector and holds a reference to
        // Detector2.
        GameObject detector2 = Make("Detector2", handOff.gameObject, false);
        detector2.AddComponent<CarCollisionDetector>();
        Make("Detector1", handOff.gameObject, tag: "CarCollisionDetector").AddComponent<CarCollisionDetector>().car2Collider = detector2;

        Level_Controller shops = Level("CarShops", 2, "Sell cars.", carController);
        shops.carsIDs = new[] { 2 };
        shops.carsPostions = new[] { Point("CarShopsStart", shops.gameObject, 0, -5) };
        DealDialogController Deal(string name, int dealAmount, bool set_1)
        {
            // Each deal dialog starts shut, and both deal lots sit at the same point (30, 0). The
            // shop's two flags are set by comparing names, so "Sandee" sets only sandeeCarShop and
            // "Jason" sets only jasonCarShop.
            DealDialogController deal = Make(name + "Deal", shops.gameObject, false).AddComponent<DealDialogController>();
            deal.dealAmount = dealAmount;
            deal.currentCashTM = cash;
            deal.AnimationPrefab = cutSceneObject;
            deal.location = Point(name + "Lot", shops.gameObject, 30, 0);
            deal.set_1 = set_1;
            CarCollisionDetector shop = Make(name + "Shop", shops.gameObject).AddComponent<CarCollisionDetector>();
            shop.sandeeCarShop = name == "Sandee";
            shop.jasonCarShop = name == "Jason";
            shop.dealDialog = deal.gameObject;
            return deal;
        }
        Deal("Sandee", 60000, true);
        // Only Jason's dialog gets a DealHandlingScript, with an offer of 75000 against its
        // dealAmount of 40000.
        Deal("Jason", 40000, false).gameObject.AddComponent<DealHandlingScript>().offerDeal = 75000;

        // The tank level uses the TankController prefab instead of the car prefab, and its spawn
        // point is (20, 20).
        Level_Controller tankLevel = Level("Tank", 3, "Take the tank.", tankController);
        tankLevel.tankSpawnPoint = new[] { Point("TankSpawnPoint", tankLevel.gameObject, 20, 20) };
        // Traffic and Barrier both start active, and the disabler holds them both.
        Make("TankDisabler", tankLevel.gameObject).AddComponent<ObjectDisabler>().objects = new[] { Make("Traffic", tankLevel.gameObject), Make("Barrier", tankLevel.gameObject) };
    }
}
