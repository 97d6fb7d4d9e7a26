/*
 * Declares the player-selection contract for one team: listing players by period and time, adding
 * or deleting by jersey number, and reporting and accepting player differences.
 */
using System.Collections.Generic;
using RENTELIO.Base.Enums;
using RENTELIO.Selderex.Client.Common.CommonTypes;
using RENTELIO.Types.Infrastructure.Messages;

namespace RENTELIO.Selderex.Client.FaceOff.Contracts.DuringGame
{
    public interface IPlayerSelectorService
    {
        Team Team { get; }

        IList<SelectedPlayer> GetAllPlayers(int periodNo, int timeInPeriod);

        void AddPlayer(int jerseynumber, PlayerEnums.Position pos);
        void DeletePlayer(int jerseynumber);

        ExecutionResult GetPlayerDiffs();

        void AcceptPlayerDiffs();

    }
}
