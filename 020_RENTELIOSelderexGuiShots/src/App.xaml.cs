/*
 * Starts the WPF client on Prism with a Unity container. OnStartup reads test mode from a held
 * Shift key and the server address from the first command-line argument, stores both, and hooks
 * the app-domain crash handler. It then lets Prism's base startup run RegisterTypes,
 * ConfigureModuleCatalog, CreateShell and OnInitialized. RegisterTypes passes the stored values to
 * the container through a startup-arguments provider, so they must be set before base.OnStartup
 * runs. OnInitialized registers the shell regions, subscribes to the shutdown and game-close
 * events and navigates the main region to the login view.
 */
using Prism.Ioc;
using Prism.Modularity;
using Prism.Regions;
using Prism.Unity;
using System;
using System.Windows;
using System.Windows.Input;
using RENTELIO.Selderex.Client.Common.Events;
using RENTELIO.Selderex.Client.Infrastructure;
using RENTELIO.Selderex.Client.Infrastructure.Contracts.Configuration;
using RENTELIO.Selderex.Client.Infrastructure.Contracts.Logging;
using RENTELIO.Selderex.Client.Infrastructure.Contracts.Teardown;
using RENTELIO.Selderex.Gui.Infrastructure;
using RENTELIO.Selderex.Gui.Infrastructure.Contracts;
using RENTELIO.Selderex.Gui.Infrastructure.Events;
using RENTELIO.Selderex.Gui.Infrastructure.Impl;
using RENTELIO.Selderex.Gui.Shots.Constants;
using Unity;

namespace RENTELIO.Selderex.Gui.Shots
{
    public partial class App : Prism.Unity.PrismApplication
    {
        #region public props

        /// <summary>
        /// Set in OnStartup before Prism bootstrapping; RegisterTypes copies this and TestMode into
        /// the startup-arguments provider.
        /// </summary>
        public string ServerAddress { get; set; }
        public bool TestMode { get; set; }

        #endregion public props

        protected override void OnStartup(StartupEventArgs e)
        {
            // set TestMode if shift key is pressed while launching app
            bool testMode = Keyboard.IsKeyDown(Key.LeftShift) || Keyboard.IsKeyDown(Key.RightShift);

            //read the server address from the startup arguments and set the data accordingly
            string serverAddress = null;
            // With no arguments the address stays null and is passed on as null.
            if (e.Args.Length != 0)
                serverAddress = e.Args[0];

            RunInReleaseMode(testMode, serverAddress);

            // Runs Prism initialization, which reads TestMode and ServerAddress in RegisterTypes,
            // so the assignments made just above must come first.
            base.OnStartup(e);

            // Set once the shell exists; closing windows no longer ends the process, so it has to
            // end through an explicit Shutdown call, as in ShutdownApplication, or through
            // Environment.Exit.
            ShutdownMode = ShutdownMode.OnExplicitShutdown;
        }

        private void RunInDebugMode(bool testMode = false, string serverAddress = null)
        {
            TestMode = testMode;
            ServerAddress = serverAddress;
        }

        private void RunInReleaseMode(bool testMode = false, string serverAddress = null)
        {
            // Routes exceptions that no handler caught to HandleException, which logs them, shows
            // a message and exits the process.
            AppDomain.CurrentDomain.UnhandledException += AppDomainUnhandledException;
            TestMode = testMode;
            ServerAddress = serverAddress;
        }

        /// <summary>
        /// UnhandledException to deal with exceptions that fall thru to the app domain
        /// Log exceptions and close down
        /// </summary>
        private static void AppDomainUnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            // ExceptionObject need not be an Exception; in that case the cast yields null and
            // HandleException returns without logging or exiting.
            HandleException(e.ExceptionObject as Exception);
        }

        /// <summary>
        /// Handle different types of exceptions
        /// </summary>
        /// <param name="ex"></param>
        private static void HandleException(Exception ex)
        {
            if (ex == null)
                return;

            // Goes through the global Resolver configured in RegisterTypes, because this static
            // method has no access to the instance Container property.
            var container = Resolver.Get();
            var _logService = container.Resolve<ILogService>();
            _logService.LogException(ex);

            // A FileFormatException gets a screen color-depth message and any other exception
            // shows its own message; either way the process then exits with code 1.
            if (ex is System.IO.FileFormatException)
            {
                MessageBox.Show("RENTELIO SELDEREX requires at least TrueColor (32 bit) color to run. Please update your screen settings.");
            }
            else
            {
                MessageBox.Show("System Fatal Error. " + ex.Message);
            }

            Environment.Exit(1);
        }

        /// <summary>
        /// Initialize shell and start navigoation to start region
        /// </summary>
        protected override void OnInitialized()
        {
            base.OnInitialized();

            var _eventAggregator = Container.Resolve<Prism.Events.IEventAggregator>();
            var _forceShutdownEvent = _eventAggregator.GetEvent<ForceShutdownEvent>();
            // keepSubscriberReferenceAlive is true so Prism holds this lambda strongly and does
            // not let it be collected; the handler runs on the UI thread because it calls
            // Shutdown.
            _forceShutdownEvent.Subscribe(x => ShutdownApplication(), Prism.Events.ThreadOption.UIThread, true);
            var closeGameEvent = _eventAggregator.GetEvent<CloseGameEvent>();
            closeGameEvent.Subscribe(PerformReConfigure);
            performStartupAction();
        }

        private void PerformReConfigure(CloseGameEvent obj)
        {
            var rm = Container.Resolve<IRegionManager>();
            var regServ = Container.Resolve<IRegionRegistrationService>();
            // Region deletion runs in the navigation callback, so the regions registered at
            // startup are deleted only after the shell has switched to ViewAfterLogin.
            rm.RequestNavigate("ShellMainRegion", "ViewAfterLogin", result => regServ.DeleteRegions());
        }

        private void ShutdownApplication()
        {
            Current.ShutdownMode = ShutdownMode.OnExplicitShutdown;
            // A forced shutdown ends the application with exit code 1.
            Current.Shutdown(1);
        }

        private void performStartupAction()
        {
            var regServ = Container.Resolve<IRegionRegistrationService>();

            //register all required region here for recreation at game restart lateron
            regServ.RegisterRegion(MainRegionNames.ClientInfo, true);
            regServ.RegisterRegion(MainRegionNames.GameInfo, true);
            regServ.RegisterRegion(MainRegionNames.MainContent, true);
            regServ.RegisterRegion(MainRegionNames.Menu, true);
            regServ.RegisterRegion(MainRegionNames.OKCancel, true);
            regServ.RegisterRegion(MainRegionNames.RegisteredShots, true);
            regServ.RegisterRegion(MainRegionNames.TeamInfo, true);
            regServ.RegisterRegion("ControlsRegion", true);
            regServ.RegisterRegion("EditShotSelectPlayerRegion", true);
            regServ.RegisterRegion("GoalRegion", true);
            regServ.RegisterRegion("RegisterShotPopupRegion", true);
            regServ.RegisterRegion("RegisterShotPopupContentRegion", true);
            regServ.RegisterRegion("SelectShotPlayerRegion", true);

            var rm = Container.Resolve<IRegionManager>();

            // Navigation to the login view starts only after all of the region names above are
            // registered with the service.
            rm.RequestNavigate("ShellMainRegion", "LoginView");
        }

        /// <summary>
        /// Creates the main shell view (Shell.xaml)
        /// </summary>
        /// <returns>A Window instance.</returns>
        protected override Window CreateShell()
        {
            return Container.Resolve<global::RENTELIO.Selderex.Gui.Common.Shell.Shell>();
        }

        /// <summary>
        /// Registers the project types and resolves overrides.
        /// </summary>
        /// <param name="containerRegistry"></param>
        protected override void RegisterTypes(IContainerRegistry containerRegistry)
        {
            var container = containerRegistry.GetContainer();

            //setup some things that must be done before everything else
            container.RegisterType<IGuiSetup, GuiSetup>(new Unity.Lifetime.ContainerControlledLifetimeManager());
            // Resolved as a concrete class, filled with the values OnStartup stored, then
            // registered as the IStartupArgumentsProvider instance.
            var startupArgsProvider = Container.Resolve<StartupArgumentsProvider>();
            startupArgsProvider.IsTestMode = TestMode;
            startupArgsProvider.ArgsServerAddress = ServerAddress;
            container.RegisterInstance<IStartupArgumentsProvider>(startupArgsProvider);

            //setup Unity container for auto resolving dependencies
            global::RENTELIO.Selderex.Client.Infrastructure.Resolver.SetAndConfigure(container, "RENTELIOSelderex.unity");
        }

        protected override void ConfigureModuleCatalog(IModuleCatalog moduleCatalog)
        {
            base.ConfigureModuleCatalog(moduleCatalog);

            // Modules are added in this order: shared GUI infrastructure, common GUI, then this
            // application's Module.
            moduleCatalog.AddModule(typeof(GuiInfrastructureModule));
            moduleCatalog.AddModule(typeof(global::RENTELIO.Selderex.Gui.Common.CommonModule));
            moduleCatalog.AddModule(typeof(Module));
        }
    }
}
