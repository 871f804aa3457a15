namespace AnimationOrTween
{
	/// <summary>
	/// Direction of animation, used by EventDelegate.
	/// </summary>

	public enum Direction
	{
		/// <summary>
		/// The sign matches the play direction, and 0 means toggle.
		/// </summary>
		Reverse = -1,
		Toggle = 0,
		Forward = 1,
	}
}
