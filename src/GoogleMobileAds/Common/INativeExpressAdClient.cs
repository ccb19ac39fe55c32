using System;
using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    // Interface supporting NativeExpressAdAdView tests.
    public interface INativeExpressAdClient
    {
        // Raised when an ad is loaded.
        event EventHandler<EventArgs> OnAdLoaded;

        // Raised when an ad fails to load.
        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        // Raised when the user interface of the ad is opened.
        event EventHandler<EventArgs> OnAdOpening;

        // Raised when the user interface of the ad is closed and control is
        // returned to the application.
        event EventHandler<EventArgs> OnAdClosed;

        // Raised when the user interface ad is opened and the user clicked
        // through and will exit the application, such as launching the Play
        // Store or a browser.
        event EventHandler<EventArgs> OnAdLeavingApplication;

        // Creates a native express ad view.
        void CreateNativeExpressAdView(string adUnitId, AdSize adSize, AdPosition position);

        // Creates a banner view.
        void CreateNativeExpressAdView(string adUnitId, AdSize adSize, int x, int y);

        // Loads a new native express ad with the specified request.
        void LoadAd(AdRequest request);

        // Shows the NativeExpressAdView on the screen if it is hidden.
        void ShowNativeExpressAdView();

        // Hides the NativeExpressAdView, when shown on the screen.
        void HideNativeExpressAdView();

        // Destroys the NativeExpressAdView and causes it to be removed from
        // the display.
        void DestroyNativeExpressAdView();
    }
}
