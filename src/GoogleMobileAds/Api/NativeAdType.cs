/*
 * Kinds of native ad, with CustomTemplate as the only value.
 */
namespace GoogleMobileAds.Api
{
    public enum NativeAdType
    {
        CustomTemplate
    }
}
