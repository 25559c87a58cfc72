namespace GooglePlayGames.BasicApi.Nearby
{
	/// <summary>
	/// Interface to be notified on endpoint discovery.
	/// </summary>
	public interface IDiscoveryListener
	{
		/// <summary>
		/// Raised when a new endpoint is discovered.
		/// </summary>
		/// <param name="discoveredEndpoint">Newly discovered endpoint.</param>
		void OnEndpointFound(EndpointDetails discoveredEndpoint);

		/// <summary>
		/// Raised when an already discovered endpoint is lost.
		/// </summary>
		/// <param name="lostEndpointId">Lost endpoint identifier.</param>
		void OnEndpointLost(string lostEndpointId);
	}
}
