/*
 * Tracks which game period this client is on and that period's status, and creates, deletes and
 * steps between periods in the local game file. The period number and status are held in memory.
 * The periods themselves are re-read and translated from the local game file on every access, and
 * the in-memory status is laid over the current one. PerformInit must run first: it reads the
 * period setup, writes period 1 for a new file, picks the highest stored period and subscribes to
 * info-client events. When the game client reports changed files or connections, its latest period
 * is compared with ours to advance, catch up status or announce a period change.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RENTELIO.Base.Enums;
using RENTELIO.Selderex.Client.Common.CommonTypes;
using RENTELIO.Selderex.Client.Common.Contracts;
using RENTELIO.Selderex.Client.Common.Events;
using RENTELIO.Selderex.Client.ToI.Events;
using RENTELIO.Selderex.Client.ToI.Types.Events;
using RENTELIO.Types.Infrastructure.Messages;

namespace RENTELIO.Selderex.Client.ToI.Impl.Intermission
{
    internal class IntermissionService : ClientBase, IIntermissionService
    {
        /// <summary>
        /// Number of the period the client is on; it must match a stored period, because
        /// CurrentPeriod dereferences the lookup without a null check.
        /// </summary>
        private int _CurrentPeriodNumber;
        /// <summary>
        /// Status of the current period, kept only in memory: PerformInit and SetNextPeriod derive
        /// it from the period's events and later periods rather than reading it from the file.
        /// </summary>
        private GameEnums.PeriodStatus _CurrentPeriodStatus;

        /// <summary>
        /// True only when PerformInit found no stored periods and wrote period 1 itself.
        /// </summary>
        public bool FirstTimeOpenGame { get; private set; }
        public GamePeriodType GamePeriodType { get; private set; }

        public int TotalGameTime
        {
            get
            {
                // While the game is still in regular time, this is the planned total, for example
                // 3 periods of length 1200 give 3600; once overtime or a shootout is current, it
                // sums the lengths of the periods actually stored.
                if (CurrentPeriod.Type == GameEnums.PeriodType.Regular) return GamePeriodType.Periods*GamePeriodType.PeriodLength;
                return this.Periods.Sum(x => x.ActualLength);
            }
        }
        public IntermissionService()
        {
        }

        protected override void PerformInit()
        {
            // Must be set before anything below, since createPeriod and getPeriodType read the
            // period count, lengths and overtime rules from it.
            GamePeriodType = LocalGameFile.Game.Setup.Periods.Translate();
            // A new game file has no periods, so period 1 is written with the home team on the
            // left side; every later period takes its side from the one before it.
            if (LocalGameFile.Game.Periods.Count == 0)
            {
                var firstPeriod = createPeriod(1);
                var side = TeamEnums.Side.Left;
                LocalGameFileWriter.WritePeriodEvent(firstPeriod, side, TeamEnums.SideOrigin.Override);
                FirstTimeOpenGame = true;
            }
            else
            {
                FirstTimeOpenGame = false;
            }

            // Starts on the highest-numbered stored period; after the block above at least one
            // exists, so First does not throw.
            _CurrentPeriodNumber =
                LocalGameFile.Game.Periods.OrderByDescending(x => x.Number).First().Number;
            // The status is derived, not read: a period with events is taken as in progress,
            // otherwise as not started.
            this.SetCurrentPeriodStatus(this.PeriodHasEvents(this._CurrentPeriodNumber)
                ? GameEnums.PeriodStatus.InProgress
                : GameEnums.PeriodStatus.NotStarted, true);

            FireEvent<GameInformationChangedEvent>(null);

            EventSubscriptionsService.Subscribe<InfoClientEventFilesChanged>(HandleEvent);
            EventSubscriptionsService.Subscribe<InfoClientEventConnectedClients>(HandleEvent);
            EventSubscriptionsService.Subscribe<ClockUpdateEvent>(HandleEvent);
        }

        public bool PeriodHasEvents(int periodNumber)
        {
            return LocalGameFile.Game.Helper.Event.PeriodHasEvents(periodNumber);
        }

        public Period GetPeriodByNumber(int Number, bool allAvailable, bool throwEx = true)
        {
            Period PeriodObj;
            // allAvailable chooses the synthesized list from GetAvailablePeriods, which can
            // include regular periods not yet written, instead of only the stored ones;
            // SingleOrDefault throws if two periods share the number.
            if (allAvailable) PeriodObj = GetAvailablePeriods().SingleOrDefault(x => x.Number == Number);
            else PeriodObj = Periods.SingleOrDefault(x => x.Number == Number);

            // With throwEx false a missing number yields null instead of an exception.
            if (throwEx && PeriodObj == null) throw new MessageException(string.Format("Period {0} not found.", Number));

            return PeriodObj;
        }

        public Period CurrentPeriod
        {
            get
            {
                // Each access builds fresh Period objects, so setting Status here changes only the
                // returned copy and never the file.
                var period = Periods.SingleOrDefault(x => x.Number == _CurrentPeriodNumber);
                period.Status = _CurrentPeriodStatus;
                return period;
            }
        }

        /// <summary>
        /// Returns the highest-numbered available period that is not a shootout; First throws if
        /// there is none.
        /// </summary>
        public Period GetLastAvailablePeriod()
        {
            var lastPeriodQuery =
                from p in GetAvailablePeriods()
                where p.Type != GameEnums.PeriodType.GWS
                orderby p.Number descending
                select p;
            return lastPeriodQuery.First();
        }

        public List<Period> Periods
        {
            // Translated anew on each call, so callers get a fresh list and changes to it are not
            // kept.
            get { return LocalGameFile.Game.Periods.Select(x => x.Translate()).ToList(); }
        }

        public List<Period> GetAvailablePeriods()
        {
            // Once the current period is overtime or a shootout, the stored periods are the
            // answer, with their real types and lengths.
            if (CurrentPeriod.Type != GameEnums.PeriodType.Regular) return Periods;

            var result = new List<Period>();

            // During regular time every planned regular period is listed, written or not, each as
            // a new NotStarted object; with a setup of 3 periods the numbers are 1, 2 and 3.
            for (int i = 1; i <= GamePeriodType.Periods; i++)
            {
                result.Add(new Period
                {
                    Number = i,
                    ActualLength = GamePeriodType.PeriodLength,
                    Status = GameEnums.PeriodStatus.NotStarted,
                    Type = GameEnums.PeriodType.Regular
                });
            }

            return result;
        }

        public List<GameEnums.PeriodStatus> PeriodStatuses
        {
            get { return Enum.GetValues(typeof (GameEnums.PeriodStatus)).Cast<GameEnums.PeriodStatus>().ToList(); }
        }
        
        public void SetCurrentPeriodStatus(GameEnums.PeriodStatus newstatus, bool broadcast = true)
        {
            var oldstatus = _CurrentPeriodStatus;
            // Setting the same status again is ignored, except for Ended, which still runs the
            // change handler and, with broadcast set, raises the change event again.
            if ((newstatus == oldstatus)
                && (newstatus != GameEnums.PeriodStatus.Ended))
            {
                return;
            }

            // A period cannot be reset to not started while it holds events, because the status
            // would then contradict the events that PerformInit and calculateStatus go by.
            if ((newstatus == GameEnums.PeriodStatus.NotStarted) && PeriodHasEvents(CurrentPeriod.Number))
            {
                throw new MessageException("Please remove all events from period");
            }

            _CurrentPeriodStatus = newstatus;

            // Runs with the field already updated, because periodStatusChanged reads the new
            // status from the field and the old one from its argument.
            periodStatusChanged(oldstatus);
            if (broadcast)
            {
                FireEvent<GameInformationChangedEvent>(null);
            }
        }

        public ExecutionResult ValidateSetNextPeriod()
        {
            var result = new ExecutionResult();
            // nextPeriodExists reports false when the setup allows no further period, so a UI can
            // show this error before SetNextPeriod would throw.
            if (!nextPeriodExists())
            {
                result.AddError("Period {0} is the last period.", CurrentPeriod.Number);
            }
            return result;
        }

        public void SetNextPeriod(bool broadcast = true)
        {
            // Advancing is allowed only after the current period has been marked Ended through
            // SetCurrentPeriodStatus, which is where shift-outs are written.
            if (_CurrentPeriodStatus != GameEnums.PeriodStatus.Ended)
            {
                throw new MessageException("Current period must be ended");
            }

            // A next period already in the file is reused as it stands; only a missing one is
            // created and written.
            var toPeriod = Periods.SingleOrDefault(x => x.Number == _CurrentPeriodNumber + 1);
            if (toPeriod == null)
            {
                // createPeriod throws a MessageException when the setup allows no more periods,
                // leaving the current period unchanged.
                toPeriod = createPeriod(_CurrentPeriodNumber + 1);
                // The new period starts from the home side of the current period and is flipped
                // when shouldChangeSides says so, for example always between regular periods.
                var side = LocalGameFile.Game.Periods.Single(x => x.Number == _CurrentPeriodNumber).HomeSide;
                if (shouldChangeSides(toPeriod))
                {
                    side = TeamEnums.OtherSide(side);
                }
                LocalGameFileWriter.WritePeriodEvent(toPeriod, side, TeamEnums.SideOrigin.Auto);
            }
            _CurrentPeriodNumber = toPeriod.Number;
            // The status is set directly rather than through SetCurrentPeriodStatus, so no
            // shift-outs are written; for a period that already has a later one it comes out as
            // Ended.
            _CurrentPeriodStatus = calculateStatus(toPeriod.Number);

            if (broadcast)
            {
                FireEvent<GameInformationChangedEvent>(null);
                FireEvent<EventsListChangedEvent>(null);
                FireEvent<TeamSidesChangedEvent>(null);
            }
        }

        public void SetPrevPeriod()
        {
            if (_CurrentPeriodNumber == 1)
            {
                throw new MessageException("Current period is the first");
            }

            // Looked up before a possible delete below, so the earlier period is still found.
            var toPeriod = Periods.SingleOrDefault(x => x.Number == _CurrentPeriodNumber - 1);
            // The period being left is removed from the file only if it never started, has no
            // events and is the last stored one, so stepping back from an untouched trailing
            // period undoes its creation.
            if ((_CurrentPeriodStatus == GameEnums.PeriodStatus.NotStarted)
                && !PeriodHasEvents(_CurrentPeriodNumber)
                && !Periods.Any(x => x.Number > _CurrentPeriodNumber))
            {
                LocalGameFileWriter.WritePeriodDeleteEvent(CurrentPeriod);
            }
            _CurrentPeriodNumber = toPeriod.Number;
            // The earlier period is treated as finished, because a later one existed.
            _CurrentPeriodStatus = GameEnums.PeriodStatus.Ended;

            FireEvent<GameInformationChangedEvent>(null);
            FireEvent<EventsListChangedEvent>(null);
            FireEvent(new TeamSidesChangedEvent());
        }
        
        private bool nextPeriodExists()
        {
            try
            {
                // getPeriodType throws a MessageException when no further period is allowed, which
                // is turned into false here.
                getPeriodType(this.CurrentPeriod.Number + 1);
                return true;
            }
            catch
            {
                return false;
            }
        }
        
        private Period createPeriod(int periodnumber)
        {
            var type = getPeriodType(periodnumber);
            switch (type)
            {
                case GameEnums.PeriodType.Regular:
                    return new Period
                    {
                        Number = periodnumber,
                        ActualLength = GamePeriodType.PeriodLength,
                        Type = GameEnums.PeriodType.Regular,
                        Status = GameEnums.PeriodStatus.NotStarted
                    };
                case GameEnums.PeriodType.OT:
                    return new Period
                    {
                        Number = periodnumber,
                        ActualLength = GamePeriodType.OT.Length,
                        Type = GameEnums.PeriodType.OT,
                        Status = GameEnums.PeriodStatus.NotStarted
                    };
                // A shootout period gets no length or status, so they keep their default values.
                case GameEnums.PeriodType.GWS:
                    return new Period
                    {
                        Number = periodnumber,
                        Type = GameEnums.PeriodType.GWS,
                    };
                default:
                    throw new MessageException("Invalid periodstatus!");
            }
        }

        private GameEnums.PeriodType getPeriodType(int periodnumber)
        {
            // A stored period keeps its recorded type; the setup rules below apply only to numbers
            // not yet written.
            var p = Periods.SingleOrDefault(x => x.Number == periodnumber);
            if (p != null) return p.Type;

            if (periodnumber <= GamePeriodType.Periods) return GameEnums.PeriodType.Regular;
            // Unlimited overtime is checked before Allow, so it yields overtime for every number
            // past regular time whatever Allow says.
            if (GamePeriodType.OT.Unlimited) return GameEnums.PeriodType.OT;
            // With 3 regular periods and an overtime count of 1, period 4 gives otcount 1 and is
            // overtime; period 5 gives 2, which falls through to the shootout check.
            var otcount = periodnumber - GamePeriodType.Periods;
            if (GamePeriodType.OT.Allow && otcount <= GamePeriodType.OT.Count) return GameEnums.PeriodType.OT;
            if (GamePeriodType.GWS.Allow)
            {
                // Only one shootout period is allowed; if one is already stored, any further
                // number throws.
                if (!Periods.Any(x => x.Type == GameEnums.PeriodType.GWS)) return GameEnums.PeriodType.GWS;
                throw new MessageException("No more periods allowed");
            }
            throw new MessageException("No more periods allowed");
        }
        
        private GameEnums.PeriodStatus calculateStatus(int periodno)
        {
            // A period with a later stored period is over; otherwise its events decide between in
            // progress and not started.
            if (Periods.Any(x => x.Number == periodno + 1)) return GameEnums.PeriodStatus.Ended;
            if (PeriodHasEvents(periodno)) return GameEnums.PeriodStatus.InProgress;
            return GameEnums.PeriodStatus.NotStarted;
        }

        private bool shouldChangeSides(Period newPeriod)
        {
            if (newPeriod.Type == GameEnums.PeriodType.Regular) return true;
            // Overtime swaps sides only when the setup asks for it; a shootout never swaps.
            if ((newPeriod.Type == GameEnums.PeriodType.OT) && (GamePeriodType.OT.SwapSides)) return true;
            return false;
        }

        private Statistics.SingleGame.Game.Domain.Period getCurrentGamePeriod()
        {
            // Asks the game client for its highest-numbered period, giving null when it has no
            // periods.
            var result =
                CallGame<Statistics.SingleGame.Game.Domain.Period>(g =>
                {
                    return g.Periods == null
                        ? null
                        : g.Periods.OrderByDescending(x => x.Number).FirstOrDefault();
                }).Value;
            return result;
        }

        /// <summary>
        /// True only when the game client is already playing the period right after ours and our
        /// period has started, which means the game moved on without us.
        /// </summary>
        private bool shouldChangeToNextPeriod(Statistics.SingleGame.Game.Domain.Period gamePeriod)
        {
            if (gamePeriod == null)
            {
                return false;
            }

            if (CurrentPeriod.Status == GameEnums.PeriodStatus.NotStarted)
            {
                return false;
            }

            if (gamePeriod.Status != GameEnums.PeriodStatus.InProgress)
            {
                return false;
            }

            if (gamePeriod.Number != this.CurrentPeriod.Number + 1)
            {
                return false;
            }

            return true;
        }

        private void checkPeriodAgainstGame(bool checkstatus = false)
        {
            // Nothing is compared unless the info client exists and reports the game client as
            // connected.
            if (_InfoClient == null)
            {
                return;
            }

            if (_InfoClient.ConnectedClients == null)
            {
                return;
            }

            if (!_InfoClient.ConnectedClients.Contains(ClientEnums.Type.Game))
            {
                return;
            }

            Statistics.SingleGame.Game.Domain.Period gamePeriod =
                CallGame<Statistics.SingleGame.Game.Domain.Period>(g =>
                {
                    return g.Periods == null
                        ? null
                        : g.Periods.OrderByDescending(x => x.Number).FirstOrDefault();
                }).Value;

            if (gamePeriod != null)
            {
                if (checkstatus)
                {
                    // Advancing goes through Ended first, so a period in progress gets its
                    // shift-outs, and then marks the new period in progress to match the game.
                    if (shouldChangeToNextPeriod(gamePeriod))
                    {
                        SetCurrentPeriodStatus(GameEnums.PeriodStatus.Ended);
                        SetNextPeriod();
                        this.SetCurrentPeriodStatus(GameEnums.PeriodStatus.InProgress);
                    }
                    else if (gamePeriod.Number == CurrentPeriod.Number && gamePeriod.Status > CurrentPeriod.Status)
                    {
                        SetCurrentPeriodStatus(gamePeriod.Status);
                    }
                }

                // Runs after any advance above; if the numbers still differ, listeners are told
                // which way the game is ahead or behind.
                if (gamePeriod.Number > CurrentPeriod.Number)
                {
                    FireEvent(new GameChangedPeriodEvent {ToNext = true});
                }
                else if (gamePeriod.Number < CurrentPeriod.Number)
                {
                    FireEvent(new GameChangedPeriodEvent {ToPrevious = true});
                }
            }
        }

        private void HandleEvent(InfoClientEventFilesChanged ev)
        {
            if (ev.ClientType == ClientEnums.Type.Game)
            {
                // Only file changes from the game client trigger a check, and only these may
                // change the status or advance the period.
                checkPeriodAgainstGame(true);
            }
        }

        private void HandleEvent(InfoClientEventConnectedClients ev)
        {
            if (ev.Clients != null)
            {
                // Clients are compared by the enum's name string; a new connection only announces
                // a period mismatch and never changes the status.
                if (ev.Clients.Contains(ClientEnums.Type.Game.ToString()))
                {
                    this.checkPeriodAgainstGame();
                }
            }
        }

        private void HandleEvent(ClockUpdateEvent ev)
        {
        }

        private void periodStatusChanged(GameEnums.PeriodStatus oldstatus)
        {
            var newstatus = _CurrentPeriodStatus;
            //private function handles the changes, for example inserting shiftout events

            bool raiseChangedEvents = false;
            // Shift-outs are written and the period's end is announced only on the step from
            // InProgress to Final, so finishing a period that never started does neither.
            if ((oldstatus == GameEnums.PeriodStatus.InProgress) && (newstatus == GameEnums.PeriodStatus.Ended))
            {
                // A regular period ends at its full length; overtime and shootout end at the
                // current clock time in the period.
                var time = this.CurrentPeriod.Type == GameEnums.PeriodType.Regular ? CurrentPeriod.ActualLength : GameTimeService.TimeInPeriod;
                // Players shifting out are written only when someone was on ice, and only then are
                // the shift and event list events raised.
                raiseChangedEvents = addShiftOut(CurrentPeriod.Number, time);
                this.FireEvent<PeriodEndedEvent>(null);
            }
                
            if (raiseChangedEvents)
            {
                this.FireEvent<PlayersShiftedEvent>(null);
                this.FireEvent<EventsListChangedEvent>(null);
            }
        }

        private bool addShiftOut(int period, int time)
        {
            // Takes the client team's players recorded as on ice at the given period and time;
            // with none, no shift event is written and false is returned.
            var ois = this.LocalGameFile.Game.TeamForClient.Helper.PoI.GetOnIcePoI(period, time).Where(x => x.IsOnIce).ToList();
            if (ois.Count == 0)
            {
                return false;
            }

            // One shift event takes every on-ice player off at the same time, each identified by
            // jersey number.
            var shift = new Shift();
            shift.Team = this.LocalGameFile.Game.TeamForClient.Translate();
            shift.Period = period;
            shift.TimeInPeriod = time;
            shift.PlayersOut = new List<ShiftPlayer>();

            ois = ois.Where(x => x.IsOnIce).ToList();
            ois.ForEach(p =>
            {
                shift.PlayersOut.Add(new ShiftPlayer
                {
                    JerseyNo = p.PoI.JerseyNo
                });
            });

            // Returns true only after the shift event has been written, which tells the caller to
            // raise the shift and event-list changes.
            this.LocalGameFileWriter.WriteEvent(shift);
            return true;
        }
    }
}
