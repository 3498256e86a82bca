namespace GoogleMobileAds.Common
{
    using GoogleMobileAds.Api;

    /// <summary>
    /// Client for interstitial ads.
    /// </summary>
    internal interface IGoogleMobileAdsInterstitialClient
    {
        /// <summary>
        /// Creates an interstitial ad.
        /// </summary>
        /// <param name="adUnitId">Ad unit identifier.</param>
        void CreateInterstitialAd(string adUnitId);

        /// <summary>
        /// Loads the ad.
        /// </summary>
        /// <param name="request">Ad request containing targeting information.</param>
        void LoadAd(AdRequest request);

        /// <summary>
        /// Determines if an ad is loaded and ready to be displayed.
        /// </summary>
        /// <returns><c>true</c>, if ad is loaded, <c>false</c> otherwise.</returns>
        bool IsLoaded();

        /// <summary>
        /// Shows the interstitial on the screen.
        /// </summary>
        void ShowInterstitial();

        /// <summary>
        /// Destroys the interstitial ad. Call this when the interstitial is about to be
        /// removed from the app. This will clean up the native resources associated with the banner
        /// without the needing to wait for garbage collection.
        /// </summary>
        void DestroyInterstitial();
    }
}
