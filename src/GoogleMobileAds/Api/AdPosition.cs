namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Enumerator describing where to position the ad view on the screen.
    /// </summary>
    public enum AdPosition
    {
        /// <summary>
        /// Top and bottom edge of the screen for a banner ad.
        /// </summary>
        Top,
        Bottom
    }
}
