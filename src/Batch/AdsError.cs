namespace Batch
{
	/// <summary>
	/// Possible errors that can occur with the ads module.
	/// </summary>
	public enum AdsError
	{
		/// <summary>
		///  Could not process the request because of Internet connectivity issues.
		/// </summary>
		[UnderlyingPlatform(UnderlyingPlatform.Any)]
		NETWORK_ERROR = 0,
		/// <summary>
		/// No ad available for the placement.
		/// </summary>
		[UnderlyingPlatform(UnderlyingPlatform.Android)]
		NO_AD_AVAILABLE = 1,
		/// <summary>
		/// The requested placement isn't registered.
		/// </summary>
		[UnderlyingPlatform(UnderlyingPlatform.Any)]
		UNKNOWN_PLACEMENT = 2,
		/// <summary>
		/// Unhandled error occurred while doing the operation.
		/// <para>
		/// This error is very uncommon, you shouldn't bother it.
		/// </para>
		/// </summary>
		[UnderlyingPlatform(UnderlyingPlatform.Any)]
		UNEXPECTED_ERROR = 3,
	}
}
