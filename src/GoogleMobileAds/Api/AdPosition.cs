/*
 * Names screen anchors for ad placement, with missing-XML-doc warnings suppressed.
 */
#pragma warning disable 1591

namespace GoogleMobileAds.Api
{
    public enum AdPosition
    {
        Top,
        Bottom,
				TopLeft,
				TopRight,
				BottomLeft,
				BottomRight,
    }
}
