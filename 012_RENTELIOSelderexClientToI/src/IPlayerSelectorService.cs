using System.Collections.Generic;
using RENTELIO.Base.Enums;
using RENTELIO.Selderex.Client.Common.CommonTypes;
using RENTELIO.Types.Infrastructure.Messages;

namespace RENTELIO.Selderex.Client.ToI
{
	/// <summary>
	/// Interface for player selector service
	/// </summary>
	public interface IPlayerSelectorService
	{
		/// <summary>
		/// Gets the team that this component is for
		/// </summary>
		Team Team { get; }

		/// <summary>
		/// Gets the players 
		/// </summary>
		/// <param name="enabledsel">Indicates which players should be included in the search</param>
		/// <param name="period">Period (optional)</param>
		/// <param name="timeInPeriod">Time in period (always with period)</param>
		/// <returns>List of players</returns>
		List<SelectedPlayer> GetAllPlayers(EnabledSelectPlayers enabledsel = EnabledSelectPlayers.All, int? period = null, int? timeInPeriod = null);

		/// <summary>
		/// Gets all the goalkeepers for the given time
		/// </summary>
		/// <param name="period">Period</param>
		/// <param name="timeinperiod">Time in period</param>
		/// <returns>List of goalkeepers</returns>
		List<SelectedPlayer> GetAllGoalkeepers(int period, int timeinperiod);

		/// <summary>
		/// Gets all the players for the given time
		/// </summary>
		/// <param name="periodNo">Period number</param>
		/// <param name="timeInPeriod">Time in period</param>
		/// <returns>Players</returns>
		List<SelectedPlayer> GetAllPlayers(int periodNo, int timeInPeriod);

		/// <summary>
		/// Saves the given list of spots
		/// </summary>
		/// <param name="plrs">List of players</param>
		/// <param name="addAsOverrided">If these players are to be added as overrided</param>
		void Save(List<ChangedPlayer> plrs, bool addAsOverrided = false);

		/// <summary>
		/// Creates a changeplayer object
		/// </summary>
		/// <param name="plr">Selected player</param>
		/// <returns>Changed player</returns>
		ChangedPlayer CreateChangePlayer(SelectedPlayer plr, int? newjersey = null, int? newline = null, int? newpos = null);

		/// <summary>
		/// Checks the given changes against the stored players. Any differences or problems come
		/// back in the result.
		/// </summary>
		ExecutionResult GetDiffs(List<ChangedPlayer> plrs);

		/// <summary>
		/// Adds player
		/// </summary>
		/// <param name="Jersey">Jersey number</param>
		/// <param name="Position">Position</param>
		/// <param name="LineNumber">Line</param>
		void AddPlayer(int Jersey, PlayerEnums.Position Position, int? LineNumber);

		/// <summary>
		/// Deletes player
		/// </summary>
		/// <param name="jerseynumber">Jersey number</param>
		void DeletePlayer(int jerseynumber);
		
		/// <summary>
		/// Gets the diffs
		/// </summary>
		/// <returns>Diffs if any exists</returns>
		ExecutionResult GetPlayerDiffs();

		/// <summary>
		/// Accepts the player diffs simply writes them to server
		/// </summary>
		void AcceptPlayerDiffs();
	}
}
