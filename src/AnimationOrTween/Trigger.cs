namespace AnimationOrTween
{
	/// <summary>
	/// Events that the tween listens to and registers as triggers. No explicit values: members are
	/// numbered by order, so inserting one shifts every stored value after it.
	/// </summary>

	public enum Trigger
	{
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
