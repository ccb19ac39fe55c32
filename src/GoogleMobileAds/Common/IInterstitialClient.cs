using System;
using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    // Interface supporting InterstitialAd tests.
    public interface IInterstitialClient
    {
        // Raised when an ad is loaded.
        event EventHandler<EventArgs> OnAdLoaded;

        // Raised when an ad fails to load.
        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        // Raised when the ad is opened.
        event EventHandler<EventArgs> OnAdOpening;

        // Raised when the ad is closed.
        event EventHandler<EventArgs> OnAdClosed;

        // Raised when the ad click triggered an exit from the application,
        // such as launching the Play Store or a browser.
        event EventHandler<EventArgs> OnAdLeavingApplication;

        // Creates an interstitial ad with the specified ad unit ID.
        void CreateInterstitialAd(string adUnitId);

        // Loads a new ad with the specified request.
        void LoadAd(AdRequest request);

        // Returns whether the Interstitial is loaded and has not expired.
        bool IsLoaded();

        // Shows the interstitial ad in an overlay.
        void ShowInterstitial();

        // Destroys the interstitial ad.
        void DestroyInterstitial();
    }
}
