/*
 * Persistent MonoBehaviour that connects a game to several ad networks (Google Mobile Ads through
 * UM_AdManager, Unity Ads, Heyzap and Chartboost), plus Google Analytics, in-app billing, local
 * notifications and social sharing. Start reads the has* flags and runs the start method of each
 * enabled service. After that, screen-specific methods such as GameFailPanel or HomeButton take
 * the first ready network in a fixed priority and show an interstitial or video. Most non-rewarded
 * show paths check the "RemoveAds" PlayerPrefs string and do nothing once it reads "true"; the
 * "unlock_all" purchase sets it. SDK callbacks come back through subscribed handlers, which set
 * isInterstitialsAvailable, re-cache ads, grant rewards through MainMenuController, or spawn
 * PopUpObj under CanvasObj when NeedPopup is set.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using ChartboostSDK;
using UnityEngine.UI;
using Heyzap;
using UnityEngine.Advertisements;

/// <summary>
/// Only one instance survives across scene loads: Awake keeps the first one and destroys later
/// copies, and Instance finds the live one on demand.
/// </summary>
public class IntegrationManager : MonoBehaviour
{
    [HideInInspector]
    public GameController gc;
    [HideInInspector]
    public MainMenuController mainMenuObj;
    /// <summary>
    /// When true, ad, billing and notification outcomes are reported by cloning PopUpObj under
    /// CanvasObj. When false, most of those popups are skipped, and HandleShowResult grants the
    /// Unity reward directly instead.
    /// </summary>
    public bool NeedPopup;
    public GameObject CanvasObj;
    public GameObject PopUpObj;


    /// <summary>
    /// Each flag gates one start-up call in Start. The Show and panel methods do not read these
    /// flags and call the SDKs directly.
    /// </summary>
    public bool hasUnityAds;
    public bool hasGoogleMobileAds;
    public bool hasHeyzappAds;
    public bool hasChartboostAds;
    public bool hasLocalNotification;
    public bool hasAnalytics;
    public bool hasInappPurchases;

    /// <summary>
    /// Cached result of the lookup in Instance; it is null until the first access finds a
    /// component.
    /// </summary>
    protected static IntegrationManager _instance = null;

    public static IntegrationManager Instance
    {
        get
        {
            // The first access searches the loaded scenes with FindObjectOfType and caches the
            // result. If none exists, the getter returns null and searches again on the next
            // access.
            if (_instance == null)
            {
                _instance = (IntegrationManager)FindObjectOfType(typeof(IntegrationManager));
            }
            return _instance;
        }
    }
    /// <summary>
    /// This flag is static, so it stays set across scene loads for the rest of the session. The
    /// first Awake claims it, and every later IntegrationManager destroys its own GameObject,
    /// including copies placed in scenes loaded afterwards.
    /// </summary>
    static bool ObjCreated = false;
    void Awake()
    {
        if (!ObjCreated)
        {
            DontDestroyOnLoad(gameObject);
            ObjCreated = true;
        }
        else
        {
            Destroy(gameObject);
        }
    }


    void Start()
    {
        // Seeds the flag as the string "false". Every ad guard tests for exactly "true", so any
        // other stored value leaves ads enabled.
        if (!PlayerPrefs.HasKey("RemoveAds"))
        {
            PlayerPrefs.SetString("RemoveAds", "false");
        }
        if (hasAnalytics)
        {
            StartGoogleAnalytics();
        }
        if (hasGoogleMobileAds)
        {
            StartAdmob();
        }
        if (hasUnityAds)
        {
            StartUnityAds();
        }
        if (hasHeyzappAds)
        {
            StartHeyzApp();
        }
        if (hasLocalNotification)
        {
            LoadLaunchNotification();
        }
        if (hasInappPurchases)
        {
            // The handler is attached before Connect, so a result raised during Connect still
            // reaches OnConnectFinished.
            UM_InAppPurchaseManager.Client.OnBillingConnectFinished += OnConnectFinished;
            UM_InAppPurchaseManager.Client.Connect();
        }

        if (hasChartboostAds)
        {
            StartChartboost();
            // Reward handling for Chartboost videos is subscribed here rather than inside
            // StartChartboost, so calling StartChartboost on its own wires no reward.
            Chartboost.didCompleteRewardedVideo += didCompleteRewardedVideo;

        }
        // Play services connect only when hasServices is set and the manager is not already
        // connected. Invoke delays the call four seconds and resolves ConnectPlayServices by its
        // name string, so that string must stay in step with the method name.
        if (hasServices)
            if (SA.Common.Pattern.Singleton<UM_GameServiceManager>.Instance.ConnectionSate != UM_ConnectionState.CONNECTED)
            {
                Invoke("ConnectPlayServices", 4f);
            }
        // These handlers are subscribed whatever hasGoogleMobileAds says. They keep
        // isInterstitialsAvailable in step with the AdMob interstitial: set on load, cleared and
        // reloaded on close.
        UM_AdManager.OnInterstitialClosed += InterstitialsClosed;
        UM_AdManager.OnInterstitialLoaded += InterstitialsLoaded;
    }
   
    /// <summary>
    /// One entry per platform; StartAdmob copies each entry's three unit IDs into
    /// GoogleMobileAdSettings.
    /// </summary>
    [HeaderAttribute("\t***Google Ads Settings***")]
    public myPlatform[] Settings;
    /// <summary>
    /// Handle returned by CreateAdBanner in StartAdmob and passed to every banner call. It keeps
    /// its default of 0 until StartAdmob runs.
    /// </summary>
    int banner;
    /// <summary>
    /// Inspector-editable set of AdMob unit IDs for one platform. The getters return the raw
    /// strings, which are empty by default.
    /// </summary>
    [Serializable]
    public class myPlatform
    {
        public typeOfPlatform PlatformType;
        [HideInInspector]
        public string Name = "Google Mobile Ads";
        [Tooltip("Please enter the Banner ads ID ~AldeVia")]
        [Space(10)]
        public string AdmobBannerID = string.Empty;
        [Tooltip("Please enter the Admob interstitial ads ID ~AldeVia")]
        [Space(10)]
        public string AdmobInterstetialID = string.Empty;
        [Tooltip("Please enter the Admob rewarded video ads ID ~AldeVia")]
        [Space(10)]
        public string AdmobRewardedVideoID = string.Empty;
        public enum typeOfPlatform
        {
            Google,
            Windows,
            IOS
        }
        public string getBannerID()
        {
            return AdmobBannerID;
        }
        public string getInterstitialID()
        {
            return AdmobInterstetialID;
        }
        public string getRewardedID()
        {
            return AdmobRewardedVideoID;
        }
    }

    /// <summary>
    /// Entries are processed in array order, so if two entries share a PlatformType, the later
    /// entry's IDs win. Only the Google entry also pushes its rewarded ID straight to
    /// AndroidAdMobController, the controller the rewarded-video methods below use.
    /// </summary>
    public void StartAdmob()
    {
        for (int i = 0; i < Settings.Length; i++)
        {
            if (Settings[i].PlatformType == myPlatform.typeOfPlatform.Google)
            {
                GoogleMobileAdSettings.Instance.Android_BannersUnitId = Settings[i].getBannerID();
                GoogleMobileAdSettings.Instance.Android_InterstisialsUnitId = Settings[i].getInterstitialID();
                GoogleMobileAdSettings.Instance.Android_RewardedVideoAdUnitId = Settings[i].getRewardedID();
                SA.Common.Pattern.Singleton<AndroidAdMobController>.Instance.SetRewardedVideoAdUnitID(Settings[i].getRewardedID());
            }
            else
        if (Settings[i].PlatformType == myPlatform.typeOfPlatform.IOS)
            {
                GoogleMobileAdSettings.Instance.IOS_BannersUnitId = Settings[i].getBannerID();
                GoogleMobileAdSettings.Instance.IOS_InterstisialsUnitId = Settings[i].getInterstitialID();
                GoogleMobileAdSettings.Instance.IOS_RewardedVideoAdUnitId = Settings[i].getRewardedID();
            }
            else

            if (Settings[i].PlatformType == myPlatform.typeOfPlatform.Windows)
            {
                GoogleMobileAdSettings.Instance.WP8_BannersUnitId = Settings[i].getBannerID();
                GoogleMobileAdSettings.Instance.WP8_InterstisialsUnitId = Settings[i].getInterstitialID();
                GoogleMobileAdSettings.Instance.WP8_RewardedVideoAdUnitId = Settings[i].getRewardedID();
            }
        }
        // These handlers are added, not replaced, so each further StartAdmob call adds another
        // subscription to the same events.
        SA.Common.Pattern.Singleton<AndroidAdMobController>.Instance.OnRewardedVideoLoaded += RewardedLoaded;
        SA.Common.Pattern.Singleton<AndroidAdMobController>.Instance.OnRewardedVideoAdClosed += RewardedClosed;
        // ResetActions runs before Init and before the interstitial start and load. The banner is
        // then created at the bottom centre with the smart size, and its handle is kept in banner
        // for the show, hide and query calls.
        UM_AdManager.ResetActions();
        UM_AdManager.Init();
        UM_AdManager.StartInterstitialAd();
        UM_AdManager.LoadInterstitialAd();
        banner = UM_AdManager.CreateAdBanner(TextAnchor.LowerCenter, GADBannerSize.SMART_BANNER);

        // Requests the first rewarded video; RewardedClosed requests another after each close.
        LoadRewardedVideoAd();
    }
    void ConnectPlayServices()
    {
        SA.Common.Pattern.Singleton<UM_GameServiceManager>.Instance.Connect();
    }
    public void RewardedLoaded()
    {
        LoadRewardedVideoAd();
    }
    public void RewardedClosed()
    {
        LoadRewardedVideoAd();
    }
    /// <summary>
    /// Does nothing once RemoveAds is "true". HideBanner and isBannerOnScreen skip that check, so a
    /// banner that is already up can still be hidden or queried.
    /// </summary>
    public void ShowBanner()
    {
        if (PlayerPrefs.GetString("RemoveAds").Equals("true"))
        {
            return;
        }
        UM_AdManager.ShowBanner(banner);



    }
    public void HideBanner()
    {

        UM_AdManager.HideBanner(banner);

    }
    public bool isBannerOnScreen()
    {
        return UM_AdManager.IsBannerOnScreen(banner);
    }
    /// <summary>
    /// Set to true only by InterstitialsLoaded and cleared by InterstitialsClosed.
    /// EveryLoadingScreen, GamePausePanel, ReplayButton and HomeButton read it to decide whether
    /// AdMob is tried.
    /// </summary>
    bool isInterstitialsAvailable;
    void InterstitialsLoaded()
    {
        isInterstitialsAvailable = true;
    }
    /// <summary>
    /// Clears the flag before reloading, so no screen tries AdMob until the next load event sets it
    /// again.
    /// </summary>
    void InterstitialsClosed()
    {
        isInterstitialsAvailable = false;
        UM_AdManager.LoadInterstitialAd();
    }
    /// <summary>
    /// The RemoveAds guard is the only filter here; there is no readiness check. Several fallbacks
    /// below reach this method without consulting isInterstitialsAvailable.
    /// </summary>
    public void ShowAdmobInterstetials()
    {
        if (PlayerPrefs.GetString("RemoveAds").Equals("true"))
        {
            return;
        }
        UM_AdManager.ShowInterstitialAd();
    }
    /// <summary>
    /// Both rewarded calls go through the Android controller, whatever the PlatformType entries
    /// say.
    /// </summary>
    public void LoadRewardedVideoAd()
    {
        SA.Common.Pattern.Singleton<AndroidAdMobController>.Instance.LoadRewardedVideo();
    }
    public void ShowRewardedVideoAd()
    {
        SA.Common.Pattern.Singleton<AndroidAdMobController>.Instance.ShowRewardedVideo();
    }




    /// <summary>
    /// StartUnityAds takes its game ID from UnityAds_AndroidID. UnityAds_zoneID is the placement
    /// used by every rewarded-video check and show.
    /// </summary>
    [Tooltip("Please enter the Unity ID according to your plateform ~AldeVia")]
    public string UnityAds_AndroidID = string.Empty;
    public string UnityAds_iOSID = string.Empty;
    public string UnityAds_zoneID = string.Empty;
    [SpaceAttribute(10)]
    [HeaderAttribute("\t***Unity Ads Settings***")]
    public bool UnityTestAds = false;
    /// <summary>
    /// Checks run in order. An empty ID logs an error, an unsupported platform logs a warning, and
    /// an SDK that is already initialized only logs. Initialize is called only when all three
    /// checks pass, so a second call just logs.
    /// </summary>
    public void StartUnityAds()
    {
        string gameId = null;







        gameId = UnityAds_AndroidID;



        if (string.IsNullOrEmpty(gameId))
        {
            Debug.LogError("Failed to initialize Unity Ads. Game ID is null or empty.");
        }
        else if (!Advertisement.isSupported)
        {
            Debug.LogWarning("Unable to initialize Unity Ads. Platform not supported.");
        }
        else if (Advertisement.isInitialized)
        {
            Debug.Log("Unity Ads is already initialized.");
        }
        else
        {
            Debug.Log(string.Format("Initialize Unity Ads using Game ID {0} with Test Mode {1}.", gameId, UnityTestAds ? "enabled" : "disabled"));
            if (UnityTestAds == true)
                Advertisement.Initialize(gameId, UnityTestAds);
            else
                Advertisement.Initialize(gameId);
        }
    }
    /// <summary>
    /// IsReady without an argument checks the default placement. This check and
    /// ShowUnity_SkipableVideo therefore use a different placement from the rewarded methods.
    /// </summary>
    public bool hasUnityAds_SkippableVideo()
    {
        return Advertisement.IsReady();
    }
    public bool hasUnityAds_RewardedVideo()
    {
        return Advertisement.IsReady(UnityAds_zoneID);
    }
    public void ShowUnity_SkipableVideo()
    {
        if (PlayerPrefs.GetString("RemoveAds").Equals("true"))
        {
            return;
        }
        if (Advertisement.IsReady())
        {
            Advertisement.Show();

        }
    }
    /// <summary>
    /// Set by the two-argument Unity and Chartboost rewarded calls right before showing.
    /// </summary>
    int _value = 0;
    string _reward;
    /// <summary>
    /// If the placement is not ready, nothing is shown and no callback follows, so the caller gets
    /// no feedback.
    /// </summary>
    public void ShowUnityAds_RewardedVideo(string typeOfReward, int valueOfReward)
    {

        if (Advertisement.IsReady(UnityAds_zoneID))
        {
            _value = valueOfReward;
            _reward = typeOfReward;
            var options = new ShowOptions
            {
                resultCallback = HandleShowResult
            };
            Advertisement.Show(UnityAds_zoneID, options);
        }
    }
    /// <summary>
    /// Same as the overload above, but leaves _value and _reward unchanged.
    /// </summary>
    public void ShowUnityAds_RewardedVideo()
    {

        if (Advertisement.IsReady(UnityAds_zoneID))
        {

            var options = new ShowOptions
            {
                resultCallback = HandleShowResult
            };
            Advertisement.Show(UnityAds_zoneID, options);
        }
    }

    /// <summary>
    /// Only Finished grants anything, and only when NeedPopup is false; then
    /// addRewardAfterWatchingAd runs. With NeedPopup true, each outcome just spawns a message
    /// popup. Skipped and Failed grant nothing.
    /// </summary>
    void HandleShowResult(ShowResult result)
    {
        switch (result)
        {

            case ShowResult.Finished:
                Debug.Log("Video completed. User rewarded credits.");
                if (NeedPopup)
                {

                    // Each popup is a fresh PopUpObj clone parented to CanvasObj with
                    // worldPositionStays false, so it keeps the prefab's local layout inside the
                    // canvas.
                    GameObject MyPopup = Instantiate(PopUpObj);
                    MyPopup.name = "MyPopup";
                    MyPopup.transform.SetParent(CanvasObj.transform, false);
                    MyPopup.GetComponent<GenericPopUp>().setPopUp("Get your reward", "You have completed the video, collect your reward of (Unity)", "Collect", "ok");
                }
                else
                {
                    // Looked up when the callback runs, so it comes from whichever scene is loaded
                    // when the video ends.
                    MainMenuController mmc = GameObject.FindObjectOfType<MainMenuController>();
                    mmc.addRewardAfterWatchingAd();
                }

                break;
            case ShowResult.Skipped:
                Debug.LogWarning("Video was skipped.");
                if (NeedPopup)
                {


                    GameObject MyPopup = Instantiate(PopUpObj);
                    MyPopup.name = "MyPopup";
                    MyPopup.transform.SetParent(CanvasObj.transform, false);

                    MyPopup.GetComponent<GenericPopUp>().setPopUp("Video Skipped", "You have skipped the video, try again (Unity) ", "OK", "ok");
                }
                break;
            case ShowResult.Failed:
                Debug.LogError("Video failed to show.");
                if (NeedPopup)
                {


                    GameObject MyPopup = Instantiate(PopUpObj);
                    MyPopup.name = "MyPopup";
                    MyPopup.transform.SetParent(CanvasObj.transform, false);

                    MyPopup.GetComponent<GenericPopUp>().setPopUp("Video Failed", "Check you internet connection (Unity)", "OK", "ok");
                }
                break;
        }
    }
    



    [TextArea]
    [SpaceAttribute(10)]
    [HeaderAttribute("\t***Heyzapp Ads Settings***")]
    public string HeyzappID = string.Empty;

    /// <summary>
    /// Skipped entirely when HeyzappID is empty. Otherwise it starts the SDK and fetches one
    /// interstitial and one incentivized ad, so the first availability checks have something to
    /// find.
    /// </summary>
    public void StartHeyzApp()
    {
        if (HeyzappID != string.Empty)
        {
            HeyzapAds.Start(HeyzappID, HeyzapAds.FLAG_NO_OPTIONS);
            HeyzappFetch();
        }


    }
    public void HeyzappFetch()
    {
        HZInterstitialAd.Fetch();
        HZIncentivizedAd.Fetch();
    }
    /// <summary>
    /// When nothing is cached, the call only fetches. The first call after start-up may show
    /// nothing, and a later call can show the fetched ad.
    /// </summary>
    public void ShowHeyzApp_SkipableVideo_Or_Interstitial()
    {
        if (PlayerPrefs.GetString("RemoveAds").Equals("true"))
        {
            return;
        }
        if (HZInterstitialAd.IsAvailable())
        {
            HZInterstitialAd.Show();
        }
        else
        {
            HZInterstitialAd.Fetch();
        }
    }
    public bool checkHeyzappAvailable()
    {
        return HZIncentivizedAd.IsAvailable();
    }


    
    /// <summary>
    /// The listener is reassigned on every call, so the closure from the latest call handles the
    /// result. A "Cash" reward passes valueOfReward to addCashAfterPurchasing with false; for
    /// example, ("Cash", 500) adds 500 once the state is "incentivized_result_complete".
    /// </summary>
    public void ShowHeyzApp_RewardsVideo(string typeOfReward, int valueOfReward)
    {



        if (HZIncentivizedAd.IsAvailable())
        {
            HZIncentivizedAd.AdDisplayListener listener = delegate (string adState, string adTag)
            {
                if (adState.Equals("incentivized_result_complete"))
                {
                    if (typeOfReward.Equals("Cash"))
                    {
                        var mmc = FindObjectOfType<MainMenuController>();
                        mmc.addCashAfterPurchasing(valueOfReward, false);
                    }
                    else if (typeOfReward.Equals("Gold"))
                    {
                    }
                    else if (typeOfReward.Equals("Coin"))
                    {
                    }
                }
                if (adState.Equals("incentivized_result_incomplete"))
                {
                }
            };
            HZIncentivizedAd.SetDisplayListener(listener);
            HZIncentivizedAd.Show();
        }
        else
        {
            print("Show unity Rewarded Video Instead of heyzap");
        }
        // Fetch runs whether or not an ad was shown, queueing the next incentivized ad.
        HZIncentivizedAd.Fetch();
    }
    /// <summary>
    /// Outcomes surface only as popups when NeedPopup is set; this overload calls no reward method
    /// itself.
    /// </summary>
    public void ShowHeyzApp_RewardsVideo()
    {


        if (HZIncentivizedAd.IsAvailable())
        {
            HZIncentivizedAd.AdDisplayListener listener = delegate (string adState, string adTag)
            {
                if (adState.Equals("incentivized_result_complete"))
                {
                    if (NeedPopup)
                    {


                        GameObject MyPopup = Instantiate(PopUpObj);
                        MyPopup.name = "MyPopup";
                        MyPopup.transform.SetParent(CanvasObj.transform, false);

                        MyPopup.GetComponent<GenericPopUp>().setPopUp("Get your reward", "You have completed the video, collect your reward of (Heyzap)", "Collect", "ok");
                    }
                }
                if (adState.Equals("incentivized_result_incomplete"))
                {
                    if (NeedPopup)
                    {


                        GameObject MyPopup = Instantiate(PopUpObj);
                        MyPopup.name = "MyPopup";
                        MyPopup.transform.SetParent(CanvasObj.transform, false);

                        MyPopup.GetComponent<GenericPopUp>().setPopUp("Video incompleted", "Check you internet connection (heyzapp)", "OK", "ok");
                    }
                }
            };
            HZIncentivizedAd.SetDisplayListener(listener);
            HZIncentivizedAd.Show();
        }
        else
        {
            if (NeedPopup)
            {


                GameObject MyPopup = Instantiate(PopUpObj);
                MyPopup.name = "MyPopup";
                MyPopup.transform.SetParent(CanvasObj.transform, false);

                MyPopup.GetComponent<GenericPopUp>().setPopUp("Video Unavailable", "Check you internet connection (heyzapp)", "OK", "ok");
            }
            print("Show unity Rewarded Video Instead of heyzap");
        }
        // The refetch runs on both branches, so an unavailable ad is requested for the next
        // attempt.
        HZIncentivizedAd.Fetch();
    }



    /// <summary>
    /// /Manage Special Ads,  Splash Scene Time ads, On Home Button And Replay Button ,Last Completed Screen, Exit Game Screen, Special Place/No specific time image ads
    /// </summary>
    public void SpecialAdsCalling()
    {

        // Priority is Heyzap interstitial, then Chartboost, then the default Unity placement; when
        // none is ready, nothing is shown. The Heyzap branch re-enters a method that repeats the
        // RemoveAds and availability checks.
        if (PlayerPrefs.GetString("RemoveAds").Equals("true"))
        {
            return;
        }


        if (HZInterstitialAd.IsAvailable())
        {
            ShowHeyzApp_SkipableVideo_Or_Interstitial();
        }

        else if (Chartboost.hasInterstitial(CBLocation.Default))
        {
            ShowChartBoost_Interstitial();
        }
        else if (hasUnityAds_SkippableVideo())
        {
            ShowUnity_SkipableVideo();
        }
    }
    /// <summary>
    /// SPECIAL IMAGE ADS CALLING OR ADS ON NO SPECIFIC TIME
    /// </summary>
    public void SpecialStaticAds()
    {

        // Same Heyzap-then-Chartboost order, but the last resort is AdMob, tried without checking
        // isInterstitialsAvailable.
        if (PlayerPrefs.GetString("RemoveAds").Equals("true"))
        {
            return;
        }


        if (HZInterstitialAd.IsAvailable())
        {
            ShowHeyzApp_SkipableVideo_Or_Interstitial();
        }

        else if (Chartboost.hasInterstitial(CBLocation.Default))
        {
            ShowChartBoost_Interstitial();
        }

        else
        {
            ShowAdmobInterstetials();
        }
    }
    /// <summary>
    /// REWARD VIDEO ADS CALLING
    /// </summary>
    public void SpecialRewardedAds()
    {

        // There is no RemoveAds check, so rewarded videos stay available after ads are removed.
        // The order is Heyzap incentivized, then Chartboost rewarded, then the Unity rewarded
        // placement.
        if (HZIncentivizedAd.IsAvailable())
        {
            ShowHeyzApp_RewardsVideo();
        }
        else if (Chartboost.hasRewardedVideo(CBLocation.Default))
        {
            ShowChartBoost_RewardedVideo();
        }
        else if (hasUnityAds_RewardedVideo())
        {
            ShowUnityAds_RewardedVideo();
        }

        else
        {
            // This fallback popup appears regardless of NeedPopup, unlike the other popups in this
            // class.
            GameObject MyPopup = Instantiate(PopUpObj);
            MyPopup.name = "MyPopup";
            MyPopup.transform.SetParent(CanvasObj.transform, false);
            MyPopup.GetComponent<GenericPopUp>().setPopUp("Video Not Available", "Please Check your Internet Connection", "OK", "ok");
        }

    }


    /// <summary>
    /// Prefers AdMob when its interstitial has loaded, then the default Unity placement, then
    /// Chartboost, and otherwise calls Heyzap.
    /// </summary>
    public void EveryLoadingScreen()
    {
        if (PlayerPrefs.GetString("RemoveAds").Equals("true"))
        {
            return;
        }


        if (isInterstitialsAvailable)
        {
            ShowAdmobInterstetials();

        }
        else
    if (hasUnityAds_SkippableVideo())
        {
            // Calls Advertisement.Show directly instead of ShowUnity_SkipableVideo; the RemoveAds
            // check at the top already covers this path.
            Advertisement.Show();
        }

        else if (Chartboost.hasInterstitial(CBLocation.Default))
        {
            Chartboost.showInterstitial(CBLocation.Default);
        }

        else
        {
            HZInterstitialAd.Show();
        }
    }
    /// <summary>
    /// Tries Unity first, then Heyzap and Chartboost, and AdMob only if its interstitial has
    /// loaded. With nothing ready, no ad is shown.
    /// </summary>
    public void GamePausePanel()
    {
        if (PlayerPrefs.GetString("RemoveAds").Equals("true"))
        {
            return;
        }


        if (hasUnityAds_SkippableVideo())
        {
            Advertisement.Show();
        }
        else if (HZInterstitialAd.IsAvailable())
        {
            HZInterstitialAd.Show();
        }

        else if (Chartboost.hasInterstitial(CBLocation.Default))
        {
            Chartboost.showInterstitial(CBLocation.Default);
        }

        else if (isInterstitialsAvailable)
        {
            ShowAdmobInterstetials();

        }
    }


    /// <summary>
    /// Same order as GamePausePanel, except the last step calls AdMob without checking
    /// isInterstitialsAvailable. GameCompletePanel and MoreGameExitPanel use this same order.
    /// </summary>
    public void GameFailPanel()
    {
        if (PlayerPrefs.GetString("RemoveAds").Equals("true"))
        {
            return;
        }


        if (hasUnityAds_SkippableVideo())
        {
            Advertisement.Show();
        }
        else if (HZInterstitialAd.IsAvailable())
        {
            HZInterstitialAd.Show();
        }
        else if (Chartboost.hasInterstitial(CBLocation.Default))
        {
            Chartboost.showInterstitial(CBLocation.Default);
        }

        else
        {
            ShowAdmobInterstetials();

        }
    }
    public void GameCompletePanel()
    {
        if (PlayerPrefs.GetString("RemoveAds").Equals("true"))
        {
            return;
        }


        if (hasUnityAds_SkippableVideo())
        {
            Advertisement.Show();
        }
        else if (HZInterstitialAd.IsAvailable())
        {
            HZInterstitialAd.Show();
        }
        else if (Chartboost.hasInterstitial(CBLocation.Default))
        {
            Chartboost.showInterstitial(CBLocation.Default);
        }

        else
        {
            ShowAdmobInterstetials();

        }
    }


    public void MoreGameExitPanel()
    {
        if (PlayerPrefs.GetString("RemoveAds").Equals("true"))
        {
            return;
        }

        if (hasUnityAds_SkippableVideo())
        {
            Advertisement.Show();
        }
        else if (HZInterstitialAd.IsAvailable())
        {
            HZInterstitialAd.Show();
        }
        else if (Chartboost.hasInterstitial(CBLocation.Default))
        {
            Chartboost.showInterstitial(CBLocation.Default);
        }

        else
        {
            ShowAdmobInterstetials();

        }
    }

    /// <summary>
    /// Only Chartboost and then the default Unity placement are tried; SettingsGamePanel uses the
    /// same pair.
    /// </summary>
    public void ExitGamePanel()
    {
        if (PlayerPrefs.GetString("RemoveAds").Equals("true"))
        {
            return;
        }


        if (Chartboost.hasInterstitial(CBLocation.Default))
        {
            Chartboost.showInterstitial(CBLocation.Default);
        }
        else
        if (hasUnityAds_SkippableVideo())
        {
            Advertisement.Show();
        }
    }


    /// <summary>
    /// Tries AdMob first when its interstitial has loaded, then Unity, Heyzap and Chartboost.
    /// HomeButton uses the identical order.
    /// </summary>
    public void ReplayButton()
    {

        if (PlayerPrefs.GetString("RemoveAds").Equals("true"))
        {
            return;
        }


        if (isInterstitialsAvailable)
        {
            ShowAdmobInterstetials();

        }
        else if (hasUnityAds_SkippableVideo())
        {
            Advertisement.Show();
        }
        else if (HZInterstitialAd.IsAvailable())
        {
            HZInterstitialAd.Show();
        }
        else if (Chartboost.hasInterstitial(CBLocation.Default))
        {
            Chartboost.showInterstitial(CBLocation.Default);
        }
    }

    public void HomeButton()
    {

        if (PlayerPrefs.GetString("RemoveAds").Equals("true"))
        {
            return;
        }

        if (isInterstitialsAvailable)
        {
            ShowAdmobInterstetials();

        }
        else if (hasUnityAds_SkippableVideo())
        {
            Advertisement.Show();
        }
        else if (HZInterstitialAd.IsAvailable())
        {
            HZInterstitialAd.Show();
        }
        else if (Chartboost.hasInterstitial(CBLocation.Default))
        {
            Chartboost.showInterstitial(CBLocation.Default);
        }

    }

    public void SettingsGamePanel()
    {

        if (PlayerPrefs.GetString("RemoveAds").Equals("true"))
        {
            return;
        }

        if (Chartboost.hasInterstitial(CBLocation.Default))
        {
            Chartboost.showInterstitial(CBLocation.Default);
        }
        else
        if (hasUnityAds_SkippableVideo())
        {
            Advertisement.Show();
        }
    }
    [SpaceAttribute(10)]
    [HeaderAttribute("\t***Google Analytics Settings***")]
    [Tooltip("Please enter the Google Analytics Tracking ID ~AldeVia")]
    public string AnalyticsID = string.Empty;
    /// <summary>
    /// The tracking ID is set before tracking starts; both UpdateAnalytics overloads then send
    /// through the same client.
    /// </summary>
    public void StartGoogleAnalytics()
    {
        SA.Analytics.Google.Manager.SetTrackingId(AnalyticsID);
        SA.Analytics.Google.Manager.StartTracking();
    }
    public void UpdateAnalytics(string ScreenName)
    {
        SA.Analytics.Google.Manager.Client.SendScreenHit(ScreenName);
    }
    /// <summary>
    /// value defaults to 1, so UpdateAnalytics("Menu", "Tap", "Play") sends an event hit with value
    /// 1.
    /// </summary>
    public void UpdateAnalytics(string Cat, string Act, string Label, int value = 1)
    {
        SA.Analytics.Google.Manager.Client.SendEventHit(Cat, Act, Label, value, false);
    }
    /// <summary>
    /// Serializable data holders for product settings. A consumable carries a BundleID plus Cash
    /// and Coins amounts; a non-consumable carries a BundleID plus a PlayerPrefs string field.
    /// </summary>
    [System.Serializable]
    public class InAppsManager
    {
        public Consumable[] Consumable;
        public NonConsumable[] NonConsumable;
    }

    [System.Serializable]
    public class Consumable
    {
        public string BundleID;
        public int Cash;
        public int Coins;
    }

    [System.Serializable]
    public class NonConsumable
    {
        public string BundleID;
        public string PlayerPrefs;

    }
    /// <summary>
    /// Only shows a success or failure popup, and only when NeedPopup is set. The Purchase methods
    /// later check the connection themselves through IsConnected.
    /// </summary>
    void OnConnectFinished(UM_BillingConnectionResult result)
    {
        if (result.isSuccess)
        {
            if (NeedPopup)
            {

                GameObject MyPopup = Instantiate(PopUpObj);
                MyPopup.name = "MyPopup";
                MyPopup.transform.SetParent(CanvasObj.transform, false);

                MyPopup.GetComponent<GenericPopUp>().setPopUp("Billing Initiated Success", "Successful to purchased (inapp)", "OK", "ok");
            }
        }
        else
        {
            if (NeedPopup)
            {

                GameObject MyPopup = Instantiate(PopUpObj);
                MyPopup.name = "MyPopup";
                MyPopup.transform.SetParent(CanvasObj.transform, false);

                MyPopup.GetComponent<GenericPopUp>().setPopUp("Billing Initiated Failed", "Failed to purchased (inapp)", "OK", "ok");
            }
        }
    }

    /// <summary>
    /// Unsubscribes itself first, so each subscription fires once. Purchase_NonConsumable,
    /// Purchase_Consumable and TestPurchase each subscribe right before purchasing.
    /// </summary>
    void OnPurchaseFlowFinishedAction(UM_PurchaseResult result)
    {
        UM_InAppPurchaseManager.Client.OnPurchaseFinished -= OnPurchaseFlowFinishedAction;
        // A failed result shows nothing. On success, the popup is shown whatever NeedPopup says,
        // and an unmatched product ID leaves purchasedmsg empty.
        if (result.isSuccess)
        {
            string purchasedmsg = string.Empty;

            var MyPopup = Instantiate(PopUpObj);
            // Looked up when the result arrives, from whichever scene is loaded then.
            var mmc = FindObjectOfType<MainMenuController>();
            // Each known ID maps to a fixed grant. For example, "cp_2" adds 10000 cash with the
            // false flag and shows the matching message.
            if (result.product.id == "cp_1")
            {
                mmc.addCashAfterPurchasing(4000, false);
                purchasedmsg = "4000 cash is added to your game";
            }
            else
            if (result.product.id == "cp_2")
            {
                mmc.addCashAfterPurchasing(10000, false);
                purchasedmsg = "10000 cash is added to your game";
            }
            else
            if (result.product.id == "unlock_all")
            {
                // Passes true to addCashAfterPurchasing and sets RemoveAds to "true", which turns
                // off every RemoveAds-guarded ad path. It also sets LevelsCleared to 15.
                mmc.addCashAfterPurchasing(999999, true);
                PlayerPrefs.SetString("RemoveAds", "true");
                PlayerPrefs.SetInt("LevelsCleared", 15);
                purchasedmsg = "Congrats..! you have unlimited cash, removed ads and unlocked all levels";
            }
            else
            if (result.product.id == "offerpack_1")
            {
                mmc.addCashAfterPurchasing(10000, false);
                purchasedmsg = "Special Offer Availed..! 10000 cash is added to your game";
            }
            else
            if (result.product.id == "offerpack_2")
            {
                // Ownership is recorded only as the OfferPack2 PlayerPrefs string.
                PlayerPrefs.SetString("OfferPack2", "Purchased");
                purchasedmsg = "Congrats..! you have purchased sniper QB-88 permanently";
            }
            MyPopup.transform.SetParent(CanvasObj.transform, false);

            MyPopup.GetComponent<GenericPopUp>().setPopUp("Purchase successful", purchasedmsg, "OK", "ok");
        }
    }
    /// <summary>
    /// Subscribes the shared result handler, then purchases a fixed test product through
    /// AndroidInAppPurchaseManager instead of the UM client.
    /// </summary>
    public void TestPurchase()
    {
        if (UM_InAppPurchaseManager.Client.IsConnected)
        {
            UM_InAppPurchaseManager.Client.OnPurchaseFinished += OnPurchaseFlowFinishedAction;
            AndroidInAppPurchaseManager.Instance.Purchase("android.test.Purchased");
        }
        else
        {
            if (NeedPopup)
            {

                GameObject MyPopup = Instantiate(PopUpObj);
                MyPopup.name = "MyPopup";
                MyPopup.transform.SetParent(CanvasObj.transform, false);
                string msg = "Inapp manager not initiated (Inapp)";
                MyPopup.GetComponent<GenericPopUp>().setPopUp("Error", msg, "OK", "ok");
            }

        }
    }
    /// <summary>
    /// An owned product is not purchased again; it only gets the "Already purchased" popup when
    /// NeedPopup is set.
    /// </summary>
    public void Purchase_NonConsumable(string InAppID)
    {
        if (UM_InAppPurchaseManager.Client.IsConnected)
        {

            if (UM_InAppPurchaseManager.Client.IsProductPurchased(InAppID))
            {
                if (NeedPopup)
                {

                    GameObject MyPopup = Instantiate(PopUpObj);
                    MyPopup.name = "MyPopup";
                    MyPopup.transform.SetParent(CanvasObj.transform, false);
                    string msg = "You have already purchased this product: " + InAppID + " (Inapp)";
                    MyPopup.GetComponent<GenericPopUp>().setPopUp("Already purchased", msg, "OK", "ok");
                }
            }
            else
            {
                UM_InAppPurchaseManager.Client.OnPurchaseFinished += OnPurchaseFlowFinishedAction;
                UM_InAppPurchaseManager.Client.Purchase(InAppID);
            }
        }
        else
        {
            if (NeedPopup)
            {

                GameObject MyPopup = Instantiate(PopUpObj);
                MyPopup.name = "MyPopup";
                MyPopup.transform.SetParent(CanvasObj.transform, false);
                string msg = "Inapp manager not initiated (Inapp)";
                MyPopup.GetComponent<GenericPopUp>().setPopUp("Error", msg, "OK", "ok");
            }

        }
    }
    /// <summary>
    /// There is no ownership check, so the same ID can be bought repeatedly, with each purchase
    /// adding its own one-shot handler.
    /// </summary>
    public void Purchase_Consumable(string InAppID)
    {
        if (UM_InAppPurchaseManager.Client.IsConnected)
        {
            UM_InAppPurchaseManager.Client.OnPurchaseFinished += OnPurchaseFlowFinishedAction;
            UM_InAppPurchaseManager.Client.Purchase(InAppID);
        }
        else
        {
            if (NeedPopup)
            {

                GameObject MyPopup = Instantiate(PopUpObj);
                MyPopup.name = "MyPopup";
                MyPopup.transform.SetParent(CanvasObj.transform, false);
                string msg = "Inapp manager not initiated (Inapp)";
                MyPopup.GetComponent<GenericPopUp>().setPopUp("Error", msg, "OK", "ok");
            }

        }
    }
    /// <summary>
    /// Reads the localized price string for ProductID from the Android billing client's inventory.
    /// </summary>
    public string getLocalizePrice(string ProductID)
    {
        return AndroidInAppPurchaseManager.Client.Inventory.GetProductDetails(ProductID).LocalizedPrice;
    }

    [SpaceAttribute(10)]
    [HeaderAttribute("\t***In-App Purchases Settings***")]
    int inapp;

    /// <summary>
    /// The handler is attached before the ID request, so the loaded ID reaches
    /// OnNotificationIdLoaded.
    /// </summary>
    void LoadLaunchNotification()
    {
        SA.Common.Pattern.Singleton<AndroidNotificationManager>.Instance.OnNotificationIdLoaded += OnNotificationIdLoaded;
        SA.Common.Pattern.Singleton<AndroidNotificationManager>.Instance.LocadAppLaunchNotificationId();
    }
    void OnNotificationIdLoaded(int notificationid)
    {
        if (NeedPopup)
        {
            // IDs below 1 show nothing; for example, ID 3 would show a popup naming 3.
            if (notificationid >= 1)
            {

                GameObject MyPopup = Instantiate(PopUpObj);
                MyPopup.name = "MyPopup";
                MyPopup.transform.SetParent(CanvasObj.transform, false);
                string msg = "App was laucnhed with notification id: " + notificationid.ToString() + " (Local Notifications)";
                MyPopup.GetComponent<GenericPopUp>().setPopUp("Notification ", msg, "OK", "ok");
            }
        }
    }
    [Tooltip("Please create the notification that you want to be in your game.Also it has settings fo rewards after this notification ~AldeVia")]
    [HeaderAttribute("\t***Local Notifications Settings***")]
    [SpaceAttribute(10)]
    public NotificationManager[] notificationmanager;

    /// <summary>
    /// One scheduled message: Description becomes the body and Seconds the delay that
    /// LocalNotifications passes on.
    /// </summary>
    [System.Serializable]
    public class NotificationManager
    {
        public string Description;
        public int Seconds;
        public bool isRewarded;
        public rType TypeOfReward;
        public int ValueRewards;
        public enum rType
        {
            Cash,
            Gold,
            Coins
        }
    }
    /// <summary>
    /// Schedules every entry with the product name as title; an empty array schedules nothing.
    /// </summary>
    public void LocalNotifications()
    {
        for (int i = 0; i < notificationmanager.Length; i++)
        {
            SA.Common.Pattern.Singleton<UM_NotificationController>.Instance.ScheduleLocalNotification(Application.productName, notificationmanager[i].Description, notificationmanager[i].Seconds);
        }
    }
    [SpaceAttribute(10)]
    [HeaderAttribute("\t***Social Sharing Settings***")]
    public bool CanShare = true;

    [TextArea]
    public string Description;
    public Texture2D ShareTexture;
    /// <summary>
    /// Chooses the branch Share takes; the Share_* methods ignore it.
    /// </summary>
    public typeOfSharing ShareType;
    public enum typeOfSharing { Native_Text, Native_ScreenShot, Facebook_Text, Facebook_ScreenShot, Facebook_Texture, WhatsApp, Twitter_text, Twitter_ScreenShot }

    /// <summary>
    /// Dispatches on ShareType only while CanShare is true; the Share_* methods below skip that
    /// check. Screenshot types start a coroutine, so the share happens at the end of the current
    /// frame, not inside this call.
    /// </summary>
    public void Share()
    {
        if (CanShare)
        {
            if (ShareType == typeOfSharing.Facebook_Text)
            {
                UM_ShareUtility.FacebookShare(Description);
            }
            else
            if (ShareType == typeOfSharing.Facebook_ScreenShot)
            {
                StartCoroutine(PostFBScreenshot());

            }
            else
            if (ShareType == typeOfSharing.Facebook_Texture)
            {
                UM_ShareUtility.FacebookShare(Description, ShareTexture);
            }
            else
            if (ShareType == typeOfSharing.Native_Text)
            {
                UM_ShareUtility.ShareMedia(Application.productName, Description);
            }
            else
            if (ShareType == typeOfSharing.Native_ScreenShot)
            {
                StartCoroutine(PostScreenshot());

            }

            else
            if (ShareType == typeOfSharing.Twitter_text)
            {
                UM_ShareUtility.TwitterShare(Description);
            }
            else
            if (ShareType == typeOfSharing.Twitter_ScreenShot)
            {
                StartCoroutine(PostTwitterScreenshot());
            }
            else
            if (ShareType == typeOfSharing.WhatsApp)
            {
                UM_ShareUtility.WhatsappShare(Description, ShareTexture);
            }
        }
    }
    public void Share_Facebook_Text()
    {
        UM_ShareUtility.FacebookShare(Description);
    }
    public void Share_Facebook_ScreenShot()
    {
        StartCoroutine(PostFBScreenshot());
    }
    public void Share_Facebook_Texture()
    {
        UM_ShareUtility.FacebookShare(Description, ShareTexture);
    }

    public void Share_Native_Text()
    {
        UM_ShareUtility.ShareMedia(Application.productName, Description);
    }
    public void Share_Native_ScreenShot()
    {
        StartCoroutine(PostScreenshot());
    }

    public void Share_Twitter_text()
    {
        UM_ShareUtility.TwitterShare(Description);
    }
    public void Share_Twitter_ScreenShot()
    {
        StartCoroutine(PostTwitterScreenshot());
    }
    public void Share_WhatsApp_Texture()
    {
        UM_ShareUtility.WhatsappShare(Description, ShareTexture);
    }

    /// <summary>
    /// Waits for the end of the frame so ReadPixels copies the fully rendered screen. The RGB24
    /// texture is sized Screen.width by Screen.height, has no mipmaps, and is uploaded by Apply
    /// before sharing. The texture is destroyed right after the share call returns.
    /// </summary>
    IEnumerator PostScreenshot()
    {
        yield return new WaitForEndOfFrame();
        var width = Screen.width;
        var height = Screen.height;
        Texture2D tex = new Texture2D(width, height, TextureFormat.RGB24, false);
        tex.ReadPixels(new Rect(0, 0, width, height), 0, 0);
        tex.Apply();
        UM_ShareUtility.ShareMedia(Application.productName, Description, tex);
        Destroy(tex);
    }
    /// <summary>
    /// Same capture steps as PostScreenshot, handed to TwitterShare.
    /// </summary>
    IEnumerator PostTwitterScreenshot()
    {
        yield return new WaitForEndOfFrame();
        var width = Screen.width;
        var height = Screen.height;
        Texture2D tex = new Texture2D(width, height, TextureFormat.RGB24, false);
        tex.ReadPixels(new Rect(0, 0, width, height), 0, 0);
        tex.Apply();
        UM_ShareUtility.TwitterShare(Description, tex);
        Destroy(tex);
    }
    /// <summary>
    /// Same capture steps as PostScreenshot, handed to FacebookShare.
    /// </summary>
    IEnumerator PostFBScreenshot()
    {
        yield return new WaitForEndOfFrame();
        var width = Screen.width;
        var height = Screen.height;
        Texture2D tex = new Texture2D(width, height, TextureFormat.RGB24, false);
        tex.ReadPixels(new Rect(0, 0, width, height), 0, 0);
        tex.Apply();
        UM_ShareUtility.FacebookShare(Description, tex);
        Destroy(tex);
    }
    /// <summary>
    /// Read only in Start, to decide whether the delayed Play services connect is scheduled.
    /// </summary>
    [HeaderAttribute("\t***Google Play Services***")]
    [Tooltip("Is this game has serviice then check it ~AldeVia")]
    [SpaceAttribute(10)]
    public bool hasServices = false;
    [SpaceAttribute(10)]
    [HeaderAttribute("\t***Chartboost***")]
    [Tooltip("Please Enter App ID & App Signature ~AldeVia")]
    public string AppID = string.Empty;
    public string AppSignature = string.Empty;

    /// <summary>
    /// Passed to setAutoCacheAds in StartChartboost.
    /// </summary>
    bool autocache = true;

    /// <summary>
    /// The value shouldDisplayRewardedVideo returns; it starts true and nothing in this class
    /// changes it.
    /// </summary>
    bool showRewardedVideo = true;
    bool ageGate;
    /// <summary>
    /// Creates the SDK with AppID and AppSignature, then caches one interstitial and one rewarded
    /// video at the default location. Closing an interstitial triggers another cache request
    /// through ClosedChartboostInterstitials.
    /// </summary>
    void StartChartboost()
    {
        Chartboost.CreateWithAppId(AppID, AppSignature);

        // Note: Setting AutoCache With true.
        Chartboost.setAutoCacheAds(autocache);
        Chartboost.cacheInterstitial(CBLocation.Default);
        Chartboost.cacheRewardedVideo(CBLocation.Default);
        Chartboost.didCloseInterstitial += ClosedChartboostInterstitials;
    }
    void ClosedChartboostInterstitials(CBLocation location)
    {
        Chartboost.cacheInterstitial(CBLocation.Default);
    }
    void didInitialize(bool status) { AddLog(string.Format("didInitialize: {0}", status)); }


    /// <summary>
    /// Bounded log of Chartboost callback messages, newest first; AddLog is its only writer.
    /// </summary>
    List<string> delegateHistory = new List<string>();


    public void ShowChartBoost_Interstitial()
    {
        if (PlayerPrefs.GetString("RemoveAds").Equals("true"))
        {
            return;
        }
       Chartboost.showInterstitial(CBLocation.Default); 
        
    }
    /// <summary>
    /// Rewarded shows skip the RemoveAds check. The grant arrives through didCompleteRewardedVideo,
    /// which Start subscribes when hasChartboostAds is set.
    /// </summary>
    public void ShowChartBoost_RewardedVideo()
    {
        Chartboost.showRewardedVideo(CBLocation.Default);
    }
    /// <summary>
    /// Stores the requested reward in _value and _reward before showing.
    /// </summary>
    public void ShowChartBoost_RewardedVideo(string typeOfReward, int valueOfReward)
    {
        _value = valueOfReward;
        _reward = typeOfReward;
        Chartboost.showRewardedVideo(CBLocation.Default);
    }
    public void ShowMoreGames()
    {
        Chartboost.showMoreApps(CBLocation.Default);
    }
    void didFailToLoadRewardedVideo(CBLocation location, CBImpressionError error) { AddLog(string.Format("didFailToLoadRewardedVideo: {0} at location {1}", error, location)); }


    void didDismissRewardedVideo(CBLocation location) { AddLog("didDismissRewardedVideo: " + location); }


    void didCloseRewardedVideo(CBLocation location) { AddLog("didCloseRewardedVideo: " + location); }


    void didClickRewardedVideo(CBLocation location) { AddLog("didClickRewardedVideo: " + location); }


    void didCacheRewardedVideo(CBLocation location) { AddLog("didCacheRewardedVideo: " + location); }



    bool shouldDisplayRewardedVideo(CBLocation location)
    {
        AddLog("shouldDisplayRewardedVideo @" + location + " : " + showRewardedVideo);
        return showRewardedVideo;
    }


    /// <summary>
    /// Grants through addRewardAfterWatchingAd whatever reward count the SDK passes, which is only
    /// logged. It then caches the next rewarded video so a later SpecialRewardedAds call can find
    /// one.
    /// </summary>
    void didCompleteRewardedVideo(CBLocation location, int reward)
    {
        AddLog(string.Format("didCompleteRewardedVideo: reward {0} at location {1}", reward, location));
        var mmc = FindObjectOfType<MainMenuController>();
        mmc.addRewardAfterWatchingAd();
        Chartboost.cacheRewardedVideo(CBLocation.Default);
    }


    void didDisplayRewardedVideo(CBLocation location) { AddLog("didDisplayRewardedVideo: " + location); }
    /// <summary>
    /// Each entry also goes to the Unity console. The newest entry goes first and the list is
    /// trimmed to 20: with 21 entries, RemoveRange(20, 1) drops the oldest.
    /// </summary>
    void AddLog(string text)
    {
        Debug.Log(text);

        delegateHistory.Insert(0, text + "\n");
        int count = delegateHistory.Count;
        if (count > 20)
        {
            delegateHistory.RemoveRange(20, count - 20);
        }
    }
}
