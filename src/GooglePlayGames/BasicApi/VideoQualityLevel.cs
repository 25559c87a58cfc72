namespace GooglePlayGames.BasicApi
{
	/// <summary>
	/// Represents the various quality levels of the recorded video.
	/// </summary>
	public enum VideoQualityLevel
	{
		/// <summary>
		/// Indicates the quality level is unknown.
		/// </summary>
		Unknown = -1,
		/// <summary>
		/// Standard definition quality level.
		/// </summary>
		SD,
		/// <summary>
		/// High definition quality level.
		/// </summary>
		HD,
		/// <summary>
		/// Extra high definition quality level.
		/// </summary>
		XHD,
		/// <summary>
		/// Full HD quality level.  Will not be true HD if Display is not HD.
		/// </summary>
		FullHD
	}
}
