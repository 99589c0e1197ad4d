/*
 * Creates one ad client per ad type: the banner is loaded and shown at the bottom at once, and the
 * interstitial is loaded up front for ShowInterstitial.
 */
using GoogleMobileAds.Api;
using GoogleMobileAds.Common;

namespace NewAdmob
{
    /// <summary>
    /// Sets up the game's banner and interstitial through the ad clients and shows the interstitial
    /// when one is loaded.
    /// </summary>
    public static class Admob
    {
        private static IGoogleMobileAdsBannerClient banner;

        private static IGoogleMobileAdsInterstitialClient interstitial;

        public static void InterstitialStart(string adUnitId)
        {
            interstitial = new ConsoleAdClient();
            interstitial.CreateInterstitialAd(adUnitId);
            interstitial.LoadAd(new AdRequest());
        }

        public static void BannerStart(string adUnitId)
        {
            banner = new ConsoleAdClient();
            banner.CreateBannerView(adUnitId, AdSize.Banner, AdPosition.Bottom);
            banner.LoadAd(new AdRequest());
            banner.ShowBannerView();
        }

        public static void ShowInterstitial()
        {
            // Does nothing before InterstitialStart or while no ad is loaded; after showing an ad
            // it requests the next one at once.
            if (interstitial != null && interstitial.IsLoaded())
            {
                interstitial.ShowInterstitial();
                interstitial.LoadAd(new AdRequest());
            }
        }
    }
}
