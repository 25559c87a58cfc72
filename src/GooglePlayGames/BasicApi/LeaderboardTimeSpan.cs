namespace GooglePlayGames.BasicApi
{
	/// <summary>
	/// The time span to use when loading scores.
	/// </summary>
	public enum LeaderboardTimeSpan
	{
		/// <summary>
		/// Scores should come from the last day.
		/// </summary>
		Daily = 1,
		/// <summary>
		/// Scores should come from the last week.
		/// </summary>
		Weekly,
		/// <summary>
		/// All scores should be used.
		/// </summary>
		AllTime
	}
}
