// Stand-in for Ultimate Mobile and its Android, iOS and Google parts: AdMob, billing, game services,
// Game Center, analytics, local notifications and sharing. It keeps in memory what the game's scripts
// need and logs what the player would see. The store answers unpaid unless a test sets AnswersPaid.
using System;
using System.Collections.Generic;
using System.Linq;
using SA.Common.Pattern;
using UnityEngine;

namespace SA.Common.Pattern
{
    public static class Singleton<T> where T : new()
    {
        public static T Instance { get; } = new T();
    }
}

namespace SA.Common.Models
{
    public class Result
    {
        public bool IsSucceeded;
    }
}

namespace SA.Analytics.Google
{
    public static class Manager
    {
        static string trackingId;
        public static readonly HitClient Client = new HitClient();

        public static void SetTrackingId(string id) => trackingId = id;
        public static void StartTracking() => Debug.Log("Analytics tracking as " + trackingId);

        public class HitClient
        {
            public void SendScreenHit(string screenName) => Debug.Log($"Analytics {trackingId} screen: {screenName}");

            public void SendEventHit(string category, string action, string label, int value, bool nonInteraction) =>
                Debug.Log($"Analytics {trackingId} event: {category} / {action} / {label} = {value}");
        }
    }
}

public class GoogleMobileAdSettings
{
    public static GoogleMobileAdSettings Instance { get; } = new GoogleMobileAdSettings();
    public string Android_BannersUnitId, Android_InterstisialsUnitId, Android_RewardedVideoAdUnitId;
    public string IOS_BannersUnitId, IOS_InterstisialsUnitId, IOS_RewardedVideoAdUnitId;
    public string WP8_BannersUnitId, WP8_InterstisialsUnitId, WP8_RewardedVideoAdUnitId;
}

public enum GADBannerSize { BANNER, SMART_BANNER }

public class AndroidAdMobController
{
    string rewardedUnitId;
    bool rewardedLoaded;
    public event Action OnRewardedVideoLoaded, OnRewardedVideoAdClosed;

    public void SetRewardedVideoAdUnitID(string id) => rewardedUnitId = id;

    public void LoadRewardedVideo()
    {
        if (rewardedLoaded) return;
        rewardedLoaded = true;
        OnRewardedVideoLoaded?.Invoke();
    }

    public void ShowRewardedVideo()
    {
        if (!rewardedLoaded || Host.offline) return;
        rewardedLoaded = false;
        Debug.Log("AdMob rewarded video shown: " + rewardedUnitId);
        OnRewardedVideoAdClosed?.Invoke();
    }
}

// An interstitial load finishes at the next frame, as a network load would.
public static class UM_AdManager
{
    static bool interstitialLoaded, interstitialLoading;
    static int banners;
    static readonly HashSet<int> bannersOnScreen = new HashSet<int>();
    public static event Action OnInterstitialLoaded, OnInterstitialClosed;

    public static void ResetActions() => OnInterstitialLoaded = OnInterstitialClosed = null;
    public static void Init() => Debug.Log("AdMob started with banner " + GoogleMobileAdSettings.Instance.Android_BannersUnitId);
    public static void StartInterstitialAd() => LoadInterstitialAd();

    public static void LoadInterstitialAd()
    {
        if (interstitialLoaded || interstitialLoading) return;
        interstitialLoading = true;
        Host.Later(() =>
        {
            interstitialLoading = false;
            interstitialLoaded = true;
            OnInterstitialLoaded?.Invoke();
        });
    }

    public static void ShowInterstitialAd()
    {
        if (!interstitialLoaded || Host.offline) return;
        interstitialLoaded = false;
        Debug.Log("AdMob interstitial shown: " + GoogleMobileAdSettings.Instance.Android_InterstisialsUnitId);
        OnInterstitialClosed?.Invoke();
    }

    /// <summary>
    /// Anchor and size are ignored and ids simply count up from 1; Ultimate Mobile creates an AdMob
    /// banner at that anchor and size.
    /// </summary>
    public static int CreateAdBanner(TextAnchor anchor, GADBannerSize size) => ++banners;

    public static void ShowBanner(int id)
    {
        if (bannersOnScreen.Add(id)) Debug.Log("AdMob banner shown: " + GoogleMobileAdSettings.Instance.Android_BannersUnitId);
    }

    public static void HideBanner(int id) => bannersOnScreen.Remove(id);
    public static bool IsBannerOnScreen(int id) => bannersOnScreen.Contains(id);
}

public class UM_InAppProduct
{
    public string id;
}

public class UM_PurchaseResult
{
    public bool isSuccess;
    public UM_InAppProduct product;
}

public class UM_BillingConnectionResult
{
    public bool isSuccess;
}

public class UM_InAppPurchaseManager
{
    public static UM_InAppPurchaseManager Client { get; } = new UM_InAppPurchaseManager();
    // The host's part: only a test's own call makes the store answer paid.
    public bool AnswersPaid;
    readonly HashSet<string> owned = new HashSet<string>();
    public bool IsConnected { get; private set; }
    public event Action<UM_PurchaseResult> OnPurchaseFinished;
    public event Action<UM_BillingConnectionResult> OnBillingConnectFinished;

    /// <summary>
    /// Succeeds at once, inside this call; the real store connection finishes later and can fail.
    /// </summary>
    public void Connect()
    {
        IsConnected = true;
        OnBillingConnectFinished?.Invoke(new UM_BillingConnectionResult { isSuccess = true });
    }

    // The host's part: the connection to the store is lost.
    public void Disconnect() => IsConnected = false;

    public bool IsProductPurchased(string id) => owned.Contains(id);

    public void Purchase(string id)
    {
        if (AnswersPaid) owned.Add(id);
        Debug.Log("Store: " + id + (AnswersPaid ? " paid" : " not paid"));
        OnPurchaseFinished?.Invoke(new UM_PurchaseResult { isSuccess = AnswersPaid, product = new UM_InAppProduct { id = id } });
    }
}

public class AndroidProductDetails
{
    public string SKU, LocalizedPrice;
}

public class AndroidInventory
{
    public readonly List<AndroidProductDetails> Products = new List<AndroidProductDetails>();
    public AndroidProductDetails GetProductDetails(string sku) => Products.FirstOrDefault(p => p.SKU == sku);
}

public class AndroidInAppPurchaseManager
{
    public static AndroidInAppPurchaseManager Instance { get; } = new AndroidInAppPurchaseManager();
    public static AndroidInAppPurchaseManager Client => Instance;
    public readonly AndroidInventory Inventory = new AndroidInventory();
    public void Purchase(string sku) => UM_InAppPurchaseManager.Client.Purchase(sku);
}

public enum UM_ConnectionState { UNDEFINED, CONNECTING, CONNECTED, DISCONNECTED }

public class UM_Player
{
    public string Name;
    public Texture2D SmallPhoto;
    /// <summary>
    /// Gives a blank 64x64 texture at once; the real call downloads the player's photo in the
    /// background.
    /// </summary>
    public void LoadSmallPhoto() => SmallPhoto = new Texture2D(64, 64);
}

public class GooglePlayConnectionResult
{
    public bool IsSuccess;
    public int code;
}

public static class GooglePlayConnection
{
    public static event Action<GooglePlayConnectionResult> ActionConnectionResultReceived;
    internal static void Report(GooglePlayConnectionResult result) => ActionConnectionResultReceived?.Invoke(result);
}

public class UM_GameServiceManager
{
    public static UM_GameServiceManager Instance => Singleton<UM_GameServiceManager>.Instance;
    public static event Action OnPlayerConnected, OnPlayerDisconnected;
    public UM_ConnectionState ConnectionSate { get; private set; } = UM_ConnectionState.DISCONNECTED;
    public UM_Player Player { get; private set; }
    readonly Dictionary<string, long> scores = new Dictionary<string, long>();
    readonly Dictionary<string, float> steps = new Dictionary<string, float>();
    readonly HashSet<string> unlocked = new HashSet<string>();

    public void Connect()
    {
        ConnectionSate = UM_ConnectionState.CONNECTED;
        // The name here is the operating system's user name, not the signed-in game services
        // account's.
        Player = new UM_Player { Name = Environment.UserName };
        OnPlayerConnected?.Invoke();
        GooglePlayConnection.Report(new GooglePlayConnectionResult { IsSuccess = true });
    }

    // The host's part: the player signs out.
    public void Disconnect()
    {
        ConnectionSate = UM_ConnectionState.DISCONNECTED;
        Player = null;
        OnPlayerDisconnected?.Invoke();
    }

    public void SubmitScore(string leaderboardId, long score) => scores[leaderboardId] = score;
    public void ShowLeaderBoardUI(string leaderboardId) => Debug.Log($"Leaderboard {leaderboardId}: {Player?.Name} {scores.GetValueOrDefault(leaderboardId)}");
    public void UnlockAchievement(string id) => unlocked.Add(id);
    public void IncrementAchievement(string id, float value) => steps[id] = steps.GetValueOrDefault(id) + value;

    public void ShowAchievementsUI() =>
        Debug.Log("Achievements: " + string.Join(", ", unlocked.Select(id => id + " unlocked").Concat(steps.Select(s => s.Key + " " + s.Value))));

    public void ResetAchievements()
    {
        unlocked.Clear();
        steps.Clear();
    }
}

public enum GK_TimeSpan { TODAY, WEEK, ALL_TIME }
public enum GK_CollectionType { GLOBAL, FRIENDS }

public class GK_Score
{
    public long LongScore;
    public int Rank;
}

public class GK_Leaderboard
{
    public GK_Score CurrentPlayerScore = new GK_Score();
    /// <summary>
    /// Both arguments are ignored, so every time span and collection share one score; Game Center
    /// keeps a separate score for each.
    /// </summary>
    public GK_Score GetCurrentPlayerScore(GK_TimeSpan timeSpan, GK_CollectionType collection) => CurrentPlayerScore;
}

public class GK_LeaderboardResult : SA.Common.Models.Result
{
    public GK_Leaderboard Leaderboard;
}

public class GK_Player
{
    public string Id, Alias;
}

public static class GameCenterManager
{
    public static GK_Player Player;
    /// <summary>
    /// Does nothing, so no leaderboard info is ever loaded or reported; the real call asks Game
    /// Center and reports back through an event.
    /// </summary>
    public static void LoadLeaderboardInfo(string leaderboardId) { }
}

public static class IOSNativePopUpManager
{
    /// <summary>
    /// Only logs; the real call shows a native iOS alert.
    /// </summary>
    public static void showMessage(string title, string message) => Debug.Log(title + ": " + message);
}

public class UM_NotificationController
{
    int scheduled;

    /// <summary>
    /// Only logs and counts ids; nothing is scheduled with the device, unlike the real call.
    /// </summary>
    public int ScheduleLocalNotification(string title, string message, int seconds)
    {
        Debug.Log($"Notification in {seconds} s: {title}: {message}");
        return ++scheduled;
    }
}

public class AndroidNotificationManager
{
    // The host's part: the id of the notification that launched the app, 0 for none.
    public int LaunchNotificationId;
    public event Action<int> OnNotificationIdLoaded;
    public void LocadAppLaunchNotificationId() => OnNotificationIdLoaded?.Invoke(LaunchNotificationId);
}

public static class UM_ShareUtility
{
    public static void FacebookShare(string message, Texture2D image = null) => Shared("Facebook", message, image);
    public static void TwitterShare(string status, Texture2D image = null) => Shared("Twitter", status, image);
    public static void WhatsappShare(string message, Texture2D image = null) => Shared("WhatsApp", message, image);
    public static void ShareMedia(string caption, string message, Texture2D image = null) => Shared("Share " + caption, message, image);

    static void Shared(string where, string text, Texture2D image) =>
        Debug.Log($"{where}: {text}" + (image == null ? "" : $" with a {image.width}x{image.height} image"));
}
