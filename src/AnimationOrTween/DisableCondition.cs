namespace AnimationOrTween
{
	/// <summary>
	/// Define disabled conditions. Uses the same signs as Direction, so each value lines up with
	/// the matching play direction.
	/// </summary>

	public enum DisableCondition
	{
		DisableAfterReverse = -1,
		DoNotDisable = 0,
		DisableAfterForward = 1,
	}
}
