// Stand-ins for the ad services (Unity Ads, AdMob, Chartboost), which are not rebuilt: each keeps
// whether an ad is loaded or cached, answers ready after a load or cache request, and prints
// "[ads] <what is shown>" when asked to show.
using System;
using System.Collections.Generic;

namespace UnityEngine.Advertisements
{
    public enum ShowResult { Failed, Skipped, Finished }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback;
    }

    public static class Advertisement
    {
        public static bool isSupported { get { return true; } }
        public static bool isInitialized { get; internal set; }

        public static void Initialize(string gameId, bool testMode) { isInitialized = true; }

        /// <summary>Ready once initialized: initializing loads the placements.</summary>
        public static bool IsReady(string placementId = null) { return isInitialized; }

        public static void Show(string placementId, ShowOptions options = null)
        {
            Console.WriteLine("[ads] Unity Ads " + placementId);
            options?.resultCallback?.Invoke(ShowResult.Finished);
        }
    }
}

namespace GoogleMobileAds.Api
{
    public enum AdPosition { Top, Bottom }

    public class AdSize
    {
        public static readonly AdSize SmartBanner = new AdSize();
    }

    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build() { return new AdRequest(); }
        }
    }

    public class AdFailedToLoadEventArgs : EventArgs
    {
        public string Message;
    }

    public class InterstitialAd
    {
        readonly string adUnitId;
        bool isLoaded;

        public InterstitialAd(string adUnitId) { this.adUnitId = adUnitId; }

        public void LoadAd(AdRequest request) { isLoaded = true; }
        public bool IsLoaded() { return isLoaded; }
        public void Destroy() { isLoaded = false; }

        public void Show()
        {
            if (!isLoaded) return;
            isLoaded = false;
            Console.WriteLine("[ads] AdMob interstitial " + adUnitId);
        }
    }

    public class BannerView
    {
        readonly string adUnitId;
        public event EventHandler<EventArgs> OnAdLoaded, OnAdOpening, OnAdClosed, OnAdLeavingApplication;
        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        public BannerView(string adUnitId, AdSize adSize, AdPosition position) { this.adUnitId = adUnitId; }

        public void LoadAd(AdRequest request) { OnAdLoaded?.Invoke(this, EventArgs.Empty); }
        public void Show() { Console.WriteLine("[ads] AdMob banner " + adUnitId); }
        public void Hide() { }
    }
}

namespace ChartboostSDK
{
    public class CBLocation
    {
        public static readonly CBLocation Default = new CBLocation();
    }

    public static class Chartboost
    {
        static bool autoCache;
        static readonly HashSet<string> cached = new HashSet<string>();

        internal static void Reset()
        {
            autoCache = false;
            cached.Clear();
        }

        public static void setAutoCacheAds(bool autoCacheAds) { autoCache = autoCacheAds; }
        public static void cacheInterstitial(CBLocation location) { cached.Add("interstitial"); }
        public static bool hasInterstitial(CBLocation location) { return cached.Contains("interstitial"); }
        public static void cacheMoreApps(CBLocation location) { cached.Add("more apps"); }
        public static void showInterstitial(CBLocation location) { Show("interstitial"); }
        public static void showMoreApps(CBLocation location) { Show("more apps"); }

        /// <summary>Shows what is cached; with auto-caching on, the next one is cached again at once.</summary>
        static void Show(string what)
        {
            if (!cached.Contains(what)) return;
            if (!autoCache) cached.Remove(what);
            Console.WriteLine("[ads] Chartboost " + what);
        }
    }
}
