/*
 * Binds the shared server connection implementation to IServerConnection for the ToI client,
 * adding nothing of its own.
 */
using RENTELIO.Selderex.Client.Common.Contracts;
using RENTELIO.Selderex.Client.Common.Impl.ServerConnection;

namespace RENTELIO.Selderex.Client.ToI.Impl.ServerConnection
{
    internal class ServerConnectionToI : ServerConnectionBase, IServerConnection
    {
        public ServerConnectionToI()
        {
        }

    }
}
