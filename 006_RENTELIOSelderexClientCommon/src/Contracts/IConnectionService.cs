/*
 * Exposes only the current connection status, read-only, as a ConnectionEnums value.
 */
using RENTELIO.Types.Enums;

namespace RENTELIO.Selderex.Client.Common.Contracts
{
    public interface IConnectionService
    {
        ConnectionEnums.ConnectionStatus CurrentConnectionStatus { get; }
    }
}
