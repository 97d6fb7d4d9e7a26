/*
 * Dialog view model for choosing which side of the field the home team defends in the current
 * period. Its only state is the home team side and where that side came from. The left and right
 * teams, the texts and the current-team flags are all computed from that side, so setTeams must
 * run after each change. The side comes from PerformInit, from polling or a single reload of the
 * home client, or from a manual switch. Saving stores it for the current period unless that period
 * already has events.
 */
using Prism.Commands;
using Prism.Events;
using System.Linq;
using System.Threading;
using RENTELIO.Base.Enums;
using RENTELIO.Selderex.Client.Common.CommonTypes;
using RENTELIO.Selderex.Client.Common.Contracts;
using RENTELIO.Selderex.Client.Shots.Contracts;
using RENTELIO.Selderex.Gui.Infrastructure.Base;
using RENTELIO.Selderex.Gui.Infrastructure.Constants;
using RENTELIO.Types.Infrastructure.Messages;

namespace RENTELIO.Selderex.Gui.Shots.Main.ViewModels
{
  public class SelectSideVM : DialogVMBase
  {
    private IEventAggregator _EventAggregator;
    private IIntermissionService _IntermissionService;
    private ISelectTeamService _SelectTeamService;

    public SelectSideVM(IEventAggregator ea, IIntermissionService iis, ISelectTeamService sts)
    {
      _EventAggregator = ea;
      _IntermissionService = iis;
      _SelectTeamService = sts;

      SwitchSides = new DelegateCommand(performSwitchSide);
      ReloadCommand = new DelegateCommand(performReload);
    }

    public DelegateCommand SwitchSides { get; private set; }
    public DelegateCommand ReloadCommand { get; private set; }

    public string Header { get { return Translator.Translate("Select Sides"); } }
    public string GKInfoTextLeft { get { return Translator.Translate("{0} Goalkeeperside", LeftTeam.Name); } }
    public string GKInfoTextRight { get { return Translator.Translate("{0} Goalkeeperside", RightTeam.Name); } }
    public string LeftAttackDirectionText { get { return Translator.Translate("{0} defends left zone", LeftTeam.Name); } }
    public string RightAttackDirectionText { get { return Translator.Translate("{0} defends right zone", RightTeam.Name); } }

    public string ReloadButton_ToolTip { get { return Translator.Translate("Get sides from ShotsHome"); } }

    private TeamEnums.SideOrigin _Origin;
    private TeamEnums.Side _HomeTeamSide;

    /// <summary>
    /// Starts from the stored side of the current period, marked as coming from the source.
    /// </summary>
    public void PerformInit()
    {
      _Origin = TeamEnums.SideOrigin.Source;
      _HomeTeamSide = _SelectTeamService.HomeTeamSide(currPerNo);
      setTeams();
    }

    private int currPerNo { get { return _IntermissionService.CurrentPeriod.Number; } }

    /// <summary>
    /// Polls the home client every 500 ms, with attempts at 0, 500 and so on up to 10000 ms: 21 in
    /// all. It fails with a message after about 10.5 s of sleeping; the first non-null answer
    /// replaces the side.
    /// </summary>
    public void BeginWaitForClientConnect()
    {
      Call(
        () =>
        {
          int timeMs = 0;
          int timeOutMs = 10000;
          int sleepMs = 500;
          while (timeMs <= timeOutMs)
          {
            var res = _SelectTeamService.HomeClientHomeTeamSide(currPerNo);
            if (res != null)
              return res.Value;

            Thread.Sleep(sleepMs);
            timeMs += sleepMs;
          }

          throw new MessageException("Could not connect to ShotsHome. Select your side manually or wait for ShotsHome to connect and click on the reload button.");
        },
        (side) =>
        {
          _HomeTeamSide = side;
          setTeams();
        });
    }

    /// <summary>
    /// Raises a change for every property derived from _HomeTeamSide, since none of them stores a
    /// value of its own.
    /// </summary>
    private void setTeams()
    {
      RaisePropertyChanged(() => LeftTeam);
      RaisePropertyChanged(() => LeftIsCurrent);
      RaisePropertyChanged(() => GKInfoTextLeft);
      RaisePropertyChanged(() => LeftAttackDirectionText);

      RaisePropertyChanged(() => RightTeam);
      RaisePropertyChanged(() => RightIsCurrent);
      RaisePropertyChanged(() => GKInfoTextRight);
      RaisePropertyChanged(() => RightAttackDirectionText);
    }

    /// <summary>
    /// On a guest client, switching overrides the home client's setup, so it needs confirmation and
    /// marks the origin Override. On other clients it flips the side directly and keeps the origin.
    /// </summary>
    private void performSwitchSide()
    {
      if (_SelectTeamService.IsGuestClient)
      {
        var answer = MessageBoxService.Confirm(Translator.Translate("This will override ShotsHome' setup, do you really want to switch sides?"));
        if (answer != YesNoCancelResult.Yes)
          return;

        _Origin = TeamEnums.SideOrigin.Override;
      }

      _HomeTeamSide = TeamEnums.OtherSide(_HomeTeamSide);
      setTeams();
    }

    /// <summary>
    /// A single attempt with no polling; a successful answer also resets the origin to Source.
    /// </summary>
    private void performReload()
    {
      var side = _SelectTeamService.HomeClientHomeTeamSide(currPerNo);
      if(side != null)
      {
        _Origin = TeamEnums.SideOrigin.Source;
        _HomeTeamSide = side.Value;
        setTeams();
      }
      else
      {
        MessageBoxService.ShowException(new MessageException("Could not connect to ShotsHome."));
      }
    }

    /// <summary>
    /// Sides cannot change once the current period has events; the message names the period number.
    /// </summary>
    protected override void ValidateSave()
    {
      if (_IntermissionService.PeriodHasEvents(_IntermissionService.CurrentPeriod.Number))
        throw new MessageException("Period {0} has events, remove them to switch sides", _IntermissionService.CurrentPeriod.Number);
    }

    protected override void performSave()
    {
      _SelectTeamService.SetHomeTeamSide(_IntermissionService.CurrentPeriod, _HomeTeamSide, _Origin);
    }

    public bool ShowReloadButton
    {
      get { return !_SelectTeamService.IsHomeClient; }
    }

    /// <summary>
    /// Example: home on the left gives Left = Home and Right = Guest; home on the right swaps them.
    /// </summary>
    private GameEnums.HomeGuest _LeftTeamType { get { return (_HomeTeamSide == TeamEnums.Side.Left ? GameEnums.HomeGuest.Home : GameEnums.HomeGuest.Guest); } }
    private GameEnums.HomeGuest _RightTeamType { get { return (_HomeTeamSide == TeamEnums.Side.Right ? GameEnums.HomeGuest.Home : GameEnums.HomeGuest.Guest); } }
    public Team LeftTeam { get { return _SelectTeamService.GetTeam(_LeftTeamType); } }
    public Team RightTeam { get { return _SelectTeamService.GetTeam(_RightTeamType); } }

    /// <summary>
    /// Marks the column that holds this client's own team.
    /// </summary>
    public bool LeftIsCurrent { get { return LeftTeam.Type == _SelectTeamService.ClientTeam.Type; } }
    public bool RightIsCurrent { get { return RightTeam.Type == _SelectTeamService.ClientTeam.Type; } }
  }
}
