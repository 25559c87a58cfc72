namespace GooglePlayGames.BasicApi.Nearby
{
	/// <summary>
	/// Interface to be notified on various
	/// message exchange events.
	/// </summary>
	public interface IMessageListener
	{
		/// <summary>
		/// Called when a new message is received.
		/// </summary>
		/// <param name="remoteEndpointId">Identifier for remote endpoint that sent the message.</param>
		/// <param name="data">The actual message.</param>
		/// <param name="isReliableMessage">
		/// True if the message was sent as a reliable message.
		/// </param>
		void OnMessageReceived(string remoteEndpointId, byte[] data, bool isReliableMessage);

		/// <summary>
		/// Raised when a remote endpoint disconnects from the current one.
		/// </summary>
		/// <param name="remoteEndpointId">Identifier for remote endpoint that disconnected.</param>
		void OnRemoteEndpointDisconnected(string remoteEndpointId);
	}
}
