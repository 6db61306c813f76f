using System;

namespace AdColony
{
	/// <summary>
	/// The type of zone which may be used when showing ads in an app
	/// </summary>
	public enum AdZoneType {
		/// <summary>
		/// For use with fullscreen ads
		/// </summary>
		AdColonyZoneTypeInterstitial = 0,
		/// <summary>
		/// For use with banner ads
		/// </summary>
		AdColonyZoneTypeBanner = 1,
		/// <summary>
		/// For use with native ads
		/// </summary>
		AdColonyZoneTypeNative = 2
	};

    /// <summary>
    /// No explicit values, so Portrait is 0, Landscape 1 and All 2. Inserting or reordering members
    /// changes the integer each one converts to, and with it any stored or passed value.
    /// </summary>
    public enum AdOrientationType
    {
        /// <summary>
        /// Ad orientation is portrait
        /// </summary>
        AdColonyOrientationPortrait,
        /// <summary>
        /// Ad orientation is landscape
        /// </summary>
        AdColonyOrientationLandscape,
        /// <summary>
        /// Ad orientation is both portrait and landscape
        /// </summary>
        AdColonyOrientationAll
	};

	/// <summary>
	/// Control the status of the user at Adcolony service
	/// </summary>
	public enum PubServicesStatusType {
		/// <summary>
		/// Status of the user at Adcolony service is unknown
		/// </summary>
		Unknown = 0,

		/// <summary>
		/// User is disconnected from Adcolony service
		/// </summary>
		Unavailable = 1,

		/// <summary>
		/// User is connecting to Adcolony service
		/// </summary>
		Connecting = 2,

		/// <summary>
		/// User is connected to Adcolony service
		/// </summary>
		Available = 3,

		/// <summary>
		/// User is invisible to Adcolony service
		/// </summary>
		Invisible = 4,

		/// <summary>
		/// Adcolony service is in maintenance
		/// </summary>
		Maintenance = 5,

		/// <summary>
		/// Adcolony service is disabled by the publisher
		/// </summary>
		Disabled = 6,

		/// <summary>
		/// The user is banned from Adcolony service
		/// </summary>
		Banned = 7
	};

	/// <summary>
	/// Control the list of notification types in which you want to see notifications on
	/// </summary>
	[Flags]
	public enum PubServicesNotificationType {
		/// <summary>
		/// No notifications
		/// </summary>
		None = 0,

		/// <summary>
		/// Toast notification type
		/// </summary>
		Toast = 1,

		/// <summary>
		/// Modal notification type
		/// </summary>
		Modal = 2
	};

	/// <summary>
	/// Control the list of push notification types in which you want to see notifications on
	/// </summary>
	[Flags]
	public enum PubServicesPushNotificationType {
		/// <summary>
		/// No push notifications
		/// </summary>
		None = 0,

		/// <summary>
		/// Badge push notification type
		/// </summary>
		Badge = 1,

		/// <summary>
		/// Sound push notification type
		/// </summary>
		Sound = 2,

		/// <summary>
		/// Alert push notification type
		/// </summary>
		Alert = 4
	};

	/// <summary>
	/// Control the list of user engagements types
	/// </summary>
	public enum AdsIAPEngagementType
	{
		/// <summary>
		/// User engagement within the end card screen
		/// </summary>
		AdColonyIAPEngagementEndCard,
		/// <summary>
		/// User engagement within the overlay screens
		/// </summary>
		AdColonyIAPEngagementOverlay
	};

	/// <summary>
	/// Control the list of genders to better target advertisements to a specific gender
	/// </summary>
	public enum AdMetadataGenderType
	{
		/// <summary>
		/// Gender is unknown
		/// </summary>
		Unknown,
		/// <summary>
		/// Male gender
		/// </summary>
		Male,
		/// <summary>
		/// Female gender
		/// </summary>
		Female
	};

	/// <summary>
	/// Contorl the marital status to better target advertisements to a user's marital status
	/// </summary>
	public enum AdMetadataMaritalStatusType
	{
		/// <summary>
		/// Marital status is unknown
		/// </summary>
		Unknown,
		/// <summary>
		/// User is single
		/// </summary>
		Single,
		/// <summary>
		/// User is married
		/// </summary>
		Married
	};

	/// <summary>
	/// Control the list of education levels to better target ads to the user's education level
	/// </summary>
	public enum AdMetadataEducationLevelType
    {
		/// <summary>
		/// No education level is given
		/// </summary>
		Unknown,
		/// <summary>
		/// Education level is grade school
		/// </summary>
		GradeSchool,
		/// <summary>
		/// Education level is some high school
		/// </summary>
		SomeHighSchool,
		/// <summary>
		/// Education level is high school
		/// </summary>
		HighSchool,
		/// <summary>
		/// Education level is some college
		/// </summary>
		SomeCollege,
		/// <summary>
		/// Education level is associate degree
		/// </summary>
		AssociateDegree,
		/// <summary>
		/// Education level is bachelor degree
		/// </summary>
		BachelorDegree,
		/// <summary>
		/// Education level is graduate degree
		/// </summary>
		GraduateDegree
    };
}
