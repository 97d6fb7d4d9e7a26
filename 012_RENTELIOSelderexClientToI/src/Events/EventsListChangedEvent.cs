using Prism.Events;
using RENTELIO.Selderex.Client.ToI.Types.Events;

namespace RENTELIO.Selderex.Client.ToI.Events
{
	/// <summary>
	/// Event that indicates a change in the events list
	/// </summary>
	public class EventsListChangedEvent : PubSubEvent<EventsListChangedEvent>
	{
		/// <summary>
		/// Passed to subscribers. handleClockStep and Save always leave it false.
		/// </summary>
		public bool ClearList { get; set; }
	}
}
