namespace GooglePlayGames.BasicApi
{
	/// <summary>
	/// The valid data sources.
	/// </summary>
	public enum DataSource
	{
		/// <summary>
		/// Read, preferring the cache if it is still fresh, else fetching fresh data.
		/// </summary>
		ReadCacheOrNetwork,
		/// <summary>
		/// Fetch fresh data and fail if we can't.
		/// </summary>
		ReadNetworkOnly
	}
}
