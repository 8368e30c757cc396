// The scenes, built in code as the scene files would hold them: the objects with the names and tags
// that the scripts look up, and their public fields wired. Panels and bars start hidden; a panel
// or button carries a Text with its caption, so that "show" lists it while it is on screen.
using System.Linq;
using System.Reflection;
using SWS;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Each builder creates a scene's objects at load time; objects created with active false stay out
/// of GameObject.Find and out of "show" until a script turns them on.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// Builders are registered for build indices 0 to 3, which are the indices that Main's first
    /// argument can pick.
    /// </summary>
    public static void Register()
    {
        Engine.AddScene(0, MainMenu);
        Engine.AddScene(1, LevelSelect);
        Engine.AddScene(2, Level);
        Engine.AddScene(3, AdDemo);
    }

    /// <summary>
    /// Runs as on Android. The Android side answers the plugin with a sample native ad, a blank
    /// placeholder image and the current activity.
    /// </summary>
    public static void RunOnAndroid()
    {
        // The Answers map is keyed by the Java method or field name that is asked for, and each
        // entry gives the value returned for it.
        Application.platform = RuntimePlatform.Android;
        AndroidJavaObject.Answers["getHeadLineText"] = "Sample headline";
        AndroidJavaObject.Answers["getBodyText"] = "Sample body";
        AndroidJavaObject.Answers["getActionButtonText"] = "Install";
        AndroidJavaObject.Answers["getPriceText"] = "Free";
        AndroidJavaObject.Answers["getStoreText"] = "Store";
        AndroidJavaObject.Answers["getStarRating"] = 4.5f;
        AndroidJavaObject.Answers["getBackgroundImageByteData"] = new byte[1];
        AndroidJavaObject.Answers["getImageByteData"] = new byte[1];
        AndroidJavaObject.Answers["currentActivity"] = new AndroidJavaObject("com.unity3d.player.UnityPlayerActivity");
    }

    /// <summary>
    /// The parent is set before SetActive. A child created active under an inactive parent is still
    /// not active in the hierarchy.
    /// </summary>
    static GameObject Obj(string name, GameObject parent = null, bool active = true)
    {
        GameObject go = new GameObject(name);
        go.transform.SetParent(parent == null ? null : parent.transform);
        go.SetActive(active);
        return go;
    }

    /// <summary>
    /// The caption lives in a Text on the panel itself, so Show prints it whenever the panel is
    /// active in the hierarchy.
    /// </summary>
    static GameObject Panel(string name, GameObject parent, bool active, string caption)
    {
        GameObject go = Obj(name, parent, active);
        go.AddComponent<Text>().text = caption;
        return go;
    }

    static Text Label(string name, GameObject parent)
    {
        return Obj(name, parent).AddComponent<Text>();
    }

    static Image Bar(string name, GameObject parent, bool active = true)
    {
        return Obj(name, parent, active).AddComponent<Image>();
    }

    /// <summary>
    /// y is always 0, so x and z place the object on the ground plane.
    /// </summary>
    static GameObject At(string name, float x, float z, GameObject parent = null)
    {
        GameObject go = Obj(name, parent);
        go.transform.position = new Vector3(x, 0, z);
        return go;
    }

    /// <summary>
    /// Values are read in x,z pairs. Markers("ParkingSpot", 0, 60, 1000, 60) gives ParkingSpot0 at
    /// (0,0,60) and ParkingSpot1 at (1000,0,60); an odd trailing value is dropped by the integer
    /// division.
    /// </summary>
    static GameObject[] Markers(string name, params float[] xz)
    {
        return Enumerable.Range(0, xz.Length / 2).Select(i => At(name + i, xz[2 * i], xz[2 * i + 1])).ToArray();
    }

    /// <summary>
    /// The tag is set before the components are added. The ad unit id is not empty, so
    /// LoadRewardedVideo succeeds, and RewardVideoAds sits on the same object so GetComponent finds
    /// it.
    /// </summary>
    static LanletraPlugin Plugin()
    {
        GameObject go = Obj("LanletraPlugin");
        go.tag = "LanletraPlugin";
        LanletraPlugin plugin = go.AddComponent<LanletraPlugin>();
        plugin.AND_ADMOB_REWARD_VIDEO_AD_ID = "rewarded-video-unit";
        go.AddComponent<RewardVideoAds>();
        return plugin;
    }

    static GameObject Listener()
    {
        GameObject go = Obj("Listener");
        go.AddComponent<AudioListener>();
        return go;
    }

    /// <summary>
    /// navMove reads the agent's speed each Update, so speed is in units per second. A null path
    /// leaves the mover standing until a path is set.
    /// </summary>
    static void Mover(GameObject go, PathManager path, float speed)
    {
        go.AddComponent<NavMeshAgent>().speed = speed;
        go.AddComponent<navMove>().pathContainer = path;
    }

    /// <summary>
    /// Points are spaced 10 apart along z, starting at z, as children named "PathN PointI". Path(0,
    /// 4000, 40, 10) puts points at z = 40, 50 and so on up to 130, all at x = 4000.
    /// </summary>
    static PathManager Path(int index, float x, float z, int points)
    {
        GameObject go = Obj("Path" + index);
        PathManager path = go.AddComponent<PathManager>();
        path.waypoints = Enumerable.Range(0, points).Select(i => At("Path" + index + " Point" + i, x, z + 10 * i, go).transform).ToArray();
        return path;
    }

    static void MainMenu()
    {
        LanletraPlugin plugin = Plugin();
        GameObject canvas = Obj("Menu");
        MainMenuScrpt menu = canvas.AddComponent<MainMenuScrpt>();
        menu.As = canvas.AddComponent<AudioSource>();
        menu.AC = new AudioClip();
        menu.Alistner = Listener();
        menu.MainMenu = Panel("MainMenu", canvas, true, "Police bike chase");
        menu.Soundon = Panel("Soundon", menu.MainMenu, true, "Sound is off: turn on");
        menu.SoundOff = Panel("SoundOff", menu.MainMenu, true, "Sound is on: turn off");
        menu.RemoveAdsBTn = Panel("RemoveAds", menu.MainMenu, true, "Remove ads");
        // Because the EventsHandler sits on the RemoveAds button, "click RemoveAds …" reaches its
        // methods through Program.Click.
        EventsHandler store = menu.RemoveAdsBTn.AddComponent<EventsHandler>();
        store.lanletra_plugin = plugin;
        store.reward_ads = plugin.GetComponent<RewardVideoAds>();
        menu.Settings = Panel("Settings", canvas, false, "Settings");
        menu.Soundon1 = Panel("Soundon1", menu.Settings, true, "Sound is off: turn on");
        menu.SoundOff1 = Panel("SoundOff1", menu.Settings, true, "Sound is on: turn off");
        menu.RateUs = Panel("RateUs", canvas, false, "Rate us");
        menu.ExitScreen = Panel("ExitScreen", canvas, false, "Exit the game?");
    }

    static void LevelSelect()
    {
        // The returned plugin is not kept, but the object still carries its tag and components.
        Plugin();
        GameObject canvas = Obj("LevelSelect");
        LvlSelScreen select = canvas.AddComponent<LvlSelScreen>();
        select.As = canvas.AddComponent<AudioSource>();
        select.AC = new AudioClip();
        select.Alistner = Listener();
        select.LvlScreen = Panel("LvlScreen", canvas, true, "Choose a level");
        select.lockedImages = Obj("LockedImages", select.LvlScreen);
        // Ten lock panels, Lock0 to Lock9, hang under one LockedImages object.
        select.images = Enumerable.Range(0, 10).Select(i => Panel("Lock" + i, select.lockedImages, true, "locked")).ToArray();
        select.LoadingScreen = Panel("LoadingScreen", canvas, false, "Loading...");
        // The RectTransform is given at construction so Show prints the spinner's z rotation. It
        // hides while LoadingScreen is inactive.
        GameObject spinner = new GameObject("Spinner", typeof(RectTransform));
        spinner.transform.SetParent(select.LoadingScreen.transform);
        select.Animations = (RectTransform)spinner.transform;
    }

    static void Level()
    {
        Plugin();
        GameObject game = Obj("Game");
        // temp, Control_button and DialogueManager all go on "Game", the object that
        // Collision_Health, PrisionerScript and TimerScripts find by name in Start.
        temp tp = game.AddComponent<temp>();
        Control_button cb = game.AddComponent<Control_button>();
        DialogueManager briefing = game.AddComponent<DialogueManager>();
        cb.As = game.AddComponent<AudioSource>();
        cb.AC = new AudioClip();
        Listener();

        GameObject canvas = Obj("Canvas");
        tp.CanvasObject = canvas;
        cb.Maps = Panel("Maps", canvas, true, "map");
        cb.PauseButton = Panel("PauseButton", canvas, true, "Pause");
        cb.PauseScreen = Panel("PauseScreen", canvas, false, "Paused");
        cb.senstivity = Bar("Sensitivity", cb.PauseScreen);
        cb.ObjectiveScreen = Panel("ObjectiveScreen", canvas, false, "Objective");
        briefing.Dtext = Label("Briefing", cb.ObjectiveScreen);
        cb.TimesUP = Panel("TimesUP", canvas, false, "Time's up");
        cb.ScoreTUP = Label("TimesUpScore", cb.TimesUP);
        cb.Retry = Panel("Retry", cb.TimesUP, true, "Retry");
        cb.LevelComplete = Panel("LevelComplete", canvas, false, "Level complete");
        cb.Timtext = Label("TimeLeft", cb.LevelComplete);
        cb.ScoreText = Label("Score", cb.LevelComplete);
        cb.nextbutton = Panel("Next", cb.LevelComplete, true, "Next level");
        cb.GameOver = Panel("GameOver", canvas, false, "Game over");
        cb.GOTime = Label("GameOverTime", cb.GameOver);
        cb.GOScore = Label("GameOverScore", cb.GameOver);
        cb.YouRDead_Screen = Panel("YouRDead", canvas, false, "Watch a video to revive?");
        cb.RateUs = Panel("RateUs", canvas, false, "Rate us");
        cb.LastLvlScreen = Panel("LastLevel", canvas, false, "All levels cleared");
        cb.FireButton = Panel("FireButton", canvas, false, "Fire");
        // The bars start inactive. Their Images are handed to the thief and to both gang cars
        // below, so the two cars share one GangCarHealthBar.
        cb.ThiefHealthBar = Bar("ThiefHealthBar", canvas, false).gameObject;
        cb.ChaseBar = Bar("ChaseBar", canvas, false).gameObject;
        cb.GangCar_HealthBar = Bar("GangCarHealthBar", canvas, false).gameObject;
        // Both scripts get the same two button objects.
        cb.LeftControlButton = tp.LeftControlButton = Panel("LeftButton", canvas, false, "Left");
        cb.RightControlButton = tp.RightControlButton = Panel("RightButton", canvas, false, "Right");
        tp.Bikesoundss = Panel("Bikesoundss", canvas, true, "Bike sounds");
        tp.PlightButton = Panel("PlightButton", canvas, true, "Police lights");
        // TimerScripts takes the Text from its own object and counts down from its default 150
        // seconds.
        GameObject clock = Obj("TText", canvas);
        clock.AddComponent<Text>();
        clock.AddComponent<TimerScripts>();

        // "Player" is the tag PrisionerScript checks for. Collision_Health on the bike reacts to
        // objects tagged "Traffic".
        GameObject bike = At("Bike", 0, 0);
        bike.tag = "Player";
        tp.bikeObject = bike;
        bike.AddComponent<Rigidbody>();
        bike.AddComponent<Collider>();
        BikeControl control = bike.AddComponent<BikeControl>();
        control.bikeSounds.LowEngine = bike.AddComponent<AudioSource>();
        control.bikeSounds.HighEngine = bike.AddComponent<AudioSource>();
        control.bikeSounds.IdleEngine = bike.AddComponent<AudioSource>();
        control.bikeSounds.nitro = bike.AddComponent<AudioSource>();
        bike.AddComponent<PoliceLights>();
        bike.AddComponent<Collision_Health>().HealthBar = Bar("HealthBar", canvas);
        bulletScript gun = bike.AddComponent<bulletScript>();
        gun.enabled = false;
        // The Bullet object is an inactive, tagged template. bulletScript.Fire instantiates a copy
        // at the bike and activates the copy, not the template.
        gun.Bullet = Obj("Bullet", null, false);
        gun.Bullet.tag = "Bullet";
        gun.Bullet.AddComponent<Rigidbody>();
        gun.Bullet.AddComponent<Collider>();

        // The code uses nine paths: PrisionerScript sends the thief bike along WayPoints[5], and
        // the prisoner walks WayPoints[4]. Path 1 has 50 points, the rest have 10.
        tp.WayPoints = new[] { Path(0, 4000, 40, 10), Path(1, 2000, 40, 50), Path(2, 3000, 40, 10), Path(3, 5000, 40, 10),
            Path(4, 6000, 60, 10), Path(5, 6000, 500, 10), Path(6, 7000, 40, 10), Path(7, 7000, 310, 10), Path(8, 8000, 40, 10) };
        // There are ten bike starts, 1000 apart on x, and ten inactive level settings, one of each
        // per level index 0 to 9.
        tp.Bike_Position = Markers("BikeStart", 0, 0, 1000, 0, 2000, 0, 3000, 0, 4000, 0, 5000, 0, 6000, 0, 7000, 0, 8000, 0, 9000, 0);
        tp.Levels_Setting = Enumerable.Range(0, 10).Select(i => Obj("Level" + i + "Setting", null, false)).ToArray();
        tp.Parking_Position = Markers("ParkingSpot", 0, 60, 1000, 60);
        tp.PrisionerBikePos = Markers("ThiefStart", 2000, 30, 4000, 30, 8000, 30);
        tp.GangsterCar1_Position = Markers("Car1Start", 3000, 30, 7000, 30);
        tp.GangsterCar2_Position = Markers("Car2Start", 5000, 30, 7000, 300);

        // Parking starts inactive, so its trigger pointer can only be entered once a script turns
        // Parking on.
        tp.Parking = Obj("Parking", null, false);
        GameObject pointer = Obj("Parking_Position_Pointer", tp.Parking);
        pointer.AddComponent<Collider>();
        pointer.AddComponent<trigger>().PrisionerMan_Pos = At("PrisonerSpot", 1000, 80);

        // The prisoner is deactivated after At has placed him at (6000,0,50). His path 4 begins at
        // (6000,0,60), 10 units ahead.
        tp.Prisioner = At("Prisoner Man", 6000, 50);
        tp.Prisioner.SetActive(false);
        tp.Prisioner_Pos = At("PrisonerStart", 6000, 50);
        tp.Prisioner.AddComponent<Collider>();
        tp.Prisioner.AddComponent<PrisionerScript>();
        Mover(tp.Prisioner, tp.WayPoints[4], 1.5f);

        // The thief bike starts with no path. PrisionerScript later places it where the prisoner
        // was caught, restarts its navMove and hands it WayPoints[5].
        tp.PrisionerBike = Obj("TheifBike", null, false);
        tp.PrisionerBike.AddComponent<Collider>();
        thiefBike thief = tp.PrisionerBike.AddComponent<thiefBike>();
        thief.Thief = Obj("Thief", tp.PrisionerBike);
        // A serialized private field, set as the scene file would.
        typeof(thiefBike).GetField("animator", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(thief, tp.PrisionerBike.AddComponent<Animator>());
        thief.Wheels = new[] { Obj("ThiefFrontWheel", tp.PrisionerBike), Obj("ThiefBackWheel", tp.PrisionerBike) };
        thief.HealthBar = cb.ThiefHealthBar.GetComponent<Image>();
        thief.Explosions = Obj("ThiefExplosion", tp.PrisionerBike, false);
        Mover(tp.PrisionerBike, null, 3);

        // Only car 1 is given the Bike and the chase bar. The cars move at speeds 1 and 2.
        GameObject car1 = Obj("Gangster_Car 1", null, false);
        car1.AddComponent<Collider>();
        GangCar1 chased = car1.AddComponent<GangCar1>();
        chased.Bike = bike;
        chased.ChaseBar = cb.ChaseBar.GetComponent<Image>();
        chased.GangCar_Health = cb.GangCar_HealthBar.GetComponent<Image>();
        chased.Explosion = Obj("Car1Explosion", car1, false);
        chased.Wheels = new[] { Obj("Car1FrontWheel", car1), Obj("Car1BackWheel", car1) };
        Mover(car1, null, 1);

        GameObject car2 = Obj("Gangster_Car 2", null, false);
        car2.AddComponent<Collider>();
        GangCar2 second = car2.AddComponent<GangCar2>();
        second.GangCar_Health = cb.GangCar_HealthBar.GetComponent<Image>();
        second.Explosion = Obj("Car2Explosion", car2, false);
        second.Wheels = new[] { Obj("Car2FrontWheel", car2), Obj("Car2BackWheel", car2) };
        Mover(car2, null, 2);
        tp.GangsterCars = new[] { car1, car2 };

        // TrafficCar is at (0,0,30) under the inactive Traffic object. "hit Bike TrafficCar" finds
        // it only after Traffic is turned on, and each such hit costs the bike 2 health.
        tp.Armour = Obj("Armour", null, false);
        tp.Traffic = Obj("Traffic", null, false);
        GameObject car = At("TrafficCar", 0, 30, tp.Traffic);
        car.tag = "Traffic";
        car.AddComponent<Collider>();
    }

    static void AdDemo()
    {
        LanletraPlugin plugin = Plugin();
        GameObject demo = Obj("Demo");
        DemoScene scene = demo.AddComponent<DemoScene>();
        scene.ozplugin = plugin;
        scene.toastLabel = Label("Toast", demo);
        GameObject rewards = Obj("Rewards");
        EventsHandler handler = rewards.AddComponent<EventsHandler>();
        handler.lanletra_plugin = plugin;
        handler.reward_ads = plugin.GetComponent<RewardVideoAds>();
        handler.reward_comp_text = Label("RewardText", rewards);

        // None of these children is wired to a field here. They are only created under their names
        // beneath NativeAdCanvas.
        GameObject ad = Obj("NativeAdCanvas");
        Obj("BackgroundImage", ad).AddComponent<RawImage>();
        Obj("ImageLogo", ad).AddComponent<RawImage>();
        // InstallText sits one level deeper than the other texts, under NativeAdsInstallButton.
        Label("InstallText", Obj("NativeAdsInstallButton", ad));
        foreach (string text in new[] { "BodyText", "HeadlineText", "PriceText", "StoreText" }) Label(text, ad);
        Bar("StarRatingFilledObject", ad);
    }
}
