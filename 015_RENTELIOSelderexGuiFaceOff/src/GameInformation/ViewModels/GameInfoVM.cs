/*
 * Adapts the shared game-information view model for face-off entry. It turns off setting the game
 * status, the game time and the receiver, and ties the period controls to the current period of
 * the intermission service. It also reacts to period-change events by making the period buttons
 * blink.
 */
using RENTELIO.Base.Enums;
using RENTELIO.Selderex.Client.Common.CommonTypes;
using RENTELIO.Selderex.Client.Common.Contracts.GameInformation;
using RENTELIO.Selderex.Gui.Common.GameInformation.ViewModels;
using RENTELIO.Types.Infrastructure.Messages;
using Unity;

namespace RENTELIO.Selderex.Gui.FaceOff.GameInformation.ViewModels
{
  public class GameInfoVM : GameInfoVMBase
  {

    public GameInfoVM(IUnityContainer c)
    {
    }
    #region Overrides
    protected override void subscribe()
    {
      // This is the only subscription, and it drives the blinking of the period buttons.
      EventSubscriptionsService.Subscribe<Client.Common.Events.GameChangedPeriodEvent>(handleGameChangedPeriod);
    }


    protected override void OnPeriodStatusClick()
    {
      // The notice appears only for a period that has not started and is not of type GWS; in every
      // other case the click does nothing.
      if (_IntermissionService.CurrentPeriod.Status != GameEnums.PeriodStatus.NotStarted
        || _IntermissionService.CurrentPeriod.Type == GameEnums.PeriodType.GWS)
        return;

      MessageBoxService.ShowInformation("You neeed to register a faceoff to start the period");

    }

    private void handleGameChangedPeriod(Client.Common.Events.GameChangedPeriodEvent ev)
    {
      // Example: with ToNext true and ToPrevious false, Next and Curr blink while Prev stops
      // blinking.
      PrevPeriodButton.IsBlinking = ev.ToPrevious;
      NextPeriodButton.IsBlinking = ev.ToNext;
      CurrPeriodButton.IsBlinking = ev.ToPrevious || ev.ToNext;
    }

    public override bool CanSetGameStatus
    {
      get { return false; }
    }

    public override bool CanSetGameTime
    {
      get { return false; }
    }

    /// <summary>
    /// The in-progress status can be set only once the current period has ended.
    /// </summary>
    public override bool CanSetPeriodInProgress => _IntermissionService.CurrentPeriod.Status == GameEnums.PeriodStatus.Ended;

    protected override bool CanSetPrevPeriod
    {
      get
      {
        // Example: period 2 not started allows stepping back, while period 1 never does, whatever
        // its status.
        return _IntermissionService.CurrentPeriod.Number > 1 && _IntermissionService.CurrentPeriod.Status == GameEnums.PeriodStatus.NotStarted;
      }
    }

    /// <summary>
    /// The base result is kept and only a warning is appended, so a connected game client flags the
    /// status change without replacing the base validation.
    /// </summary>
    protected override ExecutionResult ValidatePeriodStatus(GameEnums.PeriodStatus? newstatus)
    {
      var er = base.ValidatePeriodStatus(newstatus);

      if (GameConnected)
      {
        er.AddWarning("Game Client is connected and will automatically set period status");
      }

      return er;
    }

    /// <summary>
    /// Game status can never be set here, and the matching perform method and the game-time method
    /// are empty.
    /// </summary>
    protected override bool getCanSetGameStatus(GameEnums.GameStatus status)
    {
      return false;
    }

    protected override void performSetGameStatusCommand(GameEnums.GameStatus? gs)
    {

    }

    public override bool CanInitializeReceiver => false;



    protected override void performSetGameTimeCommand()
    {
    }

    #endregion
  }

  
}
