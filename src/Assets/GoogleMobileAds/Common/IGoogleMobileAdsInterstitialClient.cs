using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    /// <summary>
    /// This interface provides a place to abstract the differences between the interstitial
    /// ad experiences on iOS and Android.
    /// </summary>
    internal interface IGoogleMobileAdsInterstitialClient
    {
        /// <summary>
        /// Create a new interstitial ad.
        /// </summary>
        void CreateInterstitialAd(
            string adUnitId                 // The ad unit ID
           );
        /// <summary>
        /// Load out an ad request provided.
        /// </summary>
        void LoadAd(
            AdRequest request                // The ad request containing optional extra parameters.
            );

        /// <summary>
        /// Return whether or not the interstatial ad is loaded.
        /// </summary>
        bool IsLoaded( );

        /// <summary>
        /// Call to show the exisitng interstitial ad.
        /// </summary>
        void ShowInterstitial( );

        /// <summary>
        /// Destroy the interstitial ad.
        /// </summary>
        void DestroyInterstitial();
    }
}
