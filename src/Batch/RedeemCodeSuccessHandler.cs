namespace Batch
{
	/// <summary>
	/// Callback called by the SDK when the code redemption succeeds
	/// </summary>
	public delegate void RedeemCodeSuccessHandler(string code, Offer offer);
}
