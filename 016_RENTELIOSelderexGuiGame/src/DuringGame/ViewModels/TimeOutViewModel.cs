/*
 * View model for entering or editing a timeout during a game, edited through a TimeOutDTO and
 * written back to a Timeout entity. bind reads the SelectedEventId navigation parameter. Without
 * an id it starts a new timeout, prefilled with the current period and, if a game clock exists,
 * its time. With an id it loads the stored timeout and copies it into the DTO. performSave checks
 * validity, copies time, period and team onto the entity, saves it and returns the view to
 * navigate to, so bind must run first.
 */
using System;
using System.ComponentModel;
using System.Linq.Expressions;
using RENTELIO.Base.Enums;
using RENTELIO.Base.Extensions;
using RENTELIO.Selderex.Client.Common;
using RENTELIO.Selderex.Client.Common.CommonTypes;
using RENTELIO.Selderex.Client.Common.Contracts.GameInformation;
using RENTELIO.Selderex.Client.Game.Types;
using RENTELIO.Selderex.Gui.Game.DuringGame.Types;
using RENTELIO.Selderex.Gui.Game.DuringGame.Utility;
using RENTELIO.Selderex.Types.Utility;
using RENTELIO.Selderex.Client.Infrastructure.Base;
using RENTELIO.Types.Infrastructure.Messages;
using Prism.Regions;

namespace RENTELIO.Selderex.Gui.Game.DuringGame.ViewModels
{
    public class TimeOutViewModel : DuringGameVMBase, IRegionMemberLifetime, IConfirmNavigationRequest, INavigationAware
    {
        private IGameTimeService _GameTimeService;
        /// <summary>
        /// Entity that performSave writes into: a new Timeout, or the stored one loaded by id in
        /// bind.
        /// </summary>
        private Timeout _CurrentEvent;

        public TimeOutViewModel(IGameTimeService gts)
        {
            _GameTimeService = gts;
        }

        protected override string getEventTitle()
        {
            return "Timeout initiated by";
        }

        protected override GameEnums.EventType? ThisEventType {
            get { return null; }
        }

        public TimeOutDTO CurrentEventDTO {
            get { return CurrentGameEventDTO as TimeOutDTO; }
            // Raising the change notification here lets bindings refresh whenever setEvent swaps
            // in a new DTO.
            private set {
                CurrentGameEventDTO = value;
                RaisePropertyChanged(() => CurrentEventDTO);
            }
        }

        /// <summary>
        /// Detaching from the old DTO first stops its edits from still reaching the time and period
        /// handlers after it has been replaced.
        /// </summary>
        private void setEvent(TimeOutDTO ev)
        {
            if (CurrentEventDTO != null)
                CurrentEventDTO.PropertyChanged -= CurrentEventDTO_PropertyChanged;

            CurrentEventDTO = ev;
            ErrorText = string.Empty;

            if (CurrentEventDTO != null)
                CurrentEventDTO.PropertyChanged += CurrentEventDTO_PropertyChanged;

            updateInputValid();
        }

        protected override void bind(NavigationParameters navigationQuery)
        {
            var selectedEventId = navigationQuery["SelectedEventId"] as string;

            bindPeriods(false);

            var ev = new TimeOutDTO();

            // A missing or empty id means a new timeout is being created.
            NewEvent = selectedEventId.IsNullOrEmpty();

            if (NewEvent)
            {
                _CurrentEvent = new Timeout();

                ev.Period = getCurrentPeriod(false);
                
                // Time and TimeValid are only set here when a game clock exists; otherwise both
                // keep their existing values.
                if (_GameTimeService.GameClockExists)
                {
                    ev.Time = _GameTimeService.TimeInPeriod.ToRENTELIOGameTimeFormat(true);
                    TimeValid = true;
                }

                updateElementListSelectionServices(ev);
            }
            else
            {
                // Convert.ToInt32 throws if the id string is not numeric.
                var id = Convert.ToInt32(selectedEventId);
                _CurrentEvent = _GameEventService.Get(id, null, null) as Timeout;

                createBaseGameEventDTO(_CurrentEvent, ev);

                // we don't track timeout time
                TimeValid = true;

                updateElementListSelectionServices(ev);
            }

            // Attaching the handler only after the DTO is filled means the prefilled time and
            // period do not trigger the change handlers.
            setEvent(ev);

            updateInputValid();
        }

        /// <summary>
        /// Routes DTO changes by property name: only Time and Period are handled, and any other
        /// property is ignored.
        /// </summary>
        protected override void CurrentEventDTO_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == PropertySupport.ExtractPropertyName(() => CurrentEventDTO.Time))
            {
                Time_PropertyChanged();
            }
            else if (e.PropertyName == PropertySupport.ExtractPropertyName(() => CurrentEventDTO.Period))
            {
                Period_PropertyChanged();
            }
        }

        /// <summary>
        /// Ties time-validity changes to a recomputation of InputValid.
        /// </summary>
        protected override Action TimeValidAction
        {
            get { return updateInputValid; }
        }

        protected override Uri performSave()
        {
            if (!InputValid)
            {
                throw new MessageException("Please enter all required fields.");
            }

            // Converts the DTO's time string together with the period number into the entity's
            // time in period.
            _CurrentEvent.TimeInPeriod = _Converters.MMSSToTimeInPeriod(CurrentEventDTO.Time, CurrentEventDTO.Period.Number);
            _CurrentEvent.PeriodNumber = CurrentEventDTO.Period.Number;
            // Home maps to the home team service; every other value maps to the guest team.
            _CurrentEvent.Team = CurrentEventDTO.Team == GameEnums.HomeGuest.Home ? _HomeTeamService.Team : _GuestTeamService.Team;

            _GameEventService.Save(_CurrentEvent);

            return new Uri("SelectEventView", UriKind.Relative);
        }

        protected override bool disableSelectedPlayerButtons()
        {
            return false;
        }

        /// <summary>
        /// A timeout needs only valid time, a DTO, a period and a team; no player is checked.
        /// </summary>
        protected override bool getInputValid()
        {
            if (!TimeValid) return false;

            if (CurrentEventDTO == null)
                return false;

            if (CurrentEventDTO.Period == null)
                return false;

            if (CurrentEventDTO.Team == null)
                return false;

            return true;
        }

        protected override string teamRegionName {
            get { return "TimeOutTeamRegion"; }
        }
    }
}
