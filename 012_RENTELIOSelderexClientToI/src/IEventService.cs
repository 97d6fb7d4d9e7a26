using System.Collections.Generic;
using RENTELIO.Base.Enums;
using RENTELIO.Selderex.Client.ToI.Types.Display;
using RENTELIO.Selderex.Client.ToI.Types.Events;

namespace RENTELIO.Selderex.Client.ToI
{
    /// <summary>
    /// Interface for EventService
    /// </summary>
    public interface IEventService
    {
		/// <summary>
		/// Gets the latest clock event
		/// </summary>
		/// <returns>Latest event</returns>
		ClockEvent GetLatestClockEvent();

		/// <summary>
		/// Deletes the event by the given event id
		/// </summary>
		/// <param name="evid">Id</param>
		void Delete(int evid);
  
		/// <summary>
		/// Gets the type of the event belongs to the given id
		/// </summary>
		/// <param name="evid">Event id</param>
		/// <returns>Event type</returns>
		GameEnums.EventTypeTOI GetTypeOf(int evid);

	    /// <summary>
	    /// Get latest events by the given period
	    /// </summary>
	    /// <param name="periodNo">Period number</param>
	    /// <returns>Events to display</returns>
	    List<DisplayEvent> GetDisplayList(int? periodNo);
        
	    /// <summary>
	    /// Checks whenever the given type of event is marked editable
	    /// </summary>
	    /// <param name="type">Event type</param>
	   /// <returns>True if editable</returns>
	    bool EventTypeIsEditable(GameEnums.EventTypeTOI type);

	    /// <summary>
	    /// Checks whenever the given type of event can be deleted
	    /// </summary>
	    /// <param name="type">Event type</param>
	    /// <returns>True if deleteable</returns>
	    bool EventTypeIsDeleteable(GameEnums.EventTypeTOI type);

	    /// <summary>
	    /// Checks whenever the given event is the latest event by the given type
	    /// </summary>
	    /// <param name="evid">Event id</param>
	    /// <param name="bytype">Type</param>
	    /// <returns>True if its the latest event at the moment</returns>
	    bool IsLatestEvent(int evid, GameEnums.EventTypeTOI? bytype);
    }
}
