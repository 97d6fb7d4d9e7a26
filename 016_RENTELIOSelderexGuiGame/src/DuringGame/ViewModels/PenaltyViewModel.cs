/*
 * Drives the penalty entry form. bind reads the navigation parameters and builds a fresh
 * PenaltyDTO. For a new penalty it fills the DTO from the game clock; otherwise it copies a saved
 * Penalty into it. setEvent then attaches change handlers to the DTO and its minute rows. Changes
 * of offence and offence type flow through CurrentEventDTO_PropertyChanged, which reloads the
 * types, fills or empties the minute rows and recomputes start times, while row edits re-run
 * validation. performSave writes the DTO back into the Penalty held in _CurrentEvent, saves it
 * through the game event service and returns the URI of the event list.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Prism.Regions;
using RENTELIO.Base.Enums;
using RENTELIO.Base.Extensions;
using RENTELIO.Selderex.Client.Game.Types;
using RENTELIO.Selderex.Client.Infrastructure.Base;
using RENTELIO.Selderex.Gui.Game.DuringGame.Types;
using RENTELIO.Selderex.Gui.Game.DuringGame.Utility;
using RENTELIO.Types.Infrastructure.Messages;

namespace RENTELIO.Selderex.Gui.Game.DuringGame.ViewModels
{
    /// <summary>
    /// The penalty form: a new penalty (also for a calling of penalty, whose team is given), an
    /// existing one to edit, or one to end, at the goal time that ends it or at the clock's time.
    /// The offence type gives the minute parts; each part starts when the part before it ends on
    /// the game clock.
    /// </summary>
    public class PenaltyViewModel : DuringGameVMBase, IConfirmNavigationRequest
    {
        /// <summary>
        /// The domain penalty being created or edited; bind replaces it on each navigation, and
        /// performSave writes the form's values into it before saving.
        /// </summary>
        private Penalty _CurrentEvent;
        /// <summary>
        /// All offences from the penalty service, loaded in bind for the offence choice.
        /// </summary>
        private IList<Offence> _Offences;
        private IList<OffenceType> _OffenceTypes;
        /// <summary>
        /// Tag of the field to focus after the team is chosen; it is set only when a penalty is
        /// ended without a game clock, pointing at the running part's end time, and is null
        /// otherwise.
        /// </summary>
        private string _FocusAfterTeamSelect;

        /// <summary>
        /// Title text for this event type, supplied to the base class.
        /// </summary>
        protected override string getEventTitle()
        {
            return "Penalty on";
        }

        /// <summary>
        /// Field labels, translated each time a binding reads them.
        /// </summary>
        public string Offence_Label { get { return Translator.Translate("Offence"); } }
        public string OffenceType_Label { get { return Translator.Translate("Type"); } }
        public string ReportedOfficial_Label { get { return Translator.Translate("Reported Official"); } }

        /// <summary>
        /// Tells the base class which event type this form handles.
        /// </summary>
        protected override GameEnums.EventType? ThisEventType
        {
            get { return GameEnums.EventType.Penalty; }
        }

        /// <summary>
        /// Typed view of the base class's CurrentGameEventDTO; the as cast reads null if the base
        /// holds a DTO of another type.
        /// </summary>
        public PenaltyDTO CurrentEventDTO
        {
            get { return CurrentGameEventDTO as PenaltyDTO; }
            private set
            {
                // The base property is set first, then the change is raised for this typed alias
                // so that bindings to CurrentEventDTO refresh too.
                CurrentGameEventDTO = value;
                RaisePropertyChanged(() => CurrentEventDTO);
            }
        }

        public IList<Offence> Offences
        {
            get { return _Offences; }
            set
            {
                // The reference check skips the notification when the same list is set again.
                if (_Offences == value) return;
                _Offences = value;
                RaisePropertyChanged(() => Offences);
            }
        }

        /// <summary>
        /// The types of the chosen offence.
        /// </summary>
        public IList<OffenceType> OffenceTypes
        {
            get { return _OffenceTypes; }
            set
            {
                if (_OffenceTypes == value) return;
                _OffenceTypes = value;
                RaisePropertyChanged(() => OffenceTypes);
            }
        }

        /// <summary>
        /// Detaches the handlers from the previous DTO before swapping, so an old DTO cannot keep
        /// driving validation after navigation.
        /// </summary>
        private void setEvent(PenaltyDTO ev)
        {
            // On the first bind there is no previous DTO, so nothing is detached.
            if (CurrentEventDTO != null)
            {
                CurrentEventDTO.PropertyChanged -= CurrentEventDTO_PropertyChanged;
                // Each minute row carries its own handler, so the rows are detached one by one as
                // well.
                CurrentEventDTO.Minutes.ToList().ForEach(x => x.PropertyChanged -= Minute_PropertyChanged);
            }

            CurrentEventDTO = ev;

            // CurrentEventDTO is set before this, because the handlers read the current DTO rather
            // than the sender.
            CurrentEventDTO.PropertyChanged += CurrentEventDTO_PropertyChanged;
            CurrentEventDTO.Minutes.ToList().ForEach(x => x.PropertyChanged += Minute_PropertyChanged);
            // Validation is recomputed once for the new DTO, since no handler ran while it was
            // being filled.
            updateInputValid();
        }

        protected override void bind(NavigationParameters navigationQuery)
        {
            // Values are read with as string, so a value that is not a string reads as null; each
            // one is checked with IsNullOrEmpty before it is used.
            var selectedEventId = navigationQuery["SelectedEventId"] as string;
            var isDelayedPenalty = navigationQuery["IsDelayedPenalty"] as string;
            var isDelayedPenaltyHome = navigationQuery["IsDelayedPenaltyHome"] as string;
            var isPenaltyEnded = navigationQuery["IsPenaltyEnded"] as string;
            var endTimeSeconds = navigationQuery["CurrentGameTimeSeconds"] as string;

            bindPeriods(false);
            Offences = _PenaltyService.GetOffences();
            // Reset on every navigation so that a focus target from an earlier penalty does not
            // carry over.
            _FocusAfterTeamSelect = null;

            var ev = new PenaltyDTO();
            // Every minute row of a fresh DTO starts empty and disabled until an offence type
            // supplies its parts.
            ev.Minutes.ToList().ForEach(x => setMinute(x, null));
            // No selected event id means a new penalty; otherwise the saved penalty with that id
            // is loaded.
            NewEvent = selectedEventId.IsNullOrEmpty();

            if (NewEvent)
            {
                _CurrentEvent = new Penalty();
                // No offence is chosen yet, so there are no types to offer.
                OffenceTypes = null;
                ev.Period = getCurrentPeriod(false);

                if (_GameTimeService.GameClockExists)
                {
                    // With a game clock, the time is taken from it and counts as valid; without
                    // one, the user must type it, and getInputValid fails until then.
                    ev.Time = _GameTimeService.TimeInPeriod.ToRENTELIOGameTimeFormat(false);
                    TimeValid = true;
                }
                else
                {
                    TimeValid = false;
                }

                // A calling of penalty names the team that is to be penalized.
                if (!isDelayedPenalty.IsNullOrEmpty() && !isDelayedPenaltyHome.IsNullOrEmpty())
                {
                    // The text is parsed as a boolean: true picks the home team and false picks
                    // the guest team.
                    ev.Team = Convert.ToBoolean(isDelayedPenaltyHome) ? GameEnums.HomeGuest.Home : GameEnums.HomeGuest.Guest;
                }

                updateElementListSelectionServices(ev);
                // The caused-by player stays disabled until offenceChanged picks an offence that
                // has one.
                ev.CausedBy.Enabled = false;
            }
            else
            {
                // Convert.ToInt32 throws on an id string that is not a number.
                _CurrentEvent = _GameEventService.Get(Convert.ToInt32(selectedEventId), null, null) as Penalty;

                // createEventSpecificDTO runs last, as it looks up players through the DTO's
                // selection services.
                createBaseGameEventDTO(_CurrentEvent, ev);
                TimeValid = true;
                updateElementListSelectionServices(ev);
                createEventSpecificDTO(ev);

                // The penalty is ended at the goal's time, or, from the penalty list, at the
                // clock's time when a clock runs; otherwise the end time is typed in.
                if (!endTimeSeconds.IsNullOrEmpty())
                {
                    // endTimeSeconds is a total game time; it ends the first part that is still
                    // running.
                    endFirstRunningMinute(ev, Convert.ToInt32(endTimeSeconds));
                }
                else if (!isPenaltyEnded.IsNullOrEmpty() && Convert.ToBoolean(isPenaltyEnded))
                {
                    // Only a row that holds a part and has no end time counts as running.
                    var running = ev.Minutes.FirstOrDefault(x => x.Minute != null && !x.HasEndTime);
                    if (running != null && _GameTimeService.GameClockExists)
                    {
                        // The clock's time within the period is turned into a total time using the
                        // current period number.
                        endFirstRunningMinute(ev, _Converters.TimeInPeriodToTotalTime(_GameTimeService.TimeInPeriod, _IntermissionService.CurrentPeriod.Number));
                    }
                    else if (running != null)
                    {
                        // Without a clock, focus goes to the running part's end-time field once
                        // the team is chosen, so the user types the end time there.
                        _FocusAfterTeamSelect = running.EndTimeTag;
                    }
                }
            }

            // Handlers are attached only now, after the DTO is complete; had they been attached
            // earlier, setting OffenceId above would trigger offenceChanged and reset the saved
            // type id and minute rows.
            setEvent(ev);
        }

        private void createEventSpecificDTO(PenaltyDTO ev)
        {
            // If the offence is not found, the null-conditional reads leave the types and
            // description null and the flags false.
            var offence = _PenaltyService.GetOffence(_CurrentEvent.OffenceId);
            OffenceTypes = offence?.Types;
            var type = offence?.Types.SingleOrDefault(x => x.Id == _CurrentEvent.OffenceTypeId);

            ev.OffenceId = _CurrentEvent.OffenceId;
            ev.OffenceTypeId = _CurrentEvent.OffenceTypeId;
            ev.OffenceCategoryId = _CurrentEvent.OffenceCategoryId;
            ev.OffenceDescription = offence?.DisplayName;
            ev.ReportedOfficial = _CurrentEvent.ChargeableOfficial;
            // A team penalty has no penalized player, so that field is disabled.
            ev.IsTeam = type != null && type.IsTeam;
            ev.HasCausedBy = offence != null && offence.HasCausedBy;
            ev.PenalizedPlayer.Enabled = !ev.IsTeam;
            ev.CausedBy.Enabled = ev.HasCausedBy;

            // Stored player ids are turned into player objects through each element's selection
            // service.
            if (_CurrentEvent.PenalizedPlayer.HasValue)
                ev.PenalizedPlayer.Player = ev.PenalizedPlayer.SelectionService.GetPlayer(_CurrentEvent.PenalizedPlayer.Value, false);
            if (_CurrentEvent.CausedBy.HasValue)
                ev.CausedBy.Player = ev.CausedBy.SelectionService.GetPlayer(_CurrentEvent.CausedBy.Value, false);

            // A null minute list is treated as empty; each saved part goes to the DTO row with the
            // same Sort, and a part with no matching row is skipped.
            foreach (var saved in _CurrentEvent.Minutes ?? new List<MinutesSave>())
            {
                var minute = ev.Minutes.SingleOrDefault(x => x.Sort == saved.Sort);
                if (minute == null) continue;

                // setMinute sets the row's part and enabled flags first; the saved times are then
                // written over the row.
                setMinute(minute, saved.Minute);
                int period;
                // TimeToMMSS splits a total time into mm:ss text and a period number, which is
                // looked up in AllPeriods; an unknown number gives a null period.
                minute.StartTime = _Converters.TimeToMMSS(saved.StartTime, out period, true, false);
                minute.StartPeriod = AllPeriods.SingleOrDefault(x => x.Number == period);
                if (saved.EndTime.HasValue)
                {
                    minute.EndTime = _Converters.TimeToMMSS(saved.EndTime.Value, out period, false, false);
                    minute.EndPeriod = AllPeriods.SingleOrDefault(x => x.Number == period);
                }
                // The expected end is stored as a total time and shown like the others, but its
                // period is discarded.
                minute.ExpectedEnd = _Converters.TimeToMMSS(saved.ExpectedEndTime, out period, false, false);
                minute.Coincidental = saved.Coincidental;
                if (saved.ServedBy.HasValue)
                    minute.ServedBy.Player = minute.ServedBy.SelectionService.GetPlayer(saved.ServedBy.Value, false);
            }
        }

        /// <summary>
        /// Ends the first part that has no end time at the given total time.
        /// </summary>
        private void endFirstRunningMinute(PenaltyDTO ev, int totalTime)
        {
            // Rows are checked in list order and only the first running one is ended; if none is
            // running, nothing changes.
            var running = ev.Minutes.FirstOrDefault(x => x.Minute != null && !x.HasEndTime);
            if (running == null) return;

            int period;
            // The end may fall in a later period than the start, so the end period comes from the
            // conversion.
            running.EndTime = _Converters.TimeToMMSS(totalTime, out period, false, false);
            running.EndPeriod = AllPeriods.SingleOrDefault(x => x.Number == period);
        }

        /// <summary>
        /// Puts one part of the offence type in a minute row, or empties the row when the type has
        /// fewer parts.
        /// </summary>
        private void setMinute(PenaltyMinutesDTO minute, OffenceMinutes part)
        {
            // A null part empties and disables the row. A part always enables the start time; it
            // enables the end time only when the part runs on the game clock, served-by only when
            // the part has one, and coincidental only when the service allows it.
            minute.Minute = part;
            minute.Enabled = part != null;
            minute.Length = part?.Text;
            minute.HasServedBy = part != null && part.HasServedBy;
            minute.StartTimeEnabled = part != null;
            minute.EndTimeEnabled = part != null && part.OnGameClock;
            minute.CoincidentalAllowed = part != null && _PenaltyService.CoincidentalAllowed;
            minute.ServedBy.Enabled = minute.HasServedBy;
            // Old values are cleared only when the row empties; a filled row keeps its previous
            // times and served-by player.
            if (part == null)
            {
                minute.StartTime = null;
                minute.StartPeriod = null;
                minute.EndTime = null;
                minute.EndPeriod = null;
                minute.ExpectedEnd = null;
                minute.Coincidental = false;
                minute.ServedBy.Player = null;
            }
        }

        /// <summary>
        /// A new penalty's parts start at its time, each later part where the one before it ends on
        /// the game clock.
        /// </summary>
        private void setStartTimes()
        {
            // Only a new penalty with a valid time and a period gets computed start times; an
            // edited penalty keeps its saved times.
            if (!NewEvent || !TimeValid || CurrentEventDTO.Period == null) return;

            int start = _Converters.MMSStoTotalTime(CurrentEventDTO.Time, CurrentEventDTO.Period);
            // Example: a penalty at total time 600 with parts of PIS 120 and 300, both on the game
            // clock. The first part starts at 600 and is expected to end at 720; the second starts
            // at 720 and is expected to end at 1020. A part that is not on the game clock does not
            // move the next part's start.
            foreach (var minute in CurrentEventDTO.Minutes.Where(x => x.Minute != null).OrderBy(x => x.Sort))
            {
                int period;
                minute.StartTime = _Converters.TimeToMMSS(start, out period, true, false);
                minute.StartPeriod = AllPeriods.SingleOrDefault(x => x.Number == period);
                minute.ExpectedEnd = _Converters.TimeToMMSS(start + minute.Minute.PIS, out period, false, false);
                if (minute.Minute.OnGameClock)
                    start += minute.Minute.PIS;
            }
        }

        /// <summary>
        /// Runs when the offence changes: it loads the offence's types, updates the description and
        /// caused-by state, then picks the type.
        /// </summary>
        private void offenceChanged()
        {
            var offence = CurrentEventDTO.OffenceId.HasValue ? _PenaltyService.GetOffence(CurrentEventDTO.OffenceId.Value) : null;
            OffenceTypes = offence?.Types;
            CurrentEventDTO.OffenceDescription = offence?.DisplayName;
            CurrentEventDTO.HasCausedBy = offence != null && offence.HasCausedBy;
            CurrentEventDTO.CausedBy.Enabled = CurrentEventDTO.HasCausedBy;
            // The caused-by player is cleared when the new offence has none, so no old id is
            // saved.
            if (!CurrentEventDTO.HasCausedBy)
                CurrentEventDTO.CausedBy.Player = null;

            // An offence with one type needs no choice.
            CurrentEventDTO.OffenceTypeId = OffenceTypes != null && OffenceTypes.Count == 1 ? OffenceTypes[0].Id : (int?)null;
            // Called directly, so the rows refresh even if setting an unchanged type id raises no
            // change.
            offenceTypeChanged();
        }

        private void offenceTypeChanged()
        {
            // An unknown or missing type id gives a null type: the penalty is not a team penalty,
            // and all rows are emptied.
            var type = OffenceTypes?.SingleOrDefault(x => x.Id == CurrentEventDTO.OffenceTypeId);
            CurrentEventDTO.IsTeam = type != null && type.IsTeam;
            CurrentEventDTO.PenalizedPlayer.Enabled = !CurrentEventDTO.IsTeam;
            if (CurrentEventDTO.IsTeam)
                CurrentEventDTO.PenalizedPlayer.Player = null;

            // Parts are sorted by Sort, and the row with Sort n takes the nth part (Sort counts
            // from 1). Rows beyond the part count get null and are emptied; for example, a type
            // with two parts fills rows 1 and 2 and empties any row 3.
            var parts = type?.Minutes.OrderBy(x => x.Sort).ToList() ?? new List<OffenceMinutes>();
            foreach (var minute in CurrentEventDTO.Minutes)
            {
                setMinute(minute, parts.ElementAtOrDefault(minute.Sort - 1));
            }
            // Start times follow the new parts before validation runs.
            setStartTimes();
            updateInputValid();
        }

        protected override void CurrentEventDTO_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Dispatches by property name; other DTO properties cause no work here.
            if (e.PropertyName == PropertySupport.ExtractPropertyName(() => CurrentEventDTO.Time))
            {
                Time_PropertyChanged();
            }
            else if (e.PropertyName == PropertySupport.ExtractPropertyName(() => CurrentEventDTO.Period))
            {
                Period_PropertyChanged();
            }
            else if (e.PropertyName == PropertySupport.ExtractPropertyName(() => CurrentEventDTO.OffenceId))
            {
                offenceChanged();
            }
            else if (e.PropertyName == PropertySupport.ExtractPropertyName(() => CurrentEventDTO.OffenceTypeId))
            {
                offenceTypeChanged();
            }
        }

        private void Minute_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // sender is a minute row, since setEvent attaches this handler only to rows.
            var minute = sender as PenaltyMinutesDTO;
            // A typed end time without a period is taken in the period the part started in.
            if (e.PropertyName == PropertySupport.ExtractPropertyName(() => minute.EndTime) && minute.EndPeriod == null && !minute.EndTime.IsNullOrEmpty())
            {
                minute.EndPeriod = minute.StartPeriod;
            }
            // Any change on a row, not only a time change, re-runs validation.
            updateInputValid();
        }

        /// <summary>
        /// Run by the base once the time is valid: it recomputes the parts' start times from the
        /// new time, then publishes the time-set event for a penalty.
        /// </summary>
        protected override Action TimeValidAction
        {
            get
            {
                return () =>
                {
                    setStartTimes();
                    publishTimeSetEvent(GameEnums.EventType.Penalty);
                };
            }
        }

        protected override Uri performSave()
        {
            // The form must be complete before anything is written; the .Value reads below rely on
            // getInputValid having required the period, offence and type.
            if (!InputValid)
            {
                throw new MessageException("Please enter all required fields.");
            }

            // The time text and period number are turned back into a time within the period.
            _CurrentEvent.TimeInPeriod = _Converters.MMSSToTimeInPeriod(CurrentEventDTO.Time, CurrentEventDTO.Period.Number);
            _CurrentEvent.PeriodNumber = CurrentEventDTO.Period.Number;
            // The home/guest choice is mapped to the team of the matching team service.
            _CurrentEvent.Team = CurrentEventDTO.Team == GameEnums.HomeGuest.Home ? _HomeTeamService.Team : _GuestTeamService.Team;
            _CurrentEvent.OffenceId = CurrentEventDTO.OffenceId.Value;
            _CurrentEvent.OffenceTypeId = CurrentEventDTO.OffenceTypeId.Value;
            _CurrentEvent.OffenceCategoryId = CurrentEventDTO.OffenceCategoryId;
            _CurrentEvent.ChargeableOfficial = CurrentEventDTO.ReportedOfficial;
            // A team penalty stores no penalized player, even if one was chosen earlier.
            _CurrentEvent.PenalizedPlayer = CurrentEventDTO.IsTeam ? null : CurrentEventDTO.PenalizedPlayer.Player?.Id;
            _CurrentEvent.CausedBy = CurrentEventDTO.CausedBy.Player?.Id;
            // Only rows that hold a part are saved, with times turned back into total times; an
            // end time is saved only if the row has one, and ExpectedEnd is not saved.
            _CurrentEvent.Minutes = CurrentEventDTO.Minutes.Where(x => x.Minute != null).Select(x => new MinutesSave
            {
                Sort = x.Sort,
                Minute = x.Minute,
                StartTime = _Converters.MMSStoTotalTime(x.StartTime, x.StartPeriod),
                EndTime = x.HasEndTime ? _Converters.MMSStoTotalTime(x.EndTime, x.EndPeriod) : (int?)null,
                ServedBy = x.ServedBy.Player?.Id,
                Coincidental = x.Coincidental
            }).ToList();

            _GameEventService.Save(_CurrentEvent);

            // Relative URI of the event list view, to which the caller navigates after the save.
            return new Uri("SelectEventView", UriKind.Relative);
        }

        protected override bool disableSelectedPlayerButtons()
        {
            // This form tells the base to disable its selected-player buttons.
            return true;
        }

        /// <summary>
        /// Requires time, period, team, offence and type, the penalized player unless it is a team
        /// penalty, and a start for every part.
        /// </summary>
        protected override bool getInputValid()
        {
            // TimeValid is checked first; CurrentEventDTO can still be null before the first bind.
            if (!TimeValid) return false;

            if (CurrentEventDTO == null)
                return false;

            if (CurrentEventDTO.Period == null || CurrentEventDTO.Team == null)
                return false;

            if (!CurrentEventDTO.OffenceId.HasValue || !CurrentEventDTO.OffenceTypeId.HasValue)
                return false;

            if (!CurrentEventDTO.IsTeam && CurrentEventDTO.PenalizedPlayer.Player == null)
                return false;

            // Besides a start time for each part, at least one row must hold a part, so a type
            // without parts cannot be saved.
            if (!CurrentEventDTO.Minutes.Any(x => x.Minute != null) || CurrentEventDTO.Minutes.Any(x => x.Minute != null && !x.HasStartTime))
                return false;

            return true;
        }

        protected override string nextElementToFocus(string currentElement)
        {
            // The offence follows the penalized player.
            if (currentElement == Constants.PenaltyElementTags.PenalizedPlayer && !CurrentEventDTO.OffenceId.HasValue)
            {
                return Constants.PenaltyElementTags.Offence;
            }

            // All other cases follow the base's focus order.
            return base.nextElementToFocus(currentElement);
        }

        protected override string forceFocusAfterTeamSelect
        {
            // Hands the base the end-time tag that bind sets, or null.
            get { return _FocusAfterTeamSelect; }
        }

        protected override string teamRegionName
        {
            // Region name used for this form's team selection.
            get { return "PenaltyTeamRegion"; }
        }
    }
}
