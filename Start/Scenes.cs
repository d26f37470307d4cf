// The scenes, built in code as the editor would load them: only the objects and inspector fields
// the scripts use. Art and sound are blank placeholders.
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using VacuumShaders.CurvedWorld;

/// <summary>
/// Builds each scene from code: objects come from Obj and its helpers, references are wired by
/// plain field assignment, and non-public inspector fields go through Set.
/// </summary>
public static class Scenes
{
    /// <summary>Build order: MainMenu 0, MissionSelection 1, GamePlay 2, PlayScene 3.</summary>
    public static void Register()
    {
        // Scenes are registered as builder methods, not as built objects.
        Engine.AddScene("MainMenu", MainMenu);
        Engine.AddScene("MissionSelection", MissionSelection);
        Engine.AddScene("GamePlay", GamePlay);
        Engine.AddScene("PlayScene", PlayScene);
    }

    static GameObject Obj(string name, GameObject parent = null, bool active = true, string tag = "Untagged")
    {
        GameObject go = new GameObject(name) { tag = tag };
        // worldPositionStays is false, so any local position set later is relative to the parent.
        if (parent != null) go.transform.SetParent(parent.transform, false);
        // Scripts added later to an object left inactive here wake only when it is activated, so
        // their fields can be set first.
        go.SetActive(active);
        return go;
    }

    static T Add<T>(string name, GameObject parent = null, bool active = true) where T : Component, new() => Obj(name, parent, active).AddComponent<T>();

    static Text Label(string name, GameObject parent, string text = "")
    {
        Text label = Add<Text>(name, parent);
        label.text = text;
        return label;
    }

    static Image Bar(string name, GameObject parent)
    {
        Image bar = Add<Image>(name, parent);
        // Fill is reset to 0, so each loading bar built by Bar starts empty.
        bar.fillAmount = 0;
        return bar;
    }

    /// <summary>Objects prefix0..prefixN-1; only the first is active when firstOnly is set.</summary>
    static GameObject[] Row(string prefix, int count, GameObject parent, bool firstOnly = false) =>
        Enumerable.Range(0, count).Select(i => Obj(prefix + i, parent, !firstOnly || i == 0)).ToArray();

    static AudioSource Source(string name, GameObject parent, string clip = null)
    {
        AudioSource source = Add<AudioSource>(name, parent);
        // Without a clip name the source is left with a null clip.
        source.clip = clip == null ? null : new AudioClip { name = clip };
        return source;
    }

    // Private fields marked [SerializeField] are set by the inspector.
    static void Set(object target, string field, object value) =>
        target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(target, value);

    static void Follow(GameObject camera, GameObject target)
    {
        SmoothFollowingT follow = camera.AddComponent<SmoothFollowingT>();
        // Set finds non-public instance fields by exact name; a misspelt name makes GetField
        // return null, so SetValue throws while the scene is being built.
        Set(follow, "target", target.transform);
        Set(follow, "rotationDamping", 3f);
        Set(follow, "heightDamping", 2f);
        // The camera starts 5 up and 10 behind its target's local position: a car at the origin
        // puts it at (0, 5, -10).
        camera.transform.localPosition = target.transform.localPosition + new Vector3(0, 5, -10);
    }

    /// <summary>The GameController and IntegrationManager every scene holds; the first ones are kept across loads.</summary>
    static IntegrationManager Persistent()
    {
        // Every scene builds these again, so each load makes a new GameController with its own
        // sound and fade components.
        GameObject controller = Obj("GameController");
        GameController game = controller.AddComponent<GameController>();
        SoundController sound = controller.AddComponent<SoundController>();
        Fading fading = controller.AddComponent<Fading>();
        // Fading starts disabled with its overlay hidden, so nothing covers the screen until a
        // script enables it; Fading.OnDisable hides the overlay again.
        fading.enabled = false;
        fading.overlay = Add<Image>("FadeOverlay", controller);
        fading.overlay.enabled = false;
        // The controller gets the SoundController sitting on the same object.
        game.soundController = sound;
        sound.musicSource = Source("Music", controller);
        sound.effectSource = Source("Effects", controller);
        // Only the car and ambient sources are built with clips; the other four clips are held on
        // the SoundController itself.
        sound.carSource = Source("CarSound", controller, "CarEngine");
        sound.ambientSource = Source("Ambient", controller, "Ambient");
        sound.mainMenuMusic = new AudioClip { name = "MainMenuMusic" };
        sound.mainMenuSound = new AudioClip { name = "MainMenuSound" };
        sound.buttonClick = new AudioClip { name = "ButtonClick" };
        sound.sideHit = new AudioClip { name = "SideHit" };

        // The integration manager is tagged Admob and is a root object of its own, separate from
        // the GameController.
        GameObject integration = Obj("IntegrationManager", null, true, "Admob");
        IntegrationManager manager = integration.AddComponent<IntegrationManager>();
        // One Google platform entry holds the three Admob unit IDs.
        manager.Settings = new[] { new IntegrationManager.myPlatform { PlatformType = IntegrationManager.myPlatform.typeOfPlatform.Google,
            AdmobBannerID = "admob-banner", AdmobInterstetialID = "admob-interstitial", AdmobRewardedVideoID = "admob-rewarded" } };
        // All four ad networks and, on the next line, all four services are switched on.
        manager.hasUnityAds = manager.hasGoogleMobileAds = manager.hasHeyzappAds = manager.hasChartboostAds = true;
        manager.hasLocalNotification = manager.hasAnalytics = manager.hasInappPurchases = manager.hasServices = true;
        manager.NeedPopup = true;
        manager.CanvasObj = Obj("Canvas", integration);
        // VehicleSelection_ in MainMenu gets this same prefab through manager.PopUpObj.
        manager.PopUpObj = PopUpPrefab();
        manager.UnityAds_AndroidID = "unity-game";
        manager.UnityAds_zoneID = "rewardedVideo";
        manager.HeyzappID = "heyzap-publisher";
        manager.HeyzappTxt = Label("HeyzapStatus", manager.CanvasObj);
        manager.AnalyticsID = "analytics-tracking";
        manager.AppID = "chartboost-app";
        manager.AppSignature = "chartboost-signature";
        // One notification is set 86400 seconds, which is 24 hours, ahead.
        manager.notificationmanager = new[] { new IntegrationManager.NotificationManager { Description = "Your car is waiting, come back and race!", Seconds = 86400 } };
        manager.Description = "Racing and fighting in Car Combat Race!";
        return manager;
    }

    static GameObject PopUpPrefab()
    {
        GameObject go = Obj("PopUp");
        PopUp popUp = go.AddComponent<PopUp>();
        popUp.title_txt = Label("Title", go);
        popUp.message_txt = Label("Message", go);
        // The button text lives one level down, under a Button child.
        popUp.button_txt = Label("ButtonText", Obj("Button", go));
        // The pop-up is turned into a prefab; its texts and tag are filled per use through
        // PopUp.setPopUp.
        return Engine.Prefab(go);
    }

    static GameObject Store(GameObject parent, bool active)
    {
        GameObject go = Obj("Store", parent, active);
        Store store = go.AddComponent<Store>();
        store.tweenPos = go.AddComponent<TweenPosition>();
        // to stays at the zero vector, so when played the store slides up 720 units to rest in 0.5
        // seconds; a quarter second in, Lerp puts it at (0, -360, 0).
        store.tweenPos.from = new Vector3(0, -720, 0);
        store.tweenPos.duration = 0.5f;
        // Three price labels, in the order of the cp_1 to cp_3 products Game.Boot adds.
        store.listItem = new[] { Label("Price_cp_1", go), Label("Price_cp_2", go), Label("Price_cp_3", go) };
        return go;
    }

    static void MainMenu()
    {
        IntegrationManager manager = Persistent();
        UIHandler ui = Add<UIHandler>("UIHandler");
        GameObject canvas = Obj("MainMenuCanvas");

        MainMenuUiController menu = Add<MainMenuUiController>("MainMenuUiController", canvas);
        // The menu's mainmenus and UIHandler's mainMenuPanel are the same object.
        menu.mainmenus = ui.mainMenuPanel = Obj("MainMenuPanel", canvas);
        menu.playBTn = Obj("PlayBtn", menu.mainmenus);
        menu.settingsBtn = Obj("SettingsBtn", menu.mainmenus);
        menu.moreGamesBtn = Obj("MoreGamesBtn", menu.mainmenus);
        menu.removeAdsBtn = Obj("RemoveAdsBtn", menu.mainmenus);
        menu.ExitUI = Obj("ExitUI", canvas, false);
        menu.SettingsUI = Obj("SettingsUI", canvas, false);
        menu.exitBtn = Obj("ExitBtn", canvas);
        menu.backBtn = Obj("BackBtn", canvas, false);
        menu.loadingScene = Obj("LoadingScene", canvas, false);
        menu.progressSlider = Bar("ProgressBar", menu.loadingScene);

        // The shop's script wakes once its fields are set; the menu opens and its Back closes CarShopUI.
        GameObject shop = Obj("VehicleSelection", canvas, false);
        VehicleSelection cars = shop.AddComponent<VehicleSelection>();
        manager.vselection = cars;
        cars.mainmmenu = menu.mainmenus;
        // One CarShopUI object serves as both the menu's vehicleselection and the shop's
        // vehicleSelection_UI.
        GameObject shopUI = menu.vehicleselection = cars.vehicleSelection_UI = Obj("CarShopUI", shop, false);
        cars.carsPanel = Obj("CarsPanel", shopUI);
        // Five cars, each with a Body renderer; the colour, colour-lock, lower-lock and stats rows
        // are also built five long.
        cars.vehicleList = Row("Car", 5, cars.carsPanel);
        cars.vehicleBodyList = cars.vehicleList.Select(car => Add<MeshRenderer>("Body", car).gameObject).ToArray();
        // The five colours are red, blue, green, yellow and black, in that order.
        cars.vehicleColorList = new[] { new Color(1, 0, 0), new Color(0, 0, 1), new Color(0, 1, 0), new Color(1, 1, 0), new Color(0, 0, 0) };
        cars.vehicle_LowerLockList = Row("LowerLock", 5, shopUI);
        cars.ColorList = Row("Color", 5, shopUI);
        foreach (GameObject colour in cars.ColorList) colour.AddComponent<Button>();
        cars.ColorBtnList = Row("ColorLock", 5, shopUI);
        cars.vehicle_CenterLock = Obj("CenterLock", shopUI);
        cars.buyBtn = Obj("BuyBtn", shopUI);
        cars.continueBtn = Add<Button>("ContinueBtn", shopUI).gameObject;
        cars.vehicleBuy_txt = Label("VehiclePrice", shopUI);
        cars.StatsList = Row("Stats", 5, shopUI);
        cars.MsgPopUp = Obj("MsgPopUp", shopUI, false);
        cars.purchasingPopUp = Obj("PurchasingPopUp", shopUI, false);
        cars.loadingPanel = Obj("CarLoadingPanel", shop, false);
        cars.progressSlider = Bar("CarProgressBar", cars.loadingPanel);
        shop.SetActive(true);

        TopBarUI top = Add<TopBarUI>("TopBar", canvas);
        // The cash label is stored as its GameObject, not as the Text.
        top.totalCash_txt = Label("TotalCash", top.gameObject).gameObject;
        top.backBtn = Obj("StoreBackBtn", top.gameObject, false);
        // storeUI is the in-scene store, hidden; freeCashUI is a separate active Store made into a
        // prefab.
        top.storeUI = Store(canvas, false);
        top.freeCashUI = Engine.Prefab(Store(null, true));
        // The watch-video pop-up is a prefab of a lone Text object.
        top.popUp = Engine.Prefab(Label("WatchVideoPopUp", null, "Watch a video to earn free cash").gameObject);
        top.MoreGamesPanel = Obj("MoreGamesPanel", canvas, false);
        top.popUpParent = Obj("PopUpParent", canvas);
        // The menu and the top bar share one store object.
        menu.StoreUI = top.storeUI;

        // A second vehicle screen, separate from the VehicleSelection shop above, with its own
        // five vehicles.
        GameObject second = ui.vehicleSelectionPanel = Obj("VehicleSelectionPanel", canvas, false);
        VehicleSelection_ vehicles = second.AddComponent<VehicleSelection_>();
        vehicles.parent = second;
        vehicles.BuyBtn = Obj("BuyVehicleBtn", second);
        vehicles.price_txt = Label("VehiclePrice_", second).gameObject;
        vehicles.raceBtn = Obj("RaceBtn", second);
        vehicles.lockImg = Obj("LockImg", second);
        vehicles.popUp = manager.PopUpObj;
        // Prices by vehicle index; PopUp's Vehicle_N tag spends entry N, so Vehicle_2 consumes
        // 6000 cash and sets VehicleBuy_2 to 0.
        vehicles.vehiclePrice_val = new[] { 0, 3000, 6000, 9000, 12000 };
        // Only Vehicle0 starts active; its price is 0.
        vehicles.vehicleList = Row("Vehicle", 5, second, true);
        vehicles.vehicleStatsList = Row("VehicleStats", 5, second);
        vehicles.totalcoin_txt = Label("TotalCoins", second);
        // vehiclePanelsObj holds a single hidden panel.
        ui.vehiclePanelsObj = new[] { Obj("VehiclePanels", canvas, false) };
        ui.missionSelectionPanel = Obj("MissionSelectionPanel", canvas, false);
        ui.backVehicleScreenBtn = Obj("BackVehicleScreenBtn", canvas, false);
        ui.backMissionSelectionBtn = Obj("BackMissionSelectionBtn", canvas, false);
        ui.backMissileScreenBtn = Obj("BackMissileScreenBtn", canvas, false);
        ui.backMoreGame = Obj("BackMoreGame", canvas, false);

        LeaderBoardManager board = Add<LeaderBoardManager>("LeaderBoard", canvas);
        board.hasServices = true;
        board.PlayerIcon = Add<Image>("PlayerIcon", board.gameObject);
        board.PlayerName = Label("PlayerName", board.gameObject);
    }

    static void MissionSelection()
    {
        Persistent();
        LevelUIController levels = Add<LevelUIController>("LevelUIController");
        // Ten level buttons, Level1 to Level10, each with a Lock child; stagesArray holds the Lock
        // objects, so stagesArray[0] is Lock1 under Level1.
        levels.stagesArray = Enumerable.Range(1, 10).Select(i => Obj("Lock" + i, Add<Button>("Level" + i, levels.gameObject).gameObject)).ToArray();
        levels.loadingPanel = Obj("LoadingPanel", levels.gameObject, false);
        // The level screen carries its own hidden store.
        levels.StoreUI = Store(levels.gameObject, false);
    }

    static WeaponLauncher Launcher(string name, GameObject car, string projectile)
    {
        WeaponLauncher launcher = Add<WeaponLauncher>(name, car);
        // TargetCar.IsShot compares a hit object's name with this prefab's name plus (Clone), so
        // with Bullet it accepts Bullet(Clone).
        launcher.projectile = Engine.Prefab(Obj(projectile));
        return launcher;
    }

    static GameObject EndPanel(string name, string title)
    {
        GameObject panel = Obj(name);
        panel.AddComponent<BaseUI>();
        Label("Title", panel, title);
        // Both end panels are prefabs: a BaseUI with one Title label.
        return Engine.Prefab(panel);
    }

    static void GamePlay()
    {
        Persistent();
        UIManager hud = Add<UIManager>("UIManager");
        // The HUD parents its UI under its own object.
        GameObject ui = hud.UIParent = hud.gameObject;
        hud.TargetStatus_lbl = Label("TargetStatus", ui);
        hud.timer_lbl = Label("Timer", ui);
        hud.cashCollect_lbl = Label("CashCollect", ui);
        hud.missileCount_txt = Label("MissileCount", ui);
        hud.EndingMsg_txt = Label("EndingMsg", ui);
        hud.EndingMsg_txt.enabled = false;
        hud.pausePanel = Obj("PausePanel", ui, false);
        hud.pausePanel.AddComponent<BaseUI>();
        hud.LevelComppleteUI_Prefab = EndPanel("LevelCompleteUI", "Level Complete");
        hud.GameOverUI_Prefab = EndPanel("GameOverUI", "Game Over");
        hud.coin_particle = Engine.Prefab(Obj("CoinParticle"));
        hud.CoinEffectPos = Obj("CoinEffectPos", ui);
        hud.playerHealthSlider = Add<Scrollbar>("PlayerHealth", ui);

        // Tagged Player, with a Rigidbody and BoxCollider so it can take part in contacts such as
        // hit PlayerCar OTHER.
        GameObject car = Obj("PlayerCar", null, true, "Player");
        PlayerController player = car.AddComponent<PlayerController>();
        RCCCarControllerV2 carController = car.AddComponent<RCCCarControllerV2>();
        // The car controller starts disabled; CarControlSettings below receives it.
        carController.enabled = false;
        car.AddComponent<Rigidbody>();
        car.AddComponent<BoxCollider>();
        car.AddComponent<SideHit>();
        player.weaponLauncher = new[] { Launcher("Gun", car, "Bullet"), Launcher("MissileLauncher", car, "Missile") };
        hud.PlayerList = new[] { car };

        GameSceneController levels = Add<GameSceneController>("GameSceneController");
        // Ten levels, read at SelectedLevel - 1: level 1 needs 5 targets in 60 seconds, level 10
        // needs 15 in 120.
        levels.targetsPerLevel = new[] { 5, 6, 7, 8, 9, 10, 11, 12, 13, 15 };
        // The 60f first entry makes the inferred array type float[], so the other whole numbers
        // convert.
        levels.timePerLevel = new[] { 60f, 60, 70, 70, 80, 80, 90, 90, 100, 120 };

        Add<CarControlSettings>("CarControlSettings").carControllerObj = carController;

        GameObject camera = Obj("MainCamera");
        Follow(camera, car);
        hud.rccCarCamera = camera.AddComponent<RCCCarCamera>();

        // Traffic and target cars are tagged cars; the traffic car has no TargetCar, so shots do
        // not count it.
        GameObject traffic = Obj("TrafficCar", null, true, "cars");
        traffic.AddComponent<BoxCollider>();
        traffic.transform.localPosition = new Vector3(3, 0, 20);
        for (int i = 0; i < 5; i++)
        {
            GameObject target = Obj("TargetCar" + i, null, true, "cars");
            target.AddComponent<BoxCollider>();
            // Five targets at 500 cash each: destroying all of them adds 2500 to TotalCashEarn.
            target.AddComponent<TargetCar>().cash = 500;
            // Targets line up at x -3 and z 40, 60, 80, 100 and 120, clear of the traffic car at x
            // 3, z 20.
            target.transform.localPosition = new Vector3(-3, 0, 40 + 20 * i);
        }
        Add<Traffic_Handler>("TrafficHandler");
        GameObject road = Obj("Road");
        // Tiling gets the renderer on its own road object.
        road.AddComponent<Tiling>().rend = road.AddComponent<MeshRenderer>();
    }

    static void PlayScene()
    {
        Persistent();
        GameObject playerObj = Obj("Player", null, true, "Player");
        // The player starts at x 2, the same lane as the hurdle below.
        playerObj.transform.localPosition = new Vector3(2, 0.1960942f, 0);
        SubWayPlayerController player = playerObj.AddComponent<SubWayPlayerController>();
        playerObj.AddComponent<Rigidbody>();
        // Two BoxColliders sit on the player object, both centred half a unit up; playerCollider
        // and playerTrigger each refer to one of them.
        player.playerCollider = playerObj.AddComponent<BoxCollider>();
        player.playerCollider.center = new Vector3(0, 0.5f, 0);
        player.playerTrigger = playerObj.AddComponent<BoxCollider>();
        player.playerTrigger.center = new Vector3(0, 0.5f, 0);
        player.jumpColliderCenterYValue = 1.2f;
        player.jumpColliderSizeYValue = 0.8f;
        player.slideColliderCenterYValue = 0.25f;
        player.slideColliderSizeYValue = 0.5f;
        player.runSpeed = 0.2f;
        GameObject model = Obj("PlayerModel", playerObj);
        player.playerAnimator = model.AddComponent<Animator>();
        model.AddComponent<BoxCollider>();
        player.playerMeshRendrer = model.AddComponent<SkinnedMeshRenderer>();
        player.slidingSmoke = Obj("SlidingSmoke", playerObj, false);
        player.curvedWorld = Add<CurvedWorld_GlobalController>("CurvedWorld");

        player.mainCamera = Obj("MainCamera");
        Follow(player.mainCamera, playerObj);
        // ShakeCamera goes on the same camera the follow script moves.
        player.mainCamera.AddComponent<ShakeCamera>();

        // The HUD and the player hold references to each other.
        UIController hud = player.uiController = Add<UIController>("UIController");
        hud.player = player;
        hud.countingPanel = Obj("CountingPanel", hud.gameObject, false);
        hud.counting_txt = Label("Counting", hud.countingPanel);
        // The stamina bar is a plain Image, not a Bar, so its fill is not reset to 0 here.
        hud.staminaBar = Add<Image>("StaminaBar", hud.gameObject);

        InGameSoundHandling sounds = player.soundHandler = Add<InGameSoundHandling>("InGameSound");
        // The sound handler plays through an AudioSource on its own object.
        sounds.source = sounds.gameObject.AddComponent<AudioSource>();
        sounds.startRun = new AudioClip { name = "StartRun" };
        sounds.flyStart = new AudioClip { name = "FlyStart" };
        sounds.hurdleVoice = new AudioClip { name = "HurdleVoice" };
        sounds.die = new AudioClip { name = "Die" };

        GameObject panel = Obj("ContinuePanel", null, false);
        // ContinuePanel and BaseUI are added while the panel is inactive; SceneController.gameOver
        // activates it.
        ContinuePanel continuePanel = panel.AddComponent<ContinuePanel>();
        panel.AddComponent<BaseUI>();
        continuePanel.player = player;
        continuePanel.continueBtn = Obj("ContinueBtn", panel);
        Add<SceneController>("SceneController").continuePanel = panel;

        GameObject hurdle = Obj("Hurdle", null, true, "Hurdle");
        hurdle.AddComponent<BoxCollider>();
        // The hurdle sits 40 units ahead of the player in z, in its lane at x 2.
        hurdle.transform.localPosition = new Vector3(2, 0, 40);
    }
}
