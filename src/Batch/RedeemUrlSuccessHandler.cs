namespace Batch
{
	/// <summary>
	/// Callback called by the SDK when the URL code redemption succeeds
	/// </summary>
	public delegate void RedeemURLSuccessHandler(string code, Offer offer);
}
