/*
 * Declares per-period game-state checks for a team: the latest clock event, powerplay and
 * skaters-only checks, and allowed on-ice player count.
 */
using RENTELIO.Selderex.Client.Common.CommonTypes;
using RENTELIO.Selderex.Client.ToI.Types.Events;

namespace RENTELIO.Selderex.Client.ToI.Contracts.DuringGame
{
    public interface ITimeOnIceService
    {
        bool IsHomeClient { get; }
        Team Team { get; }

        ClockEvent GetLatestClockEvent(int period);

        bool HasPowerplay(int period, int timeinperiod);
        bool HasOnlySkatersOnIce(int period, int timeinperiod);
        /// <summary>
        /// Takes a nullable gametime, whereas the checks above require a time.
        /// </summary>
        int AllowedPlayerCountOnIce(int period, int? gametime);
    }
}
