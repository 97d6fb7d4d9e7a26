/*
 * Starts the WPF client through Prism and Unity. OnStartup reads the Shift key and the first
 * command-line argument into TestMode and ServerAddress before the base call runs Prism's
 * bootstrapping. That bootstrapping calls RegisterTypes, which copies both values into the
 * startup-arguments provider, and then calls OnInitialized. OnInitialized wires the shutdown and
 * close-game events, registers the regions and opens the login view. Unhandled exceptions on the
 * AppDomain are logged, shown in a message box and end the process with exit code 1.
 */
using System;
using System.Windows;
using System.Windows.Input;
using Unity;
using Unity.Lifetime;
using Prism.Events;
using Prism.Ioc;
using Prism.Modularity;
using Prism.Regions;
using Prism.Unity;
using RENTELIO.Selderex.Client.Common.Events;
using RENTELIO.Selderex.Gui.Common;
using RENTELIO.Selderex.Gui.Common.Shell;
using RENTELIO.Selderex.Gui.Infrastructure;
using RENTELIO.Selderex.Gui.Infrastructure.Contracts;
using RENTELIO.Selderex.Gui.Infrastructure.Events;
using RENTELIO.Selderex.Gui.Infrastructure.Impl;
using RENTELIO.Selderex.Client.Infrastructure;
using RENTELIO.Selderex.Client.Infrastructure.Contracts.Configuration;
using RENTELIO.Selderex.Client.Infrastructure.Contracts.Logging;
using RENTELIO.Selderex.Client.Infrastructure.Contracts.Teardown;
using RENTELIO.Selderex.Gui.ToI.Constants;

namespace RENTELIO.Selderex.Gui.ToI
{
    /// <summary>
    /// Interaction logic for App.xaml
    /// </summary>
    public partial class App
    {
        public string ServerAddress { get; set; }
        public bool TestMode { get; set; }

        protected override void OnStartup(StartupEventArgs e)
        {
            // Holding either Shift key at launch turns on test mode; for example, starting with
            // Shift held and argument "srv" gives TestMode true and ServerAddress "srv".
            var shiftPressed = Keyboard.IsKeyDown(Key.LeftShift) || Keyboard.IsKeyDown(Key.RightShift);
            var args = e.Args;
            string serverAddress = null;

            // With no arguments the server address stays null and is passed on as null.
            if (args.Length > 0)
                serverAddress = args[0];

            // This must run before base.OnStartup, because the base call reaches RegisterTypes,
            // which reads TestMode and ServerAddress.
            this.RunInReleaseMode(shiftPressed, serverAddress);
            base.OnStartup(e);
            this.ShutdownMode = ShutdownMode.OnMainWindowClose;
        }

        private void RunInDebugMode(bool testMode = false,string serverAddress=null)
        {
            this.TestMode = testMode;
            this.ServerAddress = serverAddress;
        }

        private void RunInReleaseMode(bool testMode = false, string serverAddress = null)
        {
            // Each call adds one more handler to the AppDomain event, and OnStartup makes that
            // call once.
            AppDomain.CurrentDomain.UnhandledException += AppDomainUnhandledException;

            this.TestMode = testMode;
            this.ServerAddress = serverAddress;
        }

        private static void AppDomainUnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            // An exception object that is not an Exception becomes null here, and HandleException
            // then ignores it.
            HandleException(e.ExceptionObject as Exception);
        }

        protected override Window CreateShell()
        {
            return this.Container.Resolve<Shell>();
        }


        private static void HandleException(Exception ex)
        {
            if (ex == null)
            {
                return;
            }

            // Uses the static Resolver set up in RegisterTypes, so logging works only after that
            // setup has run.
            var logService = Resolver.Get().Resolve<ILogService>();
            logService.LogException(ex);

            // A FileFormatException is reported as a colour-depth problem rather than shown with
            // its own message.
            if (ex is System.IO.FileFormatException)
            {
                System.Windows.MessageBox.Show("RENTELIO SELDEREX requires at least TrueColor (32 bit) color to run. Please update your screen settings.");
            }
            else
            {
                System.Windows.MessageBox.Show("System Fatal Error. " + ex.Message);
            }
            
            // Ends the process at once with code 1, even if the message box has already closed
            // normally.
            Environment.Exit(1);
        }

        protected override void OnInitialized()
        {
            base.OnInitialized();

            var ea = this.Container.Resolve<IEventAggregator>();

            // The strong reference keeps the lambda alive, and UIThread marshals the call so
            // Shutdown runs on the dispatcher thread.
            ea.GetEvent<ForceShutdownEvent>().Subscribe(
                x =>
                {
                    this.ShutdownApplication();
                },
                ThreadOption.UIThread,
                keepSubscriberReferenceAlive: true);

            // Uses Prism's default subscription options for this event.
            ea.GetEvent<CloseGameEvent>().Subscribe(this.PerformReConfigure);

            this.performStartupAction();
        }

        private void ShutdownApplication()
        {
            var app = System.Windows.Application.Current;
            // Switching to explicit shutdown before calling Shutdown means closing windows cannot
            // end the app first; the exit code is 1.
            app.ShutdownMode = ShutdownMode.OnExplicitShutdown;
            app.Shutdown(exitCode: 1);
        }

        private void PerformReConfigure(CloseGameEvent obj)
        {
            var rm = this.Container.Resolve<IRegionManager>();
            var rss = this.Container.Resolve<IRegionRegistrationService>();
            // Regions are deleted only in the navigation callback, after the shell has moved to
            // ViewAfterLogin.
            rm.RequestNavigate("ShellMainRegion", "ViewAfterLogin", result => rss.DeleteRegions());
        }

        private void performStartupAction()
        {
            // Every region is registered with the flag set to true before the first navigation.
            var rss = this.Container.Resolve<IRegionRegistrationService>();
            rss.RegisterRegion(RegionNamesMain.GameInfo, true);
            rss.RegisterRegion(RegionNamesMain.List, true);
            rss.RegisterRegion(RegionNamesMain.Main, true);
            rss.RegisterRegion(RegionNamesMain.Menu, true);

            rss.RegisterRegion(RegionNamesMainContent.CustomGroupsRegion, true);
            rss.RegisterRegion(RegionNamesMainContent.EditShiftPopupRegion, true);
            rss.RegisterRegion(RegionNamesMainContent.KeyboardInputRegion, true);
            rss.RegisterRegion(RegionNamesMainContent.OutOfGamePlayersRegion, true);
            rss.RegisterRegion(RegionNamesMainContent.PlayerInfo, true);
            rss.RegisterRegion(RegionNamesMainContent.PlayersOnIceRegion, true);
            rss.RegisterRegion(RegionNamesMainContent.PopUpRegion, true);
            rss.RegisterRegion(RegionNamesMainContent.PopupContentRegion, true);
            rss.RegisterRegion(RegionNamesMainContent.TabRegionContent, true);

            rss.RegisterRegion(RegionNamesTeamLineUp.GKExtraPlayers, true);
            rss.RegisterRegion(RegionNamesTeamLineUp.TeamLineFour, true);
            rss.RegisterRegion(RegionNamesTeamLineUp.TeamLineOne, true);
            rss.RegisterRegion(RegionNamesTeamLineUp.TeamLineThree, true);
            rss.RegisterRegion(RegionNamesTeamLineUp.TeamLineTwo, true);
            rss.RegisterRegion(RegionNamesTeamLineUp.TeamLineUps, true);

            var rm = this.Container.Resolve<IRegionManager>();
            // Navigation to the login view comes last, so the regions above already exist when it
            // runs.
            rm.RequestNavigate("ShellMainRegion", "LoginView");
        }

        /// <summary>
        /// Register the GUI setup and the startup arguments and configure the resolver
        /// </summary>
        /// <param name="containerRegistry">the main region container</param>
        protected override void RegisterTypes(IContainerRegistry containerRegistry)
        {
            IUnityContainer container = containerRegistry.GetContainer();
            //Register GUI specific types 
            container.RegisterType<IGuiSetup, GuiSetup>(new ContainerControlledLifetimeManager());
            // Resolves the concrete provider type and fills it before registering that same
            // instance under its interface, so later resolves of the interface see these values.
            var args = this.Container.Resolve<StartupArgumentsProvider>();
            args.IsTestMode = this.TestMode;
            args.ArgsServerAddress = this.ServerAddress;
            container.RegisterInstance<IStartupArgumentsProvider>(args);
            // Hands the container and the named Unity configuration file to the static Resolver,
            // which HandleException later uses.
            Resolver.SetAndConfigure(container, "RENTELIOSelderex.unity");
        }

        protected override void ConfigureModuleCatalog(IModuleCatalog moduleCatalog)
        {
            // Adds the modules in this order: infrastructure, common, then this application's
            // module.
            moduleCatalog.AddModule(typeof(GuiInfrastructureModule));
            moduleCatalog.AddModule(typeof(CommonModule));
            moduleCatalog.AddModule(typeof(RENTELIO.Selderex.Gui.ToI.Module));
        }

    }
}
