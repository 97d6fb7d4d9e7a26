/*
 * Builds an IServerConnection from a login name and password. It logs in first through the common
 * proxy, then resolves the connection from the Unity container, which supplies the connection's
 * services, and passes it the returned context, a ServerUser filled from the login result, and the
 * client and OS versions through SetConnectionInfo.
 */
using System;
using System.Linq;
using Unity;
using RENTELIO.Selderex.Client.Common.Contracts;
using RENTELIO.Selderex.Server.Types.ClientService.Common;
using RENTELIO.Selderex.Proxy.Contracts;
using RENTELIO.Selderex.Client.Common.CommonTypes.Support;
namespace RENTELIO.Selderex.Client.Common.Impl.ServerConnection
{
    public class ServerConnectionFactory : IServerConnectionFactory
    {
        private IUnityContainer _Container;
        private ICommonClientProxy _CommonClientProxy;

        public ServerConnectionFactory(IUnityContainer c, 
                                       ICommonClientProxy ccproxy)
        {
            _Container = c;
            _CommonClientProxy = ccproxy;
        }

        /// <summary>
        /// A failed login throws before anything is resolved, so no connection object is created.
        /// The password is kept in ServerUser because the connection's reconnect logs in again with
        /// it. HasTemplateOrGroupAccess starts false and is set when a game is opened. SupportUsers
        /// stays null when the login returns none.
        /// </summary>
        public IServerConnection Construct(string username, string pwd, Version clientversion,OperatingSystem osVersion)  
        {
            LoginResult loginresult = _CommonClientProxy.Login(username, pwd, clientversion, osVersion);

            IServerConnection serverconnection = _Container.Resolve<IServerConnection>();
            serverconnection.SetConnectionInfo(loginresult.Context, new ServerUser()
                                                                      {
                                                                          UserId = loginresult.UserId,
                                                                          CommonName = loginresult.CommonName,                                                                          
                                                                          HasOldSeasonAccess = loginresult.HasOldSeasonAccess,
                                                                          LoginName = username, Password = pwd,
                                                                          CanUpdatePublishGames = loginresult.CanAdminToolUpdatePublish,
                                                                          IsSysAdmin = loginresult.IsSysAdmin,
                                                                          HasTemplateOrGroupAccess = false,
                                                                          SupportUsers = loginresult.SupportUsers?.Select(x => x.Translate()).ToList()
                                                                      }, 
                                                                      clientversion,osVersion);

            return serverconnection;
        }
    }
}
