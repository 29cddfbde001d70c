// Stand-ins for the ad SDKs (Heyzap, Chartboost, Unity Ads, AppLovin, Vungle and AdMob), not the
// SDKs: no network and no ads. Each call that starts or shows something says so through Debug.Log.
using System.Collections.Generic;
using UnityEngine;

namespace Heyzap
{
    public static class HeyzapAds
    {
        public static void Start(string publisherId, int flags) { Debug.Log("Heyzap: start " + publisherId); }
        public static void ShowMediationTestSuite() { Debug.Log("Heyzap: show mediation test suite"); }
    }

    public static class HZIncentivizedAd
    {
        public static void Fetch() { Debug.Log("Heyzap: fetch rewarded video"); }
        public static void Show() { Debug.Log("Heyzap: show rewarded video"); }
    }

    public static class HZInterstitialAd
    {
        /// <summary>
        /// The SDK fetches interstitials by itself once started.
        /// </summary>
        public static bool IsAvailable() { return true; }
        public static void Show() { Debug.Log("Heyzap: show interstitial"); }
    }

    public static class HZBannerAd
    {
        public static void show(string position) { Debug.Log("Heyzap: show banner at " + position); }
    }
}

namespace ChartboostSDK
{
    public enum CBLocation { Default }

    public static class Chartboost
    {
        static HashSet<CBLocation> cached = new HashSet<CBLocation>();

        public static void cacheInterstitial(CBLocation location) { cached.Add(location); Debug.Log("Chartboost: cache interstitial"); }
        public static bool hasInterstitial(CBLocation location) { return cached.Contains(location); }

        /// <summary>
        /// Shows only a cached interstitial, and uses it up.
        /// </summary>
        public static void showInterstitial(CBLocation location)
        {
            if (cached.Remove(location))
                Debug.Log("Chartboost: show interstitial");
        }
    }
}

namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        public static void Initialize(string gameId, bool testMode) { Debug.Log("Unity Ads: initialize " + gameId); }
        public static void Show() { Debug.Log("Unity Ads: show"); }
    }
}

namespace GoogleMobileAds.Api
{
    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build() { return new AdRequest(); }
        }
    }

    public class InterstitialAd
    {
        string adUnitId;
        bool loaded;

        public InterstitialAd(string adUnitId) { this.adUnitId = adUnitId; }
        /// <summary>
        /// The ad loads at once in this stub, unlike the AdMob SDK, which loads over the network
        /// and reports IsLoaded only when that finishes. Here ShowAdMobInterstitial therefore shows
        /// an ad on its very first call.
        /// </summary>
        public void LoadAd(AdRequest request) { loaded = true; }
        public bool IsLoaded() { return loaded; }

        public void Show()
        {
            if (loaded)
                Debug.Log("AdMob: show interstitial " + adUnitId);
            loaded = false;
        }
    }
}

public static class AppLovin
{
    public static void SetSdkKey(string sdkKey) { Debug.Log("AppLovin: sdk key " + sdkKey); }
    public static void ShowInterstitial() { Debug.Log("AppLovin: show interstitial"); }
}

public static class Vungle
{
    public static void playAd() { Debug.Log("Vungle: play ad"); }
}
