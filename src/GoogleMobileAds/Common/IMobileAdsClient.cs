namespace GoogleMobileAds.Common
{
    // This is the main client interface.
    public interface IMobileAdsClient
    {
        // Initializes the ads SDK with the given app id.
        void Initialize(string appId);
    }
}
