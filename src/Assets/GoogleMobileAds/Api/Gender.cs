namespace GoogleMobileAds.Api
{
    /// <summary>
    /// An enumeration representing the user's gender. This targeting consts may be used when
    /// forwarding demographic information to an ad network.
    /// </summary>
    public enum Gender
    {
        /// <summary>
        /// Identifies an unknown users gender.
        /// </summary>
        Unknown, 

        /// <summary>
        /// Identifies a male user's gender.
        /// </summary>
        Male,

        /// <summary>
        /// Identifies a female user's gender.
        /// </summary>
        Female
    };
}
