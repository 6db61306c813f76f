namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Represents types of native ads.
    /// </summary>
    public enum NativeAdType
    {
        /// <summary>
        /// Native ad with custom format. See <a
        /// href="https://developers.google.com/admob/android/native/custom">Custom native
        /// ads</a> for more
        /// information.
        /// </summary>
        CustomTemplate
    }
}
