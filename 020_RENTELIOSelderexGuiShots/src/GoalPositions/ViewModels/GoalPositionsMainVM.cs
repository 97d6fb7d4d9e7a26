/*
 * Dialog view model for choosing the puck and goalkeeper position of a goal action. SetGoal must
 * run first: it prepares the action, including a default goalkeeper position and a mirrored angle
 * for display, and subscribes to the dialog's events. InitViews then fills the two regions. Once
 * the goal view has loaded, the action is published as ActionSelectedEvent for that view to
 * display. Clicks and goalkeeper edits return as events and are written straight into the shared
 * action, which save or close stores and un-mirrors.
 */
using Impleo;
using Prism.Events;
using Prism.Regions;
using System;
using RENTELIO.Base.Enums;
using RENTELIO.Selderex.Client.Common.CommonTypes.Positions;
using RENTELIO.Selderex.Client.Common.Contracts.ImageCreator;
using RENTELIO.Selderex.Client.Common.Extensions;
using RENTELIO.Selderex.Client.Common.Impl.ImageCreator;
using RENTELIO.Selderex.Client.Shots.Contracts;
using RENTELIO.Selderex.Client.Shots.Types;
using RENTELIO.Selderex.Gui.Infrastructure.Base;
using RENTELIO.Selderex.Types;
using RENTELIO.Types.Infrastructure.Messages;

namespace RENTELIO.Selderex.Gui.Shots.GoalPositions.ViewModels
{
public class GoalPositionsMainVM : DialogVMBase
{
    private IEventAggregator _EventAggregator;
    private IRegionManager _RegionManager;
    private ISelectTeamService _SelectTeamService;
    private IShotService _ShotService;
    private IGKImageCreator _GKImageCreator;

    private ActionGoal _Action;
    private bool _Save;
    private bool _Mirrored;

    public GoalPositionsMainVM(IEventAggregator ea, IRegionManager rm, ISelectTeamService sts, IShotService shs, IGKImageCreator gkc)
    {
        this._EventAggregator = ea;
        this._RegionManager = rm;
        this._SelectTeamService = sts;
        this._ShotService = shs;
        this._GKImageCreator = gkc;
    }

    private Prism.Events.SubscriptionToken _ClickST;
    private Prism.Events.SubscriptionToken _PosST;
    private Prism.Events.SubscriptionToken _VisibleST;
    private void subscribe()
    {
        this._ClickST = this.EventSubscriptionsService.Subscribe<GoalClickedEvent>(this.handleGoalClicked);
        this._PosST = this.EventSubscriptionsService.Subscribe<GKPositionChangedEvent>(this.handleGKPosChanged);
        this._VisibleST = this.EventSubscriptionsService.Subscribe<GKVisibleChangedEvent>(this.handleGKVisible);
    }

    private void unsubscribe()
    {
        this.EventSubscriptionsService.Unsubscribe<GoalClickedEvent>(this._ClickST);
        this.EventSubscriptionsService.Unsubscribe<GKPositionChangedEvent>(this._PosST);
        this.EventSubscriptionsService.Unsubscribe<GKVisibleChangedEvent>(this._VisibleST);
    }

    private string _Header;
    public string Header
    {
        get { return this._Header; }
        set
        {
            if (this._Header == value)
                return;
            this._Header = value;
            this.RaisePropertyChanged(() => this.Header);
        }
    }

    internal void SetGoal(ActionGoal action, bool save = true)
    {
        this._Action = action;
        this._Save = save;
        // This first value is replaced below by GoalKeeperPosition.Show. Each change of
        // HasGKPositions publishes GKVisibleChangedEvent, before subscribe runs in performInit.
        this.HasGKPositions = this._ShotService.HasGoalKeeperPositions(action) && action.OpponentPlayer != null;
        if (action.GoalKeeperPosition == null)
        {
            var side = this._SelectTeamService.GetSide(action.Team, action.Period.Number);
            // Every action leaves SetGoal with a goalkeeper position, so the handlers and
            // performSave can use it without null checks.
            action.GoalKeeperPosition = new GoalKeeperPosition(action.Position, side == TeamEnums.Side.Left);
        }
        this._Mirrored = action.OpponentPlayer != null && action.OpponentPlayer.Handed.IsMirrored();
        // The angle is mirrored for display when the opponent's handedness requires it. _Mirrored
        // records this so save or close can mirror it back.
        if(action.OpponentPlayer != null && action.OpponentPlayer.Handed.IsMirrored())
            action.GoalKeeperPosition.GKAngle = action.GoalKeeperPosition.GKAngle.Mirror();
        this.HasGKPositions = action.GoalKeeperPosition.Show;
        this.performInit();
    }

    public string GKVisibleText
    {
        get { return Translator.Translate("Show goal keeper"); }
    }

    private void performInit()
    {
        this.Header = this.HasGKPositions ?
                          Translator.Translate("Select puck and GK position") : Translator.Translate("Select puck position");
        this.subscribe();
    }

    internal void InitViews()
    {
        this._RegionManager.RequestNavigate(Constants.RegionNames.Controls, "GoalPositionsControlsView");
        this._RegionManager.RequestNavigate(Constants.RegionNames.Goal, "GoalPositionsGoalView", this.goalPosViewLoaded);
    }

    private void goalPosViewLoaded(NavigationResult res)
    {
        // The action is published only after navigation to the goal view completes, so that view
        // has already subscribed to ActionSelectedEvent in OnNavigatedTo.
        this.fireCurrentShotEvent();
    }

    private void handleGKVisible(GKVisibleChangedEvent ev)
    {
        // Checking the box can only show the goalkeeper when the service has goalkeeper positions
        // for the action and an opponent player exists, but Show stores the requested value either
        // way.
        this.HasGKPositions = this._ShotService.HasGoalKeeperPositions(this._Action) && this._Action.OpponentPlayer != null && ev.GKVisible;
        this._Action.GoalKeeperPosition.Show = ev.GKVisible;
    }

    private void handleGoalClicked(GoalClickedEvent ev)
    {
        // Converts from the goal view's 1000 by 600 drawing space back to stored form, the inverse
        // of its ConvertToDrawingPos call.
        var p = ev.Position.ConvertToPositionStore(1000, 600);
        this._Action.PuckGoalPosition = p;
    }

    private void handleGKPosChanged(GKPositionChangedEvent ev)
    {
        // Replaces the action's goalkeeper position with the object published by the goal view.
        this._Action.GoalKeeperPosition = ev.Position;
    }

    private void fireCurrentShotEvent()
    {
        this._EventAggregator.GetEvent<ActionSelectedEvent>().Publish(new ActionSelectedEvent {Action = this._Action});
    }

    private void fireShotSavedEvent()
    {
        this._EventAggregator.GetEvent<ShotPositionSavedEvent>().Publish(new ShotPositionSavedEvent());
    }

    private bool _HasGKPositions;
    public bool HasGKPositions
    {
        get { return _HasGKPositions; }
        set
        {
            if (_HasGKPositions == value)
                return;
            _HasGKPositions = value;
            RaisePropertyChanged(() => this.HasGKPositions);
            this.fireGKVisibleEvent();
        }
    }

    private void fireGKVisibleEvent()
    {
        this._EventAggregator.GetEvent<GKVisibleChangedEvent>()
            .Publish(new GKVisibleChangedEvent {GKVisible = this.HasGKPositions});
    }

    protected override void ValidateSave()
    {
        // Saving is refused until a puck position exists, which needs a click inside the goal
        // bounds.
        if (this._Action.PuckGoalPosition == null)
            throw new MessageException("Please select a puck position by clicking inside the goal");
    }

    protected override void performSave()
    {
        // Reverses the display mirroring done in SetGoal once, however often the dialog saves.
        if (this._Mirrored)
            this._Action.GoalKeeperPosition.GKAngle = this._Action.GoalKeeperPosition.GKAngle.Mirror();
        this._Mirrored = false;
        // _Save is cleared after the first save, so later saves in the same dialog do not store
        // the action again.
        if (this._Save)
        {
            this._ShotService.Save(this._Action);
            this._Save = false;
        }
    }

    protected override void performCloseWindowTasks()
    {
        // Only actions with Id 0 that still have a pending save are stored on close; existing
        // actions that were not saved explicitly are left unsaved.
        if (this._Save && this._Action.Id == 0)
            this.performSave();
        // If no save ran, the display mirroring is undone here, so the action's angle is back to
        // its stored orientation when the dialog closes.
        if (this._Mirrored)
        {
            this._Action.GoalKeeperPosition.GKAngle = this._Action.GoalKeeperPosition.GKAngle.Mirror();
            this._Mirrored = false;
        }
        this.unsubscribe();
    }
}
}
