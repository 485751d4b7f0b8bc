namespace AnimationOrTween
{
	/// <summary>
	/// Whether the object should be re-enabled when this component is activated.
	/// </summary>

	public enum EnableCondition
	{
		/// <summary>
		/// No change to target state prior to playing tween.
		/// </summary>
		DoNothing = 0,
		/// <summary>
		/// Activate the target before playing the tween.
		/// </summary>
		EnableThenPlay = 1,
	}
}
