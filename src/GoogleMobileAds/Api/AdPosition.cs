/*
 * Six banner placements, numbered from zero in declared order.
 */
namespace GoogleMobileAds.Api
{
    using UnityEngine;
    using UnityEngine.UI;

    public enum AdPosition
    {
        Top = 0,
        Bottom,
        TopLeft,
        TopRight,
        BottomLeft,
        BottomRight
    };
}
