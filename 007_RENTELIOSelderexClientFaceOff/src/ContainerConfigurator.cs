/*
 * Wires the FaceOff client's services into a Unity container in two passes. ConfigureTypes maps
 * each service interface to its implementation with a lifetime manager and enlists the external
 * clock update service for disposal. ConfigureInstances registers one proxy configuration object
 * under two interfaces. The container is the shared state: later resolves of these interfaces get
 * whatever these registrations decide, and the disposal step relies on a registration service that
 * must already be in the same container.
 */
using RENTELIO.Selderex.Client.Common.Contracts;
using RENTELIO.Selderex.Client.FaceOff.Contracts.DuringGame;
using RENTELIO.Selderex.Client.FaceOff.Contracts.LocalGameFile;
using RENTELIO.Selderex.Client.FaceOff.Impl.Configuration;
using RENTELIO.Selderex.Client.FaceOff.Impl.DuringGame;
using RENTELIO.Selderex.Client.FaceOff.Impl.GameInformation;
using RENTELIO.Selderex.Client.FaceOff.Impl.Intermission;
using RENTELIO.Selderex.Client.FaceOff.Impl.LocalGameFile;
using RENTELIO.Selderex.Client.FaceOff.Impl.ReportManager;
using RENTELIO.Selderex.Client.FaceOff.Impl.ServerConnection;
using RENTELIO.Selderex.Client.FaceOff.Impl.SettingsManager;
using RENTELIO.Selderex.Client.FaceOff.Impl.SelectGame;
using RENTELIO.Selderex.Client.Infrastructure;
using RENTELIO.Selderex.Client.Infrastructure.Contracts.Configuration;
using RENTELIO.Selderex.Client.Infrastructure.Contracts.Teardown;
using RENTELIO.Selderex.Infrastructure;
using RENTELIO.Selderex.Types.Infrastructure;
using RENTELIO.Selderex.Proxy;
using Unity;
using Unity.Lifetime;
using RENTELIO.Selderex.Client.Common.Contracts.GameInformation;

namespace RENTELIO.Selderex.Client.FaceOff
{
    internal class ContainerConfigurator : IContainerConfigurator
    {
        public void ConfigureTypes(IUnityContainer container)
        {
            // ContainerControlledLifetimeManager makes Unity build one instance on the first
            // resolve and return that same object for every later resolve from this container.
            container.RegisterType<IClientConfiguration, ClientConfiguration>(new ContainerControlledLifetimeManager());
            container.RegisterType<IServerConnection, ServerConnectionFaceOff>(new ContainerControlledLifetimeManager());
            container.RegisterType<ISelectGameService, SelectGameService>(new ControlledLifetimeManager());
            container.RegisterType<ISettingsService, SettingsService>(new ControlledLifetimeManager());
            container.RegisterType<IReportsService, ReportService>(new ControlledLifetimeManager());

            container.RegisterType<ILocalGameFileWriter, LocalGameFileWriter>(new ControlledLifetimeManager());

            container.RegisterType<IGameInformationService, GameInformationService>(new ControlledLifetimeManager());
            container.RegisterType<IFaceOffService, FaceOffService>(new ControlledLifetimeManager());
            container.RegisterType<ITeamService, TeamService>(new ControlledLifetimeManager());
            container.RegisterType<IHomePlayerSelectorService, HomePlayerSelecterService>(new ControlledLifetimeManager());
            container.RegisterType<IGuestPlayerSelectorService, GuestPlayerSelectorService>(new ControlledLifetimeManager());

            container.RegisterType<IIntermissionService, IntermissionService>(new ControlledLifetimeManager());
            container.RegisterType<IPossessionService, PossessionService>(new ControlledLifetimeManager());

            container.RegisterType<ISendExternalClockUpdateService, SendExternalClockUpdateService>(new ControlledLifetimeManager());
            // Resolve throws if IDisposeableRegistrationService is not registered before
            // ConfigureTypes runs, so that registration has to come first; the clock update
            // service is enlisted by its interface type, matching the registration just above.
            container.Resolve<IDisposeableRegistrationService>()
                .RegisterDisposable<ISendExternalClockUpdateService>();
        }

        public void ConfigureInstances(IUnityContainer container)
        {
            // Resolving the concrete ProxyConfiguration builds one object, and both
            // RegisterInstance calls store that same reference, so IProxyConfiguration and
            // IServerAddressProvider resolve to one shared instance and a change made through one
            // is visible through the other.
            var pc = container.Resolve<ProxyConfiguration>();
            container.RegisterInstance<IProxyConfiguration>(pc);
            container.RegisterInstance<IServerAddressProvider>(pc);
        }
    }
}
