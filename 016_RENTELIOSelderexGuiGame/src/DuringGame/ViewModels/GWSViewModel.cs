#region +++++++++++++++ USING DIRECTIVES ++++++++++
/// Core
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.ComponentModel;

/// Telerik
using Telerik.Windows.Data;
using Telerik.Windows.Controls.Input;

/// Prism
using Prism.Commands;
using Prism.Events;
using Prism.Regions;

/// RENTELIO
using RENTELIO.Base.Enums;
using RENTELIO.Base.Extensions;
using RENTELIO.Types.Infrastructure.Messages;
using RENTELIO.Selderex.Client.Common.Contracts.GameInformation;
using CommonTypes = RENTELIO.Selderex.Client.Common.CommonTypes;
using RENTELIO.Selderex.Client.Game.Contracts;
using RENTELIO.Selderex.Client.Game.Events;
using RENTELIO.Selderex.Client.Game.Types;
using EventType = RENTELIO.Base.Enums.GameEnums.EventType;
using HomeGuest = RENTELIO.Base.Enums.GameEnums.HomeGuest;
using RENTELIO.Selderex.Gui.Infrastructure.Constants;
using RENTELIO.Selderex.Gui.Game.DuringGame.Utility;
using RENTELIO.Selderex.Gui.Game.DuringGame.Types;

/// FogBugz Defect: RENTELIO-536 Start
using RENTELIO.Selderex.Client.Infrastructure.Utility;
/// FogBugz Defect: RENTELIO-536 Stop
#endregion

namespace RENTELIO.Selderex.Gui.Game.DuringGame.ViewModels
{
    ////////////////////////////////////////////////////////////

    public class GWSViewModel : DuringGameVMBase
    {
        #region +++++++++++++ VARIABLES +++++++++++++

        /// <summary>
        /// Shootout aggregate, reloaded from the game event service on every bind. Null means no
        /// shot exists yet. Its Shots list and IsDecided drive team alternation, sort numbers, the
        /// title and the decided state.
        /// </summary>
        private GWSEvent _GameWinningShotsEvent;
        /// <summary>
        /// The shot being created or edited. performSave copies the DTO selections into it before
        /// SaveGWSShot, so each bind replaces it with a fresh or selected shot.
        /// </summary>
        private GWSShot _CurrentEvent;
        /// <summary>
        /// Source for the shot history grid. It is rebuilt from GameWinningShotsDisplay on
        /// navigation, after a non-deciding save and after a delete.
        /// </summary>
        private QueryableCollectionView _GWSDisplays;
        /// <summary>
        /// The grid row picked by the user. Edit and delete locate the matching shot by comparing
        /// its Sort with this row's Sort.
        /// </summary>
        private GWSDisplay _SelectedGWSDisplay;

        #endregion

        #region +++++++ CONSTRUCTORS/DESTRUCTORS +++++++

        /// <summary>
        /// Only the commands are wired here. The DTO, the aggregate and the grid are filled later,
        /// when bind runs on navigation.
        /// </summary>
        public GWSViewModel()
        {
            CancelGWSCommand = new DelegateCommand(cancelGWS);
            DeleteGWSCommand = new DelegateCommand(deleteGWS);
            EditGWSCommand = new DelegateCommand(editGWS);
        }

        #endregion

        #region ++++++++++++++ COMMANDS ++++++++++++++

        public DelegateCommand CancelGWSCommand { get; private set; }
        public DelegateCommand EditGWSCommand { get; private set; }
        public DelegateCommand DeleteGWSCommand { get; private set; }

        #endregion

        #region ++++++++++++ OVERRIDDEN METHODS ++++++++++++

        /// FogBugz Defect: RENTELIO-536 Start
        /// Add inital data binding for GWSViewModel
        protected override void bind(NavigationParameters navigationQuery)
        {
            // Navigation parameters are ignored, so entering the view always prepares a new shot.
            // An existing shot is loaded only through editGWS.
            bind();
        }
        /// FogBugz Defect: RENTELIO-536 Stop

        protected override bool regularTeamHeader
        {
            get
            {
                // When the shootout is decided and no existing shot is being edited, the regular
                // team header is hidden, matching the "GWS won by" title.
                if (GWSDecided && NewEvent)
                {
                    return false;
                }

                return true;
            }
        }

        protected override string getEventTitle()
        {
            #region GWS Decided
            // Decided and nothing is being edited, so the title names the winning team instead of
            // a shot number.
            if (GWSDecided && NewEvent)
                return string.Format("GWS won by {0}", _GameWinningShotsEvent.WinningTeam.Name);
            #endregion
            int shootOrder = 0;
            if (_GameWinningShotsEvent != null && _GameWinningShotsEvent.Shots != null)
            {
                // With no side selected, GetValueOrDefault yields 0 and the count below compares
                // shooter team ids against 0.
                var teamid = CurrentEventDTO.PosTeamId(_Container).GetValueOrDefault();
                // Counts this team's shots that sort before the current DTO. Example: shots Sort 1
                // home, 2 guest, 3 home, and a new home shot with Sort 4. Two home shots precede
                // it, so the result is "GWS 3 by".
                shootOrder = _GameWinningShotsEvent.Shots.Count(x => x.Sort < CurrentEventDTO.Sort && x.ShooterTeamId == teamid);
            }
            // Turns the zero-based count of earlier shots into a one-based shot number.
            shootOrder += 1;
            return string.Format("GWS {0} by", shootOrder);
        }

        #endregion

        #region ++++++++++++++ PROPERTIES ++++++++++++++

        public string GWSTypeName
        {
            get
            {
                // Read from the intermission service's period type on each get, and not passed
                // through the translator.
                return string.Format("GWS Type: {0}", _IntermissionService.GamePeriodType.GWS.Name);
            }
        }

        public string GWSShotBy_Label
        {
            get
            {
                return Translator.Translate("No");
            }
        }

        public string GWSShotBy_ToolTip
        {
            get
            {
                return Translator.Translate("GWS Shot By");
            }
        }

        public string GoalScored_Label
        {
            get
            {
                return Translator.Translate("Goal Scored");
            }
        }

        public string OGK_Label
        {
            get
            {
                return Translator.Translate("OGK");
            }
        }

        public string OGK_ToolTip
        {
            get
            {
                return Translator.Translate("Opponent Goal Keeper");
            }
        }

        public string Score_Header
        {
            get
            {
                return Translator.Translate("Score");
            }
        }

        public string Team_Header
        {
            get
            {
                return Translator.Translate("Team");
            }
        }

        public string Player_Header
        {
            get
            {
                return Translator.Translate("P.");
            }
        }

        public string Scored_Header
        {
            get
            {
                return Translator.Translate("Scored");
            }
        }

        public string Yes_Label
        {
            get
            {
                return Translator.Translate("Yes");
            }
        }

        public string No_Label
        {
            get
            {
                return Translator.Translate("No");
            }
        }

        public string Close_Label
        {
            get
            {
                // The underscore marks the following letter as the access key when the text is
                // shown in a WPF content control.
                return Translator.Translate("C_lose");
            }
        }

        /// <summary>
        /// Attaches one handler to the DTO and to both player selectors, so picking a shooter or
        /// goalkeeper re-runs input validation. Does nothing without a DTO.
        /// </summary>
        private void subscribePropChanged()
        {
            if (CurrentEventDTO == null)
            {
                return;
            }

            CurrentEventDTO.PropertyChanged += CurrentEventDTO_PropertyChanged;
            CurrentEventDTO.GWSShotBy.PropertyChanged += CurrentEventDTO_PropertyChanged;
            CurrentEventDTO.OGK.PropertyChanged += CurrentEventDTO_PropertyChanged;
        }

        /// <summary>
        /// Must run while CurrentEventDTO still holds the old DTO. Otherwise handlers stay attached
        /// to discarded objects and keep revalidating.
        /// </summary>
        private void unsubscribePropChanged()
        {
            if (CurrentEventDTO == null)
            {
                return;
            }

            CurrentEventDTO.PropertyChanged -= CurrentEventDTO_PropertyChanged;
            CurrentEventDTO.GWSShotBy.PropertyChanged -= CurrentEventDTO_PropertyChanged;
            CurrentEventDTO.OGK.PropertyChanged -= CurrentEventDTO_PropertyChanged;
        }

        /// <summary>
        /// Publishes a new payload on the aggregator's GWSNavigatedEvent: true when the GWS view is
        /// entered, false when it is left.
        /// </summary>
        private void fireGWSNavigatedEvent(bool isNavigatedTo)
        {
            GWSNavigatedEvent e = _EventAggregator.GetEvent<GWSNavigatedEvent>();
            GWSNavigatedEvent ee = new GWSNavigatedEvent();

            ee.GWSNavigatedTo = isNavigatedTo;

            e.Publish(ee);
        }

        private void fireSelectTeamEvent(bool firstSelection)
        {
            // Announces the DTO's side (Home, Guest or null). FirstSelection is true only after
            // editGWS loads an existing shot.
            TeamSelectedEvent e = _EventAggregator.GetEvent<TeamSelectedEvent>();
            TeamSelectedEvent ee = new TeamSelectedEvent();

            ee.Team = CurrentEventDTO.Team;
            ee.FirstSelection = firstSelection;

            e.Publish(ee);
        }

        /// <summary>
        /// CurrentEventDTO
        /// </summary>
        public GWSDTO CurrentEventDTO
        {
            get
            {
                // Typed view of the base class's CurrentGameEventDTO; yields null when that holds
                // another DTO type.
                return CurrentGameEventDTO as GWSDTO;
            }

            private set
            {
                CurrentGameEventDTO = value;

                RaisePropertyChanged(() => CurrentEventDTO);
            }
        }

        private void setEvent(GWSDTO ev)
        {
            // Order matters: detach from the old DTO, swap, notify CanSelectTeam (which depends on
            // NewEvent and the decided state), then attach to the new DTO.
            unsubscribePropChanged();
            CurrentEventDTO = ev;
            RaisePropertyChanged(() => CanSelectTeam);
            subscribePropChanged();
        }

        private void createEventSpecificDTO(GWSDTO eventdto)
        {
            // Copies a saved shot into the DTO. The selection services must already be configured,
            // because the players are resolved through them.
            eventdto.Sort = _CurrentEvent.Sort;
            eventdto.GoalScored = _CurrentEvent.Scored;
            eventdto.GoalNotScored = !_CurrentEvent.Scored;
            eventdto.GWSShotBy.Player = eventdto.GWSShotBy.SelectionService.GetPlayer(_CurrentEvent.ShooterId, false);
            eventdto.OGK.Player = eventdto.OGK.SelectionService.GetPlayer(_CurrentEvent.OGKId, false);
        }

        private void createNewEventDTO(GWSDTO eventdto)
        {
            // A new shot gets time 00:00 in the current period, plus the next shooting side and
            // the next sort number.
            eventdto.Time = _Converters.TimeToMMSS(0, false);
            eventdto.Period = _IntermissionService.CurrentPeriod;

            // The side opposite the last shot (highest Sort) shoots next. If the last shooter was
            // not the home team, Home shoots; otherwise Guest. With no shots, no side is preset
            // and the user picks one.
            if (_GameWinningShotsEvent != null && _GameWinningShotsEvent.Shots.Count > 0)
            {
                if (_HomeTeamService.Team.Id != _GameWinningShotsEvent.Shots.OrderByDescending(x => x.Sort).First().ShooterTeamId)
                {
                    eventdto.Team = HomeGuest.Home;
                }
                else
                {
                    eventdto.Team = HomeGuest.Guest;
                }
            }
            else
            {
                eventdto.Team = null;
            }

            if (_GameWinningShotsEvent != null)
            {
                // Sort continues after the existing shots: three saved shots give the new one Sort
                // 4. Without an aggregate the first shot gets 1.
                eventdto.Sort = _GameWinningShotsEvent.Shots.Count + 1;
            }
            else
            {
                eventdto.Sort = 1;
            }
        }

        private void bind()
        {
            bind((GWSShot)null);
        }

        /// <summary>
        /// Rebuilds the whole screen state. Null prepares a new shot; a shot loads that shot for
        /// editing. Save, delete, cancel and edit all go through here, so the aggregate is always
        /// re-read from the service.
        /// </summary>
        private void bind(GWSShot selectedgws = null)
        {
            // Detach first, because the code below replaces the DTO. setEvent attaches to the new
            // one at the end.
            unsubscribePropChanged();
            bindPeriods(false);

            _GameWinningShotsEvent = _GameEventService.GWS;
            GWSDTO eventdto = new GWSDTO();

            // Set before the branches because updateHeader, setEvent, CanSelectTeam and validation
            // all read NewEvent.
            NewEvent = selectedgws == null;

            if (NewEvent)
            {
                _CurrentEvent = new GWSShot();

                // After the shootout is decided no new shot can be prepared. The side stays null
                // and the header is refreshed to the decided state.
                if (_GameWinningShotsEvent != null && _GameWinningShotsEvent.IsDecided)
                {
                    eventdto.Team = null;
                    updateHeader();
                }
                else
                {
                    createNewEventDTO(eventdto);
                }

                updateElementListSelectionServices(eventdto);
            }
            else
            {
                _CurrentEvent = selectedgws;

                // When editing, the side follows the saved shooter team; any id other than the
                // home team's counts as Guest.
                if (_CurrentEvent.ShooterTeamId == _HomeTeamService.TeamId)
                {
                    eventdto.Team = HomeGuest.Home;
                }
                else
                {
                    eventdto.Team = HomeGuest.Guest;
                }

                // Selection services must be set for the chosen side before createEventSpecificDTO
                // resolves players through them.
                updateElementListSelectionServices(eventdto);
                createEventSpecificDTO(eventdto);
            }

            // Shots carry no entered clock time, so time is always treated as valid here.
            TimeValid = true;
            setEvent(eventdto);
            updateInputValid();
        }

        /// <summary>
        /// editGWS
        /// </summary>
        internal void editGWS()
        {
            // Editing starts only from the new-shot state, with a row selected and the aggregate
            // loaded. Otherwise it returns silently.
            if (!NewEvent)
            {
                return;
            }

            if (SelectedGWSDisplay == null)
            {
                return;
            }

            if (_GameWinningShotsEvent == null)
            {
                return;
            }

            // Single throws when no shot, or more than one shot, has the selected row's Sort.
            var selectedGWS = _GameWinningShotsEvent.Shots.Single(x => x.Sort == SelectedGWSDisplay.Sort);

            Call(() =>
            {
                #region Call
                bind(selectedGWS);

                return true;

                #endregion
            }
            , (x) =>
            {
                #region Post-execute
                // After rebinding, the loaded shot's side is announced as a first selection.
                fireSelectTeamEvent(true);
                #endregion
            });
        }

        /// <summary>
        /// deleteGWS
        /// </summary>
        private void deleteGWS()
        {
            if (SelectedGWSDisplay == null)
            {
                return;
            }

            if (_GameWinningShotsEvent == null)
            {
                return;
            }

            // Only the last shot (highest Sort) may be deleted. Selecting any other row returns
            // without a prompt.
            var shotToBeDeleted = _GameWinningShotsEvent.Shots.OrderByDescending(x => x.Sort).FirstOrDefault();
            if (shotToBeDeleted != null && shotToBeDeleted.Sort != SelectedGWSDisplay.Sort)
            {
                return;
            }

            /// MessageBox
            var confirm = MessageBoxService.Confirm("Do you really want to delete the last GWS?");

            if (confirm != YesNoCancelResult.Yes)
            {
                return;
            }

            // The shot is deleted before the rebind, so the reloaded aggregate yields the
            // corrected next Sort and next side. The grid is then rebuilt from the refreshed
            // display list.
            _GameEventService.DeleteGWSShot(shotToBeDeleted);
            Call(() =>
            {
                #region Call
                bind();

                return _GameEventService.GameWinningShotsDisplay;
                #endregion
            }
            , (displ) =>
            {
                #region Post-Exec
                GWSDisplays = new QueryableCollectionView(displ);
                fireSelectTeamEvent(false);
                #endregion
            });
        }

        protected override EventType? ThisEventType
        {
            get
            {
                return EventType.PenaltyShot;
            }
        }

        protected override void Save()
        {
            Call(() =>
            {
                #region CALL

                // Value throws when no side is selected. The first step only simulates whether
                // this shot would decide the shootout and saves nothing.
                var shooterTeamId = CurrentEventDTO.PosTeamId(_Container).Value;

                return new Tuple<RENTELIO.Selderex.Client.Common.CommonTypes.Team, int>(_GameEventService.SimulateIsDecided(CurrentEventDTO.Sort, shooterTeamId, CurrentEventDTO.GoalScored), shooterTeamId);

                #endregion
            }
            , (result) =>
            {
                #region POST-EXECUTE
                // A non-null team means this shot decides the game. The shot is saved only after
                // confirmation, the current period is set to Ended, and the screen is then
                // cancelled. Declining saves nothing.
                if (result.Item1 != null)
                {
                    // GWS is decided, confirm
                    ///MessageBox
                    var confirm = MessageBoxService.Confirm(string.Format("Game is decided, {0} wins on GWS. Close GWS now?", result.Item1.Name));

                    if (confirm == YesNoCancelResult.Yes)
                    {
                        Call(() =>
                        {
                            #region Call
                            performSave(result.Item2);
                            // Set intermission status to "Complete"
                            _IntermissionService.SetCurrentPeriodStatus(GameEnums.PeriodStatus.Ended, true);

                            return true;
                            #endregion
                        }
                        , (x) =>
                        {
                            #region Post-execute
                            cancel();
                            #endregion
                        });
                    }
                }
                else
                {
                    // Not deciding: save, rebind to a fresh new shot, refresh the grid and
                    // announce the side.
                    Call(() =>
                    {
                        #region Call
                        performSave(result.Item2);
                        bind();

                        return _GameEventService.GameWinningShotsDisplay;
                        #endregion
                    }
                    , (displ) =>
                    {
                        #region Post-execute
                        GWSDisplays = new QueryableCollectionView(displ);
                        fireSelectTeamEvent(false);
                        #endregion
                    });
                }

                #endregion
            });
        }

        /// EventService.
        private void performSave(int shooterTeamId)
        {
            // Errors are thrown as MessageException instead of returning, which stops the save
            // before anything is written.
            if (!InputValid)
            {
                throw new MessageException("Please enter all required fields.");
            }

            /// CR RENTELIO-606
            if (NewEvent && GWSDecided)
            {
                // A new shot after the shootout is decided is refused; edits of existing shots
                // still pass.
                throw new MessageException("A team has already won");
            }

            // The player ids are read without null checks, because InputValid already requires
            // both players.
            _CurrentEvent.OGKId = CurrentEventDTO.OGK.Player.Id;
            _CurrentEvent.ShooterId = CurrentEventDTO.GWSShotBy.Player.Id;
            _CurrentEvent.ShooterTeamId = shooterTeamId;
            _CurrentEvent.Scored = CurrentEventDTO.GoalScored;
            _CurrentEvent.Sort = CurrentEventDTO.Sort;

            /// CS Service
            performSave();
        }

        protected override Uri performSave()
        {
            // Saves the shot and returns the relative URI of the event selection view. The int
            // overload discards this URI.
            _GameEventService.SaveGWSShot(_CurrentEvent);

            /// NAVIGATE AWAY
            return new Uri("SelectEventView", UriKind.Relative);

        }

        /// <summary>
        /// cancel
        /// </summary>
        private void cancelGWS()
        {
            // Discards pending edits by rebinding to a new shot, then announces the side as not a
            // first selection.
            Call(() =>
            {
                #region Call
                bind();

                return true;
                #endregion
            }
            , (x) =>
            {
                #region Post-execute
                fireSelectTeamEvent(false);
                #endregion
            });
        }

        /// <summary>
        /// Fires for the DTO and for both player selectors, so any change revalidates the input.
        /// </summary>
        protected override void CurrentEventDTO_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            /// INPUT VALID
            updateInputValid();
        }

        protected override Action TimeValidAction
        {
            get
            {
                return () => setOGK();
            }
        }

        private void setOGK()
        {
            // Presets a goalkeeper only for a new shot with a side chosen. An edited shot keeps
            // its saved goalkeeper.
            if (!NewEvent || CurrentEventDTO == null)
                return;

            if (!CurrentEventDTO.Team.HasValue)
                return;

            /// Get current gwsOGK
            CurrentEventDTO.OGK.Player = CurrentEventDTO.OGK.SelectionService.GetCurrentGWSGK();
        }
        #endregion

        #region ++++++++++++ BINDING PROPERTIES ++++++++++++

        public bool CanSelectTeam
        {
            get
            {
                // The side is locked once the shootout is decided, and while editing, where it
                // comes from the saved shot.
                if (GWSDecided)
                    return false;

                if (!NewEvent)
                    return false;

                return true;
            }
        }

        public bool GWSDecided
        {
            get
            {
                return _GameWinningShotsEvent != null && _GameWinningShotsEvent.IsDecided;
            }
        }

        protected override bool getInputValid()
        {
            if (CurrentEventDTO == null)
                return false;

            if (CurrentEventDTO.OGK.Player == null)
                return false;

            if (CurrentEventDTO.GWSShotBy.Player == null)
                return false;

            // Requires both players and refuses a new shot once decided. There is no time check,
            // because bind always sets TimeValid.
            if (GWSDecided && NewEvent)
                return false;

            return true;
        }

        protected override bool disableSelectedPlayerButtons()
        {
            return true;
        }

        public QueryableCollectionView GWSDisplays
        {
            get
            {
                return _GWSDisplays;
            }

            set
            {
                if (_GWSDisplays == value)
                {
                    return;
                }

                _GWSDisplays = value;
                RaisePropertyChanged(() => GWSDisplays);
            }
        }

        public GWSDisplay SelectedGWSDisplay
        {
            get
            {
                return _SelectedGWSDisplay;
            }

            set
            {
                if (_SelectedGWSDisplay == value)
                {
                    return;
                }

                _SelectedGWSDisplay = value;
                RaisePropertyChanged(() => SelectedGWSDisplay);
            }
        }

        protected override bool twoWayTeamSelection => true;

        protected override Action navigateFromCompleteAction
        {
            get
            {
                return () => fireGWSNavigatedEvent(false);
            }
        }

        protected override Action navigateToCompleteAction
        {
            get
            {
                // On arrival: preset the goalkeeper, announce that the GWS view was entered, then
                // load the shot history into the grid.
                return () =>
                {
                    setOGK();
                    fireGWSNavigatedEvent(true);

                    Call(() =>
                    {
                        return _GameEventService.GameWinningShotsDisplay;
                    }
                       , (displ) =>
                       {
                           GWSDisplays = new QueryableCollectionView(displ);
                       });
                };
            }
        }

        protected override string teamRegionName => "GWSTeamRegion";

        #endregion
    }
}
