namespace GooglePlayGames.BasicApi.Nearby
{
	/// <summary>
	/// Initialization status.
	/// </summary>
	public enum InitializationStatus
	{
		/// <summary>
		/// Everything was initialized successfully.
		/// </summary>
		Success = 0,
		/// <summary>
		/// Initialization failed because google play needs to be updated.
		/// </summary>
		VersionUpdateRequired = 1,
		/// <summary>
		/// Internal error.
		/// </summary>
		InternalError = 2
	}
}
