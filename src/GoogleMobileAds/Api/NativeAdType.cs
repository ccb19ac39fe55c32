namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Describes the types of native ad supported by the Google Mobile Ads Unity
    /// plugin.
    /// </summary>
    public enum NativeAdType
    {
        /// <summary>
        /// Native ad configured using the Google AdMob UI.
        /// </summary>
        CustomTemplate = 0,
    }
}
