namespace GoogleMobileAds.Common
{
    using GoogleMobileAds.Api;

    /// This interface has the In App Purchase event that gets emitted from the client.
    internal interface IInAppPurchaseListener
    {
        /// Called when an in app purchase is being processed.
        void FireOnInAppPurchaseFinished(IInAppPurchaseResult result);

        /// <summary>
        /// Returns whether the given SKU should be accepted as a valid purchase.
        /// </summary>
        bool FireIsValidPurchase(string sku);
    }
}
