/*
 * Logs a user in either offline, by checking the password against the cached hash, or through a
 * server connection that also refreshes the cached user record. Both paths create a LoginContext,
 * register it in the Unity container as ILoginContext and publish a logged-in event. Logout and
 * throw-out can also be triggered by shutdown and throw-out events. When the context is remote
 * they tell the server first, then drop the registered context, clear the local game file search
 * and publish NotConnected.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Unity;
using Unity.Lifetime;
using Prism.Events;

using RENTELIO.Types.Enums;
using RENTELIO.Types.Infrastructure.Messages;
using RENTELIO.Types.Extensions;
using RENTELIO.Selderex.Client.Common.Contracts;
using RENTELIO.Selderex.Client.Common.Events;
using RENTELIO.Selderex.Client.Infrastructure.Events;
using CommonContracts = RENTELIO.Selderex.Client.Common.Contracts;

namespace RENTELIO.Selderex.Client.Common.Impl.Login
{
    public class LoginService : ILoginService
    {
        IUnityContainer _Container;
        IEventAggregator _EventAggregator;
        ICachedUserStore _UserStore;
        IStatusService _StatusService;

        /// <summary>
        /// Lifetime manager of the currently registered ILoginContext; removing its value
        /// unregisters that instance.
        /// </summary>
        ContainerControlledLifetimeManager contextltm;
        LoginContext _CurrentContext;

        /// <summary>
        /// Throws a MessageException while nobody is logged in, which is why Logout and ThrowOut
        /// test _CurrentContext first.
        /// </summary>
        public LoginContext CurrentContext
        {
            get
            {
                if (_CurrentContext == null)
                    throw new MessageException("Not logged on");
                return _CurrentContext;
            }
        }

        public LoginService(IUnityContainer c, IEventAggregator ea, ICachedUserStore cus, IStatusService sts)
        {
            _Container = c;
            _EventAggregator = ea;
            _UserStore = cus;
            _StatusService = sts;

            // The shutdown event's Logout flag decides whether the server is told about the
            // logout.
            ea.GetEvent<IsShuttingDownEvent>().Subscribe(x => { this.Logout(x.Logout); });

            ea.GetEvent<ThrowOutEvent>().Subscribe(x => { this.ThrowOut(); });
        }

        void performLocalLogin(SELDEREXUser usr, string pwd)
        {
            // VerifyHash compares the plain password with the cached hash, and a mismatch stops
            // the login before any context exists.
            bool match = pwd.VerifyHash(usr.Password);
            if (!match)
            {
                throw new MessageException("Wrong username or password");
            }
        }

        /// <summary>
        /// The server supplies the user data. The cached record with the same id is updated, or a
        /// new one is created, and the password hash is stored so that a later offline login with
        /// the same password passes performLocalLogin.
        /// </summary>
        IServerConnection performServerLogin(SELDEREXUser usr, string pwd, Version version, OperatingSystem osVersion)
        {
            var icon = _Container.Resolve<IServerConnectionFactory>();
            var conn = icon.Construct(usr.Username, pwd, version, osVersion);

            var existingUser = _UserStore.GetAll().SingleOrDefault(x => x.Id == conn.User.UserId);
            if (existingUser == null)
            {
                existingUser = new SELDEREXUser();
                existingUser.Id = conn.User.UserId;
            }

            existingUser.Username = conn.User.LoginName;
            existingUser.DisplayName = conn.User.CommonName;
            existingUser.HasOldSeasonAccess = conn.User.HasOldSeasonAccess;
            existingUser.Password = pwd.ToPasswordHash();
            existingUser.HasAdminAccess = existingUser.HasAdminAccess;
            existingUser.CanUpdatePublishGames = conn.User.CanUpdatePublishGames;
            existingUser.SupportUsers = conn.User.SupportUsers;
            existingUser.IsSysAdmin = conn.User.IsSysAdmin;

            _UserStore.Add(existingUser);
            return conn;

        }

        void sendUserLoggedIn(SELDEREXUser user)
        {

        
            // Id.Value throws when the user has no id. The offline path rejects such users, and
            // the server path takes its user from the store by the server's id.
            var evt = _EventAggregator.GetEvent<UserLoggedInEvent>();
            evt.Publish(new UserLoggedInEvent()
            {
                UserId = user.Id.Value,
                Username = user.DisplayName,
                LoginName = user.Username
                
            });
        }

        void sendConnectedEvent(ConnectionEnums.ConnectionStatus status)
        {
            var evt = _EventAggregator.GetEvent<ConnectionStatusChangedEvent>();
            evt.Publish(new ConnectionStatusChangedEvent()
            {
                Reason = string.Empty,
                Status = status
            });
        }


        void createContext(SELDEREXUser user, ConnectionEnums.ConnectionType type, IServerConnection connection = null)
        {
            _CurrentContext = new LoginContext()
            {
                Type = type,
                User = user,
            };
            _CurrentContext.ServerConnection = connection;

            // A new lifetime manager for each login lets destroyContext remove exactly this
            // registration.
            contextltm = new ContainerControlledLifetimeManager();
            // Admin access on the user object is overwritten with the old-season access flag on
            // every login.
            _CurrentContext.User.HasAdminAccess = _CurrentContext.User.HasOldSeasonAccess;
            _Container.RegisterInstance<ILoginContext>(_CurrentContext, contextltm);
        }

        /// <summary>
        /// With no registration present the lifetime manager step is skipped, so repeated teardowns
        /// only reset the context field.
        /// </summary>
        void destroyContext()
        {
            if (contextltm != null)
            {
                contextltm.RemoveValue();
                contextltm = null;
            }
            _CurrentContext = null;
        }

        public IList<SELDEREXUser> GetAllCachedUsers()
        {
            return _UserStore.GetAll();
        }

        public LoginContext LoginUser(SELDEREXUser usr, string pwd, Version clientversion, OperatingSystem osVersion, ConnectionEnums.ConnectionType type = ConnectionEnums.ConnectionType.Remote)
        {
            return loginUser(usr, pwd, clientversion, osVersion, type);
        }

        public LoginContext LoginUser(SELDEREXUser usr, string pwd, Version clientversion, ConnectionEnums.ConnectionType connectiontype = ConnectionEnums.ConnectionType.Remote)
        {
            return loginUser(usr, pwd, clientversion, null, connectiontype);
        }

        LoginContext loginUser(SELDEREXUser usr, string pwd, Version clientversion, OperatingSystem osVersion, ConnectionEnums.ConnectionType connectiontype = ConnectionEnums.ConnectionType.Remote)
        {
            if (usr == null)
                throw new ArgumentNullException(nameof(usr));

            // Offline login is refused for users without an Id; ids are set from the server user
            // record in performServerLogin.
            if (connectiontype == ConnectionEnums.ConnectionType.Local)
            {
                if (!usr.Id.HasValue)
                    throw new MessageException("New users must not login offline");
                performLocalLogin(usr, pwd);
                createContext(usr, connectiontype);
            }
            else
            {
                // The user passed in is replaced by the store's record for the server's user id,
                // and Single throws unless exactly one such record exists.
                var conn = performServerLogin(usr, pwd, clientversion, osVersion);
                usr = this._UserStore.GetAll().Single(x => x.Id == conn.User.UserId); //The user store recieved a update
                createContext(usr, connectiontype, connection: conn);
            }

            sendUserLoggedIn(usr);

            // Only offline login reports the Local status here; for server login, this method publishes
            // no status.
            if (connectiontype == ConnectionEnums.ConnectionType.Local)
                sendConnectedEvent(ConnectionEnums.ConnectionStatus.Local);


            return _CurrentContext;
        }

        /// <summary>
        /// Server errors are swallowed so the local teardown always runs. With logout false the
        /// server call is skipped, but the context is still destroyed.
        /// </summary>
        public void Logout(bool logout)
        {
            if (_CurrentContext != null && CurrentContext.Type == ConnectionEnums.ConnectionType.Remote)
            {
                try
                {
                    _StatusService.Perform("Logging out from server", () =>
                    {
                        if (logout)
                        {
                            CurrentContext.ServerConnection.Logout();
                        }
                    });
                }
                catch
                {

                }
            }
            // Runs even when nobody is logged in, so NotConnected is always published.
            this.destroyContext();
            var lgfsearch = _Container.Resolve<CommonContracts.LocalGameFile.ILocalGameFilesSearchService>();
            lgfsearch.Clear();
            this.sendConnectedEvent(ConnectionEnums.ConnectionStatus.NotConnected);
        }

        /// <summary>
        /// Same teardown as Logout, but the server connection is always told, and through ThrowOut
        /// instead of Logout.
        /// </summary>
        void ThrowOut()
        {
            if (_CurrentContext != null && CurrentContext.Type == ConnectionEnums.ConnectionType.Remote)
            {
                try
                {
                    _StatusService.Perform("Logging out from server", () =>
                    {
                        CurrentContext.ServerConnection.ThrowOut();
                    });
                }
                catch
                {

                }
            }
            this.destroyContext();
            var lgfsearch = _Container.Resolve<CommonContracts.LocalGameFile.ILocalGameFilesSearchService>();
            lgfsearch.Clear();
            this.sendConnectedEvent(ConnectionEnums.ConnectionStatus.NotConnected);
        }
    }
}
