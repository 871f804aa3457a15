// Stand-in for the Batch plugin's UnderlyingPlatform: the platforms src/Batch/AdsError.cs marks its values with.
namespace Batch
{
	public enum UnderlyingPlatform
	{
		Any,
		Android
	}
}
