namespace GooglePlayGames.BasicApi.SavedGame
{
	/// <summary>
	/// Strategy for resolving conflicts.
	/// </summary>
	public enum ConflictResolutionStrategy
	{
		/// <summary>
		/// Use the data that corresponds to the longest recorded play session.
		/// </summary>
		UseLongestPlaytime,
		/// <summary>
		/// Use the data that currently exists on the server.
		/// </summary>
		UseOriginal,
		/// <summary>
		/// Use the conflicting data supplied to ResolveSavedGame.
		/// </summary>
		UseUnmerged,
		/// <summary>
		/// Manually pick one of the two datasets.
		/// </summary>
		UseManual,
		/// <summary>
		/// Use the data that represents the last known good state.
		/// </summary>
		UseLastKnownGood,
		/// <summary>
		/// Use the data which was most recently saved.
		/// </summary>
		UseMostRecentlySaved,
	}
}
