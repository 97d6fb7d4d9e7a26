/*
 * Declares the per-team player selector: looking up a team's players by id or jersey, finding the
 * current or last pulled GK at a given time, and enabling or disabling players for selection.
 * IHomePlayerSelectorService and IGuestPlayerSelectorService add no members to it.
 */
#region

using System.Collections.Generic;
using RENTELIO.Selderex.Client.Common.CommonTypes;

#endregion

namespace RENTELIO.Selderex.Client.Game.Contracts {
    public interface IPlayerSelectorService {
        Team Team { get; }
        List<SelectedPlayer> GetAllPlayers();
        SelectedPlayer GetPlayer(int playerid, bool onlyactive = false);
        SelectedPlayer GetPlayerByJersey(int jerseynumber, bool onlyactive = false, int? time = null);
        SelectedPlayer GetCurrentGK(int timeInPeriod, int periodNumber, int? ignoreEventId = null);
        SelectedPlayer GetCurrentGWSGK();
        SelectedPlayer GetLastPulledGK(int timeInPeriod, int periodNumber, int? ignoreEventId = null);
        bool UseTimeOnIce { get; }
        void DisableAll();
        /// <summary>
        /// All three Enable methods take an optional list of player ids and an optional game time,
        /// and both default to null.
        /// </summary>
        void EnableAll(List<int> PlayerIds = null, int? gametime = null);
        void EnableAllGK(List<int> PlayerIds = null, int? gametime = null);
        void EnableAllPlayers(List<int> PlayerIds = null, int? gametime = null);
        bool PlayerHasGM(int jerseyNumber, int gametime);
    }

    /// <summary>
    /// The player selector of the home side.
    /// </summary>
    public interface IHomePlayerSelectorService : IPlayerSelectorService {
    }

    /// <summary>
    /// The player selector of the guest side.
    /// </summary>
    public interface IGuestPlayerSelectorService : IPlayerSelectorService {
    }
}
