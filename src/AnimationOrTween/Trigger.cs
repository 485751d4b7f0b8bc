namespace AnimationOrTween
{
	/// <summary>
	/// What triggers the tween to start playing.
	/// </summary>

	public enum Trigger
	{
		/// <summary>
		/// Play the tween forward.
		/// </summary>
		OnClick = 0,

		/// <summary>
		/// Play the tween forward when the mouse hovers over the collider, and in reverse when it leaves.
		/// </summary>
		OnHover = 1,

		/// <summary>
		/// Play the tween forward when the mouse gets pressed on the collider, and in reverse when it gets released.
		/// </summary>
		OnPress = 2,

		/// <summary>
		/// Play the tween forward when the mouse hovers over the collider.
		/// </summary>
		OnHoverTrue = 3,

		/// <summary>
		/// Play the tween in reverse if the mouse was hovering over the collider.
		/// </summary>
		OnHoverFalse = 4,

		/// <summary>
		/// Play the tween forward when the mouse gets pressed on the collider.
		/// </summary>
		OnPressTrue = 5,

		/// <summary>
		/// Play the tween in reverse when the mouse gets released.
		/// </summary>
		OnPressFalse = 6,

		/// <summary>
		/// Play the tween in the specified direction when the object gets activated.
		/// </summary>
		OnActivate = 7,

		/// <summary>
		/// Play the tween forward when the object gets activated, and in reverse when it gets deactivated.
		/// </summary>
		OnActivateTrue = 8,

		/// <summary>
		/// Play the tween forward when the object gets deactivated, and in reverse when it gets activated.
		/// </summary>
		OnActivateFalse = 9,

		/// <summary>
		/// Play the tween forward when the target gets double-clicked.
		/// </summary>
		OnDoubleClick = 10,

		/// <summary>
		/// Event used to play the animation when a target gets selected (for use with controllers).
		/// </summary>
		OnSelect = 11,

		/// <summary>
		/// Event used to play the animation forward when a target gets selected, and in reverse when it gets deselected (for use with controllers).
		/// </summary>
		OnSelectTrue = 12,

		/// <summary>
		/// Event used to play the animation in reverse when a target gets deselected, and forward when it gets selected (for use with controllers).
		/// </summary>
		OnSelectFalse = 13,
	}
}
