namespace GoogleMobileAds.Common
{
    // Interface for MobileAds test support.
    public interface IMobileAdsClient
    {
        // Initializes the mobile ads library.
        void Initialize(string appId);
    }
}
