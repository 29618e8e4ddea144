// The engine's part: builds the game's scenes as the editor would, with made-up ids and blank art. A scene's
// root stays inactive while it is built, so that Awake and OnEnable find its fields set, as in a loaded scene.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Each builder returns the one component that Program.cs goes on to drive; every other object is
/// reached by search or through the returned component's fields.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// The child is parented before SetActive, so under an inactive root its behaviours get no
    /// lifecycle calls yet; worldPositionStays is false, but the stub ignores it either way.
    /// </summary>
    public static GameObject Child(GameObject parent, string name, bool active = true)
    {
        var child = new GameObject(name);
        child.transform.SetParent(parent.transform, false);
        child.SetActive(active);
        return child;
    }

    // Adds T on a new object and gives each of its empty Text, Image and Slider fields an object of its own.
    public static T Build<T>(GameObject parent, string name) where T : MonoBehaviour, new()
    {
        // Only public fields that are still null are filled, and only when their type is exactly
        // Text, Image or Slider, so arrays such as badges are left for the caller to fill. Each
        // filled field gets a child named after the field: Build<LoadingScreen> gives tipText a
        // child "tipText" with a Text, which Show prints as "tipText: ...".
        var built = Child(parent, name).AddComponent<T>();
        foreach (var field in typeof(T).GetFields().Where(f => f.GetValue(built) == null))
            if (field.FieldType == typeof(Text) || field.FieldType == typeof(Image) || field.FieldType == typeof(Slider))
                field.SetValue(built, typeof(GameObject).GetMethod("AddComponent").MakeGenericMethod(field.FieldType)
                    .Invoke(Child(built.gameObject, field.Name), null));
        return built;
    }

    /// <summary>
    /// Names count from 1: Sprites("Badge ", 4) gives "Badge 1" to "Badge 4".
    /// </summary>
    static Sprite[] Sprites(string name, int count) => Enumerable.Range(1, count).Select(i => new Sprite { name = name + i }).ToArray();

    /// <summary>
    /// The ids are derived from name: "android" gives "android-banner", "android-interstitial" and
    /// "android-rewarded".
    /// </summary>
    static IntegrationManager.myPlatform Platform(IntegrationManager.myPlatform.typeOfPlatform type, string name) =>
        new IntegrationManager.myPlatform { PlatformType = type, AdmobBannerID = name + "-banner", AdmobInterstetialID = name + "-interstitial", AdmobRewardedVideoID = name + "-rewarded" };

    // The Intro scene: the IntegrationManager, with its canvas and popup prefab, and the intro with its loading screen.
    public static IntegrationManager Intro()
    {
        var managerObject = new GameObject("IntegrationManager");
        managerObject.SetActive(false);
        var manager = managerObject.AddComponent<IntegrationManager>();
        manager.NeedPopup = manager.hasUnityAds = manager.hasGoogleMobileAds = manager.hasHeyzappAds = manager.hasChartboostAds = true;
        manager.hasLocalNotification = manager.hasAnalytics = manager.hasInappPurchases = manager.hasServices = true;
        manager.Settings = new[] { Platform(IntegrationManager.myPlatform.typeOfPlatform.Google, "android"), Platform(IntegrationManager.myPlatform.typeOfPlatform.IOS, "ios") };
        manager.UnityAds_AndroidID = "unity-game-1";
        manager.UnityAds_zoneID = "rewardedVideo";
        manager.HeyzappID = "heyzap-publisher-1";
        manager.AppID = "chartboost-app-1";
        manager.AppSignature = "chartboost-signature-1";
        manager.AnalyticsID = "analytics-1";
        // Seconds are delays: 3600 is one hour and 86400 one day.
        manager.notificationmanager = new[]
        {
            new IntegrationManager.NotificationManager { Description = "Your squad is waiting", Seconds = 3600 },
            new IntegrationManager.NotificationManager { Description = "Daily reward ready", Seconds = 86400, isRewarded = true, ValueRewards = 500 },
        };
        manager.Description = "Join me on the battlefield";
        // A blank 512x512 texture; the share stub logs only its size.
        manager.ShareTexture = new Texture2D(512, 512);
        manager.CanvasObj = Child(managerObject, "Canvas");
        // The popup is built with its title, message and button Texts filled in by Build.
        manager.PopUpObj = Build<GenericPopUp>(managerObject, "PopUp").gameObject;

        var intro = new GameObject("Intro");
        intro.SetActive(false);
        var loading = Build<LoadingScreen>(intro, "LoadingScreen");
        // Deactivated on its own object, the loading screen stays hidden after the intro root is
        // activated, and its lifecycle calls wait until something activates it.
        loading.gameObject.SetActive(false);
        loading.Tips = new[] { "Aim for the head.", "Defuse the bomb before the timer ends.", "Reload behind cover." };
        loading.sprites = Sprites("Level background ", 3);
        Build<IntroSceneController>(intro, "IntroSceneController").loadingScreen = loading.gameObject;
        // The manager is activated first, so its Awake and OnEnable run before any of the intro's
        // behaviours; its root was also created first, so its Start comes first in the first
        // frame.
        managerObject.SetActive(true);
        intro.SetActive(true);
        return manager;
    }

    /// <summary>
    /// The controller, the three level buttons, the marker, the statistics and the leaderboard all
    /// sit directly under the MainMenu root.
    /// </summary>
    public static MainMenuController MainMenu()
    {
        var menu = new GameObject("MainMenu");
        menu.SetActive(false);
        var controller = Build<MainMenuController>(menu, "MainMenuController");
        controller.rewardOfVideo = 500;
        // Buttons are numbered from 1, matching Globals.currentLevelNumber.
        for (int n = 1; n <= 3; n++)
        {
            var button = Build<LevelBtnController>(menu, "Level " + n);
            button.gameObject.AddComponent<Button>();
            button.levelNumber = n;
            // Both markers start inactive; only the level button code can switch them on.
            button.clearedLevel = Child(button.gameObject, "Cleared", false);
            button.selectedCircle = Child(button.gameObject, "SelectedCircle", false);
            button.selectedCircle.AddComponent<Image>();
            button.selectedCircle.AddComponent<LevelBtnAnimationController>();
        }
        Build<MarkerPoint>(menu, "MarkerPoint");
        var statistics = Build<PlayerStatistics>(menu, "PlayerStatistics");
        statistics.badges = Enumerable.Range(1, 4).Select(i => Child(statistics.gameObject, "Badge " + i).AddComponent<Image>()).ToArray();
        // Badge 1 keeps the default white, and badges 2 to 4 are greyed to 0.3.
        foreach (var badge in statistics.badges.Skip(1))
            badge.color = new Color(0.3f, 0.3f, 0.3f, 1);
        // An Image's fill starts at 1 in the stub, so the filler is emptied here.
        statistics.playerLevelFiller.fillAmount = 0;
        statistics.badgesSprite = Sprites("Badge ", 4);
        statistics.xpLevels = new List<int> { 100, 500, 1000, 5000 };
        statistics.playerBadges = new List<string> { "Recruit", "Soldier", "Sergeant", "Commander" };
        var leaderBoard = Build<LeaderBoardManager>(menu, "LeaderBoardManager");
        leaderBoard.hasServices = true;
        leaderBoard.defaultIcon = new Texture2D(64, 64);
        menu.SetActive(true);
        return controller;
    }

    /// <summary>
    /// Builds the level scene: a LevelController of the given type, a GameController pointing at
    /// it, and the start panel, whose sprites are "Bomb site 1" to "Bomb site 3".
    /// </summary>
    public static LevelStartPanel Level(LevelController.LevelType type)
    {
        var scene = new GameObject("Level");
        scene.SetActive(false);
        var level = Build<LevelController>(scene, "LevelController");
        level.levelType = type;
        Build<GameController>(scene, "GameController").level = level;
        var panel = Build<LevelStartPanel>(scene, "LevelStartPanel");
        panel.sprites = Sprites("Bomb site ", 3);
        scene.SetActive(true);
        return panel;
    }
}
