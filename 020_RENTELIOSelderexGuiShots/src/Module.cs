/*
 * Registers this application's services and views with the Unity container when Prism loads the
 * module. ShotsDialogService becomes a single shared instance. Each view is registered as object
 * under a string name, which is how Prism region navigation finds a view by name. Initialize and
 * OnInitialized do nothing.
 */
using Prism.Ioc;
using Prism.Modularity;
using RENTELIO.Selderex.Client.Infrastructure;
using RENTELIO.Selderex.Gui.Shots.GameInformation.Views;
using RENTELIO.Selderex.Gui.Shots.GoalPositions.Views;
using RENTELIO.Selderex.Gui.Shots.Main.Views;
using RENTELIO.Selderex.Gui.Shots.Register.Views;
using RENTELIO.Selderex.Gui.Shots.Registered.Views;
using RENTELIO.Selderex.Gui.Shots.SelectPlayer.ViewModels;
using RENTELIO.Selderex.Gui.Shots.SelectPlayer.Views;
using RENTELIO.Selderex.Gui.Shots.Utility;
using Unity;
using Unity.Injection;

namespace RENTELIO.Selderex.Gui.Shots
{
    internal class Module : IModule
    {
        private IUnityContainer _Container;

        /// <summary>
        /// The container arrives by constructor injection, and RegisterTypes registers into it
        /// directly rather than through its containerRegistry argument.
        /// </summary>
        public Module(IUnityContainer c)
        {
            _Container = c;
        }

        private SelectPlayerView createSelectPlayerView(bool isHome)
        {
            var vm = _Container.Resolve<SelectPlayerVM>();
            return new SelectPlayerView(vm);
        }

        public void Initialize()
        {
        }

        public void RegisterTypes(IContainerRegistry containerRegistry)
        {
            _Container.RegisterType<IShotsDialogService, ShotsDialogService>(new Unity.Lifetime.ContainerControlledLifetimeManager());

            // Navigating to FirstViewAfterSelectGame yields a MainView; this name differs from the
            // class name, so callers must use this exact string.
            _Container.RegisterType<object, MainView>("FirstViewAfterSelectGame", new ControlledLifetimeManager());
            // This view and the next two use their full type name as the registration key.
            _Container.RegisterType<object, MenuView>(typeof(MenuView).FullName, new ControlledLifetimeManager());
            _Container.RegisterType<object, OKCancelView>(typeof(OKCancelView).FullName, new ControlledLifetimeManager());
            _Container.RegisterType<object, TeamInfoView>(typeof(TeamInfoView).FullName, new ControlledLifetimeManager());
            _Container.RegisterType<object, GoalPositionsMainView>("GoalPositionsMainView", new ControlledLifetimeManager());
            _Container.RegisterType<object, GoalPositionsControlsView>("GoalPositionsControlsView", new ControlledLifetimeManager());
            _Container.RegisterType<object, GoalPositionsGoalView>("GoalPositionsGoalView", new ControlledLifetimeManager());
            _Container.RegisterType<object, RegisterShotFromView>("RegisterShotFromView", new ControlledLifetimeManager());
            _Container.RegisterType<object, RegisterShotInfoView>("RegisterShotInfoView", new ControlledLifetimeManager());
            _Container.RegisterType<object, RegisterShotPopupView>("RegisterShotPopupView", new ControlledLifetimeManager());
            _Container.RegisterType<object, RegisterShotTypeView>("RegisterShotTypeView", new ControlledLifetimeManager());
            _Container.RegisterType<object, RegisteredShotsView>("RegisteredShotsView", new ControlledLifetimeManager());
            // Both this name and SelectPlayerGuestView map to SelectPlayerView; InjectionMethod
            // makes Unity call SetHome after construction, with true here and false on the next
            // line, giving home and guest variants of one class.
            _Container.RegisterType<object, SelectPlayerView>("SelectPlayerHomeView", new ControlledLifetimeManager(), new InjectionMethod("SetHome", true));
            _Container.RegisterType<object, SelectPlayerView>("SelectPlayerGuestView", new ControlledLifetimeManager(), new InjectionMethod("SetHome", false));
        }

        public void OnInitialized(IContainerProvider containerProvider)
        {
        }
    }
}
