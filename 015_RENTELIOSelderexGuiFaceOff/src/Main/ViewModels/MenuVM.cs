/*
 * Backs the face-off main menu. It exposes commands that open dialogs and reports, and it keeps
 * three blink flags plus a side-selection flag in step with the game state. The constructor
 * resolves the player-selector, game-time and face-off services, registers commands and computes
 * the initial flags. All event subscriptions are made only in OnNavigatedTo: clock, zone, team and
 * event-list events recompute BlinkFaceOff, game-information events recompute CanSelectSides, and
 * player-difference events recompute IsBlinking and may open the check-players prompt.
 */
using Prism.Commands;
using Prism.Events;
using Prism.Regions;
using System;
using System.Windows;
using RENTELIO.Selderex.Gui.FaceOff.Constants;
using RENTELIO.Selderex.Gui.FaceOff.Utility;
using RENTELIO.Selderex.Gui.Infrastructure.Base;
using Unity;
using RENTELIO.Selderex.Client.FaceOff.Contracts.DuringGame;
using RENTELIO.Selderex.Client.FaceOff.Events;
using RENTELIO.Selderex.Client.Common.Contracts;
using RENTELIO.Selderex.Client.Common.Contracts.GameInformation;
using RENTELIO.Selderex.Gui.Infrastructure.Constants;
using RENTELIO.Selderex.Client.Common.Events;
using RENTELIO.Selderex.Gui.FaceOff.Reports.ViewModels;
using RENTELIO.Selderex.Gui.FaceOff.Reports.Views;
using RENTELIO.Types.Infrastructure.Messages;

namespace RENTELIO.Selderex.Gui.FaceOff.Main.ViewModels
{
  public class MenuVM : ViewModelBase, INavigationAware
  {
    private IFaceOffDialogService _FaceOffDialogService;
    private readonly IUnityContainer _Container;

    private readonly IIntermissionService _IntermissionService;
    private readonly IGameTimeService _GameTimeService;
    private readonly IFaceOffService _FaceOffService;

    /// <summary>
    /// Home and guest selectors are resolved through separate interfaces but stored as one type, so
    /// their differences can be merged into a single result.
    /// </summary>
    private readonly IPlayerSelectorService _PlayerSelectorServiceHome;
    private readonly IPlayerSelectorService _PlayerSelectorServiceGuest;

    private bool _IsBlinking = false;
    private bool _BlinkFaceOff = false;
    private bool _BlinkIcing = false;

    /// <summary>
    /// This flag is set while the check-players prompt is shown, to stop updateNeedCheck from
    /// opening it again. It stays set after a prompt that is not answered Yes, so later
    /// player-difference events no longer open it automatically.
    /// </summary>
    private bool _CheckPlayersIsVisible = false;
    private bool _CanSelectSides = true;

    public MenuVM(IFaceOffDialogService fod, IIntermissionService iss, IUnityContainer c)
    {
      _FaceOffDialogService = fod;

      _IntermissionService = iss;
      _Container = c;
      _PlayerSelectorServiceHome = _Container.Resolve<IHomePlayerSelectorService>();
      _PlayerSelectorServiceGuest = _Container.Resolve<IGuestPlayerSelectorService>();
      _GameTimeService = _Container.Resolve<IGameTimeService>();
      _FaceOffService = _Container.Resolve<IFaceOffService>();
      // The services must be resolved first, since these calls read them. Passing false means
      // construction only sets IsBlinking and never opens the prompt.
      updateNeedCheck(false);
      bind();
      // Commands are created here, so OnNavigatedTo can execute ShowSelectSidesDialog only after
      // the constructor has run.
      registerCommands();

      handleGameInformationChanged();
    }


    private void handleGameInformationChanged()
    {
      // Sides stay selectable only while the current period has not started and has no events.
      // Example: a period that has not started but already holds a registered face-off gives
      // false. The status comes from the intermission service, while the period number comes from
      // the game-time service.
      if (_IntermissionService.CurrentPeriod.Status == Base.Enums.GameEnums.PeriodStatus.NotStarted
        && !_IntermissionService.PeriodHasEvents(curperno))
      {
        CanSelectSides = true;
      }
      else
      {
        CanSelectSides = false;
      }
    }

    private void HandleClockStatusChanged()
    {
      // Only Show Blink whwen game is going.
      if (_GameTimeService.IsRunning == false &&
        _IntermissionService.CurrentPeriod.Status == Base.Enums.GameEnums.PeriodStatus.InProgress &&
        !_GameTimeService.IsPeriodEnded)
      {
        // The face-off blink follows whether a face-off can be registered right now.
        BlinkFaceOff = Commands.RegisterFaceOff.CanExecute(null) ? true : false;

        // When RegisterIcing is absent, BlinkIcing keeps its previous value.
        if (Commands.RegisterIcing != null)
        {
          BlinkIcing = Commands.RegisterIcing.CanExecute(null) ? true : false;
        }
      }
      else
      {
        // Remove Blink
        BlinkFaceOff = false;
        BlinkIcing = false;
      }

      // Bind
      bind();
    }

    /// <summary>
    /// Calls the client and returns all updaters and lefts.
    /// </summary>
    private ExecutionResult getAllPlayerDiffs()
    {
      // The guest messages are appended to the home result, so HasMessages is true if either team
      // reports a difference.
      var er = _PlayerSelectorServiceHome.GetPlayerDiffs();
      er.AddMessages(_PlayerSelectorServiceGuest.GetPlayerDiffs());
      return er;
    }

    /// <summary>
    /// Updates the IsBlinking ib case of updaters and lefts.
    /// Also Call this once at init get the possible blink.
    /// </summary>
    /// <param name="showCheckPlayers"></param>
    private void updateNeedCheck(bool showCheckPlayers)
    {
      Call(getAllPlayerDiffs, (er) =>
      {
        // The callback reads the combined result of getAllPlayerDiffs.
        IsBlinking = er.HasMessages;

        // We only track check players for first period
        if (_CheckPlayersIsVisible == false && IsBlinking && showCheckPlayers
            && (_IntermissionService.CurrentPeriod.IsFirstPeriod == true))
        {

          // Only show when period is ready for start
          if (_IntermissionService.CurrentPeriod.IsStarted == false)
          {
            performCheckPlayers();
          }

        }
      });
    }

    private void handlePlayerDiffsChanged(PlayerDiffsChangedEvent payload)
    {
      updateNeedCheck(true);

    }

    private void performCheckPlayers()
    {
      // The differences are fetched again here rather than reused, so a manual check sees the
      // current state.
      Call(getAllPlayerDiffs, (er) =>
      {
        if (er.HasMessages)
        {
          _CheckPlayersIsVisible = true;
          var dr = MessageBoxService.Confirm(er, "Accept changes?");
          // Only a Yes answer accepts the changes, home first and then guest. The visibility flag
          // is cleared in the completion callback.
          if (dr == YesNoCancelResult.Yes)
          {
            Call(() =>
            {
              _PlayerSelectorServiceHome.AcceptPlayerDiffs();
              _PlayerSelectorServiceGuest.AcceptPlayerDiffs();
              return true;
            }, (x) =>
            {
              _CheckPlayersIsVisible = false;
            });
          }
        }
        else
        {
          // The flag is raised around the information box, so no automatic prompt opens while it
          // is showing.
          _CheckPlayersIsVisible = true;
          MessageBoxService.ShowInformation("All players are the same as in Game Client");
          _CheckPlayersIsVisible = false;

        }
      });
    }

    /// <summary>
    /// The current period number comes from the game-time service and is used for the face-off and
    /// event lookups.
    /// </summary>
    public int curperno => _GameTimeService.CurrentPeriod;


    private void bind()
    {
      // This forces the face-off blink on while the current period has no face-offs, and otherwise
      // keeps its existing value, so bind never clears it. Example: the clock handler sets it
      // false during play, but with zero face-offs in the period this line sets it back to true.
      BlinkFaceOff = !_FaceOffService.PeriodHasFaceOffs(curperno) || BlinkFaceOff;
    }

    private void performShowReports()
    {
      // The reports view model is resolved from the container, and ShowDialog blocks until the
      // window closes.
      var vm = _Container.Resolve<ReportsVM>();
      var v = new ReportsView(vm);
      v.ShowDialog();
    }


    // Register Commands
    private void registerCommands()
    {
      //Commands
      ShowSettingsDialog = new DelegateCommand(() => _FaceOffDialogService.ShowSettingsDialog());
      ShowSelectSidesDialog = new DelegateCommand(() => _FaceOffDialogService.ShowSelectSidesDialog());
      CheckPlayersCommand = new DelegateCommand(() => performCheckPlayers());
      ShowReports = new DelegateCommand(performShowReports);
    }

    #region Commands
    public DelegateCommand CloseGameCommand { get; set; }
    public DelegateCommand ShowSelectSidesDialog { get; set; }
    public DelegateCommand ShowSettingsDialog { get; set; }
    public DelegateCommand ShowReports { get; set; }
    public DelegateCommand SetClockRunning { get; set; }
    public DelegateCommand CheckPlayersCommand { get; set; }

    #endregion
    #region Labels

    /// <summary>
    /// The letters in brackets are part of the text passed to the translator.
    /// </summary>
    public string FaceOff_Label => Translator.Translate("FaceOff (F)");
    public string Icing_Label => Translator.Translate("Icing (I)");
    public string Settings_Label => Translator.Translate("Settings");
    public string SelectSides_Label => Translator.Translate("Select Sides");
    public string CheckPlayers_Label => Translator.Translate("Check Players");
    public string Reports_Label => Translator.Translate("Reports");
    public string ChangeGame_Label => Translator.Translate("Change Game");

    #endregion

    #region properties

    public bool IsBlinking
    {
      get => _IsBlinking;
      set
      {
        // Each setter returns early on an unchanged value, so repeated recomputation raises no
        // redundant notifications.
        if (_IsBlinking == value) return;
        _IsBlinking = value;
        RaisePropertyChanged(() => IsBlinking);
      }
    }




    public bool BlinkFaceOff
    {
      get => _BlinkFaceOff;
      set
      {
        if (_BlinkFaceOff == value) return;
        _BlinkFaceOff = value;
        RaisePropertyChanged(() => BlinkFaceOff);
      }
    }
    public bool BlinkIcing
    {
      get => _BlinkIcing;
      set
      {
        if (_BlinkIcing == value) return;
        _BlinkIcing = value;
        RaisePropertyChanged(() => BlinkIcing);
      }
    }


    public bool CanSelectSides
    {
      get => _CanSelectSides;

      set
      {
        if (value == _CanSelectSides) return;
        _CanSelectSides = value;
        RaisePropertyChanged(() => CanSelectSides);
      }
    }


    /// <summary>
    /// This is read live from the face-off service and is not cached.
    /// </summary>
    public bool UsePossession => _FaceOffService.UsePossession;
    #endregion



    #region Overrides
    public void OnNavigatedTo(NavigationContext navigationContext)
    {
      EventSubscriptionsService.Subscribe<Client.FaceOff.Events.ZoneChangedEvent>(x => bind());

      EventSubscriptionsService.Subscribe<Client.FaceOff.Events.TeamChangedEvent>(x => bind());
      EventSubscriptionsService.Subscribe<Client.Common.Events.ClockUpdateEvent>(x => HandleClockStatusChanged());
      EventSubscriptionsService.Subscribe<Client.Common.Events.GameInformationChangedEvent>(x => handleGameInformationChanged());

      // Player differences are handled on the UI thread, because the handler can open message
      // boxes.
      EventSubscriptionsService.Subscribe<Client.Common.Events.PlayerDiffsChangedEvent>(handlePlayerDiffsChanged, ThreadOption.UIThread);

      EventSubscriptionsService.Subscribe<EventsListChangedEvent>((x) => bind());


      // Only show diag if IntermissiomService tells us to. Initial start of a game
      if (_IntermissionService.FirstTimeOpenGame)
      {
        ShowSelectSidesDialog.Execute();
      }
    }



    public bool IsNavigationTarget(NavigationContext navigationContext)
    {

      // Returning true makes Prism reuse this instance for every navigation to its view.
      return true;
    }



    public void OnNavigatedFrom(NavigationContext navigationContext)
    {
    }



    #endregion



  }

}
