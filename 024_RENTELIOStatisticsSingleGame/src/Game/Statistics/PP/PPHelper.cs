/*
 * Builds a time-ordered list of power-play events from a game's penalties and power-play goals,
 * and defines the types used to walk that list. PPHelperListFactory.Create picks a cut-off time
 * from a period's TotalEnd. It then adds a start and a stop PPHelper for each qualifying minor or
 * major penalty minute of both teams, and a PPHelper for each PP1 or PP2 goal up to the cut-off.
 * Finally it sorts everything by Time. PPStatus holds running per-side counters at one moment, and
 * TPP measures one interval.
 */
using System.Collections.Generic;
using System.Linq;
using RENTELIO.Base.Enums;
using RENTELIO.Statistics.SingleGame.Game.Domain;
using RENTELIO.Statistics.SingleGame.Game.Domain.Events;

namespace RENTELIO.Statistics.SingleGame.Game.Statistics.PP
{
    /// <summary>
    /// One timeline event: when it happens, whether it opens or closes a two- or five-minute
    /// penalty or marks a power-play goal, and which side it belongs to.
    /// </summary>
    internal class PPHelper
    {
        public int Time { get; internal set; }
        public StartStopType Type { get; internal set; }

        public bool IsHome { get; internal set; }
    }

    /// <summary>
    /// Snapshot of counters H2, G2, H5 and G5 at Time, each changed one step at a time through its
    /// Inc and Dec methods; IsHG and IsGG can only be switched on.
    /// </summary>
    internal class PPStatus
    {
        public int H2 { get; private set; }
        internal void IncH2() { H2++; }
        internal void DecH2() { H2--; }
        public int G2 { get; private set; }
        internal void IncG2() { G2++; }
        internal void DecG2() { G2--; }
        public int H5 { get; private set; }
        internal void IncH5() { H5++; }
        internal void DecH5() { H5--; }
        public int G5 { get; private set; }
        internal void IncG5() { G5++; }
        internal void DecG5() { G5--; }

        public bool IsHG { get; private set; }
        public void SetHG() { IsHG = true; }
        public bool IsGG { get; private set; }
        public void SetGG() { IsGG = true; }

        public int Time { get; private set; }

        public PPStatus(int time)
        {
            Time = time;
        }

        /// <summary>
        /// Carries the four counters forward to a new time; IsHG and IsGG start false again because
        /// they are not copied.
        /// </summary>
        public PPStatus(int time, PPStatus other)
            : this(time)
        {
            H2 = other.H2;
            H5 = other.H5;
            G2 = other.G2;
            G5 = other.G5;
        }
    }

    internal class PPHelperListFactory
    {
        /// <summary>
        /// Create appends here and nothing clears it, so a second Create on the same factory also
        /// returns the first call's entries.
        /// </summary>
        private List<PPHelper> helperlist = new List<PPHelper>();

        public PPHelperListFactory() { }

        public List<PPHelper> Create(Game gamestat, int? period)
        {
            // Cut-off time: later penalties and goals are dropped and stop times are clamped to
            // it.
            int stop = 0;
            Period lastperiod;

            if (period.HasValue)
            {
                lastperiod = gamestat.HomeStat.Team.Game.Helper.Period.GetPeriodOrNull(period.Value);

                if (lastperiod == null)
                {
                    return new List<PPHelper>();
                }

                stop = lastperiod.TotalEnd;
            }
            else 
            {
                lastperiod = gamestat.HomeStat.Team.Game.Helper.Period.LastPeriod;

                if (lastperiod != null)
                {
                    stop = lastperiod.TotalEnd;
                }
                else
                {
                    stop = 0;
                }

                   
            }

            foreach (var penalty in gamestat.HomeStat.Team.Penalties.ToList())
            {
                addPenalty(penalty, stop,lastperiod);
            }

            foreach (var penalty in gamestat.GuestStat.Team.Penalties.ToList())
            {
                addPenalty(penalty, stop, lastperiod);
            }

            foreach (var goal in gamestat.HomeStat.Team.GoalFor.ToList())
            {
                addPPGoal(goal, stop);
            }
            foreach (var goal in gamestat.GuestStat.Team.GoalFor.ToList())
            {
                addPPGoal(goal, stop);
            }

            // OrderBy is stable, so events with equal Time keep insertion order: home penalties,
            // guest penalties, home goals, guest goals.
            return helperlist.OrderBy(x => x.Time).ToList();
        }

        private void addPPGoal(GoalFor goal, int stop)
        {
            if (goal.GameSituation != GameEnums.GameSituation.PP1 &&
                goal.GameSituation != GameEnums.GameSituation.PP2)
            {
                return;
            }

            if (goal.TotalTime > stop)
            {
                return;
            }

            helperlist.Add(new PPHelper
            {
                Time = goal.TotalTime,
                Type = StartStopType.PPGoal,
                IsHome = goal.Team.IsHome
            });
        }

        /// <summary>
        /// Keeps non-coincidental minor or major minutes that started by the cut-off; a minute with
        /// no Endtime is kept only when the given period exists and has ended.
        /// </summary>
        private void addPenalty(Penalty penalty, int stop,Period period)
        {
            foreach (var minute in penalty.Minutes)
            {
                if (minute.Coincidential) continue;

                if (minute.Minute.MinuteType == GameEnums.PenaltyMinutesType.Minor ||
                    minute.Minute.MinuteType == GameEnums.PenaltyMinutesType.Major)
                {
                    if (!minute.Starttime.HasValue)
                    {
                        continue;
                    }

                    if (minute.Starttime.Value > stop)
                    {
                        continue;
                    }

                    if (!minute.Endtime.HasValue)
                    {
                        if (period == null || !period.IsEnded)
                        {
                            continue;
                        }
                    }
                    
                    addPenaltyMinute(minute, penalty.Team.IsHome, stop);

                }
            }

        }
        private void addPenaltyMinute(PenaltyMinute minute, bool ishome, int stop)
        {
            // Minor maps to Start2/Stop2; the only other type reaching here, Major, maps to
            // Start5/Stop5.
            var start = minute.Minute.MinuteType == GameEnums.PenaltyMinutesType.Minor ? StartStopType.Start2 : StartStopType.Start5;
            var end = start == StartStopType.Start2 ? StartStopType.Stop2 : StartStopType.Stop5;

            helperlist.Add(new PPHelper
            {
                Time = minute.Starttime.Value,
                Type = start,
                IsHome = ishome
            });

            if (minute.Endtime != null)
            {
                helperlist.Add(new PPHelper
                {
                    Time = minute.Endtime.Value >= stop ? stop : minute.Endtime.Value,
                    Type = end,
                    IsHome = ishome
                });
            }
            else
            {
                // Without a recorded end, the stop is start plus PIS, capped at the cut-off; e.g.
                // start 1000, PIS 120, cut-off 1100 gives 1100.
                var time = minute.Starttime.Value + minute.Minute.PIS;

                helperlist.Add(new PPHelper
                {
                    Time = time < stop ? time : stop,
                    Type = end,
                    IsHome = ishome
                });
            }

        }


    }

    /// <summary>
    /// PPTime is Stop minus Start, e.g. Start 180 and Stop 300 give 120.
    /// </summary>
    internal class TPP
    {
        public int Start { get;  internal set; }
        public int Stop { get; internal set; }
        public int PPTime
        {
            get { return Stop - Start;}
        }
    }
}
