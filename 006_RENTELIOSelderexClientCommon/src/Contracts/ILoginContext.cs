/*
 * Login result: connection type, the logged-in user and the server connection in use.
 */
using RENTELIO.Types.Enums;

namespace RENTELIO.Selderex.Client.Common.Contracts
{
    public interface ILoginContext
    { 
        ConnectionEnums.ConnectionType Type { get; }
        SELDEREXUser User { get; }
        IServerConnection ServerConnection { get; }
    }
}
