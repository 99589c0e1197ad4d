// Stand-in for the ad service behind the mobile ads plugin (no ad network is reached): one client
// for banners and interstitials that prints what an ad would do. An interstitial is loaded after
// LoadAd and no longer once it has been shown.
using GoogleMobileAds.Api;
using UnityEngine;

namespace GoogleMobileAds.Common
{
    internal class ConsoleAdClient : IGoogleMobileAdsBannerClient, IGoogleMobileAdsInterstitialClient
    {
        private string adUnitId;
        private bool loaded;

        public void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position)
        {
            this.adUnitId = adUnitId;
            Debug.Log("ad: banner " + adUnitId + " created, " + adSize.Width + "x" + adSize.Height + " at " + position);
        }

        public void CreateInterstitialAd(string adUnitId)
        {
            this.adUnitId = adUnitId;
            Debug.Log("ad: interstitial " + adUnitId + " created");
        }

        public void LoadAd(AdRequest request)
        {
            loaded = true;
            Debug.Log("ad: " + adUnitId + " loaded");
        }

        public bool IsLoaded()
        {
            return loaded;
        }

        public void ShowBannerView()
        {
            Debug.Log("ad: banner " + adUnitId + " shown");
        }

        public void HideBannerView()
        {
            Debug.Log("ad: banner " + adUnitId + " hidden");
        }

        public void DestroyBannerView()
        {
            Debug.Log("ad: banner " + adUnitId + " destroyed");
        }

        public void ShowInterstitial()
        {
            loaded = false;
            Debug.Log("ad: interstitial " + adUnitId + " shown");
        }

        public void DestroyInterstitial()
        {
            loaded = false;
            Debug.Log("ad: interstitial " + adUnitId + " destroyed");
        }
    }
}
