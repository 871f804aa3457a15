// NGUI's own file, moved here from src (unchanged but for this line) so that the NGUI stand-in can use it.
namespace AnimationOrTween
{
	/// <summary>
	/// Determines what will happen with the target gameObjects of the animation when the animation resets.
	/// </summary>
	
	public enum EnableCondition
	{
		/// <summary>
		/// Only DoNothing is pinned at 0; the values after it count upward.
		/// </summary>
		DoNothing = 0,
		EnableThenPlay,
		IgnoreDisabledState,
	}
}
