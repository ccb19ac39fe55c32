namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Describes the gender values used in targeting.
    /// </summary>
    public enum Gender
    {
        /// <summary>
        /// An unknown gender.
        /// </summary>
        Unknown = 0,

        /// <summary>
        /// Users identifying themselves as male.
        /// </summary>
        Male = 1,

        /// <summary>
        /// Users identifying themselves as female.
        /// </summary>
        Female = 2
    }
}
