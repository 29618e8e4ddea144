using System;
using Heyzap;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

public class IntegrationManagerTests : GameTest
{
    /// <summary>
    /// Holds the values that start-up recorded once for the whole run; no test rebuilds them.
    /// </summary>
    readonly Game game;
    /// <summary>
    /// Every test in the collection works on this same instance, so any state a test leaves on it
    /// beyond what GameTest resets carries over.
    /// </summary>
    readonly IntegrationManager manager;

    public IntegrationManagerTests(Game game)
    {
        this.game = game;
        manager = game.manager;
    }

    /// <summary>
    /// Lists the eleven placement methods. The array is built anew on each read, so a test can loop
    /// over it more than once.
    /// </summary>
    Action[] Placements => new Action[]
    {
        manager.SpecialAdsCalling, manager.SpecialStaticAds, manager.EveryLoadingScreen, manager.GamePausePanel, manager.GameFailPanel,
        manager.GameCompletePanel, manager.MoreGameExitPanel, manager.ExitGamePanel, manager.ReplayButton, manager.HomeButton, manager.SettingsGamePanel,
    };

    /// <summary>
    /// Lists the four calls that each go straight to one ad network, skipping the placement logic.
    /// </summary>
    Action[] SingleNetworkInterstitials => new Action[]
    {
        manager.ShowAdmobInterstetials, manager.ShowUnity_SkipableVideo, manager.ShowHeyzApp_SkipableVideo_Or_Interstitial, manager.ShowChartBoost_Interstitial,
    };

    [Fact]
    public void StartUpStartsEveryServiceOnceAndConnectsPlayServicesAfterFourSeconds()
    {
        // Start-up wrote "false" into a cleared PlayerPrefs, so the flag exists as a string from
        // the first frame.
        Assert.Equal("false", game.removeAdsAtStart);
        foreach (var started in new[] { "Analytics tracking as analytics-1", "AdMob started with banner android-banner", "Unity Ads started: unity-game-1",
            "Heyzap started: heyzap-publisher-1", "Chartboost started: chartboost-app-1" })
            Assert.Contains(started, game.startLog);
        Assert.Equal("android-rewarded", GoogleMobileAdSettings.Instance.Android_RewardedVideoAdUnitId);
        Assert.Equal("ios-banner", GoogleMobileAdSettings.Instance.IOS_BannersUnitId);
        Assert.Equal(new[] { "Billing Initiated Success" }, game.startPopups);
        // Game ran 14 frames of 0.25 s (3.5 s) before the first read and 3 more (4.25 s) before
        // the second, so the connection has to come between those two points.
        Assert.NotEqual(UM_ConnectionState.CONNECTED, game.servicesAfter3s);
        Assert.Equal(UM_ConnectionState.CONNECTED, game.servicesAfter4s);

        // A second Intro scene gets its own manager object, which ends up inactive while Instance
        // still points at the first one.
        var second = Scenes.Intro();
        Assert.False(second.gameObject.activeInHierarchy);
        Assert.Same(manager, IntegrationManager.Instance);
    }

    [Fact]
    public void BannerShowsAndHides()
    {
        manager.ShowBanner();
        Assert.True(manager.isBannerOnScreen());
        manager.HideBanner();
        Assert.False(manager.isBannerOnScreen());
    }

    [Fact]
    public void EveryInterstitialCallShowsAnAd()
    {
        foreach (var show in SingleNetworkInterstitials)
        {
            // Each direct call gets its own fetch and frame, since a shown Heyzap ad is used up,
            // as the fall-through test below relies on.
            manager.HeyzappFetch();
            Host.RunFrame(Frame);
            Assert.Contains(" shown", Logged(show));
        }
        foreach (var placement in Placements)
            Assert.Contains(" shown", Logged(placement));
    }

    [Fact]
    public void PlacementFallsThroughToTheNextNetwork()
    {
        manager.HeyzappFetch();
        // One fetch covers exactly one Heyzap show. With no fetch in between, the second call to
        // the same placement moves on to Chartboost.
        Assert.Contains("Heyzap interstitial shown", Logged(manager.SpecialAdsCalling));
        Assert.Contains("Chartboost interstitial shown", Logged(manager.SpecialAdsCalling));
    }

    [Fact]
    public void RemoveAdsStopsBannerAndInterstitialsButNotRewardedVideos()
    {
        // Writing the pref directly is enough, because the calls below read it when they run
        // rather than at start-up.
        PlayerPrefs.SetString("RemoveAds", "true");
        manager.HeyzappFetch();
        Host.RunFrame(Frame);

        manager.ShowBanner();
        Assert.False(manager.isBannerOnScreen());
        foreach (var show in SingleNetworkInterstitials)
            Assert.DoesNotContain(" shown", Logged(show));
        foreach (var placement in Placements)
            Assert.DoesNotContain(" shown", Logged(placement));
        // Rewarded videos are still offered when ads are removed.
        Assert.Contains("video shown", Logged(manager.SpecialRewardedAds));
    }

    [Fact]
    public void RewardedVideoShowsRewardPopup()
    {
        manager.HeyzappFetch();
        Assert.Contains("Heyzap incentivized video shown", Logged(manager.SpecialRewardedAds));
        Assert.Equal(new[] { "Get your reward" }, Popups());

        // The reward popup's object is named "MyPopup", and its button click removes it from the
        // canvas.
        IntegrationManager.Instance.CanvasObj.transform.Find("MyPopup").GetComponent<GenericPopUp>().onButtonClick();
        Assert.Empty(Popups());
    }

    [Fact]
    public void RewardedVideoWithoutAdOrCompletionSaysSo()
    {
        Host.offline = true;
        manager.SpecialRewardedAds();
        Host.offline = false;
        Advertisement.viewerResult = ShowResult.Skipped;
        manager.ShowUnityAds_RewardedVideo();
        Advertisement.viewerResult = ShowResult.Failed;
        manager.ShowUnityAds_RewardedVideo("Cash", 100);

        Assert.Equal(new[] { "Video Not Available", "Video Skipped", "Video Failed" }, Popups());
    }

    [Fact]
    public void CompletedRewardedVideosAddTheRewardToCash()
    {
        // The MainMenu scene is loaded so there is a cash label to check. Turning NeedPopup off
        // keeps reward popups out of the way.
        var menu = Scenes.MainMenu();
        manager.NeedPopup = false;

        manager.ShowUnityAds_RewardedVideo();
        manager.ShowChartBoost_RewardedVideo();
        manager.ShowChartBoost_RewardedVideo("Cash", 100);
        manager.HeyzappFetch();
        manager.ShowHeyzApp_RewardsVideo("Cash", 250);
        Assert.Contains("AdMob rewarded video shown", Logged(manager.ShowRewardedVideoAd));

        // The expected total, 3 × 500 + 250 = 1750, must match both the saved pref and the menu
        // label, so the label refreshes as cash changes.
        Assert.Equal(3 * 500 + 250, PlayerPrefs.GetInt("Cash", 0));
        Assert.Equal("1750", menu.cashText.text);
    }

    [Fact]
    public void PaidPurchaseGrantsItsProduct()
    {
        var menu = Scenes.MainMenu();
        // The product is put into the Android inventory so that getLocalizePrice can return its
        // price afterwards.
        AndroidInAppPurchaseManager.Client.Inventory.Products.Add(new AndroidProductDetails { SKU = "cp_1", LocalizedPrice = "$0.99" });
        UM_InAppPurchaseManager.Client.AnswersPaid = true;

        manager.Purchase_Consumable("cp_1");

        Assert.Equal(4000, PlayerPrefs.GetInt("Cash", 0));
        Assert.Equal("4000", menu.cashText.text);
        Assert.Equal(new[] { "Purchase successful" }, Popups());
        Assert.Equal("$0.99", manager.getLocalizePrice("cp_1"));
    }

    [Fact]
    public void UnlockAllGivesUnlimitedCashAllLevelsAndNoAds()
    {
        Scenes.MainMenu();
        PlayerPrefs.SetInt("Cash", 10);
        UM_InAppPurchaseManager.Client.AnswersPaid = true;

        // Unlock-all overwrites the 10 cash with 999999, removes ads and clears all 15 levels. A
        // fresh fetch then still shows nothing.
        manager.Purchase_NonConsumable("unlock_all");

        Assert.Equal(999999, PlayerPrefs.GetInt("Cash", 0));
        Assert.Equal("true", PlayerPrefs.GetString("RemoveAds"));
        Assert.Equal(15, PlayerPrefs.GetInt("LevelsCleared", 0));
        manager.HeyzappFetch();
        Assert.DoesNotContain(" shown", Logged(manager.SpecialAdsCalling));
    }

    [Fact]
    public void UnpaidOwnedAndDisconnectedPurchasesGrantNothing()
    {
        Scenes.MainMenu();
        // Without a paid answer, no cash is granted and no popup is shown.
        manager.Purchase_Consumable("cp_2");
        Assert.Equal(0, PlayerPrefs.GetInt("Cash", 0));
        Assert.Empty(Popups());

        UM_InAppPurchaseManager.Client.AnswersPaid = true;
        manager.Purchase_NonConsumable("offerpack_2");
        // Buying the same non-consumable a second time only shows "Already purchased" and leaves
        // the saved flag as "Purchased".
        manager.Purchase_NonConsumable("offerpack_2");
        Assert.Equal("Purchased", PlayerPrefs.GetString("OfferPack2"));
        Assert.Equal(new[] { "Purchase successful", "Already purchased" }, Popups());

        // While billing is disconnected, all three purchase paths show "Error". Reconnecting shows
        // the billing success popup again, and cash stays 0 throughout.
        UM_InAppPurchaseManager.Client.Disconnect();
        manager.Purchase_Consumable("cp_2");
        manager.Purchase_NonConsumable("offerpack_1");
        manager.TestPurchase();
        UM_InAppPurchaseManager.Client.Connect();
        Assert.Equal(0, PlayerPrefs.GetInt("Cash", 0));
        Assert.Equal(new[] { "Purchase successful", "Already purchased", "Error", "Error", "Error", "Billing Initiated Success" }, Popups());
    }

    [Fact]
    public void AnalyticsSendsScreenAndEventHits()
    {
        var log = Logged(() =>
        {
            manager.UpdateAnalytics("MainMenu");
            manager.UpdateAnalytics("Level", "Start", "Level 2", 2);
        });

        Assert.Contains("Analytics analytics-1 screen: MainMenu", log);
        Assert.Contains("Analytics analytics-1 event: Level / Start / Level 2 = 2", log);
    }

    [Fact]
    public void NotificationsAreScheduledAndALaunchFromOneShowsIt()
    {
        var log = Logged(manager.LocalNotifications);
        Assert.Contains("Notification in 3600 s: Game: Your squad is waiting", log);
        Assert.Contains("Notification in 86400 s: Game: Daily reward ready", log);

        // The notification manager is a shared singleton, so LaunchNotificationId is set back to 0
        // after use to keep later tests clean.
        var notifications = SA.Common.Pattern.Singleton<AndroidNotificationManager>.Instance;
        // With no launch id, loading it shows no popup. Id 3 produces one popup titled
        // "Notification ".
        notifications.LocadAppLaunchNotificationId();
        Assert.Empty(Popups());
        notifications.LaunchNotificationId = 3;
        notifications.LocadAppLaunchNotificationId();
        notifications.LaunchNotificationId = 0;
        Assert.Equal(new[] { "Notification " }, Popups());
    }

    [Fact]
    public void ShareSendsTextAndImages()
    {
        manager.ShareType = IntegrationManager.typeOfSharing.Twitter_text;
        Assert.Contains("Twitter: Join me on the battlefield", Logged(manager.Share));
        // The WhatsApp path attaches a 512x512 texture to the same text.
        Assert.Contains("WhatsApp: Join me on the battlefield with a 512x512 image", Logged(manager.Share_WhatsApp_Texture));
    }

    [Fact]
    public void ScreenshotIsSharedAtTheEndOfTheFrame()
    {
        manager.ShareType = IntegrationManager.typeOfSharing.Facebook_ScreenShot;

        // A screenshot share waits for the end of the frame, so nothing is logged until a frame
        // runs. It then attaches a 1280x720 image.
        Assert.DoesNotContain("Facebook", Logged(manager.Share));
        Assert.Contains("Facebook: Join me on the battlefield with a 1280x720 image", Logged(() => Host.RunFrame(Frame)));
    }

    [Fact]
    public void MoreGamesShowsChartboostMoreApps()
    {
        Assert.Contains("Chartboost more apps shown", Logged(manager.ShowMoreGames));
    }
}
