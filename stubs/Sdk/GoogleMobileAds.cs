// Stands in for the Google Mobile Ads SDK (AdMob): banners, interstitials and rewarded video print
// what they show.
using System;
using UnityEngine;

namespace GoogleMobileAds.Api
{
    public class AdSize
    {
        public static readonly AdSize Banner = new AdSize("Banner");
        public static readonly AdSize SmartBanner = new AdSize("SmartBanner");
        public static readonly AdSize MediumRectangle = new AdSize("MediumRectangle");
        readonly string name;

        AdSize(string name)
        {
            this.name = name;
        }

        public override string ToString() => name;
    }

    public class AdRequest
    {
        public const string TestDeviceSimulator = "SIMULATOR";

        /// <summary>Targeting options; no ad server reads them here.</summary>
        public class Builder
        {
            public Builder AddTestDevice(string deviceId) => this;
            public Builder AddKeyword(string keyword) => this;
            public Builder SetGender(Gender gender) => this;
            public Builder SetBirthday(DateTime birthday) => this;
            public Builder TagForChildDirectedTreatment(bool tagForChildDirectedTreatment) => this;
            public Builder AddExtra(string key, string value) => this;
            public AdRequest Build() => new AdRequest();
        }
    }

    public class AdFailedToLoadEventArgs : EventArgs
    {
        public string Message;
    }

    public class CustomNativeEventArgs : EventArgs
    {
    }

    public class BannerView
    {
        readonly string banner;

        public BannerView(string adUnitId, AdSize adSize, AdPosition position)
        {
            banner = "AdMob " + adSize + " banner at " + position;
        }

        public BannerView(string adUnitId, AdSize adSize, int x, int y)
        {
            banner = "AdMob " + adSize + " banner at (" + x + ", " + y + ")";
        }

        public void LoadAd(AdRequest request) => Debug.Log(banner + " requested");
        public void Show() => Debug.Log(banner + " shown");
        public void Hide() => Debug.Log(banner + " hidden");
        public void Destroy() => Debug.Log(banner + " destroyed");
    }

    public class InterstitialAd
    {
        readonly StandInAd ad = new StandInAd("AdMob interstitial");
#pragma warning disable 67 // no ad server answers, so loads neither report nor fail
        public event EventHandler<EventArgs> OnAdLoaded, OnAdLeavingApplication;
        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
#pragma warning restore 67
        public event EventHandler<EventArgs> OnAdOpening, OnAdClosed;

        /// <summary>
        /// The ad unit id is ignored here, unlike the SDK, which requests ads for that unit.
        /// </summary>
        public InterstitialAd(string adUnitId)
        {
        }

        public void LoadAd(AdRequest request) => ad.Load();
        public bool IsLoaded() => ad.IsLoaded();
        public void Destroy() => Debug.Log("AdMob interstitial destroyed");

        /// <summary>
        /// OnAdOpening and OnAdClosed fire back to back inside Show, while the SDK raises
        /// OnAdClosed only when the user dismisses the ad.
        /// </summary>
        public void Show()
        {
            if (!ad.Show()) return;
            OnAdOpening?.Invoke(this, EventArgs.Empty);
            OnAdClosed?.Invoke(this, EventArgs.Empty);
        }
    }

    public class RewardBasedVideoAd
    {
        public static RewardBasedVideoAd Instance { get; } = new RewardBasedVideoAd();
        readonly StandInAd ad = new StandInAd("AdMob rewarded video");

        public void LoadAd(AdRequest request, string adUnitId) => ad.Load();
        public bool IsLoaded() => ad.IsLoaded();
        public void Show() => ad.Show();
    }
}
