using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    /// <summary>
    /// This interface provides a place to abstract the differences between the banner ad
    /// experiences on iOS and Android.
    /// </summary>
    internal interface IGoogleMobileAdsBannerClient
    {
        /// <summary>
        /// Create a new banner client.
        /// </summary>
        void CreateBannerView(
            string adUnitId,                // The ad unit ID
            AdSize adSize,                  // Size of banner ad.
            AdPosition position             // Position of banner ad.
           );
        /// <summary>
        /// Request an ad for the banner view.
        /// </summary>
        void LoadAd(
            AdRequest request                 // The ad request containing optional extra parameters.
            );
        /// <summary>
        /// Display a banner ad view on the screen.
        /// </summary>
        void ShowBannerView();

        /// <summary>
        /// Hide a banner ad view on the screen.
        /// </summary>
        void HideBannerView();

        /// <summary>
        /// Destroy a banner ad view on the screen.
        /// </summary>
        void DestroyBannerView();
    }
}
