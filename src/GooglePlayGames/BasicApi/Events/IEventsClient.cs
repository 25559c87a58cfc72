using System.Collections.Generic;

namespace GooglePlayGames.BasicApi.Events
{
	/// <summary>Interface to events.</summary>
	public interface IEventsClient
	{
		/// <summary>
		/// Loads the all events associated with this game.
		/// </summary>
		/// <param name="source">Source.</param>
		/// <param name="callback">Callback.</param>
		void FetchAllEvents(DataSource source, System.Action<ResponseStatus, List<IEvent>> callback);

		/// <summary>
		/// Loads the event with the specified ID.
		/// </summary>
		/// <param name="source">Source.</param>
		/// <param name="eventId">Event identifier.</param>
		/// <param name="callback">Callback.</param>
		void FetchEvent(DataSource source, string eventId, System.Action<ResponseStatus, IEvent> callback);

		/// <summary>Increments the event.</summary>
		/// <param name="eventId">Event identifier.</param>
		/// <param name="stepsToIncrement">Steps to increment.</param>
		void IncrementEvent(string eventId, uint stepsToIncrement);
	}
}
