using System.Collections.Generic;
using RENTELIO.Base.Enums;
using RENTELIO.Selderex.Client.ToI.Types.Events;

namespace RENTELIO.Selderex.Client.ToI
{
	/// <summary>
	/// Interface for shift service
	/// </summary>
	public interface IShiftService
	{
		/// <summary>
		/// Gets the available positions on ice
		/// </summary>
		/// <param name="period">Period</param>
		/// <param name="timeinperiod">Time in period</param>
		/// <returns>Available positions</returns>
		List<PlayerEnums.Position> GetAvailablePositions(int period, int? timeinperiod);
  
		/// <summary>
		/// Gets all available positions
		/// </summary>
		/// <param name="includegk">Include goalkeepers</param>
		/// <param name="includeeg">Include extra goalkeepers</param>
		/// <returns>Available positions</returns>
		List<PlayerEnums.Position> GetAllPositions(bool includegk = true, bool includeeg = true);
		
		/// <summary>
		/// Gets position types
		/// </summary>
		/// <returns>Posiotion</returns>
		List<PlayerEnums.Position> GetPositionsByType(PlayerEnums.Type? t);

		/// <summary>
		/// Gets the allowed count of players on ice
		/// </summary>
		/// <param name="includegk">Include goalkeepers</param>
		/// <param name="period">Period</param>
		/// <param name="timeinperiod">Time in period</param>
		/// <returns>Count of players</returns>
		int AllowedPlayerCount(bool includegk, int period, int timeinperiod);

		/// <summary>
		/// Gets on ice count
		/// </summary>
		/// <param name="playertype">Type</param>
		/// <param name="isSkatingAffecting">Includes goalkeeper blank players</param>
		/// <param name="period">Period</param>
		/// <param name="timeinperiod">Time in period</param>
		/// <returns>Count of players on ice</returns>
		int GetOnIceCount(PlayerEnums.Type? playertype, bool isSkatingAffecting, int period, int? timeinperiod);

		/// <summary>
		/// Gets the shift belongs to the given id
		/// </summary>
		/// <param name="id">Id</param>
		/// <returns>Shift</returns>
		Shift GetById(int id);
  
		/// <summary>
		/// Constructs a default shift
		/// </summary>
		/// <returns>Shift</returns>
		Shift ConstructShift();
 
		/// <summary>
		/// Gets the latest shift for the given position
		/// </summary>
		/// <param name="jersey">Jersey number that should be in the shift</param>
		/// <param name="shiftIn">True if latest shift-in, false if latest shift-out</param>
		/// <returns>Shift</returns>
		Shift GetLatestShift(int jersey, bool shiftIn);

		/// <summary>
		/// Gets the latest shift for the given position
		/// </summary>
		/// <param name="pos">Position</param>
		/// <param name="shiftin">True if the shift is shift in false if shift out</param>
		/// <returns>Shift</returns>
		Shift GetLatestShift(PlayerEnums.Position pos, bool shiftin);

		/// <summary>
		/// Gets a shift by the given period
		/// </summary>
		/// <param name="period">Period</param>
		/// <param name="first">Indicates whether to get the first or last of the period</param>
		/// <returns>Shift</returns>
		Shift GetShift(int period, bool first = true);

		/// <summary>
		/// Returns a time for the given period number.
		/// </summary>
		int GetTime(int currentPeriod);

		/// <summary>
		/// Tells whether a shift into the given position is currently possible.
		/// </summary>
		bool CanShiftToPosition(RENTELIO.Base.Enums.PlayerEnums.Position pos);

		/// <summary>
		/// Announces a change in the event list; clearList is passed on to subscribers.
		/// </summary>
		void NotifyChange(bool clearList = false);

		/// <summary>
		/// Each overload writes the given event or events. Addecho controls whether a change
		/// notification follows, so batch callers can pass false and notify once at the end.
		/// </summary>
		void Save(Shift[] shifts, bool addecho = true);
		void Save(PositionSwitch pswitch, bool addecho = true);
		void Save(Shift shift, bool addecho = true);

		/// <summary>
		/// Deletes an event by the given id
		/// </summary>
		/// <param name="id">id</param>
		void Delete(int id);
	}
}
