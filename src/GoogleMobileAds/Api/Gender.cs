namespace GoogleMobileAds.Api {
    /// <summary>
    /// Specifies different gender options for request.
    /// </summary>
    public enum Gender {
        /// <summary>
        /// Values are fixed explicitly, so the order can change without changing the numbers passed
        /// on.
        /// </summary>
        Unknown = 0,
        Male = 1,
        Female = 2,
    }
}
