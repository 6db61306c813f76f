using System;
using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    // This is the ad loader interface.
    public interface IAdLoaderClient
    {
        // Occurs when an ad loader fails to receive an ad.
        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        // Occurs when a custom native ad loads.
        event EventHandler<CustomNativeEventArgs> OnCustomNativeTemplateAdLoaded;

        // Loads an ad.
        void LoadAd(AdRequest request);
    }
}
