namespace Batch
{
	/// <summary>
	/// Callback called by the SDK when successfully auto-grabbing an offer
	/// </summary>
	public delegate void RedeemAutomaticOfferHandler(Offer offer);
}
