using Prism.Events;
using RENTELIO.Selderex.Client.AdminTool.Contracts.Chat;
using RENTELIO.Selderex.Client.AdminTool.Contracts.GameFile;
using RENTELIO.Selderex.Client.AdminTool.Contracts.InfoClient;
using RENTELIO.Selderex.Client.AdminTool.Contracts.Output;
using RENTELIO.Selderex.Client.AdminTool.Contracts.ReportManager;
using RENTELIO.Selderex.Client.AdminTool.Contracts.Search;
using RENTELIO.Selderex.Client.AdminTool.Contracts.ServerConnection;
using RENTELIO.Selderex.Client.AdminTool.Contracts.StatEntityData;
using RENTELIO.Selderex.Client.AdminTool.Contracts.Summary;
using RENTELIO.Selderex.Client.AdminTool.Contracts.Update;
using RENTELIO.Selderex.Client.AdminTool.Impl.Chat;
using RENTELIO.Selderex.Client.AdminTool.Impl.Configuration;
using RENTELIO.Selderex.Client.AdminTool.Impl.GameFiles;
using RENTELIO.Selderex.Client.AdminTool.Impl.InfoClient;
using RENTELIO.Selderex.Client.AdminTool.Impl.Output;
using RENTELIO.Selderex.Client.AdminTool.Impl.ReportManager;
using RENTELIO.Selderex.Client.AdminTool.Impl.Search;
using RENTELIO.Selderex.Client.AdminTool.Impl.ServerConnection;
using RENTELIO.Selderex.Client.AdminTool.Impl.SettingsManager;
using RENTELIO.Selderex.Client.AdminTool.Impl.StatEntityData;
using RENTELIO.Selderex.Client.AdminTool.Impl.Summary;
using RENTELIO.Selderex.Client.AdminTool.Impl.Update;
using RENTELIO.Selderex.Client.Common.Contracts;
using RENTELIO.Selderex.Client.Common.Events;
using RENTELIO.Selderex.Client.Infrastructure;
using RENTELIO.Selderex.Client.Infrastructure.Contracts.Configuration;
using RENTELIO.Selderex.Infrastructure;
using RENTELIO.Selderex.Proxy;
using RENTELIO.Selderex.Types.Infrastructure;
using Unity;
using Unity.Lifetime;

namespace RENTELIO.Selderex.Client.AdminTool
{
    /// <summary>
    /// Registers the admin tool's services in the Unity container and supplies the proxy
    /// configuration and server functions instances.
    /// </summary>
    internal class ContainerConfigurator : IContainerConfigurator
    {
        public void ConfigureTypes(IUnityContainer container)
        {
            // One instance per container: configuration, the connection the login builds, and the
            // output service with its XML cache.
            container.RegisterType<IClientConfiguration, ClientConfiguration>(new ContainerControlledLifetimeManager());
            container.RegisterType<IServerConnection, ServerConnectionAdminTool>(new ContainerControlledLifetimeManager());
            container.RegisterType<IOutputService, OutputService>(new ContainerControlledLifetimeManager());

            container.RegisterType<ISettingsService, SettingsService>(new ControlledLifetimeManager());
            container.RegisterType<ISearchDataProvider, SearchDataProvider>(new ControlledLifetimeManager());
            container.RegisterType<IStatEntityDataService, StatEntityDataService>(new ControlledLifetimeManager());
            container.RegisterType<ISummaryService, SummaryService>(new ControlledLifetimeManager());
            container.RegisterType<IGameFileUpdateService, GameFileUpdateService>(new ControlledLifetimeManager());
            container.RegisterType<IGroupUpdateService, GroupUpdateService>(new ControlledLifetimeManager());
            container.RegisterType<IXSLService, XSLService>(new ControlledLifetimeManager());

            // A new instance on every resolve: the game file service keeps the contexts and
            // messages of one run, and the chat screen builds the rest once per watched game,
            // handing in the game's info client.
            container.RegisterType<IGameFileService, GameFileService>();
            container.RegisterType<IReportPublisherService, ReportPublisherService>();
            container.RegisterType<IAdminToolInfoClient, AdminToolInfoClient>();
            container.RegisterType<IAdminToolChatService, AdminToolChatService>();
            container.RegisterType<IPublishedReportsService, PublishedReportsService>();
            container.RegisterType<IDisplayListService, DisplayListService>();
            container.RegisterType<IAdminToolReportService, ReportService>();
        }

        public void ConfigureInstances(IUnityContainer container)
        {
            // One resolved ProxyConfiguration serves both interfaces, so address lookups and proxy
            // settings always read the same object.
            var pc = container.Resolve<ProxyConfiguration>();
            container.RegisterInstance<IProxyConfiguration>(pc);
            container.RegisterInstance<IServerAddressProvider>(pc);

            // One server functions instance under both interfaces. It gets the connection of each
            // log-in (none for a local one), as the game clients' SelectGameService hands theirs
            // the connection of the opened game.
            var sf = container.Resolve<ServerFunctions>();
            container.RegisterInstance<IAdminToolServerFunctions>(sf);
            container.RegisterInstance<IServerFunctions>(sf);
            container.Resolve<IEventAggregator>().GetEvent<UserLoggedInEvent>().Subscribe(
                x => sf.SetServerConnection(container.Resolve<ILoginContext>().ServerConnection as IServerConnectionAdminTool),
                ThreadOption.PublisherThread, true);
        }
    }
}
