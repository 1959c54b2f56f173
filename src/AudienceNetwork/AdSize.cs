/*
 * Ad view sizes: banners 50 or 90 high, or a rectangle 250 high.
 */
namespace AudienceNetwork
{
    public enum AdSize
    {
        BANNER_HEIGHT_50,
        BANNER_HEIGHT_90,
        RECTANGLE_HEIGHT_250
    }
}
