using System.Collections.Generic;
using RENTELIO.Base.Enums;
using RENTELIO.Selderex.Client.Common.CommonTypes;
using RENTELIO.Selderex.Client.ToI.Types.Events;
using RENTELIO.Types.Enums;

namespace RENTELIO.Selderex.Client.ToI
{
    /// <summary>
    /// Provides methods a client can use to modify current game file with respect to management
    /// </summary>
    public interface ILocalGameFileWriter
    {
		/// <summary>
		/// Writes period change event to game file
		/// </summary>
		void WritePeriodEvent(Period p, TeamEnums.Side hometeamSide, TeamEnums.SideOrigin origin);

		/// <summary>
		/// Writes period delete event to game file
		/// </summary>
		void WritePeriodDeleteEvent(Period p);

		/// <summary> 
		/// Writes the given event
		/// </summary>
		/// <param name="ev">Clock event</param>
		void WriteEvent(ClockEvent ev);
    
		/// <summary>
		/// Writes the given shift event
		/// </summary>
		/// <param name="ev">Shift</param>
		void WriteEvent(Shift ev);
  
 		/// <summary> 
		/// Writes the given switch event
		/// </summary>
		/// <param name="ev">Switch event</param>
		void WriteEvent(PositionSwitch ev);

		/// <summary> 
		/// Writes the given out of event
		/// </summary>
		/// <param name="ev">Out of</param>
		void WriteEvent(OutOfGame ev);

		/// <summary> 
		/// Writes the given group event
		/// </summary>
		/// <param name="ev">Group event</param>
		void WriteEvent(CustomGroup ev);

		/// <summary>
		/// Writes the given (and current) delete events
		/// </summary>
		/// <param name="ev">Event</param>
		void WriteDeleteEvent(EventBase ev);

		/// <summary>
		/// Writes the delete event
		/// </summary>
		/// <param name="evid">Event id</param>
		/// <param name="type">Event type</param>
		void WriteDeleteEvent(int evid, GameEnums.EventTypeTOI type);
		
		/// <summary>
		/// Writes the players to game file
		/// </summary>
		/// <param name="teamid">ID of team</param>
		void WritePlayers(int teamid, List<ChangedPlayer> playerdiffs);

		/// <summary>
		/// Writes a publish request for the given game report type together with its creation time.
		/// </summary>
		void WritePublishReport(ReportEnums.Game type, System.DateTime createdAt);
    }
}
