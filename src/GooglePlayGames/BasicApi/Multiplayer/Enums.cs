namespace GooglePlayGames.BasicApi.Multiplayer
{
	/// <summary>
	/// Callback to invoke when a match changes.
	/// </summary>
	public delegate void MatchDelegate(TurnBasedMatch match, bool shouldAutoLaunch);
}
