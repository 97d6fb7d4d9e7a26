#region +++++++++++++++ USING DIRECTIVES ++++++++++
/// Core
using System;
using System.Linq.Expressions;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;

/// Prism
using Prism.Commands;
using Prism.Regions;

/// RENTELIO
using RENTELIO.Base.Enums;
using RENTELIO.Base.Extensions;
using RENTELIO.Types.Infrastructure.Messages;
using RENTELIO.Selderex.Client.Common.Contracts.GameInformation;
using RENTELIO.Selderex.Client.Game.Contracts;
using RENTELIO.Selderex.Client.Game.Types;
using EventType = RENTELIO.Base.Enums.GameEnums.EventType;
using RENTELIO.Selderex.Gui.Infrastructure.Constants;
using RENTELIO.Selderex.Gui.Game.DuringGame.Utility;
using RENTELIO.Selderex.Gui.Game.DuringGame.Types;
using RENTELIO.Selderex.Client.Common.CommonTypes;
using RENTELIO.Selderex.Types.Utility;
using RENTELIO.Selderex.Client.Infrastructure.Base;
#endregion

namespace RENTELIO.Selderex.Gui.Game.DuringGame.ViewModels
{
    public class PenaltyShotViewModel : DuringGameVMBase
    {
        #region +++++++++++++ VARIABLES +++++++++++++

        /// <summary>
        /// Game clock source, read only when binding a new event to prefill its time.
        /// </summary>
        IGameTimeService _GameTimeService;

        /// <summary>
        /// Entity behind the screen: a fresh PenaltyShot for a new event, or the one loaded from
        /// the service by id.
        /// </summary>
        private PenaltyShot _CurrentEvent;

        #endregion

        #region +++++++ CONSTRUCTORS/DESTRUCTORS +++++++

        public PenaltyShotViewModel(IGameTimeService gts)
        {
            _GameTimeService = gts;
        }

        #endregion

        #region ++++++++++++ OVERRIDDEN METHODS ++++++++++++

        protected override string getEventTitle()
        {
            return "Penalty Shot by";
        }

        #endregion

        #region ++++++++++++++ PROPERTIES ++++++++++++++

        public string PenaltyShotBy_Header
        {
            get
            {
                return Translator.Translate("No.");
            }
        }

        public string PenaltyShotBy_ToolTip
        {
            get
            {
                return Translator.Translate("Penalty Shot By");
            }
        }

        public string OGK_Header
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
                return Translator.Translate("Opponent Goalkeeper");
            }
        }

        public string GoalScored_Header
        {
            get
            {
                return Translator.Translate("Goal Scored");
            }
        }

        public string Yes_Header
        {
            get
            {
                return Translator.Translate("Yes");
            }
        }

        public string No_Header
        {
            get
            {
                return Translator.Translate("No");
            }
        }

        protected override EventType? ThisEventType
        {
            get
            {
                return EventType.PenaltyShot;
            }
        }

        private void subscribePropChanged()
        {
            if (CurrentEventDTO != null)
            {
                CurrentEventDTO.PropertyChanged -= CurrentEventDTO_PropertyChanged;
            }
        }


        private void unsubscribePropChanged()
        {
            if (CurrentEventDTO != null)
            {
                CurrentEventDTO.PropertyChanged += CurrentEventDTO_PropertyChanged;
            }
        }

        /// <summary>
        /// CurrentEvent
        /// </summary>
        public PenaltyShotDTO CurrentEventDTO
        {
            get
            {
                return CurrentGameEventDTO as PenaltyShotDTO;
            }

            private set
            {
                CurrentGameEventDTO = value;

                RaisePropertyChanged(() => CurrentEventDTO);
            }
        }

        private void setEvent(PenaltyShotDTO ev)
        {
            subscribePropChanged();

            CurrentEventDTO = ev;

            unsubscribePropChanged();
            updateInputValid();
        }

        private void createEventSpecificDTO(PenaltyShotDTO eventdto)
        {
            // The selection services must already be configured, because bind calls
            // updateElementListSelectionServices before this method.
            eventdto.PenaltyShotBy.Player = eventdto.PenaltyShotBy.SelectionService.GetPlayer(_CurrentEvent.PenaltyShotBy, false);
            eventdto.OGK.Player = eventdto.OGK.SelectionService.GetPlayer(_CurrentEvent.OpponentGoalKeeper, false);
            eventdto.GoalScored = _CurrentEvent.Scored;
            eventdto.GoalNotScored = !_CurrentEvent.Scored;
        }

        /// <summary>
        /// bind
        /// </summary>
        protected override void bind(NavigationParameters navigationQuery)
        {
            // The "SelectedEventId" parameter picks the mode. Null or empty means a new event;
            // otherwise it is the id of an existing penalty shot. A non-string value casts to null
            // and is treated as new.
            var eventIdObject = navigationQuery["SelectedEventId"];
            var eventId = eventIdObject as String;

            unsubscribePropChanged();
            bindPeriods(false);

            PenaltyShotDTO eventdto = new PenaltyShotDTO();

            NewEvent = eventId.IsNullOrEmpty();

            if (NewEvent)
            {
                _CurrentEvent = new PenaltyShot();

                // A new event starts in the current period. With a game clock, the time comes from
                // the clock and is valid. Without one, the user must enter it, so TimeValid stays
                // false until then.
                eventdto.Period = getCurrentPeriod(false);

                if (_GameTimeService.GameClockExists)
                {
                    eventdto.Time = _GameTimeService.TimeInPeriod.ToRENTELIOGameTimeFormat();

                    TimeValid = true;
                }
                else
                {
                    TimeValid = false;
                }

                updateElementListSelectionServices(eventdto);
            }
            else
            {
                // Convert.ToInt32 throws for a non-numeric id. The as cast yields null if the
                // service returns another event type.
                int eventIdInt = Convert.ToInt32(eventId);
                _CurrentEvent = _GameEventService.Get(eventIdInt, null, null) as PenaltyShot;

                createBaseGameEventDTO(_CurrentEvent, eventdto);

                TimeValid = true;
                updateElementListSelectionServices(eventdto);
                createEventSpecificDTO(eventdto);
            }

            setEvent(eventdto);
            updateInputValid();

            // IsCurrentPeriod depends on NewEvent and the DTO period, both just replaced.
            RaisePropertyChanged(() => IsCurrentPeriod);
        }

        protected override Uri performSave()
        {
            if (!InputValid)
            {
                // Invalid input returns null without saving anything.
                return null;
            }

            // The attacking side decides which team service supplies the team stored on the event.
            Team team = CurrentEventDTO.AttackingIsHome ? _HomeTeamService.Team : _GuestTeamService.Team;

            // The mm:ss text is converted to a time within the selected period before the period
            // number and players are copied.
            _CurrentEvent.TimeInPeriod = _Converters.MMSSToTimeInPeriod(CurrentEventDTO.Time, CurrentEventDTO.Period);
            _CurrentEvent.PeriodNumber = CurrentEventDTO.Period.Number;
            _CurrentEvent.Team = team;
            _CurrentEvent.PenaltyShotBy = CurrentEventDTO.PenaltyShotBy.Player.Id;
            _CurrentEvent.OpponentGoalKeeper = CurrentEventDTO.OGK.Player.Id;
            _CurrentEvent.Scored = CurrentEventDTO.GoalScored;

            _GameEventService.Save(_CurrentEvent);

            return new Uri("SelectEventView", UriKind.Relative);
        }

        private void setOGK()
        {
            // The goalkeeper is looked up on the defending side, the opposite of the attacking
            // side.
            var selectedTeamId = CurrentEventDTO.NegTeamId(_Container);

            // Needs a valid time and a defending team. The lookup uses the entered time and
            // period, so the goalkeeper who was in goal at that moment is chosen.
            if (TimeValid && selectedTeamId != null)
            {
                try
                {
                    int selectedTimeInPeriod = _Converters.MMSSToTimeInPeriod(CurrentEventDTO.Time, CurrentEventDTO.Period);

                    int selectedPeriod = CurrentEventDTO.Period.Number;

                    CurrentEventDTO.OGK.Player = CurrentEventDTO.NegSelectorService(_Container).GetCurrentGK(selectedTimeInPeriod, selectedPeriod);
                }
                catch (Exception exc)
                {
                    // A conversion or lookup failure is passed to HandleException and leaves the
                    // goalkeeper unchanged.
                    HandleException(exc);
                }
            }
            else
            {
                // Without a valid time or a defending team the goalkeeper is cleared, which also
                // makes the input invalid.
                CurrentEventDTO.OGK.Player = null;
            }
        }

        protected override Action TimeValidAction
        {
            get
            {
                // Refreshes the goalkeeper for the new time first, then publishes a time-set event
                // tagged as a penalty shot.
                return () =>
                {
                    setOGK();
                    publishTimeSetEvent(EventType.PenaltyShot);
                };
            }
        }

        protected override void CurrentEventDTO_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only Time and Period changes are routed; every other DTO property change is ignored
            // here.
            if (e.PropertyName == PropertySupport.ExtractPropertyName(() => CurrentEventDTO.Time))
            {
                Time_PropertyChanged();
            }
            else if (e.PropertyName == PropertySupport.ExtractPropertyName(() => CurrentEventDTO.Period))
            {
                Period_PropertyChanged();
            }
        }

        #endregion

        #region ++++++++++++ BINDING PROPERTIES ++++++++++++

        public bool IsCurrentPeriod
        {
            get
            {
                // Always true for a new event. An existing event counts only when its period
                // number equals the intermission service's current period.
                return NewEvent || (CurrentEventDTO != null && CurrentEventDTO.Period != null && CurrentEventDTO.Period.Number == _IntermissionService.CurrentPeriod.Number);
            }
        }

        protected override bool getInputValid()
        {
            // Time and period are required here, unlike shootout shots, along with both players.
            if (!TimeValid)
                return false;

            if (CurrentEventDTO == null)
                return false;

            if (CurrentEventDTO.Period == null)
                return false;

            if (CurrentEventDTO.PenaltyShotBy.Player == null)
                return false;

            if (CurrentEventDTO.OGK.Player == null)
                return false;

            return true;
        }

        protected override string nextElementToFocus(string currentElement)
        {
            // When editing an existing event whose input is already valid, leaving the time box
            // jumps straight to the OK button.
            if (currentElement == "TimeInputBox" && !NewEvent && InputValid)
            {
                return "OKButton";
            }

            return base.nextElementToFocus(currentElement);
        }

        protected override bool disableSelectedPlayerButtons()
        {
            return true;
        }

        protected override string teamRegionName => "PenaltyShotTeamRegion";

        #endregion
    }
}
