/*
 * Declares per-game receiver start and stop, clock-settings lookup, and two UpdateClock overloads
 * for basic and extended clock info.
 */
using RENTELIO.Types.Common;

namespace RENTELIO.Selderex.Proxy.Contracts
{
    public interface IBroadcastClientProxy
    {
        void InitializeReceivers( int gameId );

        void StopReceivers( int gameId );

        ClockSendSettings GetClockSendSettings(int gameId);

        void UpdateClock(int gameId, ClockUpdateInfo updateInfo);

        void UpdateClock(int gameId, ClockUpdateInfoExtended updateInfo);
    }
}
