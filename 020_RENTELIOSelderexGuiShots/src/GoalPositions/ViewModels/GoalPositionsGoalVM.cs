/*
 * View model for the goal picture in the puck and goalkeeper position dialog. After navigation it
 * waits for an ActionSelectedEvent carrying a goal, loads the goal's puck and goalkeeper
 * positions, and raises the bound layout properties. Clicks inside the goal area move the puck and
 * are published as GoalClickedEvent. The move, rotate and style commands change the current
 * goalkeeper position and publish GKPositionChangedEvent. Pixel layout is delegated to the
 * goalkeeper image creator, while GKVisibleChangedEvent updates whether the goalkeeper is drawn.
 */
using System;
using System.Windows;
using Impleo;
using Prism.Commands;
using Prism.Events;
using Prism.Regions;
using RENTELIO.Base.Enums;
using RENTELIO.Selderex.Client.Common.CommonTypes.Positions;
using RENTELIO.Selderex.Client.Common.Contracts.ImageCreator;
using RENTELIO.Selderex.Client.Common.Extensions;
using RENTELIO.Selderex.Client.Common.Impl.ImageCreator;
using RENTELIO.Selderex.Client.Shots.Contracts;
using RENTELIO.Selderex.Client.Shots.Types;
using RENTELIO.Selderex.Gui.Infrastructure.Base;

namespace RENTELIO.Selderex.Gui.Shots.GoalPositions.ViewModels
{
public class GoalPositionsGoalVM : ViewModelBase, INavigationAware, IRegionMemberLifetime
{
    private IEventAggregator _EventAggregator;
    private ISelectTeamService _SelectTeamService;
    private IShotService _ShotService;
    private IGKImageCreator _GKImageCreator;

    private GoalKeeperPosition _CurrentPosition;
    private double? _SelectedXPos;
    private double? _SelectedYPos;
    private bool _IsMirrored;
    private bool _GKVisible;

    public GoalPositionsGoalVM(IEventAggregator ea, ISelectTeamService sts, IShotService shs, IGKImageCreator gkc)
    {
        this._EventAggregator = ea;
        this._SelectTeamService = sts;
        this._ShotService = shs;
        this._GKImageCreator = gkc;

        // Subscribed straight on the aggregator in the constructor, so unlike the navigation
        // subscriptions it is not removed in OnNavigatedFrom.
        this._EventAggregator.GetEvent<GKVisibleChangedEvent>()
            .Subscribe(e => this.GKVisible = e.GKVisible);

        this.ChangeGKStyleCommand = new DelegateCommand(this.performSetGKStyle);
        this.MoveGKCommand = new DelegateCommand<string>(this.performMoveGK);
        this.RotateGKCommand = new DelegateCommand<string>(this.performRotateGK);

        // Registers each command with the like-named member in the Commands namespace so that
        // invoking that member reaches this instance.
        RENTELIO.Selderex.Gui.Shots.GoalPositions.Commands.MoveGKCommand.RegisterCommand(this.MoveGKCommand);
        RENTELIO.Selderex.Gui.Shots.GoalPositions.Commands.ChangeGKStyleCommand.RegisterCommand(this.ChangeGKStyleCommand);
        RENTELIO.Selderex.Gui.Shots.GoalPositions.Commands.RotateGKCommand.RegisterCommand(this.RotateGKCommand);
    }

    public DelegateCommand ChangeGKStyleCommand { get; private set; }
    public DelegateCommand<string> RotateGKCommand { get; private set; }
    public DelegateCommand<string> MoveGKCommand { get; private set; }

    private void handleShotSelected(ActionSelectedEvent ev)
    {
        // Actions that are not ActionGoal are ignored and leave the current puck and goalkeeper
        // state as it is.
        var goal = ev.Action as ActionGoal;
        if (goal == null)
            return;
        if (goal.PuckGoalPosition != null)
        {
            var p = goal.PuckGoalPosition;
            // Stored positions are scaled to a 1000 by 600 drawing space; the main dialog converts
            // clicks back with the same size.
            var c = p.ConvertToDrawingPos(1000, 600);
            this.setPuckPosition(c.XPos, c.YPos);
        }
        else
            this.setPuckPosition(null, null);
        if (goal.GoalKeeperPosition != null)
            this._CurrentPosition = goal.GoalKeeperPosition;
        else
        {
            // Without a stored goalkeeper position, a default is built from the shot position and
            // whether the shooting team plays on the left in that goal's period.
            var side = this._SelectTeamService.GetSide(goal.Team, goal.Period.Number);
            var bit = side == TeamEnums.Side.Left;
            this._CurrentPosition = new GoalKeeperPosition(goal.Position, bit);
        }
        // A freshly built default position cannot make the goalkeeper visible, because this also
        // requires a stored GoalKeeperPosition with Show set.
        this.GKVisible = this._ShotService.HasGoalKeeperPositions(goal) && goal.OpponentPlayer != null && goal.GoalKeeperPosition != null && goal.GoalKeeperPosition.Show;
        this.IsMirrored = goal.OpponentPlayer != null && goal.OpponentPlayer.Handed.IsMirrored();
        this.updateGKPos();
        this.RaisePropertyChanged(() => this.ShotAngle);
    }

    private void handleShotSaved(ShotPositionSavedEvent ev)
    {
        this.GKVisible = true;
    }

    private bool positionInside(double pos, double min, double max)
    {
        return pos >= min && pos <= max;
    }

    /// <summary>
    /// Bounds are inclusive. X limits depend on ShotAngle through GoalSizes, and Y is fixed at 195
    /// to 390, so a click at y=400 is rejected.
    /// </summary>
    private bool inGoal(double xPos, double yPos)
    {
        return this.positionInside(xPos, this.getGoalStartX(), this.getGoalEndX()) &&
               this.positionInside(yPos, this.getGoalStartY(), this.getGoalEndY());
    }

    private void setPuckPosition(double? xPos, double? yPos)
    {
        this._SelectedXPos = xPos;
        this._SelectedYPos = yPos;
        this.RaisePropertyChanged(() => this.PuckVisible);
        this.RaisePropertyChanged(() => this.PuckMargin);
    }

    internal void GoalClicked(double xPos, double yPos)
    {
        // Clicks outside the goal neither move the puck nor publish an event, so the stored puck
        // position keeps its old value.
        if (!this.inGoal(xPos, yPos))
            return;
        this.setPuckPosition(xPos, yPos);
        this.fireGoalClickedEvent(xPos, yPos);
    }

    private void fireGoalClickedEvent(double xPos, double yPos)
    {
        var e = this._EventAggregator.GetEvent<GoalClickedEvent>();
        e.Publish(new GoalClickedEvent {Position = new XYPosition {XPos = xPos, YPos = yPos}});
    }

    public bool PuckVisible
    {
        get { return this._SelectedXPos.HasValue && this._SelectedYPos.HasValue; }
    }

    public double PuckSize
    {
        get { return 15; }
    }

    public Thickness PuckMargin
    {
        get
        {
            // The margin places the puck's top-left corner. When no puck is selected, null
            // coordinates are passed to the image creator.
            return new Thickness(
                this._GKImageCreator.CalculatePuckXPos(this._SelectedXPos, this.PuckSize),
                this._GKImageCreator.CalculatePuckYPos(this._SelectedYPos, this.PuckSize),
                0, 0);
        }
    }

    private double getGoalStartX()
    {
        return GoalSizes.GetGoalX(this.ShotAngle, true);
    }

    private double getGoalEndX()
    {
        return GoalSizes.GetGoalX(this.ShotAngle, false);
    }

    private double getGoalStartY()
    {
        return 195;
    }

    private double getGoalEndY()
    {
        return 390;
    }

    public GoalAngle ShotAngle
    {
        // Front is returned until a shot has been loaded.
        get { return this._CurrentPosition == null ? GoalAngle.Front : this._CurrentPosition.ShotAngle; }
    }

    private double getGoalWidth()
    {
        return this.getGoalEndX() - this.getGoalStartX();
    }

    private double centerOfGoalY()
    {
        return (this.getGoalStartY() + this.getGoalEndY()) / 2;
    }

    private void performSetGKStyle()
    {
        // Before a goal has been loaded there is no position to change, so the command does
        // nothing and publishes nothing.
        if (this._CurrentPosition == null)
            return;
        this._CurrentPosition.Style = this.GKStyle.NextStyle();
        this.updateGKPos();
        this.fireGKPosEvent();
    }

    private void performRotateGK(string arg)
    {
        if (arg.IsNullOrEmpty())
            throw new ArgumentNullException("arg");
        if (this._CurrentPosition == null)
            return;

        // Only "cw" in any letter case rotates clockwise; any other non-empty text rotates the
        // other way. Mirroring is passed on so the step follows the displayed orientation.
        this._CurrentPosition.GKAngle = this.GKAngle.NextAngle(this.IsMirrored, arg.ToLower() == "cw");
        this.updateGKPos();
        this.fireGKPosEvent();
    }

    private void performMoveGK(string arg)
    {
        // The argument is an axis letter followed by a direction, where '+' increases and any
        // other character decreases, as in "Z+" or "X-".
        if (arg.Length != 2 || this._CurrentPosition == null)
            return;
        var v = arg[0];
        var d = arg[1];
        var p = d == '+';

        if (v == 'Z')
        {
            double nz;
            if (p)
                nz = this._CurrentPosition.ZPos + this._GKImageCreator.GkStepZ();
            else
                nz = this._CurrentPosition.ZPos - this._GKImageCreator.GkStepZ();
            // Z moves in image creator steps within 0 to 5. A step that would leave that range is
            // dropped and no event is published.
            if (!this.positionInside(nz, 0, 5))
                return;
            this._CurrentPosition.ZPos = nz;
        }
        else if (v == 'X')
        {
            double nx;
            if (p)
                nx = this._CurrentPosition.XPos + 1;
            else
                nx = this._CurrentPosition.XPos - 1;
            // X moves by 1 within 0 to 10, so "X+" at XPos 10 would give 11 and is ignored.
            if (!this.positionInside(nx, 0, 10))
                return;
            this._CurrentPosition.XPos = nx;
        }
        // Axis letters other than Z or X change nothing, but still refresh the bindings and
        // republish the position.
        this.updateGKPos();
        this.fireGKPosEvent();
    }

    private void updateGKPos()
    {
        this.RaisePropertyChanged(() => this.GKMargin);
        this.RaisePropertyChanged(() => this.GKWidth);
        this.RaisePropertyChanged(() => this.GKHeight);
        this.RaisePropertyChanged(() => this.GKStyle);
        this.RaisePropertyChanged(() => this.GKAngle);
        this.RaisePropertyChanged(() => this.PositionDisplay);
    }

    private void fireGKPosEvent()
    {
        var e = this._EventAggregator.GetEvent<GKPositionChangedEvent>();
        e.Publish(new GKPositionChangedEvent {Position = this._CurrentPosition});
    }

    public Thickness GKMargin
    {
        get
        {
            return new Thickness(
                this._GKImageCreator.CalculateGKXPos(this._CurrentPosition),
                this._GKImageCreator.CalculateGKYPos(this._CurrentPosition),
                0, 0);
        }
    }

    public double GKHeight
    {
        get { return this._GKImageCreator.CalculateGKHeight(this._CurrentPosition); }
    }

    public double GKWidth
    {
        get { return this._GKImageCreator.CalculateGKWidth(this._CurrentPosition); }
    }

    public GKStyle GKStyle
    {
        get { return this._CurrentPosition == null ? GKStyle.Stand : this._CurrentPosition.Style; }
    }


    public string PositionDisplay
    {
        // The label text is translated with the style's enum description inserted into the
        // placeholder.
        get { return this.Translator.Translate("GK Position: {0}", this.GKStyle.ToEnumDescription()); }
    }

    public GoalAngle GKAngle
    {
        get { return this._CurrentPosition == null ? GoalAngle.Front : this._CurrentPosition.GKAngle; }
    }

    public bool IsMirrored
    {
        get { return this._IsMirrored; }
        set
        {
            if (this._IsMirrored == value)
                return;
            this._IsMirrored = value;
            this.RaisePropertyChanged(() => this.IsMirrored);
        }
    }

    public bool GKVisible
    {
        get { return this._GKVisible; }
        set
        {
            if (this._GKVisible == value)
                return;
            this._GKVisible = value;
            this.RaisePropertyChanged(() => this.GKVisible);
        }
    }

    public bool IsNavigationTarget(NavigationContext navigationContext)
    {
        return true;
    }

    public void OnNavigatedFrom(NavigationContext navigationContext)
    {
        this.EventSubscriptionsService.Unsubscribe<ActionSelectedEvent>(this._ShotST);
        this.EventSubscriptionsService.Unsubscribe<ShotPositionSavedEvent>(this._SavedST);
    }

    private Prism.Events.SubscriptionToken _ShotST;
    private Prism.Events.SubscriptionToken _SavedST;
    public void OnNavigatedTo(NavigationContext navigationContext)
    {
        // The goalkeeper is hidden until a goal arrives, so a view being re-entered does not show
        // the previous goalkeeper.
        this.GKVisible = false;
        // The tokens are stored so OnNavigatedFrom can remove exactly these subscriptions.
        this._ShotST = EventSubscriptionsService.Subscribe<ActionSelectedEvent>(this.handleShotSelected);
        this._SavedST = EventSubscriptionsService.Subscribe<ShotPositionSavedEvent>(this.handleShotSaved);
    }
}
}
