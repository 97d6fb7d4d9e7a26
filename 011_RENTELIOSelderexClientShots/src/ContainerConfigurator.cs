/*
 * Registers the shots client's services in a Unity container, then registers one proxy
 * configuration object under two interfaces. ConfigureTypes maps each service interface to its
 * implementation class with a lifetime manager. The client configuration, server connection and
 * game selection use Unity's ContainerControlledLifetimeManager, so the container builds each once
 * and hands out that single instance. ConfigureInstances resolves a ProxyConfiguration and stores
 * it as an existing instance.
 */
using RENTELIO.Selderex.Client.Common.Contracts;
using RENTELIO.Selderex.Client.Infrastructure;
using RENTELIO.Selderex.Client.Infrastructure.Contracts.Configuration;
using RENTELIO.Selderex.Client.Shots.Contracts;
using RENTELIO.Selderex.Client.Shots.Impl.Configuration;
using RENTELIO.Selderex.Client.Shots.Impl.DuringGame;
using RENTELIO.Selderex.Client.Shots.Impl.Intermission;
using RENTELIO.Selderex.Client.Shots.Impl.GameInformation;
using Unity;
using Unity.Lifetime;
using RENTELIO.Selderex.Infrastructure;
using RENTELIO.Selderex.Proxy;
using RENTELIO.Selderex.Client.Shots.Impl.LocalGameFile;
using RENTELIO.Selderex.Client.Shots.Impl.SelectGame;
using RENTELIO.Selderex.Client.Shots.Impl.ReportManager;
using RENTELIO.Selderex.Client.Shots.Impl.ServerConnection;
using RENTELIO.Selderex.Client.Shots.Impl.SettingsManager;
using RENTELIO.Selderex.Types.Infrastructure;

namespace RENTELIO.Selderex.Client.Shots
{
    class ContainerConfigurator : IContainerConfigurator
    {
        public void ConfigureTypes(Unity.IUnityContainer container)
        {
            container.RegisterType<IClientConfiguration, ClientConfiguration>(new ContainerControlledLifetimeManager());
            container.RegisterType<ISettingsService, SettingsService>(new ControlledLifetimeManager());
            container.RegisterType<IServerConnection, ServerConnectionShots>(new ContainerControlledLifetimeManager());

            container.RegisterType<ILocalGameFileWriter, LocalGameFileWriter>(new ControlledLifetimeManager());
            container.RegisterType<ISelectGameService, SelectGameService>(new ContainerControlledLifetimeManager());
            container.RegisterType<IGameInformationService, GameInformationService>(new ControlledLifetimeManager());
            container.RegisterType<IIntermissionService, IntermissionService>(new ControlledLifetimeManager());
            container.RegisterType<IReportsService, ReportsService>(new ControlledLifetimeManager());

            container.RegisterType<IHomePlayerSelectorService, HomePlayerSelectorService>(new ControlledLifetimeManager());
            container.RegisterType<IGuestPlayerSelectorService, GuestPlayerSelectorService>(new ControlledLifetimeManager());
            container.RegisterType<ISelectTeamService, SelectTeamService>(new ControlledLifetimeManager());
            container.RegisterType<IShotService, ShotService>(new ControlledLifetimeManager());
        }

        public void ConfigureInstances(Unity.IUnityContainer container)
        {
            // Unity can build the concrete ProxyConfiguration even when it has no registration.
            // The result is then registered as an instance, so later requests for either interface
            // below get this same object rather than a new one.
            var pc = container.Resolve<ProxyConfiguration>();
            container.RegisterInstance<IProxyConfiguration>(pc);
            // Because the same object is also registered as IServerAddressProvider, both
            // interfaces share one state.
            container.RegisterInstance<IServerAddressProvider>(pc);
        }
    }
}
