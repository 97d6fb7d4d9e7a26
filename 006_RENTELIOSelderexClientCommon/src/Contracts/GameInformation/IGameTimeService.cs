/*
 * Read-only clock state for the game plus calls to stop and start a reinit timer and reconnect the
 * broadcast. TimeBeforeStep is nullable, so callers must handle it being unset.
 */
using RENTELIO.Base.Enums;
using RENTELIO.Base.Types;

namespace RENTELIO.Selderex.Client.Common.Contracts.GameInformation
{
    public interface IGameTimeService
    {
        void StopReinitTimer();
        void StartReinitTimer();
        void ReconnectBroadcast();
        int? TimeBeforeStep { get; }
        int CurrentPeriod { get; }
        int PeriodLength { get; }
        int TimeInPeriod { get; }
        bool IsRunning { get; }
        bool CountingUpwards { get; }
        bool IsPeriodEnded { get; }
        bool GameClockExists { get; }
        bool ClockIsConnected { get; }
    }
}
