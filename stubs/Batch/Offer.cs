// Stand-in for the Batch plugin's Offer: named by src/Batch's redeem delegates, no members used.
namespace Batch
{
	public class Offer
	{
	}
}
