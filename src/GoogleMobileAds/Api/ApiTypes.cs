/*
 * Declares the ad position, gender and native ad kind values used with Google Mobile Ads.
 */
namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Values run from 0 to 8 with no gaps.
    /// </summary>
    public enum AdPosition
    {
        Top = 0,
        Bottom = 1,
        TopLeft = 2,
        TopRight = 3,
        BottomLeft = 4,
        BottomRight = 5,
        Center = 6,
        LeftCenter = 7,
        Right = 8
    }

    public enum Gender
    {
        Unknown = 0,
        Male = 1,
        Female = 2
    }

    public enum NativeAdType
    {
        CustomTemplate = 0
    }
}
