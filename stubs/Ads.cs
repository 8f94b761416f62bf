// Stand-ins for the ad SDKs (Chartboost, Heyzap, Unity Ads): an ad is available once it has been
// cached or fetched (Unity Ads: once initialized) and until it is shown; showing logs which
// network showed which kind of ad and uses it up. Nothing is ever really shown or paid.
using System.Collections.Generic;
using UnityEngine;

namespace StandIn
{
    /// <summary>The ads one network holds ready, by location or tag.</summary>
    internal class AdStock
    {
        internal static readonly List<AdStock> all = new List<AdStock>();
        readonly HashSet<string> ready = new HashSet<string>();
        readonly string shown;

        internal AdStock(string shown) { this.shown = shown; all.Add(this); }

        internal void Fetch(string tag) { ready.Add(tag); }
        internal bool Has(string tag) { return ready.Contains(tag); }
        internal void Show(string tag) { if (ready.Remove(tag)) Debug.Log(shown); }
        internal void Clear() { ready.Clear(); }
    }
}

namespace ChartboostSDK
{
    using StandIn;

    public class CBLocation
    {
        public static readonly CBLocation Default = new CBLocation("Default");
        readonly string name;

        CBLocation(string name) { this.name = name; }

        public override string ToString() { return name; }
    }

    public static class Chartboost
    {
        static readonly AdStock interstitials = new AdStock("Chartboost showed an interstitial");
        static readonly AdStock rewardedVideos = new AdStock("Chartboost showed a rewarded video");

        public static void cacheInterstitial(CBLocation location) { interstitials.Fetch(location.ToString()); }
        public static bool hasInterstitial(CBLocation location) { return interstitials.Has(location.ToString()); }
        public static void showInterstitial(CBLocation location) { interstitials.Show(location.ToString()); }
        public static void cacheRewardedVideo(CBLocation location) { rewardedVideos.Fetch(location.ToString()); }
        public static bool hasRewardedVideo(CBLocation location) { return rewardedVideos.Has(location.ToString()); }
        public static void showRewardedVideo(CBLocation location) { rewardedVideos.Show(location.ToString()); }
    }
}

public static class HeyzapAds
{
    public const int FLAG_NO_OPTIONS = 0;

    /// <summary>
    /// This only logs the publisher id and ignores options. Heyzap's start initializes its SDK.
    /// </summary>
    public static void start(string publisherId, int options) { Debug.Log("Heyzap started with publisher " + publisherId); }
}

public static class HZInterstitialAd
{
    static readonly StandIn.AdStock ads = new StandIn.AdStock("Heyzap showed an interstitial");

    public static void fetch(string tag) { ads.Fetch(tag); }
    public static bool isAvailable(string tag) { return ads.Has(tag); }
    public static void show(string tag) { ads.Show(tag); }
}

public static class HZVideoAd
{
    static readonly StandIn.AdStock ads = new StandIn.AdStock("Heyzap showed a video");

    public static void fetch(string tag) { ads.Fetch(tag); }
    public static bool isAvailable(string tag) { return ads.Has(tag); }
    public static void show(string tag) { ads.Show(tag); }
}

public static class HZIncentivizedAd
{
    static readonly StandIn.AdStock ads = new StandIn.AdStock("Heyzap showed a rewarded video");

    public static void fetch(string tag) { ads.Fetch(tag); }
    public static bool isAvailable(string tag) { return ads.Has(tag); }
    public static void show(string tag) { ads.Show(tag); }
}

namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        static readonly StandIn.AdStock videos = new StandIn.AdStock("Unity Ads showed a video");

        /// <summary>
        /// This is always true here, while Unity Ads reports false on platforms it does not
        /// support.
        /// </summary>
        public static bool isSupported { get { return true; } }
        public static bool allowPrecache { get; set; }

        /// <summary>
        /// testMode is ignored and a video is ready at once. Unity Ads serves test ads in test mode
        /// and has a video ready only after downloading one.
        /// </summary>
        public static void Initialize(string appId, bool testMode)
        {
            Debug.Log("Unity Ads initialized with game " + appId);
            videos.Fetch("");
        }

        public static bool isReady() { return videos.Has(""); }
        public static void Show() { videos.Show(""); }
    }
}
