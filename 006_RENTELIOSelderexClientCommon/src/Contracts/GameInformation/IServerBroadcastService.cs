/*
 * Initialize takes a game id and IsInitialized reports it; UpdateClock is overloaded for basic and
 * extended clock info, each tied to a game id.
 */
using RENTELIO.Types.Common;

namespace RENTELIO.Selderex.Client.Common.Contracts.GameInformation
{
    public interface IServerBroadcastService
    {
        bool IsInitialized { get; }
        void Initialize(int gameId);
        bool AllowSend { get; }
        bool SendExternal { get; }


        void UpdateClock(int gameId, ClockUpdateInfo updateInfo);
        void UpdateClock(int gameId, ClockUpdateInfoExtended updateInfo);
    }
}
