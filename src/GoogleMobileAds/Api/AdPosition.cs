namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Represents the positions available for a banner ad.
    /// </summary>
    public enum AdPosition
    {
        /// <summary>
        /// Top is 0 and Bottom is 1; reordering these changes the stored values.
        /// </summary>
        Top,
        Bottom,
    };
}
