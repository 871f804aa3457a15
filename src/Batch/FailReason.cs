namespace Batch
{
	/// <summary>
	/// General reason of a failure in marketing interactions.
	/// </summary>
	public enum FailReason
	{
		/// <summary>
		/// Couldn't process the request because of Internet connectivity issues.
		/// </summary>
		NETWORK_ERROR = 0,
		/// <summary>
		/// The API key used is invalid, check that you set a valid one.
		/// </summary>
		INVALID_API_KEY = 1,
		/// <summary>
		/// This API key is deactivated, if it's a live key activate it in your Batch Dashboard.
		/// </summary>
		DEACTIVATED_API_KEY = 2,
		/// <summary>
		/// The code does not exist, please verify it.
		/// </summary>
		INVALID_CODE = 3,
		/// <summary>
		/// Batch encountered an internal error, please retry later.
		/// </summary>
		UNEXPECTED_ERROR = 4,
		/// <summary>
		/// You are not authorized to redeem this code
		/// </summary>
		MISMATCH_CONDITIONS = 5,
	}
}
