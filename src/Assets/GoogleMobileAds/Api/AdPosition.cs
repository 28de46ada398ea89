namespace GoogleMobileAds.Api
{
    /// <summary>
    /// AdPosition indicates the position of a banner ad.
    /// </summary>
    public enum AdPosition
    {
        /// <summary>
        /// The ad will be displayed in portrait mode at the top of the screen, and landscape
        /// mode at the top of the screen.
        /// </summary>
        Top,

        /// <summary>
        /// The ad will be displayed in portrait mode at the bottom of the screen, and
        /// landscape mode at the bottom of the screen.
        /// </summary>
        Bottom
    };
}
