/*
 * Prism module that puts this library's update service and views into the Unity container and
 * attaches the status bar to the shell's status bar region. All of the work happens in
 * RegisterTypes, and OnInitialized does nothing.
 */
using RENTELIO.Selderex.Client.Common.Contracts;
using RENTELIO.Selderex.Client.Infrastructure;
using RENTELIO.Selderex.Gui.Common.Chat;
using RENTELIO.Selderex.Gui.Common.Empty;
using RENTELIO.Selderex.Gui.Common.GameInformation.Views;
using RENTELIO.Selderex.Gui.Common.UpdateService;
using RENTELIO.Selderex.Gui.Infrastructure.Extensions;
using Prism.Ioc;
using Prism.Modularity;
using Prism.Regions;
using RENTELIO.Selderex.Gui.Common.Login;
using RENTELIO.Selderex.Gui.Common.GlobalEvents;
using RENTELIO.Selderex.Gui.Common.SelectGame;
using Unity;
using Unity.Extension;
using Unity.Resolution;

namespace RENTELIO.Selderex.Gui.Common
{
  public class CommonModule : IModule
  {
    private IUnityContainer container;
    private IRegionManager regionManager;

    public CommonModule(IUnityContainer container, IRegionManager regionManager)
    {
      this.container = container;
      this.regionManager = regionManager;
    }

    public void OnInitialized(IContainerProvider containerProvider)
    {
    }

    public void RegisterTypes(IContainerRegistry containerRegistry)
    {
      container.RegisterType<IUpdateService, UpdateService.UpdateService>();

      containerRegistry.RegisterView<EmptyView>("EmptyView");

      // ControlledLifetimeManager keeps one instance per container, so each resolve of ChatView
      // returns the same view and its state.
      container.RegisterType<object, ChatView>("ChatView", new ControlledLifetimeManager());

      // Registered under the type's full name, so any lookup must use that string rather than a
      // short name.
      container.RegisterType<object, ClientsInfoView>(typeof(ClientsInfoView).FullName, new ControlledLifetimeManager());

      container.RegisterType<object, GlobalEventsView>("GlobalEventsView");
      
      container.RegisterType
        <object, LoginView>("LoginView");
      
      // The select-game view is registered under the name ViewAfterLogin, so a lookup by that name
      // returns it. This view and the other named views without a lifetime manager are created
      // anew on each resolve.
      container.RegisterType<object, SelectGameView>("ViewAfterLogin");

      regionManager.RegisterViewWithRegion("ShellStatusBarRegion", typeof(StatusBar.Views.StatusBar));
    }
  }
}
