/*
 * Registers the admin tool's views and its dialog service when the Prism module system loads this
 * module. Two registrations go straight to the Unity container passed to the constructor: a named
 * mapping to the admin main view and a single shared dialog service. Every view is also registered
 * through Prism's container registry. Initialize and OnInitialized are empty, so all setup happens
 * in RegisterTypes.
 */
using Prism.Ioc;
using Prism.Modularity;
using RENTELIO.Selderex.Gui.AdminTool.Chat.Views;
using RENTELIO.Selderex.Gui.AdminTool.GameFile.Views;
using RENTELIO.Selderex.Gui.AdminTool.Main.Views;
using RENTELIO.Selderex.Gui.AdminTool.Other.Views;
using RENTELIO.Selderex.Gui.AdminTool.PDFReports.ViewModels;
using RENTELIO.Selderex.Gui.AdminTool.PDFReports.Views;
using RENTELIO.Selderex.Gui.AdminTool.Settings.Views;
using RENTELIO.Selderex.Gui.AdminTool.SystemData.Views;
using RENTELIO.Selderex.Gui.AdminTool.Update.Views;
using RENTELIO.Selderex.Gui.AdminTool.Utility;
using RENTELIO.Selderex.Gui.Infrastructure.Extensions;
using Unity;
using Unity.Lifetime;

namespace RENTELIO.Selderex.Gui.AdminTool
{
    public class AdminToolModule : IModule
    {
        private readonly IUnityContainer _Container;
        public AdminToolModule(IUnityContainer c)
        {
            _Container = c;
        }
        public void Initialize()
        {
        }
        public void OnInitialized(IContainerProvider containerProvider)
        {
        }
        public void RegisterTypes(IContainerRegistry containerRegistry)
        {
            // Named registration: resolving object under the name "ViewAfterLogin" yields the
            // admin MainView, so consumers find it by this name rather than by its type.
            _Container.RegisterType<object, RENTELIO.Selderex.Gui.AdminTool.Main.Views.MainView>("ViewAfterLogin");
            // ContainerControlledLifetimeManager makes the container create one dialog service and
            // return that same instance on every resolution.
            _Container.RegisterType<IAdminToolDialogService, AdminToolDialogService>(new ContainerControlledLifetimeManager());

            // The full namespace is needed because the Main, Chat and Update namespaces each
            // define a MainView, and the using directives make all three visible here.
            containerRegistry.RegisterView<RENTELIO.Selderex.Gui.AdminTool.Main.Views.MainView>();
            containerRegistry.RegisterView<MenuView>();
            containerRegistry.RegisterView<SearchView>();
            containerRegistry.RegisterView<GameListView>();
            containerRegistry.RegisterView<SettingsView>();
            containerRegistry.RegisterView<RENTELIO.Selderex.Gui.AdminTool.Chat.Views.MainView>();
            containerRegistry.RegisterView<EventListView>();
            containerRegistry.RegisterView<RENTELIO.Selderex.Gui.AdminTool.Update.Views.MainView>();
            containerRegistry.RegisterView<EntitySearchView>();
            containerRegistry.RegisterView<ReportsView>();
            containerRegistry.RegisterView<GamefilesView>();
            containerRegistry.RegisterView<OtherReportsView>();
            containerRegistry.RegisterView<UpdateGroupsView>();
            containerRegistry.RegisterView<InvalidateView>();
            containerRegistry.RegisterView<SystemView>();
        }
    }
}
