/*
 * Records, edits and queries face-off game events held in the local game file, translating stored
 * events and display rows into client types. Initialization copies the zone and zone entry types
 * from the game setup and subscribes to clock updates. On each running clock step, events between
 * the new clock time and the time before the step are moved to the new time. Saving a face-off
 * first starts a period that has not started, then writes the event and by default raises a
 * list-changed notification. Most queries read the descending display list and treat its first
 * entry as the latest event.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Prism.Events;
using RENTELIO.Base.Enums;
using RENTELIO.Selderex.Client.Common.CommonTypes.SettingsManager;
using RENTELIO.Selderex.Client.Common.Contracts;
using RENTELIO.Selderex.Client.Common.Events;
using RENTELIO.Selderex.Client.FaceOff.Contracts.DuringGame;
using RENTELIO.Selderex.Client.FaceOff.Events;
using RENTELIO.Selderex.Client.FaceOff.Types;
using RENTELIO.Statistics.SingleGame.FaceOff.Display;
using Unity;
using EventBase = RENTELIO.Selderex.Client.FaceOff.Types.EventBase;
using EventTypeFO = RENTELIO.Base.Enums.GameEnums.EventTypeFO;
using PeriodStatus = RENTELIO.Base.Enums.GameEnums.PeriodStatus;

namespace RENTELIO.Selderex.Client.FaceOff.Impl.DuringGame
{
    public class FaceOffService : FaceOffImplementationBase, IFaceOffService
    {
        private ISettingsService _SettingsService;

        public FaceOffService(ISettingsService s)
        {
            _SettingsService = s;
        }

        /// <summary>
        /// Until this runs, both Available lists stay null and UseZoneEntries returns false.
        /// </summary>
        public override void performInit()
        {
            AvailableZones = LocalGameFile.Game.Setup.Zones.Select(x => x.Translate()).ToList();
            _EventSubscriptionsService.Subscribe<ClockUpdateEvent>(x => handleClockStep(), null);
            AvailableZoneEntryTypes = LocalGameFile.Game.Setup.ZoneEntryTypes.Select(x => x.Translate()).ToList();
        }

        /// <summary>
        /// Does nothing while the clock is stopped or when no time before the step is recorded.
        /// </summary>
        private void handleClockStep()
        {
            if (!_GameTimeService.IsRunning || _GameTimeService.TimeBeforeStep == null)
            {
                return;
            }

            // Example: with 300 before the step, 240 now and period 2 current, events of period 2
            // at times 241 to 300 are selected, while events at 240 or 301 are not.
            var displayGoalsToAdjust =
                LocalGameFile.Game.DisplayListDescending.Where(x =>
                    x.TimeInPeriod <= _GameTimeService.TimeBeforeStep &&
                    x.TimeInPeriod > _GameTimeService.TimeInPeriod &&
                    x.Period.Number == _GameTimeService.CurrentPeriod)
                    .Select(x => x.EventId).ToList();
            // Each match is reloaded, set to the current time, flagged as stepped through and
            // saved with notification. So each one raises its own list-changed event, and a moved
            // face-off also goes through the period start check in Save.
            foreach (EventBase ev in displayGoalsToAdjust.Select(Get))
            {
                ev.GameTime = _GameTimeService.TimeInPeriod;
                ev.IsSteppedThrough = true;
                Save(ev);
            }
        }

        public IList<ZoneType> AvailableZones { get; private set; }

        public IList<ZoneEntryType> AvailableZoneEntryTypes { get; private set; }

        /// <summary>
        /// True only when the setting is on and the setup supplied at least one zone entry type.
        /// </summary>
        public bool UseZoneEntries
        {
            get
            {
                return _SettingsService.GetSettings().UseZoneEntries && AvailableZoneEntryTypes != null &&
                       AvailableZoneEntryTypes.Any();
            }
        }

        public bool UsePossession
        {
            get => LocalGameFile.Game.Setup.Possession.Use;
        }

        /// <summary>
        /// With no type, the id is compared with the newest event of any kind; otherwise with the
        /// newest event of that type. Returns false when there is no such event.
        /// </summary>
        public bool IsLastEvent(int id, EventTypeFO? type)
        {
            var e = LocalGameFile.Game.DisplayListDescending.FirstOrDefault(x => !type.HasValue || type.Value == x.Type);
            return e != null && e.EventId == id;
        }

        /// <summary>
        /// Only a zone change at time 0 qualifies, and not when the helper reports multiple zone
        /// changes at that time in the event's period.
        /// </summary>
        public bool IsFirstZoneChangeInPeriod(int id)
        {
            var evZoneChange = Get(id) as PossZoneChanged;
            if (evZoneChange == null)
            {
                return false;
            }

            var firstTimeInPeriod = 0;
            if (evZoneChange.GameTime != firstTimeInPeriod)
            {
                return false;
            }

            if (LocalGameFile.Game.Helper.Event.MultipleZoneChanges(evZoneChange.Period.Number, firstTimeInPeriod))
            {
                return false;
            }

            return true;
        }

        public bool IsLastZoneChangeInPeriod(int id)
        {
            var evZoneChange = Get(id) as PossZoneChanged;
            if (evZoneChange == null)
            {
                return false;
            }

            // Because the list is descending, the first zone change found is the latest one in the
            // event's period.
            var lastEventInPeriod =
                LocalGameFile.Game.DisplayListDescending.Where(x =>
                        x.PeriodNumber == evZoneChange.Period.Number)
                    .FirstOrDefault(x => x.Type == EventTypeFO.ZoneChange);
            if (lastEventInPeriod == null)
            {
                return false;
            }

            // A missing time counts as 0.
            var lastTimeInPeriod = lastEventInPeriod.TimeInPeriod ?? 0;
            if (evZoneChange.GameTime != lastTimeInPeriod)
            {
                return false;
            }

            if (LocalGameFile.Game.Helper.Event.MultipleZoneChanges(evZoneChange.Period.Number,
                    lastTimeInPeriod))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Each false setting removes one group in turn from the same list: events of other
        /// periods, team changes, zone changes, then zone entries.
        /// </summary>
        public IList<EventDisplay> DisplayList(SELDEREXSettings settings, int periodnumber)
        {
            var l = LocalGameFile.Game.DisplayList.Select(x => x.Translate()).ToList();
            if (!settings.ShowAllPeriodEvents)
            {
                l = l.Where(x =>
                    x.Period == periodnumber).ToList();
            }

            if (!settings.ShowTeamChanges)
            {
                l = l.Where(x => x.Type != EventTypeFO.TeamChange).ToList();
            }

            if (!settings.ShowZoneChanges)
            {
                l = l.Where(x => x.Type != EventTypeFO.ZoneChange).ToList();
            }

            if (!settings.ShowZoneEntries)
            {
                l = l.Where(x => x.Type != EventTypeFO.ZoneEntry).ToList();
            }

            return l;
        }

        private void startPeriodIfNotStarted()
        {
            // Only a NotStarted period is moved to InProgress, and only then is the reinit timer
            // started, so later face-offs leave a period that is already running unchanged.
            var viewModel = _Container.Resolve<IIntermissionService>();
            if (viewModel.CurrentPeriod.Status == PeriodStatus.NotStarted)
            {
                viewModel.SetCurrentPeriodStatus(PeriodStatus.InProgress, true);
                _GameTimeService.StartReinitTimer();
            }
        }

        public EventBase Save(EventBase ev, bool notify = true)
        {
            // Saving a face-off while the period has not started sets the period to in progress
            // and restarts the timer. The period status is set before the event is written.
            if (ev is FaceOffEvent) //If its a faceoff you should start the clock
            {
                startPeriodIfNotStarted();
            }

            LocalGameFileWriter.WriteActionEvent(ev);
            if (notify)
            {
                // ClearList is true for events with a nonzero Id and false for those with Id 0.
                FireEvent(new EventsListChangedEvent {ClearList = ev.Id != 0});
            }

            return ev;
        }

        public EventBase Get(int id)
        {
            return LocalGameFile.Game.GetEventById(id).Translate();
        }

        /// <summary>
        /// Events are picked by translated type and optional period, then reloaded by id and cast
        /// to t. An event that is not a t makes the cast throw InvalidCastException. Results are
        /// ordered by game time, then period number, then creation time, all descending.
        /// </summary>
        public IList<t> GetEventsByType<t>(EventTypeFO e, int? period) where t : EventBase
        {
            var ids =
                LocalGameFile.Game.DisplayListDescending.Where(
                    x => x.Translate().Type == e && (!period.HasValue || x.PeriodNumber == period.Value)).Select(x => x.EventId).ToList();
            var list = new List<t>();
            foreach (int n in ids)
            {
                list.Add((t) Get(n));
            }

            return list.OrderByDescending(x => x.GameTime).ThenByDescending(x => x.Period.Number)
                .ThenByDescending(x => x.CreatedAt).ToList();
        }

        public void Delete(int id)
        {
            // The event is loaded before deletion so that its type is still known for the
            // notifications below.
            var e = Get(id);
            LocalGameFileWriter.WriteDeleteActionEvent(id, e.EventType);

            if (e.EventType == EventTypeFO.TeamChange)
            {
                FireEvent<TeamChangedEvent>(null);
            }
            else if (e.EventType == EventTypeFO.ZoneChange)
            {
                FireEvent<ZoneChangedEvent>(null);
            }

            // Raised after any team or zone notification, for every deletion.
            FireEvent<EventsListChangedEvent>(null);
        }

        public bool PeriodHasFaceOffs(int periodnumber)
        {
            return LocalGameFile.Game.DisplayList.Any(x =>
                x.Type == EventTypeFO.FaceOff && x.PeriodNumber == periodnumber);
        }

        public EventDisplay GetLastEventInGame()
        {
            // Null when the game has no events.
            var d = LocalGameFile.Game.DisplayListDescending.FirstOrDefault();
            if (d == null)
            {
                return null;
            }

            return d.Translate();
        }
    }
}
