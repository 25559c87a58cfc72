namespace GooglePlayGames.BasicApi
{
	/// <summary>
	/// Represents the current state of video overlay.
	/// </summary>
	public enum VideoCaptureOverlayState
	{
		/// <summary>
		/// Perform no changes to video state.  This is currently how
		/// startCapture is called.
		/// </summary>
		Unknown = -1,
		/// <summary>
		/// Display the overlay UI for the game.
		/// </summary>
		Shown = 1,
		/// <summary>
		/// Start capturing video.
		/// </summary>
		Started,
		/// <summary>
		/// Stop video capture.
		/// </summary>
		Stopped,
		/// <summary>
		/// The overlay is dismissed.
		/// </summary>
		Dismissed
	}
}
