/*
 * Holds the connection that ServerFunctionsBase uses; ServerConnection returns null until
 * SetServerConnection is called, which OnGameOpened does with the login context's connection
 * before registering it.
 */
using RENTELIO.Selderex.Client.Common.Contracts;
using RENTELIO.Selderex.Client.Common.Impl.ServerConnection;

namespace RENTELIO.Selderex.Client.FaceOff.Impl.ServerConnection
{
    class ServerFunctionsFaceOff : ServerFunctionsBase
    {
        IServerConnection _ServerConnection;
        protected override IServerConnection ServerConnection
        {
            get { return _ServerConnection; }
        }

        public void SetServerConnection(IServerConnection connection)
        {
            _ServerConnection = connection;
        }
    }
}
