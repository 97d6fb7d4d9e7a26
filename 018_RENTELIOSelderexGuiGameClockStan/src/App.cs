/*
 * Starts the standalone game clock as a Prism application on Unity. OnStartup takes test mode from
 * a Shift key held at launch and a server address from the first command-line argument, and keeps
 * them in TestMode and ServerAddress. It also hooks a handler that reports unhandled exceptions
 * and exits. Prism's startup then calls RegisterTypes, which passes both values on through one
 * shared StartupArgumentsProvider, adds the three modules and resolves ShellView as the window.
 * Once initialised, the app listens for ForceShutdownEvent and opens SelectSetup in the shell's
 * main region, and the colour theme follows test mode.
 */
using Prism.Ioc;
using Prism.Modularity;
using Prism.Commands;
using Prism.Events;
using Prism.Regions;
using Prism.Unity;
using System;
using System.Windows;
using System.Windows.Input;
using System.Reflection;

using Microsoft.Win32;

using RENTELIO.Selderex.Gui.Infrastructure;
using RENTELIO.Selderex.Gui.Infrastructure.Contracts;
using RENTELIO.Selderex.Client.GameClock.Contracts;
using RENTELIO.Selderex.Client.GameClock.Impl;
using RENTELIO.Selderex.Client.Infrastructure.Contracts.Configuration;
using RENTELIO.Selderex.Client.Infrastructure;
using RENTELIO.Selderex.Client.Infrastructure.Contracts;
using RENTELIO.Selderex.Gui.GameClock.Main;
using RENTELIO.Selderex.Gui.Infrastructure.Events;
using RENTELIO.Types.Common;
using RENTELIO.Selderex.Gui.GameClock.StandAlone.Shell;
using Unity;
using Unity.Lifetime;
using RENTELIO.Selderex.Gui.Infrastructure.Impl;
using RENTELIO.Selderex.Types;
using RENTELIO.Selderex.Gui.GameClock.StandAlone.Setup;
using RENTELIO.Selderex.Gui.GameClock.StandAlone.Test;
using Telerik.Windows.Controls;
using Constants = RENTELIO.Selderex.Gui.GameClock.StandAlone.Constants;

namespace RENTELIO.Selderex.Gui.GameClock.StandAlone
{
    public partial class App : PrismApplication
    {
        public string ServerAddress { get; set; }
        public bool TestMode { get; set; }
        protected override void OnStartup(StartupEventArgs e)
        {
            // Either Shift key held while the program starts selects test mode; it is read once,
            // here.
            var isTestEnv = Keyboard.IsKeyDown(Key.LeftShift) || Keyboard.IsKeyDown(Key.RightShift);
            string serverAdr = null;
            
            // Only the first argument is used; with none, the server address stays null.
            if (e.Args.Length > 0)
            {
                serverAdr = e.Args[0];
            }

          
            RunInReleaseMode(isTestEnv, serverAdr);
            // Prism's base startup runs RegisterTypes, which copies TestMode and ServerAddress
            // into the startup arguments provider, so they are set before this call.
            base.OnStartup(e);

            // Test mode gets the black Office theme, a normal run the blue one.
            if (isTestEnv)
                StyleManager.ApplicationTheme = new Office_BlackTheme();
            else
                StyleManager.ApplicationTheme = new Office_BlueTheme();
           
            // Closing the shell window ends the application even if other windows are open.
            ShutdownMode = ShutdownMode.OnMainWindowClose;
        }

        private void RunInDebugMode(bool testMode = false, string serverAddress = null)
        {
            TestMode = testMode;
            ServerAddress = serverAddress;

        }

        private void RunInReleaseMode(bool testMode = false, string serverAddress = null)
        {
            AppDomain.CurrentDomain.UnhandledException += AppDomainUnhandledException;
            TestMode = testMode;
            ServerAddress = serverAddress;
        }

       

        static void AppDomainUnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            HandleException(e.ExceptionObject as Exception);
        }

        /// <summary>
        /// A null exception, which is what an ExceptionObject that is not an Exception becomes, is
        /// ignored. Every other case shows a message box and then ends the process with exit code
        /// 1, so the handler never returns to the failing code.
        /// </summary>
        static void HandleException(Exception ex)
        {
            if (ex == null)
                return;
            // FileFormatException is reported as an unsupported colour depth; any other exception
            // shows its Message.
            if(ex is System.IO.FileFormatException)
            {
                MessageBox.Show("RENTELIO SELDEREX requires at least TrueColor (32 bit) color to run. Please update your screen settings.");
            }
            else
            {
                MessageBox.Show("System Fatal Error. " + ex.Message);
            }
            
            Environment.Exit(1);
        }

        protected override void OnInitialized()
        {
            base.OnInitialized();

            var eventAggregator = Container.Resolve<IEventAggregator>();
            // The handler is delivered on the UI thread and held by a strong reference, so it can
            // shut the application down whatever thread publishes the event.
            eventAggregator.GetEvent<ForceShutdownEvent>()
                .Subscribe(x => ShutdownApplication(), ThreadOption.UIThread, true);

            performStartupAction();
        }

        private void performStartupAction()
        {
            var rm = Container.Resolve<IRegionManager>();
            rm.RequestNavigate(Constants.RegionNamesShell.MainContent, typeof(SelectSetup).FullName);
        }

        void ShutdownApplication()
        {
            // Ends the application with exit code 1, the same code HandleException passes to
            // Environment.Exit.
            Application.Current.ShutdownMode = ShutdownMode.OnExplicitShutdown;
            Application.Current.Shutdown(1);
        }

        protected override Window CreateShell()
        {
            return Container.Resolve<ShellView>();
        }

        protected override void RegisterTypes(IContainerRegistry containerRegistry)
        {

            var con = containerRegistry.GetContainer();
            
            // ContainerControlledLifetimeManager makes IGuiSetup and IClientConfiguration
            // singletons: every resolve returns the same instance.
            con.RegisterType<IGuiSetup, GuiSetup>(new ContainerControlledLifetimeManager());
            con.RegisterType<IClientConfiguration, ClientConfiguration>(new ContainerControlledLifetimeManager());

            // Unity builds the concrete provider, which is then registered as the instance every
            // IStartupArgumentsProvider resolve returns, so all consumers see the same TestMode
            // and ServerAddress.
            var sap = Container.Resolve<StartupArgumentsProvider>();
            sap.IsTestMode = TestMode;
            sap.ArgsServerAddress = ServerAddress;
            con.RegisterInstance<IStartupArgumentsProvider>(sap);

            Resolver.SetAndConfigure(con, "RENTELIOSelderex.unity");
        }

        protected override void ConfigureModuleCatalog(IModuleCatalog moduleCatalog)
        {
            base.ConfigureModuleCatalog(moduleCatalog);
            // GuiInfrastructureModule and GameClockModule come first, then this program's
            // GameClockStandAloneModule, which registers the setup and test views.
            moduleCatalog.AddModule(typeof(GuiInfrastructureModule));
            moduleCatalog.AddModule(typeof(GameClockModule));
            moduleCatalog.AddModule(typeof(GameClockStandAloneModule));
        }
    }
}
