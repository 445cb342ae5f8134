// Stand-in for the ad SDK's client factory and its interstitial client: a plain ad service that
// prints the ad it would show. No ad network is reached and nothing here grants a purchase.
using System;
using GoogleMobileAds.Api;
using GoogleMobileAds.Common;

namespace GoogleMobileAds {
	internal class GoogleMobileAdsClientFactory {
		internal static IGoogleMobileAdsInterstitialClient GetGoogleMobileAdsInterstitialClient() => new InterstitialClient();
	}

	internal class InterstitialClient : IGoogleMobileAdsInterstitialClient {
		string adUnitId;
		bool loaded;
		IInAppPurchaseListener purchaseListener;
		string androidPublicKey;

		public void CreateInterstitialAd(string adUnitId) => this.adUnitId = adUnitId;
		public void LoadAd(AdRequest request) => loaded = true;
		public bool IsLoaded() => loaded;

		public void ShowInterstitial() {
			Console.WriteLine("[ad] interstitial shown " + adUnitId);
			loaded = false;
		}

		public void DestroyInterstitial() => loaded = false;

		public void SetInAppPurchaseParams(IInAppPurchaseListener listener, string androidPublicKey) {
			purchaseListener = listener;
			this.androidPublicKey = androidPublicKey;
		}
	}
}
