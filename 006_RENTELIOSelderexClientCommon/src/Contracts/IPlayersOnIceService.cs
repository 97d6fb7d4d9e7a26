/*
 * Returns players on ice for a period and optional game time, overloaded on three nullable event
 * enums. A bare null event argument matches all three and will not compile without a cast.
 */
using System.Collections.Generic;
using RENTELIO.Base.Enums;
using RENTELIO.Selderex.Client.Common.CommonTypes;

namespace RENTELIO.Selderex.Client.Common.Contracts
{
    public interface IPlayersOnIceService
    {
        bool UsePlayersOnIce { get; }
        List<SelectedPlayer> GetPlayersOnIce(int period, int? gametime, GameEnums.EventType? ev);
        List<SelectedPlayer> GetPlayersOnIce(int period, int? gametime, GameEnums.EventTypeFO? ev);
        List<SelectedPlayer> GetPlayersOnIce(int period, int? gametime, GameEnums.ActionType? ev);
    }
}
