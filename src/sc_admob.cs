using UnityEngine;
using GoogleMobileAds;
using GoogleMobileAds.Api;
using GoogleMobileAds.Common;

/// <summary>
/// Interstitial ad of a level: requested when the level starts and shown when its time runs out.
/// </summary>
public class sc_admob : MonoBehaviour {
	public string adUnitId = "ca-app-pub-3940256099942544/1033173712";
	private IGoogleMobileAdsInterstitialClient interstitial;

	public void RequestInterstitial(){
		interstitial = GoogleMobileAdsClientFactory.GetGoogleMobileAdsInterstitialClient();
		interstitial.CreateInterstitialAd(adUnitId);
		interstitial.LoadAd(new AdRequest());
	}

	public void ShowInterstitial(){
		if(interstitial.IsLoaded()){
			interstitial.ShowInterstitial();
		}
	}
}
