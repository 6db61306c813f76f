using System;

using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
	// This is the interstitial client interface.
    public interface IInterstitialClient
    {
        // Occurs when an ad is loaded into the interstitial.
        event EventHandler<EventArgs> OnAdLoaded;

        // Occurs when an ad fails to load into the interstitial.
        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        // Occurs when the ad opens in an overlay.
        event EventHandler<EventArgs> OnAdOpening;

        // Occurs when the ad is closed.
        event EventHandler<EventArgs> OnAdClosed;

        // Occurs when the ad displaying the interstitial triggers an leavingApplication.
        event EventHandler<EventArgs> OnAdLeavingApplication;

    /// <summary> 
    /// Creates an interstitial.
    /// <param name="adUnitId">Ad Unit Identifier.</param>
    /// </summary> 
    void CreateInterstitialAd(string adUnitId);

    // Loads an ad.
        void LoadAd(AdRequest request);

    // Returns true if the ad has been loaded and is ready to be displayed.
    bool IsLoaded();

        // Displays the ad.
        void ShowInterstitial();

        // Destroys the ad and releases all held resources.
        void DestroyInterstitial();
    }
}
