// Stands in for the other ad networks' SDKs and helpers (Chartboost, AppLovin, Audience Network,
// Unity Ads, Amazon), Google Analytics and the Facebook SDK: each prints what it shows or logs.
using UnityEngine;

namespace ChartboostSDK
{
    public class CBLocation
    {
        public static readonly CBLocation Default = new CBLocation();
    }

    public static class Chartboost
    {
        static readonly StandInAd interstitial = new StandInAd("Chartboost interstitial");

        public static void cacheInterstitial(CBLocation location) => interstitial.Load();
        public static void showInterstitial(CBLocation location) => interstitial.Show();
    }
}

namespace UnityEngine.Advertisements
{
    public static class UnityAdsHelper
    {
        static readonly System.Collections.Generic.Dictionary<string, StandInAd> zones = new System.Collections.Generic.Dictionary<string, StandInAd>();

        /// <summary>Shows the zone's ad when one is ready, and requests the next.</summary>
        public static void ShowAd(string zone)
        {
            if (!zones.ContainsKey(zone)) zones[zone] = new StandInAd("Unity Ads " + zone);
            zones[zone].Show();
            zones[zone].Load();
        }
    }
}

namespace Facebook.Unity
{
    /// <summary>
    /// FB is empty here, while the Facebook SDK's FB class has members such as Init and
    /// IsInitialized.
    /// </summary>
    public static class FB
    {
    }
}

public static class AppLovin
{
    static readonly StandInAd interstitial = new StandInAd("AppLovin interstitial");
    static readonly StandInAd rewardedInterstitial = new StandInAd("AppLovin rewarded interstitial");

    public static bool HasPreloadedInterstitial() => interstitial.IsLoaded();
    public static void ShowInterstitial() => interstitial.Show();
    public static bool IsIncentInterstitialReady() => rewardedInterstitial.IsLoaded();
    public static void ShowRewardedInterstitial() => rewardedInterstitial.Show();
    public static void LoadRewardedInterstitial() => rewardedInterstitial.Load();
}

public class AdViewTest
{
    public static AdViewTest instance = new AdViewTest();

    public void ShowBannerTop() => Debug.Log("Audience Network banner at " + AudienceNetwork.AdPosition.TOP + " shown");
    public void ShowBannerBottom() => Debug.Log("Audience Network banner at " + AudienceNetwork.AdPosition.BOTTOM + " shown");
}

public class InterstitialAdTest
{
    public static InterstitialAdTest instance = new InterstitialAdTest();
    readonly StandInAd interstitial = new StandInAd("Audience Network interstitial");

    public void LoadInterstitial() => interstitial.Load();
    public void ShowInterstitial() => interstitial.Show();
}

public static class AmazonInterstitial
{
    static readonly StandInAd interstitial = new StandInAd("Amazon interstitial");

    public static void Load() => interstitial.Load();
    public static void Show() => interstitial.Show();
}

public class GoogleAnalytics
{
    public static GoogleAnalytics instance = new GoogleAnalytics();

    public void LogScreen(string title) => Debug.Log("Google Analytics: screen " + title);
}
