namespace Batch
{
	/// <summary>
	/// Callback called by the SDK when the code redemption fails
	/// </summary>
	public delegate void RedeemCodeFailedHandler(string code, FailReason reason, CodeErrorInfo infos);
}
