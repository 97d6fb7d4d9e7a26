/*
 * View model for the OK/Cancel bar. It stays hidden until a ShowOKCancelEvent arrives, then shows
 * with the event's header translated. A HideOKCancelEvent hides it and clears the header. The
 * subscriptions are made when the view is navigated to.
 */
using Prism.Events;
using Prism.Regions;
using RENTELIO.Selderex.Gui.Infrastructure.Base;

namespace RENTELIO.Selderex.Gui.Shots.Main.ViewModels
{
  public class OKCancelVM : ViewModelBase, INavigationAware, IRegionMemberLifetime
  {
    private string _Header;
    private bool _IsVisible = false;

    public OKCancelVM(IEventAggregator ea)
    {
    }

    public string OK_Label { get { return Translator.Translate("OK"); } }
    public string Cancel_Label { get { return Translator.Translate("Cancel"); } }

    private void handleShowEvent(ShowOKCancelEvent ev)
    {
      IsVisible = true;
      Header = Translator.Translate(ev.Header);
    }

    private void handleHideEvent(HideOKCancelEvent ev)
    {
      IsVisible = false;
      // Cleared so that an old header does not linger once the bar is hidden.
      Header = string.Empty;
    }

    public string Header
    {
      get
      {
        return _Header;
      }
      set
      {
        // Setters skip equal values, so bindings get no redundant change notifications.
        if (_Header == value) return;

        _Header = value;
        RaisePropertyChanged(() => Header);
      }
    }

    public bool IsVisible
    {
      get
      {
        return _IsVisible;
      }
      set
      {
        if (_IsVisible == value) return;

        _IsVisible = value;
        RaisePropertyChanged(() => IsVisible);
      }
    }

    public void OnNavigatedTo(NavigationContext navigationContext)
    {
      EventSubscriptionsService.Subscribe<ShowOKCancelEvent>(handleShowEvent);
      EventSubscriptionsService.Subscribe<HideOKCancelEvent>(handleHideEvent);
    }

    public bool IsNavigationTarget(NavigationContext navigationContext) { return true; }

    public void OnNavigatedFrom(NavigationContext navigationContext) { }
  }
}
