namespace GoogleMobileAds.Common
{
    /// <summary>
    /// Ad event listener interface.
    /// </summary>
    internal interface IAdListener
    {
        /// <summary>
        /// Triggered when an ad is loaded.
        /// </summary>
        void FireAdLoaded();

        /// <summary>
        /// Triggered when an ad can't be received due to an error.
        /// </summary>
        void FireAdFailedToLoad(
            string message       // Error message detailing the failure.
            );

        /// <summary>
        /// Triggered when an ad opens an overlay that covers the screen.
        /// </summary>
        void FireAdOpened();

        /// <summary>
        /// Triggered when a user is returning to the application after tapping on an ad.
        /// </summary>
        void FireAdClosing();

        /// <summary>
        /// Triggered when an ad closes an overlay that covered the screen.
        /// </summary>
        void FireAdClosed();

        /// <summary>
        /// Triggered when the user is about to be returned to the application after tapping on an
        /// ad and opening another application.
        /// </summary>
        void FireAdLeftApplication();
    }
}
