/*
 * Main shell view model. On creation it builds a single game information view and registers it in
 * the Unity container under its full type name. On each navigation it fills the shell regions by
 * name, and the GameInfo region is requested under that same registered name.
 */
using Prism.Regions;
using System.Diagnostics;
using Unity;
using Unity.Lifetime;
using RENTELIO.Selderex.Gui.Common.GameInformation.Views;
using RENTELIO.Selderex.Gui.Infrastructure.Base;
using RENTELIO.Selderex.Gui.Shots.GameInformation.ViewModels;
using RENTELIO.Selderex.Gui.Shots.GameInformation.Views;
using RENTELIO.Selderex.Gui.Shots.Main.Views;

namespace RENTELIO.Selderex.Gui.Shots.Main.ViewModels
{
  public class MainVM : ViewModelBase, INavigationAware, IRegionMemberLifetime
  {
    private IRegionManager _RegionManager;

    public MainVM(IUnityContainer container, IRegionManager rm)
    {
      _RegionManager = rm;

      Debug.Print("Creating and registering {0} and all dependent views.", typeof(GameInfoView).Name);

      //some views ar registered with the name of the class that uses them
      //in general we don't use this type of registration, but in this case was easier given the limited time we have
      var giv = new GameInfoView(container.Resolve<GameInfoVM>());
      // The container-controlled lifetime keeps this one instance, so each navigation of the
      // GameInfo region reuses it rather than building a new view.
      container.RegisterInstance<object>(typeof(GameInfoView).FullName,
        giv, new ContainerControlledLifetimeManager());

    }

    public bool IsNavigationTarget(NavigationContext navigationContext) { return true; }

    public void OnNavigatedFrom(NavigationContext navigationContext) { }

    public void OnNavigatedTo(NavigationContext navigationContext)
    {
      _RegionManager.RequestNavigate(Constants.MainRegionNames.GameInfo, typeof(GameInfoView).FullName);
      _RegionManager.RequestNavigate(Constants.MainRegionNames.TeamInfo, typeof(TeamInfoView).FullName);
      _RegionManager.RequestNavigate(Constants.MainRegionNames.Menu, typeof(MenuView).FullName);
      // MainContent and RegisteredShots are requested by plain string names rather than type
      // names, so these strings must match the names the views are registered under.
      _RegionManager.RequestNavigate(Constants.MainRegionNames.MainContent, "RegisterShotFromView");
      _RegionManager.RequestNavigate(Constants.MainRegionNames.OKCancel, typeof(OKCancelView).FullName);
      _RegionManager.RequestNavigate(Constants.MainRegionNames.RegisteredShots, "RegisteredShotsView");
    }
  }

}
