// NGUI's own file, moved here from src (unchanged but for this line) so that the NGUI stand-in can use it.
namespace AnimationOrTween
{
	/// <summary>
	/// Condition used to disable animation-triggered objects after the animation completes.
	/// </summary>

	public enum DisableCondition
	{
		/// <summary>
		/// Disable the object after a reverse play, after a forward play, or never.
		/// </summary>
		DisableAfterReverse = -1,
		DoNotDisable = 0,
		DisableAfterForward = 1,
	}
}
