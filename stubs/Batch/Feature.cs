// Stand-in for the Batch plugin's Feature: named by src/Batch's restore delegate, no members used.
namespace Batch
{
	public class Feature
	{
	}
}
