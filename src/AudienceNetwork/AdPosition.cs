/*
 * Where an ad view is placed: a custom spot, the top or the bottom.
 */
namespace AudienceNetwork
{
    public enum AdPosition
    {
        CUSTOM,
        TOP,
        BOTTOM
    }
}
