namespace GoogleMobileAds.Common
{
    /// This is an internal interface designed to expose all of the possible public
    /// methods on a banner ad. The factory will return an instance of this interface.
    internal interface IGoogleMobileAdsBannerClient
    {
        /// <summary>
        /// Creates the banner with its unit ID, size and screen position; LoadAd and the show/hide
        /// calls act on this banner.
        /// </summary>
        void CreateBannerView(string adUnitId, GoogleMobileAds.Api.AdSize adSize, GoogleMobileAds.Api.AdPosition position);

        void LoadAd(GoogleMobileAds.Api.AdRequest request);

        void ShowBannerView();

        void HideBannerView();

        void DestroyBannerView();
    }
}
