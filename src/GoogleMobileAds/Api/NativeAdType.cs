namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Enumerates all native ad types.
    /// </summary>
    public enum NativeAdType
    {
        /// <summary>
        /// Custom templates are the only native ad type defined here.
        /// </summary>
        CustomTemplate
    }
}
