/*
 * Three gender values; Unknown is zero and so is the default.
 */
namespace GoogleMobileAds.Api
{
    using UnityEngine;
    using UnityEngine.UI;

    public enum Gender
    {
        Unknown = 0,
        Male,
        Female
    };
}
