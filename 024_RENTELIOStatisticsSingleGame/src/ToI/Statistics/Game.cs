/*
 * Derives time-on-ice statistics from a parsed game's shift events. Game creates Team statistics
 * for both sides and passes each to its domain team's ApplyStatistics. It then indexes the two
 * teams' records for each period by period number. Player sums the results of one PlayerPeriod per
 * period. Each PlayerPeriod takes its team's shifts for one period and runs PlayerBase.SetStats,
 * which pairs entries with exits into counted shifts and time.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RENTELIO.Statistics.SingleGame.ToI.Domain;
using RENTELIO.Statistics.SingleGame.ToI.Domain.Events;

namespace RENTELIO.Statistics.SingleGame.ToI.Statistics {
    /// <summary>
    /// Joins one domain period with the home and guest team records for that same period.
    /// </summary>
    public class PeriodStat {
        public Period Period { get; internal set; }
        public TeamPeriod Home { get; internal set; }
        public TeamPeriod Guest { get; internal set; }
    }

    /// <summary>
    /// Keyed by period number.
    /// </summary>
    public class PeriodStatList : Dictionary<int, PeriodStat> {
    }

    public class Game {
        public Team HomeStat { get; private set; }
        public Team GuestStat { get; private set; }
        public ToI.Domain.Game DomainGame { get; private set; }
        public PeriodStatList PeriodStat { get; private set; }

        public Game(ToI.Domain.Game domaingame) {
            DomainGame = domaingame;
            HomeStat = new Team(domaingame.HomeTeam);
            GuestStat = new Team(domaingame.GuestTeam);
            domaingame.HomeTeam.ApplyStatistics(HomeStat);
            domaingame.GuestTeam.ApplyStatistics(GuestStat);
            // Create a period stat list
            PeriodStat = new PeriodStatList();
            foreach (var period in domaingame.Periods) {
                // Add throws if two periods share a number, and Single throws unless each team has
                // exactly one period record for this same Period object.
                PeriodStat.Add(period.Number, new PeriodStat {
                    Period = period, Home = HomeStat.PeriodStat.Single(x => x.Period == period), Guest = GuestStat.PeriodStat.Single(x => x.Period == period)
                });
            }
        }
    }

    public class PlayerBase {
        public ToI.Domain.Player Player { get; private set; }
        /// <summary>
        /// Accumulated time on ice, in the units of Shift.TimeInPeriod.
        /// </summary>
        public int ToI { get; private set; }

        internal void IncToI(int c = 1) {
            ToI += c;
        }

        public int Shifts { get; private set; }

        internal void IncShifts(int c = 1) {
            Shifts += c;
        }

        /// <summary>
        /// Entry and exit shifts of each counted shift, appended as pairs, entry first; the open
        /// shift credited up to the game clock is not added.
        /// </summary>
        public List<Shift> ValidShifts { get; set; } = new List<Shift>();

        public PlayerBase(ToI.Domain.Player player) {
            Player = player;
        }

        /// <summary>
        /// Pairs the player's entries with later exits in period and clock order, then adds the
        /// count and the summed exit-minus-entry times to Shifts and ToI; PlayerPeriod passes a
        /// single period's shifts, so the clock differences compare within one period.
        /// </summary>
        protected void SetStats(List<Shift> shifts) {
            // Remove all player not in player's team
            shifts = shifts.Where(x => x.PlayersIn.Any(pi => pi.PlayerJersey == Player.Jerseynumber) || x.PlayersOut.Any(pi => pi.PlayerJersey == Player.Jerseynumber)).ToList();
            // EventId breaks ties, so events at the same clock are paired in event order.
            shifts = shifts.OrderBy(x => x.Period).ThenBy(x => x.TimeInPeriod).ThenBy(x => x.EventId).ToList();
            var shiftCount = 0;
            var shiftTime = 0;

            Shift start = null, end = null;
            for (var j = 0; j < shifts.Count; j++) {
                var current = shifts.ElementAtOrDefault(j);

                // An entry restarts pairing and discards any earlier exit; a shift listing the
                // player both in and out sets start and end to the same event, and that
                // zero-length span is rejected.
                if (current.PlayersIn.Any(p => p.PlayerJersey == Player.Jerseynumber)) {
                    start = current; /*overwrite existing ones with current one*/
                    end = null; /*reset*/
                }
                // A later exit replaces an earlier one, so a too-short exit can be superseded: in
                // at 100 and out at 105 is rejected (5 < 10), then out at 130 counts one shift of
                // 30.
                if (current.PlayersOut.Any(p => p.PlayerJersey == Player.Jerseynumber))
                    end = current; /*overwrite existing ones with current one*/

                if (IsValidShift(start, end)) {
                    shiftCount++;
                    shiftTime += end.TimeInPeriod - start.TimeInPeriod;
                    ValidShifts.Add(start);
                    ValidShifts.Add(end);

                    // Cleared so the next counted shift needs a fresh entry.
                    end = null;
                    start = null;
                }
            }

            // A player still on ice at the end is credited up to the last game clock, but only if
            // that clock is in the same period and later than the entry. In at 300 with the clock at 340 adds one shift
            // of 40.
            if (start != null && end == null) {
                var gameClock = Player.Team.Game.LastGameClock;
                if (gameClock != null && (gameClock.PeriodNumber == start.PeriodNumber) && (gameClock.TimeInPeriod > start.TimeInPeriod)) {
                    shiftTime += gameClock.TimeInPeriod - start.TimeInPeriod;
                    shiftCount += 1;
                }
            }

            IncShifts(shiftCount);
            IncToI(shiftTime);
        }

        /// <summary>
        /// With longer true, the only way it is called here, a span of at least 10 passes, so 100
        /// to 110 counts and 100 to 109 does not; with longer false it instead accepts spans of at
        /// most 10.
        /// </summary>
        private bool IsLongShortEnough(int start, int end, bool startRunning, bool endRunning, bool longer = true) {
            var testTime = 10;
            var time = end - start;
            if (!longer)
                return time <= testTime;
            return time >= testTime;
        }

        private bool IsValidShift(Shift currentIn, Shift currentOut) {
            if (currentIn != null && currentOut != null) {
                var time = currentOut.TimeInPeriod - currentIn.TimeInPeriod;
                var start = currentIn.TimeInPeriod;
                var end = currentOut.TimeInPeriod;
                var startRunning = currentIn.ClockRunning;
                var endRunning = currentOut.ClockRunning;
                return IsLongShortEnough(start, end, startRunning, endRunning);
            }
            return false;
        }
    }

    /// <summary>
    /// Game-wide totals are the sums of the per-period results built below.
    /// </summary>
    public class Player : PlayerBase {
        public List<PlayerPeriod> PeriodStat { get; private set; }

        public Player(ToI.Domain.Player player, List<TeamPeriod> tpStat) : base(player) {
            PeriodStat = new List<PlayerPeriod>();

            // Creates one PlayerPeriod per period in number order and matches the team record by
            // period number; SingleOrDefault throws if two records share a number.
            foreach (var p in player.Team.Game.Periods.OrderBy(x => x.Number)) {
                var tp = tpStat.SingleOrDefault(x => x.Period.Number == p.Number);
                var pp = new PlayerPeriod(p.Number, player, tp);
                PeriodStat.Add(pp);

                if (tpStat != null) {
                    IncShifts(pp.Shifts);
                    IncToI(pp.ToI);
                }
            }
        }
    }

    public class PlayerPeriod : PlayerBase {
        public int Period { get; private set; }

        /// <summary>
        /// Without a team period record the object keeps zero shifts and zero time.
        /// </summary>
        public PlayerPeriod(int period, ToI.Domain.Player player, TeamPeriod tpStat) : base(player) {
            Period = period;
            if (tpStat == null)
                return;
            // Holds the lock on the player's game while the team's shifts are filtered and paired,
            // so this reading is serialised with other code that locks the same object.
            lock (Player.Team.Game) {
                SetStats(tpStat.Team.Shifts.Where(x => x.Period.Number == tpStat.Period.Number).ToList());
            }
        }
    }

    public class PoISecond {
        public int PeriodNo { get; set; }
        public int TimeInPeriod { get; set; }
        public List<PlayerOnIce> PlayersOnIce { get; set; }
    }
}
