namespace GooglePlayGames.BasicApi
{
	/// <summary>
	/// Where to center on the first page of leaderboard results.
	/// </summary>
	public enum LeaderboardStart
	{
		/// <summary>
		/// Start from the player's top score.
		/// </summary>
		TopScores = 1,
		/// <summary>
		/// Start from the player's own score.
		/// </summary>
		PlayerCentered
	}
}
