namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Represents the gender of the user.
    /// </summary>
    public enum Gender
    {
        /// <summary>
        /// Unknown is 0, so it is the value of an unset field.
        /// </summary>
        Unknown,
        Male,
        Female,
    };
}
