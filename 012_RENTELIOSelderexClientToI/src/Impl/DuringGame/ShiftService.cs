/*
 * Records and queries player shifts and position switches for the team this client scores. It
 * reads the loaded game file and writes events through the game-file writer. Each save or delete
 * writes first, then publishes PlayersShiftedEvent and EventsListChangedEvent through the event
 * aggregator so listeners can refresh. ConstructShift builds a new shift's time from the game
 * clock and the intermission service's current period. Player-count checks read the team's on-ice
 * players; the allowed count also asks the opposing team's game through a separate call whose
 * error result is tolerated.
 */
using RENTELIO.Base.Enums;
using RENTELIO.Selderex.Client.Common.Contracts;
using RENTELIO.Selderex.Client.Common.CommonTypes;
using RENTELIO.Selderex.Client.Common.Events;
using RENTELIO.Selderex.Client.ToI.Contracts;
using RENTELIO.Selderex.Client.ToI.Events;
using RENTELIO.Selderex.Client.ToI.Types.Events;
using RENTELIO.Statistics.SingleGame.ToI.Display;
using RENTELIO.Statistics.SingleGame.ToI.Domain;
using RENTELIO.Types.Infrastructure.Messages;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security;
using System.Security.Principal;
using EventBase = RENTELIO.Selderex.Client.ToI.Types.Events.EventBase;

namespace RENTELIO.Selderex.Client.ToI.Impl.DuringGame
{
    internal class ShiftService : ClientBase, IShiftService
    {
        private int? GameSkaterCount;
        /// <summary>
        /// Supplies the current period and the period lengths used by GetTime and ConstructShift.
        /// </summary>
        private IIntermissionService _IntermissionService;

        public ShiftService(IIntermissionService iss)
        {
            _IntermissionService = iss;
        }

        protected override void PerformInit()
        {
        }

        /// <summary>
        /// Takes the latest shift into or out of the given position from the client team's event
        /// helper, returning null when there is none and otherwise the domain event translated to
        /// the client type.
        /// </summary>
        public Shift GetLatestShift(PlayerEnums.Position pos, bool shiftin)
        {
            var res = LocalGameFile.Game.TeamForClient.Helper.Event.GetLatestShift(pos, shiftin);
            if (res == null)
            {
                return null;
            }
            return res.Translate();
        }

        public Shift GetById(int id)
        {
            // The as-cast turns an event of another type into null, so a null or non-shift result
            // both end in NotFoundException.
            var sh = LocalGameFile.Game.GetEventById(id) as RENTELIO.Statistics.SingleGame.ToI.Domain.Events.Shift;
            if (sh == null)
            {
                throw new NotFoundException("Shift", id);
            }
            return sh.Translate();
        }

        public void Save(Shift shift, bool notify = true)
        {
            LocalGameFileWriter.WriteEvent(shift);
            if (notify)
            {
                fireShiftedEvent();
                // ClearList is set only when the saved shift has a nonzero Id.
                fireEventsListChanged(shift.Id != 0);
            }
        }

        public void Save(PositionSwitch ps, bool notify = true)
        {
            // The switch is stamped with this client's team before writing, replacing whatever
            // team the caller set.
            ps.Team = LocalGameFile.Game.TeamForClient.Translate();
            LocalGameFileWriter.WriteEvent(ps);

            if (notify)
            {
                // Unlike the shift saves, the list-changed event is published before the shifted
                // event, and always with ClearList false.
                fireEventsListChanged();
                fireShiftedEvent();
            }
        }

        public void Save(Shift[] shifts, bool notify = true)
        {
            // Each shift is written separately but listeners are notified once; an empty array
            // writes nothing yet still notifies, with ClearList false.
            foreach (var shift in shifts)
            {
                LocalGameFileWriter.WriteEvent(shift);
            }
            if (notify)
            {
                fireShiftedEvent();
                fireEventsListChanged(shifts.Any(x => x.Id != 0));
            }
        }

        public void NotifyChange(bool clearList)
        {
            fireShiftedEvent();
            fireEventsListChanged(clearList);
        }

        public void Delete(int id)
        {
            // An unknown id throws here, before anything is written or published.
            var shift = GetById(id);
            LocalGameFileWriter.WriteDeleteEvent((EventBase)shift);

            fireShiftDeletedEvent();
            fireEventsListChanged(false);
        }

        /// <summary>
        /// Compares the intermission period cp with the clock's period. It returns 0 when cp is
        /// ahead of the clock, and the actual length of period cp-1 when cp is behind and above 1.
        /// When currentPeriod is the clock's period it returns the running clock time. Otherwise it
        /// uses the time of the first event in DisplayListDescending for currentPeriod, floored at
        /// 0, or 0 if there is none. Example: cp 2 with clock period 3 gives period 1's actual
        /// length; cp 1 with clock period 3 falls through to the later checks.
        /// </summary>
        public int GetTime(int currentPeriod)
        {
            var last = LocalGameFile.Game.DisplayListDescending.FirstOrDefault(x => x.PeriodNumber == currentPeriod);
            var cp = _IntermissionService.CurrentPeriod.Number;
            var prev = cp > 1 ? cp - 1 : (int?)null;
            return cp > GameTimeService.CurrentPeriod ? 0 :
                cp < GameTimeService.CurrentPeriod && prev.HasValue ? _IntermissionService.GetPeriodByNumber(prev.Value, true).ActualLength :
                currentPeriod == GameTimeService.CurrentPeriod ? GameTimeService.TimeInPeriod :
                last != null ? Math.Max(last.TimeInPeriod, 0) : 0;
        }

        public Shift ConstructShift()
        {
            // The same period number is passed to GetTime, so there currentPeriod and cp hold one
            // value.
            var per = _IntermissionService.CurrentPeriod.Number;
            var time = GetTime(per);
            return new Shift
            {
                ClockRunning = GameTimeService.IsRunning,
                Period = per,
                TimeInPeriod = time,
                PlayersIn = new List<ShiftPlayer>(),
                PlayersOut = new List<ShiftPlayer>(),
                Team = LocalGameFile.Game.TeamForClient.Translate()
            };
        }

        /// <summary>
        /// Returns every Position value except EG, in enum order.
        /// </summary>
        public List<PlayerEnums.Position> GetAvailablePositions(int period, int? timeinperiod)
        {
            var res = new List<PlayerEnums.Position>();

            foreach (PlayerEnums.Position p in Enum.GetValues(typeof(PlayerEnums.Position)))
            {
                if (p == PlayerEnums.Position.EG)
                {
                    continue;
                }

                res.Add(p);
            }
            return res;
        }

        /// <summary>
        /// GK and EG are dropped unless their flags are set; every other position is included.
        /// </summary>
        public List<PlayerEnums.Position> GetAllPositions(bool includegk, bool includeeg)
        {
            var res = new List<PlayerEnums.Position>();

            foreach (PlayerEnums.Position p in Enum.GetValues(typeof(PlayerEnums.Position)))
            {
                if (!includegk && p == PlayerEnums.Position.GK)
                {
                    continue;
                }

                if (!includeeg && p == PlayerEnums.Position.EG)
                {
                    continue;
                }

                res.Add(p);
            }
            return res;
        }

        /// <summary>
        /// A null type yields all six positions in the order GK, RD, LD, LW, CE, RW; a type other
        /// than GK, D or F yields an empty list.
        /// </summary>
        public List<PlayerEnums.Position> GetPositionsByType(PlayerEnums.Type? t)
        {
            List<PlayerEnums.Position> res = new List<PlayerEnums.Position>();

            if (!t.HasValue || t == PlayerEnums.Type.GK)
            {
                res.Add(PlayerEnums.Position.GK);
            }

            if (!t.HasValue || t == PlayerEnums.Type.D)
            {
                res.Add(PlayerEnums.Position.RD);
                res.Add(PlayerEnums.Position.LD);
            }

            if (!t.HasValue || t == PlayerEnums.Type.F)
            {
                res.Add(PlayerEnums.Position.LW);
                res.Add(PlayerEnums.Position.CE);
                res.Add(PlayerEnums.Position.RW);
            }
            return res;
        }

        public int AllowedPlayerCount(bool includegk, int period, int timeinperiod)
        {
            // Single throws unless exactly one period has this number.
            var per = LocalGameFile.Game.Periods.Single(x => x.Number == period);

            // Counts the opposing team's out-of-game entries still running at this moment that are
            // GS-affecting and have TypeId 1: a home client queries the guest game, and any other
            // client the home game.
            var gsAffectingHomePenalties = LocalGameFile.Game.IsHomeClient
                ? CallToIGuest(game => game.GuestTeam.Helper.Player.GetUnEndedGSAffectingOutOfGames(period, timeinperiod).Count(y => y.GSAffecting && y.TypeId == 1))
                : CallToIHome(game => game.HomeTeam.Helper.Player.GetUnEndedGSAffectingOutOfGames(period, timeinperiod).Count(y => y.GSAffecting && y.TypeId == 1));

            // An errored call passes null instead of a count on to the team helper.
            var misconducts = gsAffectingHomePenalties.HasError ? (int?)null : gsAffectingHomePenalties.Value;

            return LocalGameFile.Game.TeamForClient.Helper.Event.AllowedPlayerCount(includegk, per, timeinperiod, misconducts);
        }

        public int GetOnIceCount(RENTELIO.Base.Enums.PlayerEnums.Type? t, bool includegks, int period, int? timeinperiod)
        {
            var suiTeam = LocalGameFile.Game.TeamForClient;
            // Only players on ice with a current position are kept, so the Value reads below
            // cannot fail.
            var poi = suiTeam.Helper.PoI.GetOnIcePoI(period, timeinperiod)
                .Where(x => x.IsOnIce && x.PoI.CurrentPosition.HasValue);

            // f stays null for a null type or any type not listed. The count then covers every
            // on-ice player, minus goalkeepers unless includegks is set. When a listed type
            // matches, includegks has no effect. Example: type D counts players at RD or LD.
            Func<RENTELIO.Statistics.SingleGame.ToI.Helpers.Team.PoIInfo, bool> f = null;
            if (t.HasValue)
            {
                switch (t.Value)
                {
                    case PlayerEnums.Type.GK:
                        f = x => x.PoI.CurrentPosition.Value == PlayerEnums.Position.GK;
                        break;

                    case PlayerEnums.Type.D:
                        f = x => x.PoI.CurrentPosition.Value == PlayerEnums.Position.RD || x.PoI.CurrentPosition.Value == PlayerEnums.Position.LD;
                        break;

                    case PlayerEnums.Type.F:
                        f = x => x.PoI.CurrentPosition.Value == PlayerEnums.Position.RW || x.PoI.CurrentPosition.Value == PlayerEnums.Position.LW || x.PoI.CurrentPosition.Value == PlayerEnums.Position.CE;
                        break;

                    default:
                        break;
                }
            }

            return poi.Count(x => f != null ? f(x) : (includegks || x.PoI.CurrentPosition.Value != PlayerEnums.Position.GK));
        }

        public Shift GetLatestShift(int jersey, bool shiftIn)
        {
            // Same lookup as the position overload, keyed by jersey number through the player
            // helper; null when no shift is found.
            var res = LocalGameFile.Game.TeamForClient.Helper.Player.GetLatestShift(jersey, shiftIn);
            if (res == null)
            {
                return null;
            }

            return res.Translate();
        }

        public Shift GetShift(int period, bool first = true)
        {
            //WARNING: throws if not found
            var shifts = LocalGameFile.Game.DisplayListDescending.Where(x => x.EventType == RENTELIO.Base.Enums.GameEnums.EventTypeTOI.Shift && x.PeriodNumber == period);

            // first takes the tail of DisplayListDescending and otherwise its head, among shift
            // events in that period.
            var shiftBase = first ? shifts.LastOrDefault() : shifts.FirstOrDefault();
            if (shiftBase == null)
            {
                return null;
            }

            // The chosen display entry is reloaded in full by its EventId.
            return GetById(shiftBase.EventId);
        }

        public bool CanShiftToPosition(PlayerEnums.Position pos)
        {
            var res = GetLatestShift(pos, true);
            return true;
        }

        internal bool IsLastShiftOut(Shift shift)
        {
            // Example: with a default length of 1200, a shift at 1200 that brings nobody in counts
            // as the last shift out.
            if (shift.TimeInPeriod == LocalGameFile.Game.Periods.SingleOrDefault(x => x.Number == shift.Period).DefaultLength
                && !shift.PlayersIn.Any())
            {
                return true;
            }
            return false;
        }

        #region Event Fire
        private void fireShiftedEvent()
        {
            _EventAggregator.GetEvent<PlayersShiftedEvent>().Publish(new PlayersShiftedEvent());
        }

        private void fireEventsListChanged(bool clearList = false)
        {
            _EventAggregator.GetEvent<EventsListChangedEvent>().Publish(new EventsListChangedEvent { ClearList = clearList });
        }

        private void fireShiftDeletedEvent()
        {
        }
        #endregion
    }
}
