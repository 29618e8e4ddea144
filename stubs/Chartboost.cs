// Stand-in for Chartboost (ChartboostSDK): caching makes an ad available once created; showing uses it up
// and raises its event.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace ChartboostSDK
{
    public class CBLocation
    {
        public static readonly CBLocation Default = new CBLocation("Default");
        readonly string name;
        CBLocation(string name) { this.name = name; }
        public override string ToString() => name;
    }

    public enum CBImpressionError { Internal, NoAdFound }

    public static class Chartboost
    {
        static bool created;
        static readonly HashSet<string> cached = new HashSet<string>();
        public static event Action<CBLocation> didCloseInterstitial;
        public static event Action<CBLocation, int> didCompleteRewardedVideo;

        public static void CreateWithAppId(string appId, string appSignature)
        {
            created = true;
            Debug.Log("Chartboost started: " + appId);
        }

        /// <summary>
        /// The flag is ignored here, so a shown ad is never cached again; in Chartboost,
        /// auto-caching fetches a new ad after each show.
        /// </summary>
        public static void setAutoCacheAds(bool autoCacheAds) { }
        public static void cacheInterstitial(CBLocation location) => Cache("interstitial", location);
        public static void cacheRewardedVideo(CBLocation location) => Cache("rewarded video", location);
        public static bool hasInterstitial(CBLocation location) => Has("interstitial", location);
        public static bool hasRewardedVideo(CBLocation location) => Has("rewarded video", location);

        public static void showInterstitial(CBLocation location)
        {
            if (Show("interstitial", location)) didCloseInterstitial?.Invoke(location);
        }

        public static void showRewardedVideo(CBLocation location)
        {
            // The reward is always 1 here; Chartboost reports the amount set for that location.
            if (Show("rewarded video", location)) didCompleteRewardedVideo?.Invoke(location, 1);
        }

        public static void showMoreApps(CBLocation location) => Debug.Log("Chartboost more apps shown at " + location);

        static void Cache(string kind, CBLocation location)
        {
            if (created) cached.Add(kind + " " + location);
        }

        static bool Has(string kind, CBLocation location) => !Host.offline && cached.Contains(kind + " " + location);

        static bool Show(string kind, CBLocation location)
        {
            if (!Has(kind, location)) return false;
            cached.Remove(kind + " " + location);
            Debug.Log("Chartboost " + kind + " shown at " + location);
            return true;
        }
    }
}
