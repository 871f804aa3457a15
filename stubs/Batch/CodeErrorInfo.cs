// Stand-in for the Batch plugin's CodeErrorInfo: named by src/Batch's redeem-failed delegates, no members used.
namespace Batch
{
	public class CodeErrorInfo
	{
	}
}
