/*
 * Lets the user choose which side the home team defends in the current period. PerformInit loads
 * the stored side, SwitchSides flips it in memory, and every team and label property is derived
 * from _HomeTeamSide and refreshed through bind. Saving first checks that the period has no
 * events, then writes the side with the Override origin. PerformInit must run before the dialog is
 * shown; otherwise _HomeTeamSide holds the default value of the Side enum.
 */
using Prism.Commands;
using RENTELIO.Base.Enums;
using RENTELIO.Selderex.Client.Common.Contracts;
using RENTELIO.Selderex.Client.FaceOff.Contracts.DuringGame;
using RENTELIO.Selderex.Gui.Infrastructure.Base;
using RENTELIO.Types.Infrastructure.Messages;

namespace RENTELIO.Selderex.Gui.FaceOff.Main.ViewModels
{
  public class SelectSidesVM : DialogVMBase
  {
    //Services
    private ITeamService _TeamService;
    private IIntermissionService _IntermissionService;
    /// <summary>
    /// Both places that assign the origin set it to Override.
    /// </summary>
    private TeamEnums.SideOrigin _Origin;
    private TeamEnums.Side _HomeTeamSide;
    public SelectSidesVM(ITeamService t, IIntermissionService iis)
    {
      _TeamService = t;
      _IntermissionService = iis;

      SwitchSides = new DelegateCommand(performSwitchSide);
    }


    public void PerformInit()
    {
      //Set OriginValue
      _Origin = TeamEnums.SideOrigin.Override;
      // The side is read for the period number taken from the intermission service.
      _HomeTeamSide = _TeamService.HomeTeamSide(currPerNo);

      bind();
    }

    private void bind()
    {
      // Both teams and all four texts depend on _HomeTeamSide, so every one of them is re-raised
      // together.
      base.RaisePropertyChanged(() => LeftTeam);
      RaisePropertyChanged(() => GKInfoTextLeft);
      RaisePropertyChanged(() => LeftAttackDirectionText);
      RaisePropertyChanged(() => RightTeam);
      RaisePropertyChanged(() => GKInfoTextRight);
      RaisePropertyChanged(() => RightAttackDirectionText);
    }
    private int currPerNo => _IntermissionService.CurrentPeriod.Number;

     



    public void performSwitchSide()
    {
      // Nothing is stored here; the flipped side reaches the team service only through
      // performSave.
      _Origin = TeamEnums.SideOrigin.Override;

      //Reverse the home side
      _HomeTeamSide = TeamEnums.OtherSide(_HomeTeamSide);
      bind();
    }



    public DelegateCommand SwitchSides { get; private set; }


    #region Overrides
    protected override void ValidateSave()
    {
      // A period that already holds events blocks saving with a MessageException that names the
      // period number.
      if (_IntermissionService.PeriodHasEvents(_IntermissionService.CurrentPeriod.Number))
      {
        throw new MessageException("Period {0} has events, remove them to switch sides", _IntermissionService.CurrentPeriod.Number);

      }
    }

    protected override void performSave()
    {
          // The whole current period object is passed, together with the chosen side and origin.
          _TeamService.SetHomeTeamSide(_IntermissionService.CurrentPeriod, _HomeTeamSide, _Origin);
    }


    #endregion



    #region Labels
    public string Header => Translator.Translate("Select Sides");
    /// <summary>
    /// Each text inserts the team name, so every one of them changes when the sides are switched.
    /// </summary>
    public string GKInfoTextLeft => Translator.Translate("{0} Goalkeeperside", LeftTeam.Name);
    public string GKInfoTextRight => Translator.Translate("{0} Goalkeeperside", RightTeam.Name);
    public string LeftAttackDirectionText => Translator.Translate("{0} defends left zone", LeftTeam.Name);
    public string RightAttackDirectionText => Translator.Translate("{0} defends right zone", RightTeam.Name);

 
    #endregion

    /// <summary>
    /// Example: with _HomeTeamSide set to Right, the left team is Guest and the right team is Home.
    /// </summary>
    GameEnums.HomeGuest _LeftTeamType => _HomeTeamSide == TeamEnums.Side.Left ? GameEnums.HomeGuest.Home : GameEnums.HomeGuest.Guest;
    GameEnums.HomeGuest _RightTeamType => _HomeTeamSide == TeamEnums.Side.Right ? GameEnums.HomeGuest.Home : GameEnums.HomeGuest.Guest;

    #region Properties
    /// <summary>
    /// Teams are fetched from the service on each read and are not cached.
    /// </summary>
    public Client.Common.CommonTypes.Team LeftTeam => _TeamService.GetTeam(_LeftTeamType);
    public Client.Common.CommonTypes.Team RightTeam => _TeamService.GetTeam(_RightTeamType);



    #endregion
  }
}
