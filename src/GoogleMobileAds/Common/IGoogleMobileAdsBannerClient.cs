namespace GoogleMobileAds.Common
{
    using GoogleMobileAds.Api;

    /// <summary>
    /// Client for banner ads.
    /// </summary>
    internal interface IGoogleMobileAdsBannerClient
    {
        /// <summary>
        /// Creates a banner view.
        /// </summary>
        /// <param name="adUnitId">Ad unit identifier.</param>
        /// <param name="adSize">Ad size.</param>
        /// <param name="position">Ad position.</param>
        void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position);

        /// <summary>
        /// Loads the ad.
        /// </summary>
        /// <param name="request">Ad request containing targeting information.</param>
        void LoadAd(AdRequest request);

        /// <summary>
        /// Shows the banner view on the screen.
        /// </summary>
        void ShowBannerView();

        /// <summary>
        /// Hides the banner view so that it is no longer on the screen.
        /// </summary>
        void HideBannerView();

        /// <summary>
        /// Destroys the banner view. Call this when the banner is about to be removed from the
        /// app. This will clean up the native resources associated with the banner without the
        /// needing to wait for garbage collection.
        /// </summary>
        void DestroyBannerView();
    }
}
