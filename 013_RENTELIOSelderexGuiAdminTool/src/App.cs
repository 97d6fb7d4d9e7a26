/*
 * Starts the admin tool through Prism with Unity. Startup captures the test-mode key and the
 * server address, RegisterTypes hands them to the container together with the GUI setup, and the
 * catalog loads three modules. After initialisation the program listens for a forced shutdown and
 * shows the login view.
 */
namespace RENTELIO.Selderex.Gui.AdminTool
{
    using System.Windows;
    using System.Windows.Input;
    using Prism.Events;
    using Prism.Ioc;
    using Prism.Modularity;
    using Prism.Regions;
    using Prism.Unity;
    using Unity;
    using Unity.Lifetime;
    using RENTELIO.Selderex.Client.Infrastructure;
    using RENTELIO.Selderex.Client.Infrastructure.Contracts.Configuration;
    using RENTELIO.Selderex.Gui.Common;
    using RENTELIO.Selderex.Gui.Common.Shell;
    using RENTELIO.Selderex.Gui.Infrastructure;
    using RENTELIO.Selderex.Gui.Infrastructure.Constants;
    using RENTELIO.Selderex.Gui.Infrastructure.Contracts;
    using RENTELIO.Selderex.Gui.Infrastructure.Events;
    using RENTELIO.Selderex.Gui.Infrastructure.Impl;

    public partial class App
    {
        private bool _TestMode;
        private string _ServerAddress;

        protected override void OnStartup(StartupEventArgs e)
        {
            // Read before base.OnStartup, which runs RegisterTypes: holding either Shift key at start
            // is the test mode, the first argument the server address.
            _TestMode = Keyboard.IsKeyDown(Key.LeftShift) || Keyboard.IsKeyDown(Key.RightShift);
            // Only the first argument is used; with no arguments the address stays null.
            _ServerAddress = e.Args.Length > 0 ? e.Args[0] : null;
            base.OnStartup(e);
        }

        protected override void RegisterTypes(IContainerRegistry containerRegistry)
        {
            var unityContainer = containerRegistry.GetContainer();
            // A single shared GuiSetup serves the whole lifetime of the container.
            unityContainer.RegisterType<IGuiSetup, GuiSetup>(new ContainerControlledLifetimeManager());
            // This is registered as a ready instance, so every consumer sees the values captured
            // in OnStartup.
            unityContainer.RegisterInstance<IStartupArgumentsProvider>(new StartupArgumentsProvider { IsTestMode = _TestMode, ArgsServerAddress = _ServerAddress });

            // The configurators named in App.config's RENTELIOSelderex.unity section, in name order.
            Resolver.SetAndConfigure(unityContainer, "RENTELIOSelderex.unity");
        }

        protected override void ConfigureModuleCatalog(IModuleCatalog moduleCatalog)
        {
            // AdminToolModule after CommonModule: its "ViewAfterLogin" replaces CommonModule's.
            moduleCatalog.AddModule(typeof(GuiInfrastructureModule));
            moduleCatalog.AddModule(typeof(CommonModule));
            moduleCatalog.AddModule(typeof(AdminToolModule));
        }

        protected override Window CreateShell()
        {
            // The container builds the shell window, so its constructor dependencies are injected.
            return Container.Resolve<Shell>();
        }

        protected override void OnInitialized()
        {
            // The base initialisation runs first. The subscription below passes true to keep a
            // strong reference to its handler, and it runs the handler on the UI thread.
            base.OnInitialized();
            // The shutdown service ends the program through ForceShutdownEvent, as in the other programs.
            Container.Resolve<IEventAggregator>().GetEvent<ForceShutdownEvent>().Subscribe(x =>
            {
                // In explicit mode the program ends only through the Shutdown call, which passes
                // exit code 1.
                ShutdownMode = ShutdownMode.OnExplicitShutdown;
                Shutdown(1);
            }, ThreadOption.UIThread, true);
            // This runs after the subscription is in place, so a ForceShutdownEvent raised from
            // the login view is already handled.
            Container.Resolve<IRegionManager>().RequestNavigate(ShellRegionNames.MainRegion, "LoginView");
        }
    }
}
