namespace GooglePlayGames.BasicApi
{
	/// <summary>
	/// The leaderboard collection to use.
	/// </summary>
	public enum LeaderboardCollection
	{
		/// <summary>
		/// Leaderboard scores from all users.
		/// </summary>
		Public = 1,
		/// <summary>Leaderboard scores from just friends.</summary>
		Social
	}
}
