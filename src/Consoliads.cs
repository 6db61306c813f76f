using UnityEngine;
	
/// <summary>
/// Explicit values, so reordering members does not change the integers they convert to.
/// </summary>
public enum Analytics
{
	NoAnalytics= 0,
	Google  = 16,
	Flurry = 17,
};

/// <summary>
/// Ad network type.
/// </summary>
public enum AdNetworkTypeBanner
{
	ADMOBBANNER = 28,
}

/// <summary>
/// Ad network queue type.
/// </summary>
public enum AdNetworkQueueType
{
	/// <summary>
	/// Starts at 1, so default(AdNetworkQueueType) is 0 and has no named member.
	/// </summary>
	RoundRobin = 1,
	Priority = 2
}

/// <summary>
/// Analytics.
/// </summary>
public enum CAAnalytics
{
	FireBaseAnalytics = 1,
	GoogleAnalytics = 2,
	FlurryAnalytics = 3
}

/// <summary>
/// Native ads type.
/// </summary>
public enum NativeAds
{
	ADMOBNATIVEAD = 27
}

/// <summary>
/// Admob banner sizes.
/// </summary>
public enum AdmobBannerSize
{

	/// <summary>
	/// Starts at 1, so an unset field reads as 0, which matches no size.
	/// </summary>
	Banner = 1,

	MediumRectangle = 2,

	IABBanner = 3,

	Leaderboard = 4,

	SmartBanner = 5
}

/// <summary>
/// Platform.
/// </summary>
public enum Platform
{
	Google = 41,
	Apple = 42,
	Amazon = 43
}
