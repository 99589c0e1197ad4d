using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    /// <summary>
    /// Banner client interface with add view.
    /// </summary>
    internal interface IGoogleMobileAdsBannerClient
    {
        /// <summary>
        /// Create Banner Ad.
        /// </summary>
        void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position);

        /// <summary>
        /// Loads Ad Request.
        /// </summary>
        void LoadAd(AdRequest request);

        /// <summary>
        /// Shows BannerView
        /// </summary>
        void ShowBannerView();

        /// <summary>
        /// Hides Banner View
        /// </summary>
        void HideBannerView();

        /// <summary>
        /// Releases the object
        /// </summary>
        void DestroyBannerView();
    }

    /// <summary>
    /// Interstitial client interface.
    /// </summary>
    internal interface IGoogleMobileAdsInterstitialClient
    {
        /// <summary>
        /// Creates Interstitial Ad.
        /// </summary>
        void CreateInterstitialAd(string adUnitId);

        /// <summary>
        /// Loads Ad Request.
        /// </summary>
        void LoadAd(AdRequest request);

        /// <summary>
        /// Returns true if it is available.
        /// </summary>
        bool IsLoaded();

        /// <summary>
        /// Shows interstitial.
        /// </summary>
        void ShowInterstitial();

        /// <summary>
        /// Releases the interstitial.
        /// </summary>
        void DestroyInterstitial();
    }
}
