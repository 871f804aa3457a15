namespace Batch
{
	/// <summary>
	/// Callback called by the SDK when the URL code redemption fails
	/// </summary>
	public delegate void RedeemURLFailedHandler(string code, FailReason reason, CodeErrorInfo infos);
}
