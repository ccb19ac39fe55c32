using System;
using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    // This interface is required since Unity iOS doesn't like Generics
    // and Moq cannot mock a non-virtual method.
    public interface IBannerClient
    {
        event EventHandler<EventArgs> OnAdLoaded;

        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        event EventHandler<EventArgs> OnAdOpening;

        event EventHandler<EventArgs> OnAdClosed;

        event EventHandler<EventArgs> OnAdLeavingApplication;

        /// <summary>
        /// A banner is placed either by a preset AdPosition or by explicit x, y coordinates.
        /// </summary>
        void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position);

        void CreateBannerView(string adUnitId, AdSize adSize, int x, int y);

        void LoadAd(AdRequest request);

        /// <summary>
        /// Show, Hide and Destroy act on the view made by CreateBannerView.
        /// </summary>
        void ShowBannerView();

        void HideBannerView();

        void DestroyBannerView();
    }
}
