/*
 * Prism module for the game clock. RegisterTypes registers the main, clock and set-clock views on
 * the Unity container passed to the constructor rather than on the supplied registry.
 * OnInitialized does nothing.
 */
using Prism.Ioc;
using Prism.Modularity;
using RENTELIO.Selderex.Gui.Infrastructure.Extensions;
using Unity;
using RENTELIO.Selderex.Gui.GameClock.Main;
using Prism;
using RENTELIO.Selderex.Gui.GameClock.Clock.Views;

namespace RENTELIO.Selderex.Gui.GameClock
{
    public class GameClockModule : IModule
    {
        private IUnityContainer _Container;

        public GameClockModule(IUnityContainer c)
        {
            _Container = c;
        }

        public void OnInitialized(IContainerProvider containerProvider)
        {
        }

        public void RegisterTypes(IContainerRegistry containerRegistry)
        {
            _Container.RegisterView<MainView>();
            _Container.RegisterView<GameClockView>();
            _Container.RegisterView<SetClockView>();
        }
    }
}
