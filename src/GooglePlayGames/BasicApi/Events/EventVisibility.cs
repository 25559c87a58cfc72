namespace GooglePlayGames.BasicApi.Events
{
	/// <summary>
	/// Visibility of an event.
	/// </summary>
	public enum EventVisibility
	{
		/// <summary>
		/// The event is hidden.
		/// </summary>
		Hidden = 1,
		/// <summary>
		/// The event is revealed.
		/// </summary>
		Revealed = 2
	}
}
