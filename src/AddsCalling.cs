using UnityEngine;

/// <summary>
/// The ad calls of the menus and game, passed on to AdmobScript and the other networks.
/// </summary>
public static class AddsCalling
{
    public static void Show_Ads()
    {
        AdmobScript.instance.showInterstitial();
    }

    public static void Show_Rewarded_Ads()
    {
        AdmobScript.instance.ShowRewardBasedVideo();
    }

    public static void Pannels_Banner()
    {
        AdmobScript.BannerBL();
    }

    public static void Top_Banner()
    {
        AdmobScript.BannerTR();
    }

    public static void Show_Rating()
    {
        Application.OpenURL("market://details?id=" + Application.identifier);
    }

    public static void Amazon_Show_Ads()
    {
        // Shows the loaded ad, if any, and requests the next, as showInterstitial does.
        AmazonInterstitial.Show();
        AmazonInterstitial.Load();
    }
}
