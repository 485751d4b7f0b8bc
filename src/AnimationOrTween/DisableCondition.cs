namespace AnimationOrTween
{
	/// <summary>
	/// Whether the targets will be disabled after the animation finishes playing.
	/// </summary>

	public enum DisableCondition
	{
		/// <summary>
		/// Values mirror Direction: the sign names the direction after which targets disable.
		/// </summary>
		DisableAfterReverse = -1,
		DoNotDisable = 0,
		DisableAfterForward = 1,
	}
}
