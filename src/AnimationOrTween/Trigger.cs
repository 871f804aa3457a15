namespace AnimationOrTween
{
	/// <summary>
	/// What causes the animation to play.
	/// </summary>

	public enum Trigger
	{
		/// <summary>
		/// Pointer and activation triggers; the True and False forms fire on only one edge of the
		/// state.
		/// </summary>
		OnClick,
		OnHover,
		OnPress,
		OnHoverTrue,
		OnHoverFalse,
		OnPressTrue,
		OnPressFalse,
		OnActivate,
		OnActivateTrue,
		OnActivateFalse,
		OnDoubleClick,
		OnSelect,
		OnSelectTrue,
		OnSelectFalse,
	}
}
