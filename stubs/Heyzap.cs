// Stand-in for Heyzap: Fetch makes an ad available once started; Show uses it up. The incentivized ad
// reports a complete view, or an incomplete one when a test sets viewerLeavesEarly.
using UnityEngine;

namespace Heyzap
{
    public static class HeyzapAds
    {
        public const int FLAG_NO_OPTIONS = 0;
        internal static bool started;

        public static void Start(string publisherId, int options)
        {
            started = true;
            Debug.Log("Heyzap started: " + publisherId);
        }
    }

    public static class HZInterstitialAd
    {
        static bool available;
        /// <summary>
        /// The ad becomes available at once here, while a Heyzap fetch goes over the network and
        /// finishes later.
        /// </summary>
        public static void Fetch() => available |= HeyzapAds.started;
        public static bool IsAvailable() => available && !Host.offline;

        public static void Show()
        {
            if (!IsAvailable()) return;
            available = false;
            Debug.Log("Heyzap interstitial shown");
        }
    }

    public static class HZIncentivizedAd
    {
        public delegate void AdDisplayListener(string adState, string adTag);
        public static bool viewerLeavesEarly;
        static bool available;
        static AdDisplayListener listener;

        public static void Fetch() => available |= HeyzapAds.started;
        public static bool IsAvailable() => available && !Host.offline;
        public static void SetDisplayListener(AdDisplayListener displayListener) => listener = displayListener;

        public static void Show()
        {
            if (!IsAvailable()) return;
            available = false;
            Debug.Log("Heyzap incentivized video shown");
            listener?.Invoke(viewerLeavesEarly ? "incentivized_result_incomplete" : "incentivized_result_complete", "");
        }
    }
}
