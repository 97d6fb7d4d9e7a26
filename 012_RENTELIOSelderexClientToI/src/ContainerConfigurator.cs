/*
 * Registers the ToI client's services with a Unity container so that consumers get implementations
 * by asking for interfaces. ConfigureTypes maps each service interface to its implementation class
 * and a lifetime manager, with no injection members. ConfigureInstances resolves one
 * ProxyConfiguration and registers that same object under two interfaces, so both resolve to one
 * shared configuration. The four services at the top use ContainerControlledLifetimeManager, which
 * keeps a single instance per container. The remaining registrations use ControlledLifetimeManager
 * instead.
 */
using RENTELIO.Selderex.Client.ToI.Contracts.DuringGame;
using RENTELIO.Selderex.Client.ToI.Impl.DuringGame;
using RENTELIO.Selderex.Client.Infrastructure.Contracts.Configuration;
using RENTELIO.Selderex.Client.ToI.Impl.Configuration;
using RENTELIO.Selderex.Client.Common.Contracts;
using RENTELIO.Selderex.Client.ToI.Impl.ServerConnection;
using RENTELIO.Selderex.Client.ToI.Impl.SelectGame;
using RENTELIO.Selderex.Client.ToI.Impl.GameInfo;
using RENTELIO.Selderex.Client.ToI.Impl.Intermission;
using RENTELIO.Selderex.Client.Infrastructure;
using RENTELIO.Selderex.Client.ToI.Impl.LocalGameFile;
using Unity.Lifetime;
using Unity;
using RENTELIO.Selderex.Proxy;
using RENTELIO.Selderex.Types.Infrastructure;
using RENTELIO.Selderex.Client.ToI.Impl.ReportManager;
using Unity.Injection;
using RENTELIO.Selderex.Client.ToI.Impl.SettingsManager;
using RENTELIO.Selderex.Infrastructure;

namespace RENTELIO.Selderex.Client.ToI
{
    class ContainerConfigurator : IContainerConfigurator
    {
        /// <summary>
        /// Only maps interfaces to classes. Nothing is built here; Unity constructs each
        /// implementation on its first resolve and supplies its constructor dependencies.
        /// </summary>
        public void ConfigureTypes(IUnityContainer container)
        {
            // With ContainerControlledLifetimeManager, every component that resolves
            // IClientConfiguration from this container receives the same instance.
            container.RegisterType<IClientConfiguration, ClientConfiguration>(new ContainerControlledLifetimeManager(), new InjectionMember[0]);
            container.RegisterType<IServerConnection, ServerConnectionToI>(new ContainerControlledLifetimeManager(), new InjectionMember[0]);
            container.RegisterType<ISelectGameService, SelectGameService>(new ContainerControlledLifetimeManager(), new InjectionMember[0]);
            // From here on the registrations use ControlledLifetimeManager rather than
            // ContainerControlledLifetimeManager, so these services follow that manager's lifetime
            // rules.
            container.RegisterType<IGameInformationService, GameInformationService>(new ControlledLifetimeManager(), new InjectionMember[0]);
            container.RegisterType<IIntermissionService, IntermissionService>(new ControlledLifetimeManager(), new InjectionMember[0]);
            container.RegisterType<IReportsService, ReportsService>(new ControlledLifetimeManager(), new InjectionMember[0]);
            container.RegisterType<ISettingsService, SettingsService>(new ControlledLifetimeManager(), new InjectionMember[0]);

            //LocalGameFile Management
            container.RegisterType<ILocalGameFileWriter, LocalGameFileWriter>(new ControlledLifetimeManager(), new InjectionMember[0]);
            container.RegisterType<IGameClockWriter, GameClockWriter>(new ControlledLifetimeManager(), new InjectionMember[0]);

            // The implementation is written with its full namespace so that the DuringGame
            // EventService is the one registered, whatever other EventService types the using
            // directives bring into scope.
            container.RegisterType<IEventService, RENTELIO.Selderex.Client.ToI.Impl.DuringGame.EventService>(new ControlledLifetimeManager(), new InjectionMember[0]);

            //DuringGame Management
            container.RegisterType<ITimeOnIceService, TimeOnIceService>(new ControlledLifetimeManager(), new InjectionMember[0]);
            // The ToI.Impl.DuringGame prefix here and on the next lines picks the DuringGame
            // implementation by namespace.
            container.RegisterType<IShiftService, ToI.Impl.DuringGame.ShiftService>(new ControlledLifetimeManager(), new InjectionMember[0]);
            container.RegisterType<ITeamService, ToI.Impl.DuringGame.TeamService>(new ControlledLifetimeManager(), new InjectionMember[0]);
            container.RegisterType<IOutOfGameService, OutOfGameService>(new ControlledLifetimeManager(), new InjectionMember[0]);
            container.RegisterType<IGroupService, ToI.Impl.DuringGame.GroupService>(new ControlledLifetimeManager(), new InjectionMember[0]);
        }

        /// <summary>
        /// Registers objects that already exist, so later resolves of these interfaces return them
        /// as they are instead of creating new ones.
        /// </summary>
        public void ConfigureInstances(IUnityContainer container)
        {
            //Proxy Configuration
            ProxyConfiguration proxyConfig = container.Resolve<ProxyConfiguration>();
            // The one ProxyConfiguration resolved above is registered under both interfaces. Code
            // that reads it as IServerAddressProvider therefore sees the same settings as code
            // that uses IProxyConfiguration.
            container.RegisterInstance<IProxyConfiguration>(proxyConfig);
            container.RegisterInstance<IServerAddressProvider>(proxyConfig);
        }
    }
}
