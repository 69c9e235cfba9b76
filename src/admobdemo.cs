/*
 * Draws a debug column of immediate-mode GUI buttons only while the loaded scene is named "Test";
 * each button calls an ad, rating or analytics helper directly.
 */
using UnityEngine;
using UnityEngine.Advertisements;
public class admobdemo : MonoBehaviour
{
    void OnGUI()
    {
        if (Application.loadedLevelName == "Test")
        {
            // Buttons are 500 by 70 pixels at x 0, with most tops 75 apart, leaving a 5-pixel gap
            // between neighbours.
            if (GUI.Button(new Rect(0, 700, 500, 70), "Show_Ads"))
            {
                AddsCalling.Show_Ads();
            }
            if (GUI.Button(new Rect(0, 775, 500, 70), "Show_Rewarded_Ads"))
            {
                AddsCalling.Show_Rewarded_Ads();
            }

            if (GUI.Button(new Rect(0, 150, 500, 70), "UnityRV"))
            {
                UnityAdsHelper.ShowAd("rewardedVideo");
            }
            if (GUI.Button(new Rect(0, 225, 500, 70), "GA/Amazon"))
            {
                AddsCalling.Amazon_Show_Ads();
                GoogleAnalytics.instance.LogScreen(Application.loadedLevelName);
            }

            if (GUI.Button(new Rect(0, 300, 500, 70), "Open Rating Pannel"))
            {
                AddsCalling.Show_Rating();
            }
            if (GUI.Button(new Rect(0, 375, 500, 70), "Pannel Banner + Applovin + Top FB Banner"))
            {
                AddsCalling.Pannels_Banner();
                AdViewTest.instance.ShowBannerTop();
                // A ready rewarded interstitial is shown and another is loaded right away;
                // otherwise a plain interstitial is shown only if one is preloaded.
                if (AppLovin.IsIncentInterstitialReady())
                {
                    AppLovin.ShowRewardedInterstitial();
                    AppLovin.LoadRewardedInterstitial();
                }
                else
                {
                    bool hasInterstitial = AppLovin.HasPreloadedInterstitial();
                    if (hasInterstitial) AppLovin.ShowInterstitial();
                }
            }
            if (GUI.Button(new Rect(0, 450, 500, 70), "Top Banner + FB Init + Bottom FB Banner"))
            {
                AddsCalling.Top_Banner();
                AdViewTest.instance.ShowBannerBottom();
                InterstitialAdTest.instance.ShowInterstitial();
            }

            if (GUI.Button(new Rect(0, 525, 500, 70), "Load FB Native Scene"))
            {
                // The scene load is started right after the video request.
                UnityAdsHelper.ShowAd("video");
                Application.LoadLevel("NativeAdScene");
            }

        }
    }
}
