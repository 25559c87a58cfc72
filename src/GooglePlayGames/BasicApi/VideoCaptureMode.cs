namespace GooglePlayGames.BasicApi
{
	/// <summary>
	/// Represents the different video capture modes.
	/// </summary>
	public enum VideoCaptureMode
	{
		/// <summary>
		/// Indicates the capture mode is unknown.
		/// </summary>
		Unknown = -1,
		/// <summary>
		/// Capture video to a file.
		/// </summary>
		File,
		/// <summary>
		/// Capture video for live streaming.
		/// </summary>
		Stream
	}
}
