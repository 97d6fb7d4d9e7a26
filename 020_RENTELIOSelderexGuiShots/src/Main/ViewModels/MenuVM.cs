/*
 * Menu bar view model. It wires four commands to dialogs and to a player check, picks the logo by
 * test mode, and flags when the home or guest player lists differ. Differences are computed at
 * construction and again on each PlayerDiffsChangedEvent once the view has been navigated to. Such
 * an event can open the player check by itself, but only before the first period starts.
 */
using Prism.Commands;
using Prism.Events;
using Prism.Regions;
using System;
using System.Windows.Media.Imaging;
using RENTELIO.Selderex.Client.Common.CommonTypes;
using RENTELIO.Selderex.Client.Common.CommonTypes.Positions;
using RENTELIO.Selderex.Client.Common.Contracts;
using RENTELIO.Selderex.Client.Common.Events;
using RENTELIO.Selderex.Client.Infrastructure.Contracts.Configuration;
using RENTELIO.Selderex.Client.Shots.Contracts;
using RENTELIO.Selderex.Gui.Infrastructure.Base;
using RENTELIO.Selderex.Gui.Infrastructure.Constants;
using RENTELIO.Selderex.Gui.Infrastructure.Contracts;
using RENTELIO.Selderex.Gui.Shots.Utility;
using RENTELIO.Types.Infrastructure.Messages;

namespace RENTELIO.Selderex.Gui.Shots.Main.ViewModels
{
  public class MenuVM : ViewModelBase, INavigationAware, IRegionMemberLifetime
  {
    private readonly IGuiSetup _GuiSetup;
    private readonly IRegionManager _RegionManager;
    private readonly IPlayerSelectorService _PlayerSelectorServiceHome;
    private readonly IPlayerSelectorService _PlayerSelectorServiceGuest;
    private readonly IShotsDialogService _ShotsDialogService;
    private readonly IIntermissionService _IntermissionService;

    /// <summary>
    /// Read once from the startup arguments; decides which logo the Logo property returns.
    /// </summary>
    private bool _IsTestMode;

    public MenuVM(IRegionManager rm, IGuiSetup gs, IIntermissionService iis, IHomePlayerSelectorService pssh, IGuestPlayerSelectorService pssg, IShotsDialogService ds, IStartupArgumentsProvider sap)
    {
      _GuiSetup = gs;
      _RegionManager = rm;
      _PlayerSelectorServiceHome = pssh;
      _PlayerSelectorServiceGuest = pssg;
      _ShotsDialogService = ds;
      _IntermissionService = iis;
      _IsTestMode = sap.IsTestMode;

      // Sets the blink flag from the current diffs without ever opening the check dialog.
      updateNeedCheck(false);

      CheckPlayersCommand = new DelegateCommand(performCheckPlayers);
      EditSidesCommand = new DelegateCommand(showSelectSides);
      ReportsCommand = new DelegateCommand(performReports);
      SettingsCommand = new DelegateCommand(showSettings);

      // When the game is opened for the first time, the sides dialog is shown straight from the
      // constructor, before any navigation.
      if(iis.FirstTimeOpenGame)
      {
        _ShotsDialogService.ShowSelectSidesDialog(true);
      }
    }

    public DelegateCommand CheckPlayersCommand { get; private set; }
    public DelegateCommand EditSidesCommand { get; private set; }
    public DelegateCommand ReportsCommand { get; private set; }
    public DelegateCommand SettingsCommand { get; private set; }

    public string CheckPlayers_Label { get { return Translator.Translate("Check players"); } }
    public string Reports_Label { get { return Translator.Translate("Reports"); } }
    public string Sides_Label { get { return Translator.Translate("Select sides"); } }
    public string Settings_Label { get { return Translator.Translate("Settings"); } }

    public BitmapFrame Logo
    {
      get
      {
        if (_IsTestMode)
          return _GuiSetup.TestModeLogo;

        return _GuiSetup.Logo;
      }
    }

    /// <summary>
    /// Merges both teams' diffs into one result: the home result is returned with the guest
    /// messages appended, so HasMessages is true if either team differs.
    /// </summary>
    private ExecutionResult getAllPlayerDiffs()
    {
      var ret = _PlayerSelectorServiceHome.GetPlayerDiffs();
      ret.AddMessages(_PlayerSelectorServiceGuest.GetPlayerDiffs());
      return ret;
    }

    /// <summary>
    /// Updates the blink flag from the merged diffs. With showCheckPlayers true, it also runs the
    /// check when diffs exist, no check is showing, and the current period is the first one and not
    /// yet started. For example, a change event during period 2 only makes the menu blink.
    /// </summary>
    private void updateNeedCheck(bool showCheckPlayers)
    {
      Call(
        () => { return getAllPlayerDiffs(); },
        (er) =>
        {
          IsBlinking = er.HasMessages;
          if (!_CheckPlayersIsVisible && IsBlinking && showCheckPlayers && _IntermissionService.CurrentPeriod.IsFirstPeriod && !_IntermissionService.CurrentPeriod.IsStarted)
            performCheckPlayers();
        });
    }

    private void handlePlayerDiffsChanged(PlayerDiffsChangedEvent payload)
    {
      updateNeedCheck(true);
    }

    private void showSettings()
    {
      _ShotsDialogService.ShowSettingsDialog();
    }

    /// <summary>
    /// True while the check dialog is showing, so a change event arriving in the meantime does not
    /// start a second check.
    /// </summary>
    private bool _CheckPlayersIsVisible = false;
    private void showSelectSides()
    {
      _ShotsDialogService.ShowSelectSidesDialog(false);
    }

    /// <summary>
    /// Re-reads the diffs. If there are any, it asks the user to accept them; on Yes it accepts the
    /// home diffs, then the guest diffs, and clears the flag. If there are none, it only reports
    /// that all players match.
    /// </summary>
    private void performCheckPlayers()
    {
      Call(
        () => { return getAllPlayerDiffs(); },
        (er) =>
        {
          if (er.HasMessages)
          {
            _CheckPlayersIsVisible = true;
            if (MessageBoxService.Confirm(er, "Accept changes?") == YesNoCancelResult.Yes)
              Call(
                () =>
                {
                  _PlayerSelectorServiceHome.AcceptPlayerDiffs();
                  _PlayerSelectorServiceGuest.AcceptPlayerDiffs();
                  return true;
                },
                (x) =>
                {
                  _CheckPlayersIsVisible = false;

                });
          }
          else
          {
            _CheckPlayersIsVisible = true;
            MessageBoxService.ShowInformation("All players are the same as in Game Client");
            _CheckPlayersIsVisible = false;
          }
        });
    }

    private void performReports()
    {
      _ShotsDialogService.ShowReportsDialog();
    }

    /// <summary>
    /// Bound flag for the blinking check players entry. The setter raises a change only when the
    /// value actually changes.
    /// </summary>
    private bool _IsBlinking = false;
    public bool IsBlinking
    {
      get
      {
        return _IsBlinking;
      }
      set
      {
        if (_IsBlinking == value) return;

        _IsBlinking = value;
        RaisePropertyChanged(() => IsBlinking);
      }
    }

    public bool IsNavigationTarget(NavigationContext navigationContext) { return true; }

    public void OnNavigatedFrom(NavigationContext navigationContext) { }

    public void OnNavigatedTo(NavigationContext navigationContext)
    {
      // Delivered on the UI thread because the handler sets bound properties and may open dialogs.
      EventSubscriptionsService.Subscribe<PlayerDiffsChangedEvent>(handlePlayerDiffsChanged, ThreadOption.UIThread);

      _RegionManager.RequestNavigate(Constants.MainRegionNames.ClientInfo, typeof(Common.GameInformation.Views.ClientsInfoView).FullName);
    }
  }
}
