/*
 * Hooks the view model into Prism region navigation: it accepts every request, initializes on
 * arrival and clears the shared PushData command on leaving.
 */
using Prism.Regions;

namespace RENTELIO.Selderex.Gui.AdminTool.Update.ViewModels
{
  public partial class MainVM : INavigationAware
  {
    public bool IsNavigationTarget(NavigationContext navigationContext)
    {
      return true;
    }

    public void OnNavigatedFrom(NavigationContext navigationContext)
    {
      Commands.PushData = null;
    }

    public void OnNavigatedTo(NavigationContext navigationContext)
    {
      PerformInit();
    }
  }
}
