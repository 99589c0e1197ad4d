namespace GoogleMobileAds.Common
{
    /// <summary>
    /// Receives ad events so that they are appropriately handled.
    /// </summary>
    internal interface IAdListener
    {
        /// <summary>
        /// Called when an ad request has successfully loaded.
        /// </summary>
        void FireAdLoaded();

        /// <summary>
        /// Called when an ad request failed to load.
        /// </summary>
        void FireAdFailedToLoad(string message);

        /// <summary>
        /// Called when an ad is opened.
        /// </summary>
        void FireAdOpened();

        /// <summary>
        /// Called when the user is about to return to the application after clicking on an ad.
        /// </summary>
        void FireAdClosing();

        /// <summary>
        /// Called when the user returned from the app after an ad has been clicked.
        /// </summary>
        void FireAdClosed();

        /// <summary>
        /// Called when an ad action will leave the app e.g. for an intent to open the Google Play
        /// Store.
        /// </summary>
        void FireAdLeftApplication();
    }
}
