/*
 * Boots the Prism and Unity application. OnStartup turns the Shift key state and the first
 * command-line argument into TestMode and ServerAddress, and hooks a process-wide handler that
 * logs any uncaught exception, shows a message and exits. Among the hooks Prism's base startup
 * calls, RegisterTypes publishes those two values through a startup arguments provider and hands
 * the container to the static Resolver. ConfigureModuleCatalog adds the modules and CreateShell
 * builds the window. OnInitialized subscribes to the forced-shutdown and close-game events,
 * registers the named regions and opens the login view.
 */
using Prism.Unity;
using Prism.Ioc;
using Prism.Modularity;
using Prism.Regions;
using Unity;
using System;
using System.Security.Principal;
using System.Windows;
using System.Windows.Input;
using Microsoft.Win32;
using System.Reflection;
using System.Security.AccessControl;
using System.Security.Cryptography;

namespace RENTELIO.Selderex.Gui.FaceOff
{
    /// <summary>
    /// Interaction logic for App.xaml
    /// </summary>
    public partial class App : PrismApplication
    {
        public string ServerAddress { get; set; }
        public bool TestMode { get; set; }

        protected override void OnStartup(StartupEventArgs e)
        {
            // Holding either Shift key at launch turns on TestMode, because this flag is passed as
            // RunInReleaseMode's testMode argument.
            bool skipPasswordLogging = Keyboard.IsKeyDown(Key.LeftShift) || Keyboard.IsKeyDown(Key.RightShift);
            string serverAddress = null;
            if (e.Args.Length > 0)
            {
                // Only the first command-line argument is used, as the server address; with no
                // arguments it stays null.
                serverAddress = e.Args[0];
            }

            // The exception handler is hooked before Prism startup runs, so exceptions left
            // uncaught during module loading and shell creation also reach HandleException.
            this.RunInReleaseMode(skipPasswordLogging, serverAddress);

            // Prism's base startup runs RegisterTypes, which reads TestMode and ServerAddress, so
            // it runs after they are set above.
            base.OnStartup(e);

            // Set after base startup, so closing the shell window ends the application;
            // ShutdownApplication changes this mode for forced shutdowns.
            this.ShutdownMode = System.Windows.ShutdownMode.OnMainWindowClose;
        }

        private void RunInDebugMode(bool testMode = false, string serverAddress = null)
        {
            this.TestMode = testMode;
            this.ServerAddress = serverAddress;
        }

        private void RunInReleaseMode(bool testMode = false, string serverAddress = null)
        {

            AppDomain.CurrentDomain.UnhandledException += AppDomainUnhandledException;

            this.TestMode = testMode;
            this.ServerAddress = serverAddress;
        }

        /// <summary>
        /// ExceptionObject is cast with as, so an object that is not an Exception becomes null and
        /// HandleException returns without acting.
        /// </summary>
        private static void AppDomainUnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            HandleException(e.ExceptionObject as Exception);
        }

        /// <summary>
        /// Logs through the logger from the static Resolver that RegisterTypes configures, then
        /// shows a message. A FileFormatException gets a colour-depth hint, and any other exception
        /// gets generic text plus its message. The process then ends with exit code 1.
        /// </summary>
        private static void HandleException(Exception ex)
        {
            if (ex == null)
                return;

            var container = Client.Infrastructure.Resolver.Get();
            var logger = container.Resolve<Client.Infrastructure.Contracts.Logging.ILogService>();
            logger.LogException(ex);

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

        protected override Window CreateShell()
        {
            return this.Container.Resolve<Gui.Common.Shell.Shell>();
        }

        protected override void OnInitialized()
        {
            base.OnInitialized();
            var ea = this.Container.Resolve<Prism.Events.IEventAggregator>();
            // Passing true keeps a strong reference to the lambda so the subscription is not
            // collected; ThreadOption.UIThread runs the shutdown on the UI thread whichever thread
            // publishes the event.
            var subToken = ea.GetEvent<Infrastructure.Events.ForceShutdownEvent>().Subscribe(_ => this.ShutdownApplication(), Prism.Events.ThreadOption.UIThread, true);
            // Regions are registered and the login view requested before the close-game
            // subscription below is added.
            performStartupAction();

            var obj = ea.GetEvent<Client.Common.Events.CloseGameEvent>().Subscribe(this.PerformClose);
        }

        protected override void ConfigureModuleCatalog(Prism.Modularity.IModuleCatalog moduleCatalog)
        {
            base.ConfigureModuleCatalog(moduleCatalog);
            moduleCatalog.AddModule(typeof(Gui.Infrastructure.GuiInfrastructureModule));
            moduleCatalog.AddModule(typeof(Gui.Common.CommonModule));
            moduleCatalog.AddModule(typeof(Module));
            moduleCatalog.AddModule(typeof(Gui.GameClock.GameClockModule));
        }

        protected override void RegisterTypes(Prism.Ioc.IContainerRegistry containerRegistry)
        {
            var c = containerRegistry.GetContainer();

            // A container-controlled lifetime makes every resolve return the same GuiSetup
            // instance.
            c.RegisterType<Gui.Infrastructure.Contracts.IGuiSetup, GuiSetup>(new Unity.Lifetime.ContainerControlledLifetimeManager());
            // The provider is filled with the values OnStartup stored and then registered as the
            // IStartupArgumentsProvider instance, so every consumer gets this one object.
            var s = this.Container.Resolve<Gui.Infrastructure.Impl.StartupArgumentsProvider>();

            s.IsTestMode = this.TestMode;
            s.ArgsServerAddress = this.ServerAddress;
            c.RegisterInstance<Client.Infrastructure.Contracts.Configuration.IStartupArgumentsProvider>(s);

            // HandleException looks up its logger through this static Resolver, which receives the
            // configured container here together with a configuration name.
            Client.Infrastructure.Resolver.SetAndConfigure(c, "RENTELIOSelderex.unity");

        }

        /// <summary>
        /// Switches the main region to the after-login view and deletes the registered regions only
        /// in the navigation callback, once navigation has finished; the callback ignores the
        /// navigation result.
        /// </summary>
        private void PerformClose(Client.Common.Events.CloseGameEvent obj)
        {
            var rm = this.Container.Resolve<Prism.Regions.IRegionManager>();
            var rss = this.Container.Resolve<Client.Infrastructure.Contracts.Teardown.IRegionRegistrationService>();
            rm.RequestNavigate(Gui.Infrastructure.Constants.ShellRegionNames.MainRegion, Gui.Infrastructure.Constants.ViewNames.ViewAfterLogin, result =>
            {
                rss.DeleteRegions();
            });
        }

        /// <summary>
        /// Switches to explicit shutdown mode and ends the application with exit code 1, the same
        /// code HandleException uses.
        /// </summary>
        private void ShutdownApplication()
        {
            Current.ShutdownMode = System.Windows.ShutdownMode.OnExplicitShutdown;
            Current.Shutdown(1);
        }

        /// <summary>
        /// Registers fourteen named regions with the teardown service, whose DeleteRegions
        /// PerformClose calls, then opens the login view in the main region as the first screen.
        /// </summary>
        private void performStartupAction()
        {
            var rss = this.Container.Resolve<Client.Infrastructure.Contracts.Teardown.IRegionRegistrationService>();

            rss.RegisterRegion(Constants.RegionNames.GuestPlayersView, true);
            rss.RegisterRegion(Constants.RegionNames.HomePlayersView, true);
            rss.RegisterRegion(Constants.RegionNames.RegistredFaceOffs, true);
            rss.RegisterRegion(Constants.RegionNamesMain.GameClockRegion, true);
            rss.RegisterRegion(Constants.RegionNamesMain.GameInfo, true);
            rss.RegisterRegion(Constants.RegionNamesMain.MainContent, true);
            rss.RegisterRegion(Constants.RegionNamesMain.Menu, true);
            rss.RegisterRegion(Constants.RegionNamesMain.PossessionInfo, true);
            rss.RegisterRegion(Constants.RegionNamesMain.TeamButtons, true);
            rss.RegisterRegion(Constants.RegionNamesMain.TeamInfoLeft, true);
            rss.RegisterRegion(Constants.RegionNamesMain.TeamInfoRight, true);
            rss.RegisterRegion(Constants.RegionNamesMain.ZoneButtons, true);
            rss.RegisterRegion(Constants.RegionNames.RegisterZoneEntryPopup, true);
            rss.RegisterRegion(Gui.GameClock.Constants.RegionNamesClock.GameClock, true);

            var rm = this.Container.Resolve<Prism.Regions.IRegionManager>();
            rm.RequestNavigate(Gui.Infrastructure.Constants.ShellRegionNames.MainRegion, Gui.Common.Login.LoginView.ViewName);
        }
    }
}
