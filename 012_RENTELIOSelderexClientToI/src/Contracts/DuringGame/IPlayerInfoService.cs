/*
 * Declares queries about a team's players: who is on ice at a period and optional time, players by
 * line or at period start, one player's on-ice info, and that player's OutOfGame record.
 */
using System.Collections.Generic;
using RENTELIO.Selderex.Client.Common.CommonTypes;
using RENTELIO.Selderex.Client.ToI.Types.Events;
using RENTELIO.Selderex.Client.ToI.Types.Player;

namespace RENTELIO.Selderex.Client.ToI.Contracts.DuringGame
{
    public interface IPlayerInfoService
    {
        Team Team { get; }

        int GetPlayersOnIceCount(int period, int? timeinperiod);
        List<ToIPlayer> GetPlayersOnIce(int period, int? gametime);
        List<ToIPlayer> GetPlayerInfoByLine(int? linenumber, int period, int? timeinperiod = null);

        List<ToIPlayer> TranslateToToIPlayers(List<SelectedPlayer> plrs, int period, int? timeinperiod);
        /// <summary>
        /// Generic over ToIPlayer subtypes, so the list comes back typed as passed in; enablplrs
        /// defaults to EnabledSelectPlayers.All.
        /// </summary>
        List<T> UpdateToIPlayer<T>(List<T> plrs, int period, int? timeinperiod, EnabledSelectPlayers enablplrs = EnabledSelectPlayers.All) where T : ToIPlayer;

        List<ToIPlayer> GetStartingPlayers(int period);
        ToIPlayer GetPlayerOnIceInfo(int jerseyNumber, int period, int? gametime);
        OutOfGame GetPlayerOutOfGame(int jersey, int period, int? timeinperiod);
    }
}
