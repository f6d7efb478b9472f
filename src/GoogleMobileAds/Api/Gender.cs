namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Represents the various gender as described by the
    /// <see cref="GoogleMobileAds.Api.AdRequest"/>.
    /// </summary>
    public enum Gender
    {
        /// <summary>
        /// The gender is unknown.
        /// </summary>
        Unknown,

        /// <summary>
        /// Male gender.
        /// </summary>
        Male,

        /// <summary>
        /// Female gender.
        /// </summary>
        Female,
    }
}
