namespace GoogleMobileAds.Common
{
    /// This interface has all of the ad lifecycle events that get emitted from the client.
    internal interface IAdListener
    {
        /// Called when the ad loads.
        void FireAdLoaded();

        /// Called when the ad fails to load.
        void FireAdFailedToLoad(string message);

        /// Called when the ad opens.
        void FireAdOpened();

        /// Called when the ad closes.
        void FireAdClosing();

        /// Called when the ad is closed.  This indicates that the user is
        /// back at your app.
        void FireAdClosed();

        /// Called when the app is leaving your app due to the user clicking
        /// on an ad.
        void FireAdLeftApplication();
    }
}
