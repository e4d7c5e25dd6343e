namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Represents a native ad type.
    /// </summary>
    public enum NativeAdType
    {
        /// <summary>
        /// CustomTemplate native ad type.
        /// </summary>
        CustomTemplate,
    }
}
