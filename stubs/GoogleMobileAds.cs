// Stand-in for the Google Mobile Ads SDK's API types: empty, only named by the interfaces in
// src/GoogleMobileAds/Common so that they compile.
using System;

namespace GoogleMobileAds.Api {
	public class AdRequest { }

	public class AdSize { }

	public enum AdPosition { }

	public class AdFailedToLoadEventArgs : EventArgs { }

	public class CustomNativeEventArgs : EventArgs { }
}
