/*
 * Registers the client-common services with a Unity container in two phases, and hands the
 * image-related registrations to the ContainerConfiguratorImage given to the constructor.
 * ConfigureTypes maps each interface to its implementation with a lifetime manager and then runs
 * the image configurator's type phase. After that it resolves the dispose registration service and
 * lists the services it should handle. ConfigureInstances adds one more service, lists it for
 * disposal, runs the image configurator's instance phase and finally calls Helper.Replace. Both
 * phases use _ImageConfig, so the object must be built through the constructor.
 */
using Unity;
using RENTELIO.Selderex.Infrastructure;
using RENTELIO.Selderex.Client.Common.Contracts;

using RENTELIO.Selderex.Client.Common.Impl;
using RENTELIO.Selderex.Client.Common.Impl.ServerConnection;
using RENTELIO.Selderex.Client.Common.Impl.LocalGameFile;
using RENTELIO.Selderex.Client.Common.Contracts.LocalGameFile;
using RENTELIO.Selderex.Client.Common.Impl.InfoClient;
using RENTELIO.Selderex.Client.Common.Impl.Login;
using RENTELIO.Selderex.Client.Common.Impl.CloseGame;
using RENTELIO.Selderex.Client.Common.Impl.Chat;
using RENTELIO.Selderex.Client.Common.Contracts.Support;
using RENTELIO.Selderex.Client.Common.Impl.Support;
using RENTELIO.Selderex.Client.Common.Contracts.GameInformation;
using RENTELIO.Selderex.Client.Common.Impl.Broadcast;
using RENTELIO.Selderex.Client.Common.Impl.GameInformation;
using RENTELIO.Selderex.Client.Infrastructure;
using RENTELIO.Selderex.Client.Infrastructure.Contracts.Teardown;
using DevExpress.Utils;
using System.Data;
using RENTELIO.Selderex.Client.Infrastructure.Contracts.Logging;
using RENTELIO.Selderex.Client.Common.Contracts.Logging;
using RENTELIO.Selderex.Client.Common.Impl.Logging;
using Unity.Lifetime;
using RENTELIO.Selderex.Client.Common.Impl.DuringGame;
using RENTELIO.Reports.Utility;

namespace RENTELIO.Selderex.Client.Common
{
    class ContainerConfigurator : IContainerConfigurator
    {
        public void ConfigureTypes( IUnityContainer container )
        {
            // Registers DataSet with DevExpress's deserialization settings so DevExpress
            // components accept it as a deserializable type; it runs first, before any
            // registration that could lead to such deserialization.
            DeserializationSettings.RegisterTrustedClass( typeof( DataSet ) );

            // ContainerControlledLifetimeManager keeps a single instance per container, created on
            // the first Resolve and returned to every later caller.
            container.RegisterType<IChangeGameService, ChangeGameService>( new ContainerControlledLifetimeManager() );
            // Support, chat, broadcast, game-time and players-on-ice services use
            // ControlledLifetimeManager rather than ContainerControlledLifetimeManager; keep the
            // manager as written when changing a registration, since it decides how many instances
            // callers share.
            container.RegisterType<ISupportService, SupportService>( new ControlledLifetimeManager() );
            container.RegisterType<IChatService, ChatService>( new ControlledLifetimeManager() );                                                
            container.RegisterType<ILoginService, LoginService>( new ContainerControlledLifetimeManager() );
            container.RegisterType<ICachedUserStore, CachedUserStore>( new ContainerControlledLifetimeManager() );
            container.RegisterType<IServerConnectionFactory, ServerConnectionFactory>( new ContainerControlledLifetimeManager() );
            container.RegisterType<ILocalGameFileHandler, LocalGameFileHandler>( new ContainerControlledLifetimeManager() );
            container.RegisterType<ILocalGameFileService, LocalGameFileService>( new ContainerControlledLifetimeManager() );
            container.RegisterType<ILocalGameFilesSearchService, LocalGameFilesSearchService>( new ContainerControlledLifetimeManager() );
            container.RegisterType<IClientInfoService, ClientInfoService>( new ContainerControlledLifetimeManager() );
            container.RegisterType<IInfoClient, InfoClient>( new ContainerControlledLifetimeManager() );
            container.RegisterType<IServerBroadcastService, ServerBroadcastService>( new ControlledLifetimeManager() );
            container.RegisterType<ILogService, LogService>( new ContainerControlledLifetimeManager() );
            container.RegisterType<ILocalLoggingService, LocalLoggingService>( new ContainerControlledLifetimeManager() );
            container.RegisterType<IGameTimeService, GameTimeService>( new ControlledLifetimeManager() );
            container.RegisterType<IHomePlayersOnIceService, HomePlayersOnIceService>( new ControlledLifetimeManager() );
            container.RegisterType<IGuestPlayersOnIceService, GuestPlayersOnIceService>( new ControlledLifetimeManager() );
            
            // Image services are registered after this configurator's own types, within the same
            // type phase.
            _ImageConfig.ConfigureTypes( container );

            // Unity's Resolve throws if IDisposeableRegistrationService is not registered in this
            // container by the time ConfigureTypes runs.
            var dispose = container.Resolve<IDisposeableRegistrationService>();
            // Entries are made by interface type only, so no service instance is created here.
            dispose.RegisterDisposable<IChatService>();
            dispose.RegisterDisposable<IGameTimeService>();
            dispose.RegisterDisposable<IGameInformationService>();


        }

        public void ConfigureInstances( IUnityContainer container )
        {
            // This service is registered in the instance phase, after every ConfigureTypes call,
            // not alongside the others.
            container.RegisterType<ISendGameTimeService, SendGameTimeService>( new ControlledLifetimeManager() );

            var dispose = container.Resolve<IDisposeableRegistrationService>();
            dispose.RegisterDisposable<ISendGameTimeService>();

            _ImageConfig.ConfigureInstances( container );

            // Any exception from Helper.Replace is swallowed, so a failure there never stops
            // configuration.
            try
            {
                Helper.Replace();
            }
            catch { }
            
        }

        /// <summary>
        /// The image configurator is injected here and reused by both phases.
        /// </summary>
        public ContainerConfigurator( ContainerConfiguratorImage icc )
        {
            _ImageConfig = icc;
        }

        private ContainerConfiguratorImage _ImageConfig;
    }
}
