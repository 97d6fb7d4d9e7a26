/*
 * Registers the game client's services in a Unity container and then registers the proxy
 * configuration object under two interfaces. ConfigureTypes maps each service interface to its
 * implementation; ClientConfiguration, ServerConnectionGame and SelectGameService use Unity's
 * ContainerControlledLifetimeManager (one instance per container), while the rest use
 * ControlledLifetimeManager. IntermissionService is registered twice, for IGameStatusService and
 * for IIntermissionService, and each registration gets its own lifetime manager object.
 * ConfigureTypes resolves IDisposeableRegistrationService, so that service must already be
 * registered when it runs. ConfigureInstances resolves ProxyConfiguration from the container.
 */
using Unity;
using Unity.Injection;
using Unity.Lifetime;
using RENTELIO.Selderex.Infrastructure;
using RENTELIO.Selderex.Client.Game.Contracts;
using RENTELIO.Selderex.Client.Game.Contracts.BeforeGame;
using RENTELIO.Selderex.Client.Game.Impl;
using RENTELIO.Selderex.Client.Game.Impl.BeforeGame;
using RENTELIO.Selderex.Client.Game.Impl.Configuration;
using RENTELIO.Selderex.Client.Game.Impl.DuringGame;
using RENTELIO.Selderex.Client.Game.Impl.Intermission;
using RENTELIO.Selderex.Client.Game.Impl.LocalGameFile;
using RENTELIO.Selderex.Client.Game.Impl.SelectGame;
using RENTELIO.Selderex.Client.Game.Impl.ServerConnection;
using RENTELIO.Selderex.Client.Infrastructure;
using RENTELIO.Selderex.Client.Infrastructure.Contracts.Configuration;
using RENTELIO.Selderex.Client.Infrastructure.Contracts.Teardown;
using RENTELIO.Selderex.Client.Game.Impl.CommonGame;
using RENTELIO.Selderex.Client.Game.Impl.ReportManager;
using RENTELIO.Selderex.Client.Game.Impl.SettingsManager;
using RENTELIO.Selderex.Client.Common.Contracts;
using RENTELIO.Selderex.Proxy;
using RENTELIO.Selderex.Types.Infrastructure;
using RENTELIO.Selderex.Client.Common.Contracts.GameInformation;

namespace RENTELIO.Selderex.Client.Game
{
  internal class ContainerConfigurator : IContainerConfigurator
  {
    public void ConfigureTypes(IUnityContainer container)
    {
      // An empty InjectionMember array adds no constructor, property or method injection, so it
      // behaves the same as the shorter overloads used further down.
      container.RegisterType<IClientConfiguration, ClientConfiguration>(new ContainerControlledLifetimeManager(), new InjectionMember[0]);
      
      container.RegisterType<IServerConnection, ServerConnectionGame>(new ContainerControlledLifetimeManager(), new InjectionMember[0]);
      container.RegisterType<IReportsService, ReportsService>(new ControlledLifetimeManager(), new InjectionMember[0]);
      container.RegisterType<ILocalGameFileWriter, LocalGameFileWriter>(new ControlledLifetimeManager(), new InjectionMember[0]);
      container.RegisterType<ISettingsService, SettingsService>(new ControlledLifetimeManager(), new InjectionMember[0]);

      container.RegisterType<ISelectGameService, SelectGameService>(new ContainerControlledLifetimeManager());
      container.RegisterType<IGameInformationService, GameInformationService>(new ControlledLifetimeManager());
      container.RegisterType<IGameBreakService, GameBreakService>(new ControlledLifetimeManager());

      container.RegisterType<ICachedGameOfficialsStore, CachedGameOfficialsStore>(new ControlledLifetimeManager());
      container.RegisterType<IHomeTeamService, HomeTeamService>(new ControlledLifetimeManager());
      container.RegisterType<IHomeTeamOfficialService, HomeTeamOfficialService>(new ControlledLifetimeManager());
      container.RegisterType<IGuestTeamService, GuestTeamService>(new ControlledLifetimeManager());
      container.RegisterType<IGuestTeamOfficialService, GuestTeamOfficialService>(new ControlledLifetimeManager());
      container.RegisterType<IGameOfficialService, GameOfficialService>(new ControlledLifetimeManager());
      container.RegisterType<IHomePlayerSelectorService, HomePlayerSelectorService>(new ControlledLifetimeManager());
      container.RegisterType<IGuestPlayerSelectorService, GuestPlayerSelectorService>(new ControlledLifetimeManager());
      container.RegisterType<IPenaltyService, PenaltyService>(new ControlledLifetimeManager());
      container.RegisterType<IGameEventService, GameEventService>(new ControlledLifetimeManager());
      // The same implementation class also serves IIntermissionService below, under a separate
      // registration.
      container.RegisterType<IGameStatusService, IntermissionService>(new ControlledLifetimeManager());

      container.RegisterType<IIntermissionService, IntermissionService>(new ControlledLifetimeManager());
      container.RegisterType<IIntermissionStatisticsService, IntermissionStatisticsService>(new ControlledLifetimeManager());
      container.RegisterType<ISendExternalClockUpdateService, SendExternalClockUpdateService>(new ControlledLifetimeManager());

      // Resolve on an interface with no registration throws in Unity, so this call depends on the
      // registration service having been set up before this method runs.
      IDisposeableRegistrationService registrationService = container.Resolve<IDisposeableRegistrationService>();
      // Only the interface types are passed here, and nothing is resolved at this point.
      registrationService.RegisterDisposable<ISendExternalClockUpdateService>();
      registrationService.RegisterDisposable<ISettingsService>();
    }

    public void ConfigureInstances(IUnityContainer container)
    {
      // Unity can build a concrete class without a registration, so this works even if
      // ProxyConfiguration was never registered explicitly.
      var pc = container.Resolve<ProxyConfiguration>();
      // Both interfaces get the same object, so IProxyConfiguration and IServerAddressProvider
      // share one instance.
      container.RegisterInstance<IProxyConfiguration>(pc);
      container.RegisterInstance<IServerAddressProvider>(pc);
    }

  }
}
