/*
 * Builds the current GameClockMessage on request and can restart its timer.
 */
using RENTELIO.Base.Types;

namespace RENTELIO.Selderex.Client.Common.Contracts.GameInformation
{
    public interface ISendGameTimeService
    {
        bool IsGameTimeResponsible { get; }
        GameClockMessage GetClockMessage();
        void RestartTimer();
    }
}
