/*
 * Keeps one persistent ad controller across scenes and holds the banner, interstitial and
 * rewarded-video objects in static fields that any script can reach. Start loads an interstitial
 * and a rewarded video and clears the "PAK" preference, which marks whether a banner is shown.
 * Each Banner* wrapper releases a flagged banner through Hidee, builds a new one at its position
 * and sets the flag again. Showing an interstitial at once requests the next one, and a missing
 * rewarded video falls back to the interstitial path, which can fall back in turn to
 * InterstitialAdTest.
 */
using System;
using UnityEngine;
using GoogleMobileAds.Api;
using Facebook.Unity;
using UnityEngine.SceneManagement;

public class AdmobScript : MonoBehaviour {
	/// <summary>
	/// Set by the first Awake; any later copy destroys itself, so this keeps pointing at the first
	/// controller.
	/// </summary>
	public static AdmobScript instance;

	/// <summary>
	/// Only one banner is tracked: each InitBanner* call overwrites this reference, so the previous
	/// banner must be released through Hidee first or it can no longer be reached from here.
	/// </summary>
	public static BannerView bannerView;
	public static InterstitialAd interstitial;
	public static RewardBasedVideoAd reward;
	void Awake() {
		if (instance)
		{
			DestroyImmediate(gameObject);
		}
		else
		{
			DontDestroyOnLoad(gameObject);
			instance = this;
		}
	}


	void Start () {
		initAdmob ();
		// PlayerPrefs keeps values between runs, so the banner flag is reset here; a 1 left from
		// an earlier run would make Hidee call into a banner this run never created.
		PlayerPrefs.SetInt("PAK", 0);
	}

	public void initAdmob()
	{
		RequestInterstitial ();
		reward = RewardBasedVideoAd.Instance;
		RequestRewardBasedVideo ();
	}

	/// <summary>
	/// interstitial is only assigned by RequestInterstitial, reached from Start through initAdmob,
	/// so this needs Start to have run. With no ad loaded, the fallback provider is used only when
	/// the "POP" preference is exactly 1; otherwise nothing is shown.
	/// </summary>
	public void showInterstitial()
	{
		if (interstitial.IsLoaded()) {
			interstitial.Show ();
			// A new ad object replaces the static reference right after Show, so the next call
			// already has one loading; the shown ad is destroyed later by its closed handler.
			RequestInterstitial ();
			InterstitialAdTest.instance.LoadInterstitial();
		} else if(!interstitial.IsLoaded() && PlayerPrefs.GetInt("POP")==1){
			InterstitialAdTest.instance.ShowInterstitial();
		}
	}

	public static void InitBannerTopLeft()
	{
		string adUnitId = AddIds.AdmobBannerId;
		bannerView = new BannerView(adUnitId, AdSize.MediumRectangle, AdPosition.TopLeft);
		AdRequest request = new AdRequest.Builder().Build();
		bannerView.LoadAd(request);
		bannerView.Show();
	}
	public static void InitBannerTopRight()
	{
		string adUnitId = AddIds.AdmobBannerId;
		bannerView = new BannerView(adUnitId, AdSize.SmartBanner, AdPosition.TopRight);
		AdRequest request = new AdRequest.Builder().Build();
		bannerView.LoadAd(request);
		bannerView.Show();
	}

	public static void InitBannerTopCenter()
	{
		string adUnitId = AddIds.AdmobBannerId;
        // The "banner" preference picks the standard Banner size when it is 2 and SmartBanner
        // otherwise.
        if (PlayerPrefs.GetInt("banner") != 2)
        {
            bannerView = new BannerView(adUnitId, AdSize.SmartBanner, AdPosition.Top);
        }
        else
        {
            bannerView = new BannerView(adUnitId, AdSize.Banner, AdPosition.Top);
        }
		AdRequest request = new AdRequest.Builder().Build();
		bannerView.LoadAd(request);
		bannerView.Show();
	}

	public static void InitBannerBottomLeft()
	{
		string adUnitId = AddIds.AdmobBannerId;
        // Placed by coordinates instead of an AdPosition: x is 10 and y is a thirteenth of the
        // screen height with integer division, e.g. 1920 / 13 = 147.
        bannerView = new BannerView(adUnitId, AdSize.MediumRectangle, 10, Screen.height / 13);
		AdRequest request = new AdRequest.Builder().Build();
		bannerView.LoadAd(request);
		bannerView.Show();
	}
	public static void InitBannerBottomRight()
	{
		string adUnitId = AddIds.AdmobBannerId;
		bannerView = new BannerView(adUnitId, AdSize.SmartBanner, AdPosition.BottomRight);
		AdRequest request = new AdRequest.Builder().Build();
		bannerView.LoadAd(request);
		bannerView.Show();
	}
	public static void InitBannerBottomCenter()
	{
		string adUnitId = AddIds.AdmobBannerId;
		bannerView = new BannerView(adUnitId, AdSize.SmartBanner, AdPosition.Bottom);
		AdRequest request = new AdRequest.Builder().Build();
		bannerView.LoadAd(request);
		bannerView.Show();
	}

	public static void BannerTL()
	{
		if(PlayerPrefs.GetInt("PAK")==1){
			Hidee ();
			PlayerPrefs.SetInt("PAK", 1);
		}
		InitBannerTopLeft();
		// The flag is set only after the new banner exists, so the next wrapper call or Hidee will
		// hide and destroy it; the other five wrappers follow the same steps.
		PlayerPrefs.SetInt("PAK", 1);
	}

	public static void BannerTR()
	{
		if(PlayerPrefs.GetInt("PAK")==1){
			Hidee ();
			PlayerPrefs.SetInt("PAK", 1);
		}
		InitBannerTopRight();
		PlayerPrefs.SetInt("PAK", 1);
	}

	public static void BannerTC()
	{
		if(PlayerPrefs.GetInt("PAK")==1){
			Hidee ();
			PlayerPrefs.SetInt("PAK", 1);
		}
		InitBannerTopCenter();
		PlayerPrefs.SetInt("PAK", 1);
	}

	public static void BannerBL()
	{
		if(PlayerPrefs.GetInt("PAK")==1){
			Hidee ();
			PlayerPrefs.SetInt("PAK", 1);
		}
		InitBannerBottomLeft();
		PlayerPrefs.SetInt("PAK", 1);
	}

	public static void BannerBR()
	{
		if(PlayerPrefs.GetInt("PAK")==1){
			Hidee ();
			PlayerPrefs.SetInt("PAK", 1);
		}
		InitBannerBottomRight();
		PlayerPrefs.SetInt("PAK", 1);
	}

	public static void BannerBC()
	{
		if(PlayerPrefs.GetInt("PAK")==1){
			Hidee ();
			PlayerPrefs.SetInt("PAK", 1);
		}
		InitBannerBottomCenter();
		PlayerPrefs.SetInt("PAK", 1);
	}



	/// <summary>
	/// Hides and releases the banner only when one is marked as shown, then clears the flag so
	/// repeated calls do nothing.
	/// </summary>
	public static void Hidee()
	{
		if(PlayerPrefs.GetInt("PAK")==1){
			bannerView.Hide();
			bannerView.Destroy();
			PlayerPrefs.SetInt("PAK", 0);
		}
	}


	// Create and load an interstitial ad.
	public void RequestInterstitial()
	{
		string adUnitId = AddIds.AdmobInterstitialId;
		// Each call creates a fresh ad and attaches the handlers to that object only, so older ads
		// keep their own subscriptions.
		interstitial = new InterstitialAd(adUnitId);
		AdRequest request = new AdRequest.Builder().Build();
		// Load the interstitial with the request.
		interstitial.LoadAd(request);
		interstitial.OnAdClosed += _interstitial_OnAdClosed;
		interstitial.OnAdFailedToLoad+= _interstitial_OnAdFailedToLoad;
		interstitial.OnAdLeavingApplication += _interstitial_OnAdLeavingApplication;
		interstitial.OnAdLoaded += _interstitial_OnAdLoaded;
		interstitial.OnAdOpening += _interstitial_OnAdOpening;
	}


	public void RequestRewardBasedVideo()
	{
		string adUnitId = "ca-app-pub-3940256099942544/1712485313";
		// Unlike the interstitial and banners, the rewarded video loads with the targeted request
		// built by createAdRequest.
		reward.LoadAd(createAdRequest(), adUnitId);
	}

	public void ShowRewardBasedVideo(){
		if (reward.IsLoaded()) {
			reward.Show ();
			RequestRewardBasedVideo ();
		} else {
			showInterstitial ();
		}
	}

	private AdRequest createAdRequest()
	{
		return new AdRequest.Builder()
			.AddTestDevice(AdRequest.TestDeviceSimulator)
			.AddTestDevice("TEST_DEVICE_ID")
			.AddKeyword("game")
			.SetGender(Gender.Male)
			.SetBirthday(new DateTime(1985, 1, 1))
			.TagForChildDirectedTreatment(false)
			.AddExtra("color_bg", "9B30FF")
			.Build();
	}

	public void HandleAdLoaded(object sender, EventArgs args)
	{
		print("HandleAdLoaded event received.");
	}

	public void HandleAdFailedToLoad(object sender, AdFailedToLoadEventArgs args)
	{
		print("HandleFailedToReceiveAd event received with message: " + args.Message);
	}

	public void HandleAdOpened(object sender, EventArgs args)
	{
		print("HandleAdOpened event received");
	}

	void HandleAdClosing(object sender, EventArgs args)
	{
		print("HandleAdClosing event received");
	}

	public void HandleAdClosed(object sender, EventArgs args)
	{
		print("HandleAdClosed event received");
	}

	public void HandleAdLeftApplication(object sender, EventArgs args)
	{
		print("HandleAdLeftApplication event received");
	}
	//>>SDK Event
	void _interstitial_OnAdOpening(object sender, EventArgs e)
	{
		Debug.Log (GetType ().ToString () + "- OnAdOpening() was fired ");
	}
	void _interstitial_OnAdLoaded(object sender, EventArgs e)
	{
		Debug.Log (GetType ().ToString () + "- OnAdLoaded() was fired ");
	}

	void _interstitial_OnAdLeavingApplication(object sender, EventArgs e)
	{
		Debug.Log (GetType ().ToString () + "- OnAdLeavingApplication() was fired ");
	}
	void _interstitial_OnAdClosed(object sender, EventArgs e)
	{
		Debug.Log (GetType ().ToString () + "- OnCloseAd() was fired ");
		((InterstitialAd)sender).Destroy();
	}
	void _interstitial_OnAdFailedToLoad(object sender, AdFailedToLoadEventArgs e)
	{
		Debug.Log (GetType ().ToString () + "- OnAdFailedToLoad() was fired ");
	}
}
