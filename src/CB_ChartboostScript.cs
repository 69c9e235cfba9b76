/*
 * Persistent singleton exposing two calls on the static ad SDK: caching an interstitial at the
 * default location and showing one there; duplicate copies destroy themselves in Awake.
 */
using ChartboostSDK;
using UnityEngine;
using UnityEngine.UI;

public class CB_ChartboostScript : MonoBehaviour {
	public static CB_ChartboostScript instance;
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
	// Use this for initialization
	void Start () {
		
	}
	public void cacheChartboost(){
		Chartboost.cacheInterstitial (CBLocation.Default);
	}

	public void showInterstitial(){
		Chartboost.showInterstitial (CBLocation.Default);
	}
}
