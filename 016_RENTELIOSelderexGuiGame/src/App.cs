/*
 * Boots the Prism/Unity WPF application. OnStartup reads the Shift keys and the first command-line
 * argument into TestMode and ServerAddress, then hands control to Prism, which calls
 * RegisterTypes, ConfigureModuleCatalog, CreateShell and OnInitialized. RegisterTypes publishes
 * those startup values through an IStartupArgumentsProvider instance and gives the container to
 * Resolver, which HandleException later uses to log fatal errors. OnInitialized subscribes to the
 * shutdown and close-game events, registers the game regions and sends the shell's main region to
 * the login view. A close-game event navigates back to the post-login view and then deletes the
 * regions.
 */
namespace RENTELIO.Selderex.Gui.Game
{
    using System;
    using Unity;
    using Unity.Lifetime;
    using Prism.Ioc;
    using Prism.Unity;
    using Constants;
    using RENTELIO.Selderex.Client.Infrastructure;
    using RENTELIO.Selderex.Client.Infrastructure.Contracts.Teardown;
    using RENTELIO.Selderex.Gui.Common.Shell;    
    using RENTELIO.Selderex.Gui.Infrastructure;
    using RENTELIO.Selderex.Gui.Infrastructure.Events;           
    using Prism.Events;
    using Prism.Regions;
    using RENTELIO.Selderex.Gui.Common;
    using RENTELIO.Selderex.Gui.GameClock;
    using RENTELIO.Selderex.Gui.Infrastructure.Impl;
    using RENTELIO.Selderex.Client.Common.Events;
    using System.Windows;
    using System.Windows.Input;
    using RENTELIO.Selderex.Client.Infrastructure.Contracts.Configuration;
    using System.Windows.Threading;
    using System.IO;
    using System.Diagnostics;
    using RENTELIO.Selderex.Client.Infrastructure.Contracts.Logging;

    public partial class App
    {
        #region Properties

        /// <summary>
        /// Holds the first command-line argument, or null when the process starts with no
        /// arguments; RegisterTypes copies it into the startup arguments provider.
        /// </summary>
        public string ServerAddress { get; set; }

        /// <summary>
        /// True when either Shift key was held down at the moment OnStartup ran; RegisterTypes
        /// copies it into the startup arguments provider.
        /// </summary>
        public bool TestMode { get; set; }

        #endregion

        protected override void OnStartup(StartupEventArgs e)
        {
            // Keyboard state is read once here, so holding Shift while the application launches is
            // the only way TestMode becomes true.
            var runInReleaseMode = Keyboard.IsKeyDown(Key.LeftShift) || Keyboard.IsKeyDown(Key.RightShift);

            string serverAddress = null;

            if (e.Args.Length > 0)
            {
                // Only the first argument is used; any further arguments are ignored.
                serverAddress = e.Args[0];
            }

            // The values must be stored before base.OnStartup, because Prism runs RegisterTypes
            // from inside it and that method reads TestMode and ServerAddress.
            this.RunInReleaseMode(runInReleaseMode, serverAddress);
            base.OnStartup(e);

            // From here the application ends when the shell window closes; ShutdownApplication
            // switches to explicit shutdown before ending the process itself.
            ShutdownMode = ShutdownMode.OnMainWindowClose;
        }

        private void RunInDebugMode(bool testMode = false, string serverAddress = null)
        {
            this.TestMode = testMode;

            this.ServerAddress = serverAddress;
        }

        private void RunInReleaseMode(bool testMode = false, string serverAddress = null)
        {
            // From here on, exceptions left unhandled on any thread reach HandleException.
            AppDomain.CurrentDomain.UnhandledException += AppDomainUnhandledException;

            this.TestMode = testMode;
            this.ServerAddress = serverAddress;
        }

        private static void AppDomainUnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            // An exception object that is not an Exception becomes null, which HandleException
            // logs and then returns on without showing a message or exiting.
            HandleException(e.ExceptionObject as Exception);
        }

        private void App_DispatcherUnhandledException(object sender, DispatcherUnhandledExceptionEventArgs args)
        {
            MessageBox.Show(args.Exception.Message + Environment.NewLine + args.Exception.StackTrace);
            // Marking the exception handled keeps WPF from rethrowing it; the process then ends
            // with exit code 0 after the message box is dismissed.
            args.Handled = true;
            Environment.Exit(0);
        }

        private static void HandleException(Exception ex)
        {
            // Logging happens before the null check, so the log service also receives null; the
            // service comes from Resolver, which gets the container in RegisterTypes.
            Resolver.Get().Resolve<ILogService>().LogException(ex);

            if (ex == null)
            {
                return;
            }
            
            // FileFormatException gets its own message about colour depth; every other exception
            // gets the generic fatal message.
            if (ex is FileFormatException)
            {
                MessageBox.Show("RENTELIO SELDEREX requires at least TrueColor (32 bit) color to run. Please update your screen settings.");
            }
            else
            {
                MessageBox.Show("System Fatal Error. " + ex.Message);
            }

            // MessageBox.Show blocks, so the process ends with exit code 1 only after the user
            // dismisses the message.
            Environment.Exit(1);
        }

        protected override Window CreateShell()
        {
            // Prism uses the returned window as the application's main window.
            return Container.Resolve<RENTELIO.Selderex.Gui.Common.Shell.Shell>();
        }

        protected override void OnInitialized()
        {
            base.OnInitialized();
            var eventAggregator = Container.Resolve<IEventAggregator>();
            // Runs on the UI thread and keeps a strong reference to the handler, so the
            // subscription stays alive as long as the aggregator does.
            eventAggregator.GetEvent<ForceShutdownEvent>().Subscribe(x => this.ShutdownApplication(), ThreadOption.UIThread, true);
            // Subscribed with default options: the handler runs on the publishing thread and is
            // held by a weak reference.
            eventAggregator.GetEvent<CloseGameEvent>().Subscribe(PerformReConfigure);
            // Regions are registered and the first navigation requested only after both
            // subscriptions are in place.
            this.performStartupAction();
        }

        private void PerformReConfigure(CloseGameEvent obj)
        {
            var regionManager = this.Container.Resolve<Prism.Regions.IRegionManager>();
            var unregistration = this.Container.Resolve<IRegionRegistrationService>();

            // The callback runs once navigation completes, and the regions are deleted whatever
            // the navigation result was.
            regionManager.RequestNavigate("ShellMainRegion", "ViewAfterLogin", (result) =>
            {
                unregistration.DeleteRegions();
            });
        }

        private void ShutdownApplication()
        {
            // Switching to explicit shutdown first means the process ends through Shutdown(1),
            // with exit code 1, and not through a window closing.
            Application.Current.ShutdownMode = ShutdownMode.OnExplicitShutdown;
            Application.Current.Shutdown(1);
        }

        private void performStartupAction()
        {
            // Create game regions

            var regionRegistrationService = this.Container.Resolve<IRegionRegistrationService>();

            // Main menu regions
            regionRegistrationService.RegisterRegion(MainMenuRegionNames.ClientInfo, true);
            regionRegistrationService.RegisterRegion(MainMenuRegionNames.HeaderRegion, true);
            regionRegistrationService.RegisterRegion(MainMenuRegionNames.MainContent, true);
            regionRegistrationService.RegisterRegion(MainMenuRegionNames.MenuRegion, true);
            regionRegistrationService.RegisterRegion(MainMenuRegionNames.GameClockRegion, true);

            // Intermission regions

            regionRegistrationService.RegisterRegion(IntermissionRegions.ShotsFOGuest, true);
            regionRegistrationService.RegisterRegion(IntermissionRegions.ShotsFOHome, true);

            // During game regions

            regionRegistrationService.RegisterRegion("DuringGameCenterContentRegion", true);
            regionRegistrationService.RegisterRegion("GKSubstTeamRegion", true);
            regionRegistrationService.RegisterRegion("GWSTeamRegion", true);
            regionRegistrationService.RegisterRegion("GoalTeamRegion", true);

            regionRegistrationService.RegisterRegion("DuringGameLeftContentRegion", true);
            regionRegistrationService.RegisterRegion("PenaltyShotTeamRegion", true);
            regionRegistrationService.RegisterRegion("PenaltyTeamRegion", true);

            regionRegistrationService.RegisterRegion("DuringGameRightContentRegion", true);
            regionRegistrationService.RegisterRegion("TimeOutTeamRegion", true);
            regionRegistrationService.RegisterRegion("TimeOutTeamRegion", true);

            // Before game regions
            regionRegistrationService.RegisterRegion("BeforeGameLineUpRegionGuest", true);
            regionRegistrationService.RegisterRegion("BeforeGameLineUpRegionHome", true);
            regionRegistrationService.RegisterRegion("BeforeGameMainContentRegion", true);

            // Navigate to default view
            var regionManager = this.Container.Resolve<Prism.Regions.IRegionManager>();
            // Requested only after all regions above are registered, so the shell starts on the
            // login view.
            regionManager.RequestNavigate("ShellMainRegion", "LoginView");
        }

        protected override void RegisterTypes(Prism.Ioc.IContainerRegistry containerRegistry)
        {
            var unityContainer = containerRegistry.GetContainer();
            // ContainerControlledLifetimeManager makes GuiSetup a singleton: every resolve of
            // IGuiSetup returns the same instance.
            unityContainer.RegisterType<RENTELIO.Selderex.Gui.Infrastructure.Contracts.IGuiSetup, GuiSetup>(new ContainerControlledLifetimeManager());

            // Unity builds the concrete provider directly; registering that same instance below
            // makes every later IStartupArgumentsProvider resolve return these startup values.
            var argsProvider = unityContainer.Resolve<StartupArgumentsProvider>();
            argsProvider.IsTestMode = TestMode;
            argsProvider.ArgsServerAddress = ServerAddress;            

            unityContainer.RegisterInstance<IStartupArgumentsProvider>(argsProvider);

            // Hands the configured container and the configuration file name to Resolver, the
            // static access point that HandleException uses.
            Resolver.SetAndConfigure(unityContainer, "RENTELIOSelderex.unity");
        }

        protected override void ConfigureModuleCatalog(Prism.Modularity.IModuleCatalog moduleCatalog)
        {            
            base.ConfigureModuleCatalog(moduleCatalog);
            // Modules are added after the base catalog, in this order: infrastructure, common,
            // game, game clock.
            moduleCatalog.AddModule(typeof(RENTELIO.Selderex.Gui.Infrastructure.GuiInfrastructureModule));
            moduleCatalog.AddModule(typeof(RENTELIO.Selderex.Gui.Common.CommonModule));
            moduleCatalog.AddModule(typeof(RENTELIO.Selderex.Gui.Game.GameGuiModule));
            moduleCatalog.AddModule(typeof(RENTELIO.Selderex.Gui.GameClock.GameClockModule));
        }
    }
}
