namespace Batch
{
	/// <summary>
	/// Identifies the reason of a code redemption failure.
	/// </summary>
	public enum CodeErrorInfoType
	{
		/// <summary>
		/// The offer is not active
		/// </summary>
		OFFER_PAUSED = 0,
		/// <summary>
		/// you have already validated this offer
		/// </summary>
		OFFER_ALREADY_ACQUIRED = 1,
		/// <summary>
		/// You have already used this code
		/// </summary>
		ALREADY_CONSUMED = 2,
		/// <summary>
		/// This offer has reached it's redeem limit.
		/// </summary>
		OFFER_CAPPED = 3,
		/// <summary>
		/// The offer has finished
		/// </summary>
		OFFER_EXPIRED = 4,
		/// <summary>
		/// Batch didn't recognise the code.
		/// </summary>
		UNKNOWN_CODE = 5,
		/// <summary>
		/// You didn't fulfill some condition required to redeem this offer.
		/// Please check in the Batch Core interface the "Audience criterions" for this offer.
		/// </summary>
		MISSING_CONDITIONS = 6,
		/// <summary>
		/// The offer is not supported. Marketing aren't supported in the Free tier for Android, please check that you're on the Pro tier.
		/// </summary>
		OFFER_UNSUPPORTED = 7,
		/// <summary>
		/// The offer hasn't been activated yet.
		/// </summary>
		OFFER_NOT_STARTED = 8,
		/// <summary>
		/// The offer is targeted, and you're not targeted by the current offer.
		/// </summary>
		USER_NOT_TARGETED = 9,
		/// <summary>
		/// The operation failed because of the server.
		/// </summary>
		SERVER_ERROR = 10,
	}
}
