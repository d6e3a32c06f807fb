namespace AnimationOrTween
{
	public enum Direction
    {
		Reverse = -1,
		Toggle = 0,
		Forward = 1,
	}

	/// <summary>
	/// Condition, under which the disable on finish will be employed.
	/// </summary>

    public enum DisableCondition
    {
		/// <summary>
		/// Values match Direction: -1 reverse, 1 forward, and 0 never disables.
		/// </summary>
		DisableAfterReverse = -1,
		DoNotDisable = 0,
		DisableAfterForward = 1,
	}

	/// <summary>
	/// Condition, under which objects that were disabled will become enabled.
	/// </summary>

    public enum EnableCondition
    {
		DoNothing = 0,
		EnableThenPlay = 1,
	}
}
