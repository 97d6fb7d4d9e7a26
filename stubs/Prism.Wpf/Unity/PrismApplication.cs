// Stand-in for Prism (not served): Prism.Unity.PrismApplication, the WPF application base that builds
// the Unity container, starts the modules and shows the shell.
using System.Windows;
using Prism.Events;
using Prism.Ioc;
using Prism.Modularity;
using Prism.Regions;
using Unity;

namespace Prism.Unity
{
    public abstract class PrismApplication : Application
    {
        private UnityContainerExtension _containerExtension;

        /// <summary>
        /// Set before RegisterTypes runs.
        /// </summary>
        public IContainerProvider Container
        {
            get { return _containerExtension; }
        }

        /// <summary>
        /// Builds the container (with the event aggregator and region manager), runs RegisterTypes and
        /// ConfigureModuleCatalog, then each module's RegisterTypes and OnInitialized in catalog order,
        /// then CreateShell: the shell gets the region manager, its regions are created and it becomes
        /// the main window. OnInitialized runs last (the base shows the main window).
        /// </summary>
        protected override void OnStartup(StartupEventArgs e)
        {
            base.OnStartup(e);

            var container = new UnityContainer();
            _containerExtension = new UnityContainerExtension(container);
            // Built here, on the UI thread, so that UIThread subscriptions are delivered on it.
            container.RegisterInstance<IEventAggregator>(new EventAggregator());
            var regionManager = new RegionManager(container);
            container.RegisterInstance<IRegionManager>(regionManager);

            RegisterTypes(_containerExtension);

            var moduleCatalog = new ModuleCatalog();
            ConfigureModuleCatalog(moduleCatalog);
            foreach (var moduleType in moduleCatalog.Modules)
            {
                var module = (IModule)container.Resolve(moduleType, null);
                module.RegisterTypes(_containerExtension);
                module.OnInitialized(_containerExtension);
            }

            var shell = CreateShell();
            if (shell != null)
            {
                RegionManager.SetRegionManager(shell, regionManager);
                RegionManager.UpdateRegions();
                MainWindow = shell;
            }

            OnInitialized();
        }

        protected abstract void RegisterTypes(IContainerRegistry containerRegistry);

        protected virtual void ConfigureModuleCatalog(IModuleCatalog moduleCatalog)
        {
        }

        protected abstract Window CreateShell();

        protected virtual void OnInitialized()
        {
            if (MainWindow != null)
                MainWindow.Show();
        }
    }
}
