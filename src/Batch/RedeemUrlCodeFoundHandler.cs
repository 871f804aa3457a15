namespace Batch
{
	/// <summary>
	/// Callback called by the SDK when a code is found in a launch URL, the redeem will be attempted automatically
	/// </summary>
	public delegate void RedeemURLCodeFoundHandler(string code);
}
