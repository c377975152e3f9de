using UnityEngine;
using GoogleMobileAds.Api;
using GoogleMobileAds.Common;

/// <summary>
/// Loads an interstitial as the scene is made, before any Start runs, and shows it on request.
/// </summary>
public class admob_CallAdd : MonoBehaviour
{
	IGoogleMobileAdsInterstitialClient interstitial;

	void Awake()
	{
		interstitial = new StandInInterstitialClient();
		// Google's sample interstitial unit.
		interstitial.CreateInterstitialAd("ca-app-pub-3940256099942544/1033173712");
		interstitial.LoadAd(new AdRequest());
	}

	public void ShowInterstitial()
	{
		if (interstitial.IsLoaded())
			interstitial.ShowInterstitial();
	}
}
