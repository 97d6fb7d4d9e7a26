/*
 * Declares the player selection contract for one Team: listing players filtered by
 * EnabledSelectPlayers, optionally as of a period and time in period or a game time, adding or
 * removing players by jersey number, and fetching then accepting player differences.
 */
namespace RENTELIO.Selderex.Client.Shots.Contracts
{
    using RENTELIO.Selderex.Client.Common.CommonTypes;
    using RENTELIO.Types.Infrastructure.Messages;
    using System.Collections.Generic;

    public interface IPlayerSelectorService
    {
        Team Team { get; }

        IList<SelectedPlayer> GetAllPlayers(EnabledSelectPlayers enabled);

        IList<SelectedPlayer> GetAllPlayers(EnabledSelectPlayers enabled, int period, int? timeinperiod);

        IList<SelectedPlayer> GetAllPlayers(EnabledSelectPlayers enabled, int? gametime);

        void AddPlayer(int jerseynumber, Base.Enums.PlayerEnums.Position pos);

        void DeletePlayer(int jerseynumber);

        ExecutionResult GetPlayerDiffs();

        void AcceptPlayerDiffs();
    }
}
