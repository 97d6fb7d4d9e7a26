/*
 * Drives the rink view where shots are registered: each click becomes one of three modes, which
 * are registering a new shot, choosing a pass position for an existing action, or moving an
 * existing action to a new position. Clicks arrive in drawing coordinates. They are kept in
 * _SelectedXPos and _SelectedYPos and converted to stored positions with the current rink width
 * and height, so the rink size must be known before any conversion. Events published through the
 * aggregator either trigger full redraws or start the pass and edit modes. The view is told what
 * to draw through RedrawShotsEvent and DrawPassLineEvent. Each mode attaches its own OK and Cancel
 * commands to the shared composite commands when it starts and detaches them when it ends.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Linq.Expressions;

using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;

using Unity;
using Prism.Commands;
using Prism.Events;
using Prism.Regions;

using Telerik.Windows.Controls.DragDrop;

using RENTELIO.Base.Enums;
using RENTELIO.Base;
using RENTELIO.Base.Extensions;
using RENTELIO.Types.Infrastructure.Messages;
using RENTELIO.Selderex.Client.Common.CommonTypes.Positions;
using RENTELIO.Selderex.Client.Shots.Events;
using RENTELIO.Selderex.Client.Common.Events;
using RENTELIO.Selderex.Gui.Infrastructure.Events;
using RENTELIO.Selderex.Client.Common.Contracts;
using RENTELIO.Selderex.Client.Shots.Contracts;
using RENTELIO.Selderex.Client.Shots.Types;
using RENTELIO.Selderex.Client.Shots.Types.Action;
using RENTELIO.Selderex.Client.Common.Contracts.ImageCreator;
using RENTELIO.Selderex.Client.Common.Contracts.GameInformation;
using RENTELIO.Selderex.Gui.Infrastructure.Base;
using RENTELIO.Selderex.Gui.Infrastructure.Extensions;

using RENTELIO.Selderex.Gui.Shots.Utility;
using RENTELIO.Selderex.Types.Utility;
using RENTELIO.Selderex.Client.Infrastructure.Base;

namespace RENTELIO.Selderex.Gui.Shots.Register.ViewModels
{
    public delegate void RedrawShots(object sender, DrawShotsEventArgs e);
    public delegate void DrawPassLine(object sender, DrawPassLineEventArgs e);
    public class RegisterShotFromVM : ViewModelBase, INavigationAware
    {
        /// <summary>
        /// Raised with a draw list to render, or with a null list when the drawn shots are to be
        /// cleared.
        /// </summary>
        public event RedrawShots RedrawShotsEvent;
        /// <summary>
        /// Raised with line coordinates, or with null arguments when the pass line is to be
        /// removed, so handlers must accept a null e.
        /// </summary>
        public event DrawPassLine DrawPassLineEvent;
        #region Constructors

        public RegisterShotFromVM(IEventAggregator ea, IRegionManager rm, IShotsDialogService sds,
                                    IGameTimeService gts, ISelectTeamService sts, IShotService shs, 
                                    IRinkImageCreator ric, IIntermissionService iis, ISettingsService ss,
                                    IGKImageCreator gkc)
        {
            _EventAggregator = ea;
            _RegionManager = rm;
            _DialogService = sds;
            _SelectTeamService = sts;
            _ShotService = shs;
            _RinkImageCreator = ric;
            _IntermissionService = iis;
            _SettingsService = ss;
            _GKImageCreator = gkc;
            _GameTimeService = gts;

            OKCommand = new DelegateCommand(performOKCommand);
            CancelShotCommand = new DelegateCommand(performCancelShotCommand);
            CancelCommand = new DelegateCommand(performCancelCommand);
            // Only CancelShotCommand is attached to a shared composite command at construction.
            // OKCommand and CancelCommand are attached only while a pass is being registered.
            Commands.CancelShotCommand.RegisterCommand(CancelShotCommand);

            QuickTodoCommand = new DelegateCommand<Image>(performQuickTodoCommand);
        }

        #endregion
        #region Properties

        public DelegateCommand OKCommand { get; private set; }
        public DelegateCommand CancelCommand { get; private set; }
        public DelegateCommand OKPositionCommand { get; private set; }
        public DelegateCommand CancelPositionCommand { get; private set; }
        public DelegateCommand CancelShotCommand { get; private set; }
        public DelegateCommand<Image> QuickTodoCommand { get; private set; }
        private void performQuickTodoCommand(Image img)
        {
            if (img == null)
                return;

            var mp = Mouse.GetPosition(img);
            // The conversion uses the view model's own rink size, which is set only by
            // rinkSizeChanged and by rink clicks.
            var xyPos = new XYPosition() { XPos = mp.X, YPos = mp.Y }.ConvertToPositionStore(_CurrentRinkWidth, _CurrentRinkHeight);
            // SingleOrDefault throws if more than one Todo type exists and gives null if none
            // does.
            var ft = _ShotService.ActionTypes(false).SingleOrDefault(x => x.Enum == GameEnums.ActionType.Todo);
            ActionBase ac = ActionBase.Construct(_SelectTeamService.ClientTeam, _IntermissionService.CurrentPeriod, ft, xyPos);
            ac.ShotInfo = new ShotInfo();
            ac.ShotInfo.GameTime = _GameTimeService.GameClockExists ? _GameTimeService.TimeInPeriod.ToRENTELIOGameTimeFormat(true) : string.Empty;
            _ShotService.Save(ac);
        }

        /// <summary>
        /// Publishes the raw drawing-space point together with the current rink size, so a
        /// subscriber can scale the point itself. No conversion to a stored position happens here.
        /// </summary>
        public void raiseSelectShotEvent(double x, double y)
        {
            var ev = new SelectShotOnRinkEvent();
            ev.Position = new XYPosition() { XPos = x, YPos = y };
            ev.CurrRinkH = _CurrentRinkHeight;
            ev.CurrRinkW = _CurrentRinkWidth;
            _EventAggregator.GetEvent<SelectShotOnRinkEvent>().Publish(ev);
        }

        #region Attributes

        #region Member variables
        private Prism.Events.IEventAggregator _EventAggregator;
        private Prism.Regions.IRegionManager _RegionManager;
        private IShotsDialogService _DialogService;
        private ISelectTeamService _SelectTeamService;
        private IShotService _ShotService;
        private IRinkImageCreator _RinkImageCreator;
        private IIntermissionService _IntermissionService;
        private ISettingsService _SettingsService;
        private IGKImageCreator _GKImageCreator;
        private IGameTimeService _GameTimeService;

        /// <summary>
        /// Action whose pass is being registered. It is set in handleRegisterPassEvent and cleared
        /// in closeRegisterPass.
        /// </summary>
        private ActionBase _CurrentItem;

        /// <summary>
        /// Copied from the pass event. While it is true, checkEnterGoalPositions shows the goal
        /// positions dialog once and then resets it.
        /// </summary>
        private bool _GLPosAfterPass;
        private bool _IsRegisteringShot;
        private bool _IsRegisteringPass;
        private bool _IsEditingShotPosition;

        /// <summary>
        /// Rink size in drawing units. Every conversion between drawing and stored positions in
        /// this class scales by these two values.
        /// </summary>
        private double _CurrentRinkWidth;
        private double _CurrentRinkHeight;

        /// <summary>
        /// Last selected point in drawing coordinates. It feeds the puck marker, the end of the
        /// pass line, and the position saved by the pass and position-edit OK commands.
        /// </summary>
        private double _SelectedXPos;
        private double _SelectedYPos;
        #endregion
        #region Properties

        /// <summary>
        /// Each mode flag raises a change only when its value really differs. Me_PropertyChanged
        /// refreshes PuckVisible for the shot and pass flags, and callers that clear
        /// IsEditingShotPosition raise PuckVisible themselves.
        /// </summary>
        public bool IsRegisteringShot
        {
            get { return _IsRegisteringShot; }
            set
            {
                if (_IsRegisteringShot == value)
                    return;
                _IsRegisteringShot = value;
                RaisePropertyChanged(() => IsRegisteringShot);
            }
        }
        public bool IsRegisteringPass
        {
            get { return _IsRegisteringPass; }
            set
            {
                if (_IsRegisteringPass == value)
                    return;
                _IsRegisteringPass = value;
                RaisePropertyChanged(() => IsRegisteringPass);
            }
        }
        public bool IsEditingShotPosition
        {
            get { return _IsEditingShotPosition; }
            set
            {
                if (_IsEditingShotPosition == value)
                    return;
                _IsEditingShotPosition = value;
                RaisePropertyChanged(() => IsEditingShotPosition);
            }
        }
        #region Render Puck
        public double PuckSize { get { return 6d; } }
        /// <summary>
        /// Places the puck marker at the selected point. Left and top come from the image creator
        /// given the point and the puck size, and right and bottom stay 0. Changing the selected
        /// point does not raise this property, so callers raise it.
        /// </summary>
        public Thickness PuckMargin
        {
            get
            {
                return new Thickness(
                                      _GKImageCreator.CalculatePuckXPos(_SelectedXPos, PuckSize),
                                      _GKImageCreator.CalculatePuckYPos(_SelectedYPos, PuckSize),
                                    0,0);

            }
        }
        /// <summary>
        /// The puck is shown while any of the three modes is active.
        /// </summary>
        public bool PuckVisible
        {
            get
            {
                return (IsRegisteringPass || IsRegisteringShot || IsEditingShotPosition);
            }
        }
        #endregion
        #endregion
        #region Member methods
        private void clearPassLine()
        {
            DrawPassLineEventArgs e = null;
            if (DrawPassLineEvent != null)
                DrawPassLineEvent(this, e);
        }
        /// <summary>
        /// The line starts at the action's stored position, converted to drawing coordinates. It
        /// ends at the selected point, which is already in drawing coordinates. Nothing is raised
        /// when there is no action or it has no position.
        /// </summary>
        private void drawPassLine()
        {
            if (_CurrentItem == null || _CurrentItem.Position == null)
                return;

            var currShotpos = _CurrentItem.Position.ConvertToDrawingPos(_CurrentRinkWidth, _CurrentRinkHeight);

            var e = new DrawPassLineEventArgs() { Action = _CurrentItem,
                ShotXPos = currShotpos.XPos,
                ShotYPos = currShotpos.YPos,
                PassXPos = _SelectedXPos,
                PassYPos = _SelectedYPos };

            if (DrawPassLineEvent != null)
                DrawPassLineEvent(this, e);
        }

        private void redrawShots(IList<DrawEvent> drawinglist)
        {
            var e = new DrawShotsEventArgs() { DrawingList = drawinglist };
            if (RedrawShotsEvent != null)
                RedrawShotsEvent(this, e);
        }
        /// <summary>
        /// Passing a null list makes RedrawShotsEvent carry no drawing list.
        /// </summary>
        private void clearDrawedShots()
        {
            redrawShots(null);
        }

        /// <summary>
        /// Every change that can alter what is drawn triggers a full redraw on the UI thread: game
        /// info, shell size, shots, settings and selected players. Pass and shot-position requests
        /// start their modes instead.
        /// </summary>
        private void subscribe()
        {
            EventSubscriptionsService.Subscribe<GameInformationChangedEvent>(x => redrawShots(), ThreadOption.UIThread);
            EventSubscriptionsService.Subscribe<ShellResizedEvent>(x => redrawShots(), ThreadOption.UIThread);
            EventSubscriptionsService.Subscribe<ShotsChangedEvent>(x => redrawShots(), ThreadOption.UIThread);
            EventSubscriptionsService.Subscribe<RegisterPassEvent>(x => handleRegisterPassEvent(x), ThreadOption.UIThread);
            EventSubscriptionsService.Subscribe<SettingsChangedEvent>(x => redrawShots(), ThreadOption.UIThread);
            EventSubscriptionsService.Subscribe<SelectedPlayersChangedEvent>(x=> redrawShots(), ThreadOption.UIThread);

            EventSubscriptionsService.Subscribe<RegisterShotPositionEvent>(handleRegisterShotPosEvent, ThreadOption.UIThread);
        }

        /// <summary>
        /// Enters position-edit mode for an existing action. The request is ignored when another
        /// mode is already active or no action is given. A header is shown, and new OK and Cancel
        /// commands are attached to the shared commands. endRegisterShotPos later detaches them.
        /// </summary>
        private void handleRegisterShotPosEvent(RegisterShotPositionEvent ev)
        {
            if (IsRegisteringShot || IsEditingShotPosition || IsRegisteringPass || ev.Action == null)
                return;
            IsEditingShotPosition = true;

            FireEvent<ShowOKCancelEvent>(_EventAggregator, new ShowOKCancelEvent() { Header = Translator.Translate("Select position") });

            // The lambda captures ev, so OK saves the action from this event. It reads the
            // selected point only when pressed, so the last rink click before OK decides the new
            // position.
            OKPositionCommand = new DelegateCommand(() =>
            {
                var newXyPos = new XYPosition { XPos = this._SelectedXPos, YPos = this._SelectedYPos }.ConvertToPositionStore(_CurrentRinkWidth, _CurrentRinkHeight);
                ev.Action.Position = newXyPos;

                Call(() => _ShotService.Save(ev.Action), res =>
                {
                    // The mode ends in the result callback of the save call, so the OK/Cancel bar
                    // stays up until that call returns.
                    endRegisterShotPos();
                });
            });
            CancelPositionCommand = new DelegateCommand(endRegisterShotPos);
            RENTELIO.Selderex.Gui.Shots.Commands.CancelCommand.RegisterCommandIfNotRegistered(CancelPositionCommand);
            RENTELIO.Selderex.Gui.Shots.Commands.OKCommand.RegisterCommandIfNotRegistered(OKPositionCommand);
        }


        /// <summary>
        /// Hides the OK/Cancel bar, detaches the commands created by the last
        /// handleRegisterShotPosEvent, and leaves edit mode.
        /// </summary>
        private void endRegisterShotPos()
        {
            FireEvent<HideOKCancelEvent>(_EventAggregator, new HideOKCancelEvent());
            RENTELIO.Selderex.Gui.Shots.Commands.OKCommand.UnregisterCommand(OKPositionCommand);
            RENTELIO.Selderex.Gui.Shots.Commands.CancelCommand.UnregisterCommand(CancelPositionCommand);

            IsEditingShotPosition = false;
            RaisePropertyChanged(() => PuckVisible);
        }

        #region Pass
        /// <summary>
        /// Starts pass registration for an action given directly or loaded by ActionId. The outer
        /// Call resolves the action. The nested Call throws a MessageException when the action type
        /// has no pass, and only then stores the action in _CurrentItem. The final callback enters
        /// pass mode and shows the pass header. When the action has a position, it also prepares
        /// the puck and the line.
        /// </summary>
        private void handleRegisterPassEvent(RegisterPassEvent ev)
        {
            if (IsRegisteringShot || IsEditingShotPosition || IsRegisteringPass)
                return;

            Call(() =>
            {
                if (ev.Action != null)
                    return ev.Action;

                return _ShotService.Get(ev.ActionId);
            }, action =>
            {
                Call(() =>
                {
                    if (!_ShotService.HasPass(action))
                        throw new MessageException("Pass cannot be registred for selected Type");
                    _CurrentItem = action;

                    return true;
                }, x =>
                {
                    _GLPosAfterPass = ev.GKPosAfterPass;
                    IsRegisteringPass = true;
                    if (_CurrentItem.Position != null)
                    {
                        
                        // OK is attached here only when the action already has a position.
                        // Otherwise RinkClicked attaches it on the first click in pass mode.
                        RENTELIO.Selderex.Gui.Shots.Commands.OKCommand.RegisterCommandIfNotRegistered(OKCommand);

                        var drawingPos = _CurrentItem.Position.ConvertToDrawingPos(_CurrentRinkWidth, _CurrentRinkHeight);
                        _SelectedXPos = drawingPos.XPos;
                        _SelectedYPos = drawingPos.YPos;
                        // PuckMargin is raised while the selection still holds the shot point. The
                        // selection then moves to an existing goal pass position, if there is one,
                        // so the line is drawn from the shot to that earlier pass point.
                        RaisePropertyChanged(() => PuckMargin);
                        if (_CurrentItem is ActionGoal && (_CurrentItem as ActionGoal).PassPosition != null)
                        {
                            var passdrawpos = (_CurrentItem as ActionGoal).PassPosition.ConvertToDrawingPos(_CurrentRinkWidth, _CurrentRinkHeight);
                            _SelectedXPos = passdrawpos.XPos;
                            _SelectedYPos = passdrawpos.YPos;
                        }
                        drawPassLine();
                    }
                    FireEvent<ShowOKCancelEvent>(_EventAggregator, new ShowOKCancelEvent() { Header = Translator.Translate("Select pass position") });
                    // Cancel is attached in every case, so a pass can be cancelled before any
                    // point is chosen.
                    RENTELIO.Selderex.Gui.Shots.Commands.CancelCommand.RegisterCommandIfNotRegistered(CancelCommand);
                });
            });
        }
        #endregion
        #endregion
        #endregion

        /// <summary>
        /// Gives the rink size to the shot service and draws the current period's shots at that
        /// size. The view model's own _CurrentRinkWidth and _CurrentRinkHeight are not changed
        /// here.
        /// </summary>
        internal void performInit(double rinkW, double rinkH)
        {
            Call(() =>
            {
                _ShotService.CurrentRinkWidth = rinkW;
                _ShotService.CurrentRinkHeight = rinkH;

                return _ShotService.ShotDrawingList(rinkW, rinkH, _SettingsService.GetSettings(),
                                                    _IntermissionService.CurrentPeriod.Number);
            }, shots => { redrawShots(shots); });
        }

        /// <summary>
        /// Runs through the shared CancelShotCommand. It leaves new-shot and edit mode but leaves
        /// pass mode as it is.
        /// </summary>
        private void performCancelShotCommand()
        {
            IsRegisteringShot = false;
            IsEditingShotPosition = false;
            RaisePropertyChanged(() => PuckVisible);
        }
        /// <summary>
        /// OK acts only in pass mode. Position edits use OKPositionCommand, which is attached to
        /// the shared OK command separately.
        /// </summary>
        private void performOKCommand()
        {
            if (IsRegisteringPass)
                savePassPosition();
        }
        /// <summary>
        /// In shot mode the cancel goes through the composite cancel command. In pass mode, an
        /// action that is not yet saved (Id 0) may first get the goal positions dialog with save
        /// set to true, and then pass mode closes.
        /// </summary>
        internal void performCancelCommand()
        {
            if (IsRegisteringShot)
                CancelRegisteringShot();
            else if (IsRegisteringPass)
            {
                if (_CurrentItem.Id == 0)
                    checkEnterGoalPositions(true);
                closeRegisterPass();
            }
        }
        private void setClickPosition(double xPos, double yPos, double rinkWidth, double rinkHeight)
        {
            _CurrentRinkHeight = rinkHeight;
            _CurrentRinkWidth = rinkWidth;

            _SelectedXPos = xPos;
            _SelectedYPos = yPos;
        }

        /// <summary>
        /// Clicks are refused while the period has not started. Otherwise the click and rink size
        /// are stored first, and then the mode decides what happens. Shot mode does nothing more.
        /// Pass mode attaches OK and redraws the line to the new point. With no mode active, the
        /// click moves the puck, enters shot mode, and publishes RinkClickedEvent with the raw
        /// click.
        /// </summary>
        internal void RinkClicked(double xPos, double yPos, double rinkWidth, double rinkHeight, bool shiftClick)
        {
            if (_IntermissionService.CurrentPeriod.Status == GameEnums.PeriodStatus.NotStarted)
            {
                MessageBoxService.ShowException(new MessageException("Period status is '{0}'. Please start the period to register events.", _IntermissionService.CurrentPeriod.Status.ToEnumDescription()));
                return;
            }
            setClickPosition(xPos, yPos, rinkWidth, rinkHeight);
            if (IsRegisteringShot)
            {
                return;//when the popup is open the popupverticaloffset is picked up by the popup.
            }
            else if (IsRegisteringPass)
            {
                RENTELIO.Selderex.Gui.Shots.Commands.OKCommand.RegisterCommandIfNotRegistered(OKCommand);
                {
                    drawPassLine();
                }
            }
            else
            {
                RaisePropertyChanged(() => PuckMargin);
                // During a position edit the click only moves the puck. The new point is read
                // later by OKPositionCommand.
                if (!IsEditingShotPosition)
                    IsRegisteringShot = true;

                RaisePropertyChanged(() => PuckVisible);
                FireEvent<RinkClickedEvent>(_EventAggregator, new RinkClickedEvent()
                {
                    XPos = xPos,
                    YPos = yPos,
                    RinkWidth = rinkWidth,
                    RinkHeight = rinkHeight,
                    ShiftClick = shiftClick
                });
            }
            
        }
        #region Pass
        private void checkEnterGoalPositions(bool save)
        {
#pragma warning disable 612
            if (_GLPosAfterPass && _ShotService.HasGoalPositions(_CurrentItem) && _CurrentItem is ActionGoal)
            {
                _DialogService.ShowGoalPosDialog(_CurrentItem as ActionGoal, save);
                _GLPosAfterPass = false;
            }
#pragma warning restore 612
        }

        /// <summary>
        /// Offers the goal positions dialog with save set to false first. For a goal, the selected
        /// point is then converted to a stored pass position and the action is saved. Other action
        /// types are not saved. Pass mode closes after the call returns.
        /// </summary>
        private void savePassPosition()
        {
            checkEnterGoalPositions(false);
            Call(() =>
            {
#pragma warning disable 612
                if (_CurrentItem as ActionGoal != null)
                {
                    var newXyPos = new XYPosition { XPos = _SelectedXPos, YPos = _SelectedYPos }.ConvertToPositionStore(_CurrentRinkWidth, _CurrentRinkHeight);

                    (_CurrentItem as ActionGoal).PassPosition = newXyPos;
                    _ShotService.Save(_CurrentItem as ActionGoal);
                }
#pragma warning restore 612
                return true;
            }, x => { closeRegisterPass(); });
        }
        /// <summary>
        /// performCancelCommand reads _CurrentItem.Id before calling this, so _CurrentItem must
        /// stay non-null until this method clears it.
        /// </summary>
        private void closeRegisterPass()
        {
            FireEvent<HideOKCancelEvent>(_EventAggregator, new HideOKCancelEvent());
            RENTELIO.Selderex.Gui.Shots.Commands.OKCommand.UnregisterCommand(OKCommand);
            RENTELIO.Selderex.Gui.Shots.Commands.CancelCommand.UnregisterCommand(CancelCommand);

            clearPassLine();

            IsRegisteringPass = false;
            _CurrentItem = null;
        }
        #endregion
        /// <summary>
        /// Executes the composite command, so every handler registered on it runs, including this
        /// view model's performCancelShotCommand.
        /// </summary>
        internal void CancelRegisteringShot()
        {
            Commands.CancelShotCommand.Execute(null);
        }
        /// <summary>
        /// PuckVisible depends on the mode flags, so a change to the shot or pass flag is followed
        /// by a PuckVisible change.
        /// </summary>
        protected override void Me_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == PropertySupport.ExtractPropertyName(() => IsRegisteringShot))
            {
                RaisePropertyChanged(() => PuckVisible);
                return;
            }
            if (e.PropertyName == PropertySupport.ExtractPropertyName(() => IsRegisteringPass))
            {
                RaisePropertyChanged(() => PuckVisible);
                return;
            }
        }
        /// <summary>
        /// A resize cancels any shot in progress. It then stores the new size both here and in the
        /// shot service, and clears the drawn shots without redrawing them.
        /// </summary>
        internal void rinkSizeChanged(double w, double h)
        {
            CancelRegisteringShot();

            _CurrentRinkWidth = w;
            _CurrentRinkHeight = h;

            _ShotService.CurrentRinkWidth = w;
            _ShotService.CurrentRinkHeight = h;

            clearDrawedShots();
        }
        /// <summary>
        /// Redraws at the view model's stored rink size, unlike performInit, which receives the
        /// size as arguments.
        /// </summary>
        private void redrawShots()
        {
            Call(() =>
            {
                return _ShotService.ShotDrawingList(_CurrentRinkWidth, _CurrentRinkHeight, _SettingsService.GetSettings(),
                                                _IntermissionService.CurrentPeriod.Number);
            }, shots => { redrawShots(shots); });
        }
        #endregion

        #region INavigationAware implementation

        /// <summary>
        /// Returning true makes navigation reuse this instance.
        /// </summary>
        public bool IsNavigationTarget(NavigationContext navigationContext)
        {
            return true;
        }

        public void OnNavigatedFrom(NavigationContext navigationContext)
        {
        }

        /// <summary>
        /// Subscribes on every arrival, then navigates the popup region to the registration popup
        /// view. The navigation result is not checked.
        /// </summary>
        public void OnNavigatedTo(NavigationContext navigationContext)
        {
            subscribe();

            _RegionManager.RequestNavigate("RegisterShotPopupRegion", "RegisterShotPopupView", res =>
            {

            });
        }
        #endregion
    }
}
