using Prism.Ioc;
using Prism.Modularity;
using System.Windows;

using RENTELIO.Selderex.Gui.GameClock.StandAlone.Setup;
using RENTELIO.Selderex.Gui.GameClock.StandAlone.Test;
using RENTELIO.Selderex.Gui.Infrastructure.Extensions;

using Unity;

namespace RENTELIO.Selderex.Gui.GameClock.StandAlone
{
    /// <summary>
    /// Registers the stand-alone views so region navigation can find them by full type name.
    /// </summary>
    public class GameClockStandAloneModule : IModule
    {
        public GameClockStandAloneModule(IUnityContainer c)
        {
            _Container = c;
        }

        public void Initialize()
        {

        }
        public void OnInitialized(IContainerProvider containerProvider)
        {
        }

        public void RegisterTypes(IContainerRegistry containerRegistry)
        {

            // Each view is registered under its type's full name, which is the key SelectSetupVM
            // and App navigate with.
            containerRegistry.RegisterView<PeriodsView>();
            containerRegistry.RegisterView<SelectSetup>();
            containerRegistry.RegisterView<SendTest>();
            containerRegistry.RegisterView<ReceiveTest>();
            // MainVM clears its regions with "EmptyView" when it is left; CommonModule, which registers
            // that view in the other programs, is not loaded here, so a plain control stands for it.
            containerRegistry.RegisterView<System.Windows.Controls.ContentControl>("EmptyView");

        }

        private IUnityContainer _Container;
    }
}
