/*
 * Shared server functions whose connection is supplied from outside. ServerConnection stays null
 * until SetServerConnection is called, which SelectGameService does before registering the object.
 */
using RENTELIO.Selderex.Client.Common.Contracts;
using RENTELIO.Selderex.Client.Common.Impl.ServerConnection;

namespace RENTELIO.Selderex.Client.ToI.Impl.ServerConnection
{
    internal class ServerFunctionsToI : ServerFunctionsBase
    {
        private IServerConnection _ServerConnection;

        protected override IServerConnection ServerConnection
        {
            get { return _ServerConnection; }
        }
        /// <summary>
        /// Replaces the connection that is returned from then on; it is not fixed at construction.
        /// </summary>
        public void SetServerConnection(IServerConnection connection)
        {
            _ServerConnection = connection;
        }
        public ServerFunctionsToI()
            : base()
        {

        }
    }
}
