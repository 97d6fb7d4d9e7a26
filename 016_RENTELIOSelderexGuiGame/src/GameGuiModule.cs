/*
 * Prism module for the game screens: it registers every game view with the Unity container under a
 * string key, so region navigation can resolve a view by that name. The constructor receives the
 * container and region manager. The registration work happens in RegisterTypes. Initialize and
 * OnInitialized are left empty, so loading the module only adds registrations and does not itself
 * place views into regions.
 */
using Prism.Ioc;
using Prism.Modularity;
using Prism.Regions;
using Unity;
using RENTELIO.Selderex.Gui.Game.MainMenu.Views;
using RENTELIO.Selderex.Gui.Game.Reports.Views;
using RENTELIO.Selderex.Gui.Game.Settings.Views;
using RENTELIO.Selderex.Gui.Game.DuringGame.Views;
using RENTELIO.Selderex.Gui.Game.Intermission.Views;
using RENTELIO.Selderex.Client.Infrastructure;
using RENTELIO.Selderex.Gui.Game.BeforeGame;
using RENTELIO.Selderex.Gui.Game.BeforeGame.Views;

namespace RENTELIO.Selderex.Gui.Game
{
    public class GameGuiModule : IModule
    {
        /// <summary>
        /// Views are registered on this injected Unity container rather than through the
        /// IContainerRegistry passed to RegisterTypes.
        /// </summary>
        private readonly IUnityContainer container;
        private readonly IRegionManager regionManager;
        public GameGuiModule(IUnityContainer container
            , IRegionManager regionManager)
        {
            this.container = container;
            this.regionManager = regionManager;
        }
        public void Initialize()
        {
        }

        public void OnInitialized(IContainerProvider containerProvider)
        {
        }

        /// <summary>
        /// Each view is registered as object with a name, which is how Prism resolves navigation
        /// targets by name. ControlledLifetimeManager keeps one instance per container, so
        /// navigating back to a view reuses the same view and its injected view model.
        /// </summary>
        public void RegisterTypes(IContainerRegistry containerRegistry)
        {
            // The key differs from the class name, so navigating to "FirstViewAfterSelectGame"
            // yields a MainMenuView.
            container.RegisterType<object, MainMenuView>("FirstViewAfterSelectGame", new ControlledLifetimeManager());
            container.RegisterType<object, MenuView>("MenuView", new ControlledLifetimeManager());
            container.RegisterType<object, BeforeGameMainView>("BeforeGameMainView", new ControlledLifetimeManager());
            container.RegisterType<object, BeforeGameGameOfficialsView>("BeforeGameGameOfficialsView", new ControlledLifetimeManager());
            container.RegisterType<object, BeforeGameAccumulatedView>("BeforeGameAccumulatedView", new ControlledLifetimeManager());
            container.RegisterType<object, DuringGameMainView>("DuringGameMainView", new ControlledLifetimeManager());
            container.RegisterType<object, GWSView>("GWSView", new ControlledLifetimeManager());
            container.RegisterType<object, SelectEventView>("SelectEventView", new ControlledLifetimeManager());
            container.RegisterType<object, TimeOutView>("TimeOutView", new ControlledLifetimeManager());
            container.RegisterType<object, GoalView>("GoalView", new ControlledLifetimeManager());
            container.RegisterType<object, PenaltyShotView>("PenaltyShotView", new ControlledLifetimeManager());
            container.RegisterType<object, GKSubstitutionView>("GKSubstitutionView", new ControlledLifetimeManager());
            container.RegisterType<object, PenaltyView>("PenaltyView", new ControlledLifetimeManager());
            container.RegisterType<object, SelectTeamView>("SelectTeamView", new ControlledLifetimeManager());
            container.RegisterType<object, IntermissionMainView>("IntermissionMainView", new ControlledLifetimeManager());
            container.RegisterType<object, EditNotesView>("EditNotesView", new ControlledLifetimeManager());
            // Unlike the others, this key is the namespace-qualified type name, so navigation
            // requests must use that full name.
            container.RegisterType<object, ShotsFOMainView>(typeof(ShotsFOMainView).FullName, new ControlledLifetimeManager());
            container.RegisterType<object, ReportsMainView>("ReportsMainView", new ControlledLifetimeManager());
            container.RegisterType<object, SettingsMainView>("SettingsMainView", new ControlledLifetimeManager());
        }
    }
}
