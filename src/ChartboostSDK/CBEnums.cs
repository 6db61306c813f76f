using System;
using UnityEngine;

namespace ChartboostSDK
{
	/// <summary>
	/// Status bar behavior setting options for fullscreen ads in landscape mode.
	/// If not set, the default is CBStatusBarBehaviorIgnore.
	/// </summary>
	public enum CBStatusBarBehavior
	{
		/// <summary>
		/// CBStatusBarBehaviorIgnore sets the behavior for fullscreen ad display to not check
		/// the device orientation.  This is recommended for all apps that are *not*
		/// universal in nature; e.g., they run in portrait even on devices with larger
		/// landscape orientation modes, such as iPad or iPhone 6+.
		/// </summary>
		Ignore = 0,
		/// <summary>
		/// CBStatusBarBehaviorRespectButtons checks to see if the Home button is on the right,
		/// and if so, reverses the ad from its normal display to display the ad right-side-up when
		/// the device is displayed in "upside down" landscape.  This setting does *not* automatically
		/// hide the status bar in landscape, so the status bar may overlap the Top of the ad in
		/// landscape mode.  We recommend using CBStatusBarBehaviorRespect so that the status bar does not
		/// overlap the ad.  However, if for some reason you must use this setting, then it is
		/// not necessary to explicitly call -statusBarHidden to override Chartboost UI behavior and guarantee
		/// that the ad displays fullscreen.
		/// </summary>
		RespectButtons = 1,
		/// <summary>
		/// CBStatusBarBehaviorRespect respects the device orientation when displaying fullscreen ads.  Fullscreen ads
		/// are shown right-side-up and sized appropriately for the current device orientation.  Appropriate
		/// for universal apps, i.e., apps that run in both landscape & portrait on larger devices such
		/// as iPad and iPhone 6+ and expect to see the fullscreen ads match the app orientation.  Note: A universal app
		/// running on a smaller device such as the iPhone should still have its status bar hidden since
		/// ads are still displayed at fullscreen size.  Also, status bar settings do not apply to the more immersive
		/// iOS 7 interface: Use status bar Hidden setting = YES.
		/// </summary>
		Respect = 2
	}
	
	/// <summary>
	/// UriInvalid is 0, so an unassigned CBClickError reads as UriInvalid rather than Internal.
	/// </summary>
	public enum CBClickError
	{
		UriInvalid       = 0,  // URI cannot be parsed by Chartboost or Unity
		UriUnrecognized  = 1,  // URI cannot be recognized by Chartboost or Unity
		AgeGateFailure   = 2,  // User failed Chartboost age gate
		Internal		 = 3    // Internal chartboost error
	};

	/// <summary>
    /// Custom Data / Level Type passed in which is used to rank a user's progress in the app.
    /// This helps Chartboost deliver the appropriate ad for the progress level of the app.
	/// </summary>
	public enum CBLevelType {
		/// <summary>
		/// The user has reached the highest level in the app so far.
		/// </summary>
		HIGHEST_LEVEL_REACHED = 1,
		/// <summary>
		/// The area or section that the user is currently using in the app.
		/// </summary>
		CURRENT_AREA = 2,
		/// <summary>
		/// The character's level in games that have characters.
		/// </summary>
		CHARACTER_LEVEL = 3,
		/// <summary>
		/// The app has levels, but the levels are sequential; e.g., a puzzle game
		/// without branching narratives that has you go from level 1 to level 2 to level 3,
		/// etc.
		/// </summary>
		OTHER_SEQUENTIAL = 4,
		/// <summary>
		/// The app has levels but the levels change or can be advanced in a non-linear fashion;
		/// e.g., a text-based adventure game that has branching narratives that cause you to
		/// repeat certain levels, etc.
		/// </summary>
		OTHER_NONSEQUENTIAL = 5
    };
}
