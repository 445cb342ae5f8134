namespace GoogleMobileAds.Common
{
    using GoogleMobileAds.Api;

    /// This is an internal interface designed to expose all of the possible public
    /// methods on an interstitial ad. The factory will return an instance of this interface.
    internal interface IGoogleMobileAdsInterstitialClient
    {
        /// <summary>
        /// Sets up the interstitial; IsLoaded tells whether ShowInterstitial has an ad ready to
        /// show.
        /// </summary>
        void CreateInterstitialAd(string adUnitId);

        void LoadAd(AdRequest request);

        bool IsLoaded();

        void ShowInterstitial();

        void DestroyInterstitial();

        /// <summary>
        /// Passes the listener and the key used for purchases made through the ad.
        /// </summary>
        void SetInAppPurchaseParams(IInAppPurchaseListener listener, string androidPublicKey);
    }
}
