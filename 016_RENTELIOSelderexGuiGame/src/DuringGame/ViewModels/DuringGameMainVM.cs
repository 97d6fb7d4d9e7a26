/*
 * Drives the main during-game screen. It keeps the game's events in DataSource, lets the user edit
 * or delete the selected event, and fills the three during-game regions. The constructor resolves
 * its services, loads the events once, and registers a home and a guest penalty view under names
 * that OnNavigatedTo then navigates to. Each arrival via OnNavigatedTo adds subscriptions that
 * reload the list through bindGameEvents. Editing happens elsewhere: EditEvent only publishes a
 * request event. Navigation away is allowed only while the centre region shows SelectEventView.
 */
using Prism.Commands;
using Prism.Events;
using Prism.Regions;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using RENTELIO.Base.Extensions;
using RENTELIO.Selderex.Client.Common.Contracts;
using RENTELIO.Selderex.Gui.Infrastructure.Constants;
using RENTELIO.Selderex.Types.Utility;
using Unity;
using RENTELIO.Selderex.Client.Common;
using RENTELIO.Selderex.Client.Game.Contracts;
using RENTELIO.Selderex.Client.Game.Events;
using RENTELIO.Selderex.Client.Game.Types;
using RENTELIO.Selderex.Gui.Game.DuringGame.Views;
using RENTELIO.Selderex.Gui.Infrastructure.Base;
using RENTELIO.Selderex.Client.Common.Contracts.GameInformation;
using RENTELIO.Selderex.Client.Common.Events;

namespace RENTELIO.Selderex.Gui.Game.DuringGame.ViewModels
{
  public class DuringGameMainVM : ViewModelBase, IRegionMemberLifetime, IConfirmNavigationRequest, INavigationAware
  {
    #region Private fields
    private IUnityContainer _Container;
    private IEventAggregator _EventAggregator;
    private IRegionManager _RegionManager;
    private IGameInformationService _GameInformationService;
    private IGameEventService _GameEventService;
    private IGameStatusService _GameStatusService;
    private IIntermissionService _IntermissionService;
    private ILoginContext _LoginContext;
    private ISendExternalClockUpdateService _SendExternalClockUpdateService;
    /// <summary>
    /// True from the start of bindGameEvents until its success or error callback runs. The filters
    /// on the game-event and jersey subscriptions test this flag, so those events cannot start a
    /// second reload while one is pending.
    /// </summary>
    private bool IsBinding;
    private GameEventDisplay _SelectedItem;
    private ObservableCollection<GameEventDisplay> _DataSource;
    #endregion
    public DuringGameMainVM(IUnityContainer container, IGameStatusService gss, IIntermissionService iis, ILoginContext lc, ISendExternalClockUpdateService sendExternal)
    {
      _Container = container;
      _RegionManager = container.Resolve<IRegionManager>();
      _EventAggregator = container.Resolve<IEventAggregator>();
      _SendExternalClockUpdateService = sendExternal;
      _GameInformationService = container.Resolve<IGameInformationService>();
      _GameEventService = container.Resolve<IGameEventService>();
      _GameStatusService = gss;
      _IntermissionService = iis;
      _LoginContext = lc;

      // Also creates DataSource, so bindings have a collection before the view is shown.
      bindGameEvents();

      // The same view model type is resolved twice and told by SetIsHome which side it shows. The
      // registration names must match the strings OnNavigatedTo passes to RequestNavigate.
      var hometeam = container.Resolve<TeamPlayerPenaltyViewModel>();
      hometeam.SetIsHome(true);
      var homePenaltyView = new TeamPlayerPenaltyView(hometeam);
      container.RegisterInstance<object>("TeamPlayerPenaltyViewHome", homePenaltyView);
      var guestteam = container.Resolve<TeamPlayerPenaltyViewModel>();
      guestteam.SetIsHome(false);
      var guestPenaltyView = new TeamPlayerPenaltyView(guestteam);
      container.RegisterInstance<object>("TeamPlayerPenaltyViewGuest", guestPenaltyView);

      EditEventCommand = new DelegateCommand(EditEvent, () => true);
      DeleteEventCommand = new DelegateCommand(deleteEvent, () => true);
    }

    /// <summary>
    /// False makes Prism remove the view from its region when it is deactivated, instead of keeping
    /// it.
    /// </summary>
    public bool KeepAlive
    {
      get { return false; }
    }

    public DelegateCommand EditEventCommand { get; private set; }

    public DelegateCommand DeleteEventCommand { get; private set; }

    public string Event_Label
    {
      get { return Translator.Translate("Event"); }
    }
    /// <summary>
    /// The true argument keeps the subscriber reference alive. The third subscription has no
    /// filter, so a game information change reloads the list even while a bind is running.
    /// </summary>
    private void subscribe()
    {
      var gameIsChangedEvent = _EventAggregator.GetEvent<GameEventsChangedEvent>();
      EventSubscriptionsService.AddSubscription<GameEventsChangedEvent>(
        gameIsChangedEvent.Subscribe((x) =>
        {
          bindGameEvents();
        }, ThreadOption.UIThread, true, x => !IsBinding));

      var playerJerseyChanged = _EventAggregator.GetEvent<PlayerJerseyChangedEvent>();
      EventSubscriptionsService.AddSubscription<PlayerJerseyChangedEvent>(
        playerJerseyChanged.Subscribe((x) =>
        {
          bindGameEvents();
        }, ThreadOption.UIThread, true, x => !IsBinding));

      var gameIdChangedEvent = _EventAggregator.GetEvent<GameInformationChangedEvent>();
      EventSubscriptionsService.AddSubscription<GameInformationChangedEvent>(
        gameIdChangedEvent.Subscribe((x) =>
        {
          bindGameEvents();
        }, ThreadOption.UIThread));
    }

    /// <summary>
    /// DataSource is created only once. Later calls clear and refill the same instance, so bound
    /// controls keep their collection reference. IsBinding is reset in both callbacks, so the
    /// subscription filters do not stay closed after a failed load.
    /// </summary>
    private void bindGameEvents()
    {
      IsBinding = true;

      if (DataSource == null)
      {
        DataSource = new ObservableCollection<GameEventDisplay>();
      }

      Call(() => _GameEventService.GameEventDisplays
           , res =>
           {
             // The clear and the add run under one lock on the collection, so other code locking
             // the same instance never sees a half-filled list.
             lock (DataSource)
             {
               if (DataSource.Any())
               {
                 DataSource.Clear();
               }

               DataSource.AddRange(res);
             }
             IsBinding = false;
           }
           , ex =>
           {
             IsBinding = false;
             HandleException(ex);
           });
    }

    /// <summary>
    /// Only the id, the goalkeeper flag and the home flag are passed on, and PenaltyFinished is
    /// always false. A subscriber to GameEventRequestEditEvent does the actual editing.
    /// </summary>
    internal void EditEvent()
    {
      if (SelectedItem == null)
      {
        return;
      }

      GameEventRequestEditEvent ev = new GameEventRequestEditEvent();
      ev.EventId = SelectedItem.Id;
      ev.IsGKIn = SelectedItem.IsGKIn;
      ev.IsHomeTeam = SelectedItem.IsHomeTeam;
      ev.PenaltyFinished = false;

      FireEvent<GameEventRequestEditEvent>(_EventAggregator, ev);
    }

    /// <summary>
    /// Every check fails silently by returning. Example: a goal in period 1 while the current
    /// period is 2 is skipped for a non-admin user, but an admin continues to the confirmation.
    /// </summary>
    private void deleteEvent()
    {
      if (SelectedItem == null)
      {
        return;
      }

      if (!_LoginContext.User.CanEdit(_GameStatusService.CurrentGameStatus))
      {
        return;
      }

      if (SelectedItem.IsGoal)
      {
        if (SelectedItem.Period != _IntermissionService.CurrentPeriod.Number)
        {
          if (!_LoginContext.User.HasAdminAccess)
          {
            // Goals in older periods are locked, but admins can change anyways!
            return;
          }
        }
      }

      // Both flags are passed as null here. GKSubstitutionVM passes parsed values for the same
      // lookup.
      var delevent = _GameEventService.Get(SelectedItem.Id, null, null);

      if (delevent == null)
      {
        return;
      }

      // Goals whose GameSituation is PS are never deleted from this screen.
      if (delevent is Goal && (delevent as Goal).GameSituation == Base.Enums.GameEnums.GameSituation.PS)
      {
        return;//just block rigth now
      }

      // Only a Yes answer proceeds. No and Cancel both abort.
      if (MessageBoxService.Confirm(string.Format("Do you really want to delete the {0} for {1} at {2}?", SelectedItem.EventName, SelectedItem.Team, SelectedItem.Time)) != YesNoCancelResult.Yes)
      {
        return;
      }
      // The list is not reloaded here. It changes only through the subscribed events.
      Call(() =>
      {
        _GameEventService.Delete(delevent);
      });
    }

    public GameEventDisplay SelectedItem
    {
      get { return _SelectedItem; }
      set
      {
        if (_SelectedItem == value) return;
        _SelectedItem = value;
        RaisePropertyChanged(() => SelectedItem);
      }
    }

    public ObservableCollection<GameEventDisplay> DataSource
    {
      get { return _DataSource; }
      set
      {
        if (_DataSource == value) return;
        _DataSource = value;
        RaisePropertyChanged(() => DataSource);
      }
    }

    /// <summary>
    /// When an event editor rather than SelectEventView is the first active view in the centre
    /// region, navigation away is refused.
    /// </summary>
    public void ConfirmNavigationRequest(NavigationContext navigationContext, Action<bool> continuationCallback)
    {
      var v = _RegionManager.Regions["DuringGameCenterContentRegion"].ActiveViews.FirstOrDefault() as SelectEventView;
      if (v != null)
      {
        continuationCallback.Invoke(true);
      }
      else
      {
        continuationCallback.Invoke(false);
      }
    }
    /// <summary>
    /// Returning true lets Prism reuse this instance for any navigation request to this view.
    /// </summary>
    public bool IsNavigationTarget(NavigationContext navigationContext)
    {
      return true;
    }

    public void OnNavigatedFrom(NavigationContext navigationContext)
    {
    }

    /// <summary>
    /// The subscriptions are added before the regions are filled. The view names must match the
    /// constructor's registrations and a registered SelectEventView.
    /// </summary>
    public void OnNavigatedTo(NavigationContext navigationContext)
    {
      subscribe();

      _RegionManager.RequestNavigate("DuringGameLeftContentRegion", "TeamPlayerPenaltyViewHome");
      _RegionManager.RequestNavigate("DuringGameCenterContentRegion", "SelectEventView");
      _RegionManager.RequestNavigate("DuringGameRightContentRegion", "TeamPlayerPenaltyViewGuest");
    }
  }
}
