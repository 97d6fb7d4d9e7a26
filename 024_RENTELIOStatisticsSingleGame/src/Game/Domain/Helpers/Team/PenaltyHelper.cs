/*
 * Derives a team's penalty state at a given game time: which penalty minutes are reducing its
 * strength, how that compares to the opponent, how many players it has on ice, and which penalties
 * are shown as running. Everything is computed from Team.Penalties and their minutes, with
 * isGSEffectingPenalty as the shared test most queries build on. updatePenaltyEndtime writes end
 * times back onto the minutes, and the other queries read those end times, so its results change
 * what later calls return.
 */
using System.Collections.Generic;
using System.Linq;
using RENTELIO.Base.Enums;
using RENTELIO.Statistics.SingleGame.Game.Domain.Events;

namespace RENTELIO.Statistics.SingleGame.Game.Domain.Helpers.Team
{
    public class PenaltyHelper : Base
    {
        /// <summary>
        /// One row for a shown penalty minute; EventId comes from the penalty and Sort from the
        /// minute.
        /// </summary>
        public class PenaltyDisplay
        {
            public int EventId { get; internal set; }
            public int Jersey { get; internal set; }
            public int Starttime { get; internal set; }
            public int? EndTime { get; internal set; }
            public int ExpectedEnd { get; internal set; }
            public string Name { get; internal set; }
            public int Sort { get; internal set; }
            internal bool CanceledByGoal { get; set; }
        }

        internal PenaltyHelper(Domain.Team team) : base(team) { }

        /// <summary>
        /// Decides whether one penalty minute lowers the team's strength at gametime. It must be on
        /// the game clock, not coincidental, and started at or before gametime; its end is the
        /// stored end time or start plus PIS, and it still counts at exactly that end. Example:
        /// start 100, PIS 120 counts at 220 but not at 221. excludeFinished drops any minute with
        /// an end time set; excludeStartingOnTime drops one starting exactly at gametime.
        /// </summary>
        private bool isGSEffectingPenalty(PenaltyMinute pm, int gametime, bool excludeFinished = false, bool excludeStartingOnTime = false)
        {
            if (excludeFinished)
            {
                if (pm.Endtime.HasValue)
                {
                    return false;
                }
            }

            if (!pm.Minute.OnGameClock)
            {
                return false;
            }

            if (pm.Coincidential)
            {
                return false;
            }

            if (!pm.Starttime.HasValue || pm.Starttime.Value > gametime)
            {
                return false;
            }

            if (excludeStartingOnTime)
            {
                if (!pm.Starttime.HasValue || pm.Starttime.Value >= gametime)
                {
                    return false;
                }
            }


            var end = pm.Endtime.HasValue ? pm.Endtime.Value : pm.Starttime.Value + pm.Minute.PIS;

            if (end < gametime)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Penalties having a goal-cancellable minute that started strictly before currentTime and
        /// has no end time yet.
        /// </summary>
        public List<Penalty> GetUnendedPenalties(int currentTime)
        {
            return Team.Penalties
              .Where(x =>
                    x.Minutes.Any(m => m.Minute.CancelledByGoal && m.Starttime < currentTime && m.Endtime == null)
                   )
                .ToList();
        }

        /// <summary>
        /// Builds display rows for minutes that affect strength at gametime. A goal-cancellable
        /// minute is skipped once it has an end time; other minutes are listed only when they are
        /// not GM and the game status is Ended. The jersey comes from the serving player, else the
        /// penalized player, else 0.
        /// </summary>
        public List<PenaltyDisplay> CurrentPenaltiesAtTime(int gametime)
        {
            var penalties = new List<PenaltyDisplay>();

            foreach (var pen in Team.Penalties.ToList())
            {
                foreach (var pm in pen.Minutes.ToList())
                {
                    if (isGSEffectingPenalty(pm, gametime))
                    {
                        if (pm.Minute.CancelledByGoal && pm.Endtime.HasValue)
                        {
                            continue;
                        }

                        if (pm.Minute.CancelledByGoal || (!pm.Minute.IsGM && Team.Game.Status == GameEnums.GameStatus.Ended))
                        {
                            penalties.Add(new PenaltyDisplay
                            {
                                EventId = pen.EventId,
                                Jersey = pm.ServedBy != null ? pm.ServedBy.Jerseynumber : (pen.PenalizedPlayer != null ? pen.PenalizedPlayer.Jerseynumber : 0),
                                Starttime = pm.Starttime.Value,
                                EndTime = pm.Endtime,
                                ExpectedEnd = pm.Endtime.HasValue ? pm.Endtime.Value : pm.Starttime.Value + pm.Minute.PIS,
                                Name = pm.Minute.Text,
                                Sort = pm.Sort,
                                CanceledByGoal = pm.Minute.CancelledByGoal,
                            });
                        }
                    }
                }
            }

            return penalties;
        }

        /// <summary>
        /// Penalties with any minute started strictly before gametime; a minute with no start time
        /// never matches, since a lifted comparison with null is false.
        /// </summary>
        public List<Penalty> GetAllPenalties(int gametime)
        {
            return Team.Penalties
              .Where(x =>
                    x.Minutes.Any(m => m.Starttime < gametime)
                   )
                .ToList();
        }

        public List<Penalty> GetAllPenalties()
        {
            return Team.Penalties.ToList();
        }

        /// <summary>
        /// Like GetUnendedPenalties but ignores end time, so goal-cancellable minutes that already
        /// ended still match.
        /// </summary>
        public List<Penalty> GetPenalties(int time)
        {
            return Team.Penalties
              .Where(x =>
                    x.Minutes.Any(m => m.Minute.CancelledByGoal && m.Starttime < time)
                   )
                .ToList();
        }

        /// <summary>
        /// Counts strength-affecting minutes across all penalties. Once a minute served by a player
        /// counts, every later minute served by the same player id is skipped, so one player
        /// serving consecutive minutes lowers the count only once; minutes with no server are each
        /// counted.
        /// </summary>
        internal int countGSAffectingPenalties(int gametime, bool excludeFinished = false, bool excludeStartingOnTime = false)
        {
            var cnt = 0;
            var ids = new List<int>();

            foreach (var pen in Team.Penalties)
            {
                foreach (var m in pen.Minutes)
                {
                    if (m.ServedBy != null)
                    {
                        if (ids.Contains(m.ServedBy.Id))
                        {
                            continue;
                        }
                    }

                    if (isGSEffectingPenalty(m, gametime, excludeFinished, excludeStartingOnTime))
                    {
                        if (m.ServedBy != null)
                        {
                            
                            ids.Add(m.ServedBy.Id);
                        }

                        cnt++; 
                    }
                }
            }

            return cnt;
        }

        public int GSAffectingPenaltiesAtTime(int gametime)
        {
            return countGSAffectingPenalties(gametime);
        }

        /// <summary>
        /// Passes excludeFinished, so only minutes without an end time count.
        /// </summary>
        public bool HasGSAffectingRunningPenaltiesAtTime(int gametime)
        {
            return countGSAffectingPenalties(gametime, true) > 0;
        }

        /// <summary>
        /// Takes the earliest-starting goal-cancellable displayed minute, ties broken by event id,
        /// and returns its penalty, or null when none is running.
        /// </summary>
        public Penalty FirstUnendedPenalty(int gametime)
        {
            var pd = CurrentPenaltiesAtTime(gametime)
                .Where(x => x.CanceledByGoal)
                .OrderBy(x => x.Starttime)
                .ThenBy(x => x.EventId)
                .FirstOrDefault();

            if (pd == null)
            {
                return null;
            }

            return Team.Penalties.SingleOrDefault(x => x.EventId == pd.EventId);
        }

        /// <summary>
        /// Both teams are counted with the same gametime and flag, so a minute starting exactly at
        /// gametime is treated alike on each side.
        /// </summary>
        public GameEnums.GameSituation GameSituation(int gametime, bool excludeStartingOnTime = false)
        {
            // our (-) - their (+)
            // we have 4 - they have 3 = -1 (they have 1 more than us)

            var diff = countGSAffectingPenalties(gametime, excludeStartingOnTime: excludeStartingOnTime)
                 - Team.Opponent.Helper.Penalty.countGSAffectingPenalties(gametime, excludeStartingOnTime: excludeStartingOnTime);

            // diff is own count minus opponent count. For example, with 1 opponent minute and 2
            // own, diff is 1, so this returns SH1: the team is the one down a skater.
            switch (diff)
            {
                case 0: return GameEnums.GameSituation.EQ;
                case 1: return GameEnums.GameSituation.SH1;
                case int n when (n > 1): return GameEnums.GameSituation.SH2;
                case -1: return GameEnums.GameSituation.PP1;
                case int n when (n < -1): return GameEnums.GameSituation.PP2;
                default: return GameEnums.GameSituation.EQ;
            }
        }

        /// <summary>
        /// Sums the actual lengths of lower-numbered periods in Game.Periods and adds the time in
        /// period, then delegates to the game-time overload.
        /// </summary>
        public GameEnums.GameSituation GameSituation(int timeinperiod, int periodno, bool excludeStartingOnTime = false)
        {
            int gametime = timeinperiod + Team.Game.Periods.Where(x => x.Number < periodno).Sum(x => x.ActualLength);

            return GameSituation(gametime, excludeStartingOnTime);
        }

        /// <summary>
        /// Gives the team's players on ice: GWS periods return 1; otherwise the setup skater count
        /// for regular or OT periods, minus strength-affecting minutes, floored at 3, plus one when
        /// no goalkeeper is in net then. Example: 5 skaters with 3 running minutes gives 2, raised
        /// to 3, and 4 with an empty net. An unknown period number throws.
        /// </summary>
        public int CountSkaters(int timeinperiod, int periodno)
        {
            var min = 3; // hard coded 3 skater min

            var period = Team.Game.Periods.SingleOrDefault(x => x.Number == periodno);
            if(period == null)
            {
                throw new RENTELIO.Types.Infrastructure.Messages.MessageException("Period '{0}' not found - CountSkaters", periodno);
            }

            if(period.Type == GameEnums.PeriodType.GWS)
            {
                return 1;
            }

            int gametime = timeinperiod + Team.Game.Periods.Where(x => x.Number < periodno).Sum(x => x.ActualLength);

            int count = period.Type == GameEnums.PeriodType.Regular ? Team.Game.Setup.Periods.Regular.SkaterCount : Team.Game.Setup.Periods.OT.SkaterCount;

            // adjust for pk / 5-3 on the ice
            count -= countGSAffectingPenalties(gametime);

            // adjust if below minimum
            if (count < min)
            { // adjust for strange pk
                count = min;
            }
            // there will be 5 skater in pp and even
            // there is 4 skater in pk

            var inPeriodGK = Team.Helper.Goalkeeper.GetGKAt(periodno, timeinperiod);

            if (inPeriodGK == null)
            {
                count++;
            }

            return count;
        }

        /// <summary>
        /// Same as the other overload up to the floor, but skips the goalkeeper lookup and adds one
        /// only when includeGKasskater is set.
        /// </summary>
        public int CountSkaters(int timeinperiod, int periodno, bool includeGKasskater)
        {
            var min = 3; // hard coded 3 skater min

            var period = Team.Game.Periods.SingleOrDefault(x => x.Number == periodno);
            if (period == null)
            {
                throw new RENTELIO.Types.Infrastructure.Messages.MessageException("Period '{0}' not found - CountSkaters", periodno);
            }

            if (period.Type == GameEnums.PeriodType.GWS)
            {
                return 1;
            }

            int gametime = timeinperiod + Team.Game.Periods.Where(x => x.Number < periodno).Sum(x => x.ActualLength);

            int count = period.Type == GameEnums.PeriodType.Regular ? Team.Game.Setup.Periods.Regular.SkaterCount : Team.Game.Setup.Periods.OT.SkaterCount;

            // adjust for pk / 5-3 on the ice
            count -= countGSAffectingPenalties(gametime);

            // adjust if below minimum
            if (count < min)
            { // adjust for strange pk
                count = min;
            }
            // there will be 5 skater in pp and even
            // there is 4 skater in pk

            if (includeGKasskater)
            {
                return count + 1;
            }

            return count;
        }

        /// <summary>
        /// Sets end times on every started minute using TotalEndTime. GM minutes end at the total
        /// end; minutes off the game clock and on-clock minutes a goal cannot cancel end at start
        /// plus PIS, capped at the total end. A goal-cancellable minute keeps any end time already
        /// set; an open one is closed, at the total end, only once the game has ended and its full
        /// length would run past it. Example: total 3600, start 3500, PIS 120 gives 3600.
        /// </summary>
        internal void updatePenaltyEndtime()
        {
            int totaltime = Team.Game.Helper.Time.TotalEndTime;
            bool hasEnded = Team.Game.IsEnded;

            foreach (var pen in Team.Penalties)
            {
                foreach (var pm in pen.Minutes)
                {
                    if (pm.Starttime != null)
                    {
                        if (pm.Minute.IsGM)
                        {
                            pm.Endtime = totaltime;
                        }
                        else if (!pm.Minute.OnGameClock)
                        {
                            pm.Endtime = pm.Starttime.Value + pm.Minute.PIS;

                            if (pm.Endtime > totaltime)
                            {
                                pm.Endtime = totaltime;
                            }
                        }
                        else if (pm.Minute.OnGameClock && !pm.Minute.CancelledByGoal)
                        {
                            pm.Endtime = pm.Starttime.Value + pm.Minute.PIS;
                            if (pm.Endtime > totaltime)
                            {
                                pm.Endtime = totaltime;
                            }
                        }
                        else if (pm.Minute.OnGameClock && pm.Minute.CancelledByGoal)
                        {
                            if (pm.Endtime == null)
                            {
                                if (hasEnded)
                                {
                                    if (pm.Starttime.Value + pm.Minute.PIS > totaltime)
                                    {
                                        pm.Endtime = totaltime;
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
    }
}
