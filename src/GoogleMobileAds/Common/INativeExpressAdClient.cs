using System;

using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    // This is the native express ad client interface.
    public interface INativeExpressAdClient
    {
        // Occurs when an ad is loaded into the NativeExpressAdView.
        event EventHandler<EventArgs> OnAdLoaded;

        // Occurs when an ad fails to load into the NativeExpressAdView.
        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        // Occurs when the ad opens in an overlay.
        event EventHandler<EventArgs> OnAdOpening;

        // Occurs when the ad is closed.
        event EventHandler<EventArgs> OnAdClosed;

        // Occurs when the ad displaying the NativeExpress triggers an leavingApplication.
        event EventHandler<EventArgs> OnAdLeavingApplication;

	/// <summary> 
	/// Creates a NativeExpressAdView.
	/// <param name="adUnitId">Ad Unit Identifier.</param>
	/// <param name="adSize">Ad Size.</param>
	/// <param name="position">The Position that the Native Ad should be showing.</param>
	/// </summary> 
	void CreateNativeExpressAdView(string adUnitId, AdSize adSize, AdPosition position);

	/// <summary> 
	/// Creates a NativeExpressAdView.
	/// <param name="adUnitId">Ad Unit Identifier.</param>
	/// <param name="adSize">Ad Size.</param>
	/// <param name="x">The value on the x axis.</param>
	/// <param name="y">The value on the y axis.</param>
	/// </summary> 
	void CreateNativeExpressAdView(string adUnitId, AdSize adSize, int x, int y);

	/// <summary>
	/// Loads the native ad.
	/// </summary>
	/// <param name="request">Request.</param>
	void LoadAd(AdRequest request);

	/// <summary>
	/// Makes the NativeAdView Visible in hirarchy.
	/// </summary>
	void ShowNativeExpressAdView();

	/// <summary>
	/// Hides the NativeAdView.
	/// </summary>
	void HideNativeExpressAdView();

	/// <summary>
	/// Destroys the NativeAdView.
	/// </summary>
	void DestroyNativeExpressAdView();
    }
}
