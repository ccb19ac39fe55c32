using System;
using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    // This interface is required since Unity iOS doesn't like Generics.
    public interface IAdLoaderClient
    {
        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        event EventHandler<CustomNativeEventArgs> OnCustomNativeTemplateAdLoaded;

        /// <summary>
        /// LoadAd returns nothing; its outcome arrives through the two events above.
        /// </summary>
        void LoadAd(AdRequest request);
    }
}
