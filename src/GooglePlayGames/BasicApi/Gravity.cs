namespace GooglePlayGames.BasicApi
{
	/// <summary>
	/// Where to position the game overlay UI.
	/// </summary>
	public enum Gravity
	{
		/// <summary>
		/// Position the Enum around the top.
		/// </summary>
		TOP = 0x30,
		/// <summary>
		/// Position the Enum around the bottom.
		/// </summary>
		BOTTOM = 0x50,
		/// <summary>
		/// Position the Enum around the left.
		/// </summary>
		LEFT = 3,
		/// <summary>
		/// Position the Enum around the right.
		/// </summary>
		RIGHT = 5,
		/// <summary>
		/// Position the Enum around the horizontal center.
		/// </summary>
		CENTER_HORIZONTAL = 1
	}
}
