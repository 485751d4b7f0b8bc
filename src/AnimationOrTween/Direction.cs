namespace AnimationOrTween
{
	/// <summary>
	/// Direction that the animation will play in when the object is activated.
	/// </summary>

	public enum Direction
	{
		/// <summary>
		/// Reverse and Forward differ only by sign, with Toggle as zero.
		/// </summary>
		Reverse = -1,
		Toggle = 0,
		Forward = 1,
	}
}
