using GoogleMobileAds.Common;

namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Ad targeting gender.
    /// </summary>
    public enum Gender
    {
        Unknown, // code may depend on ordinal values
        Male,
        Female
    }

    /// <summary>
    /// Native ad types this loader can request.
    /// </summary>
    public enum NativeAdType
    {
        CustomTemplate
    }
}
