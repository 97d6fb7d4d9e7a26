/*
 * Builds face-off gain statistics per period and for the whole game, stored in a four-dimensional
 * grid keyed by period, team, zone type and manpower advantage. SetData has to run first, because
 * before that the grid is null: reads return null and writes are dropped. SetData passes each
 * team's per-period possession data to setPeriodData. That method copies the raw numbers into
 * GainingInfo cells with ToGI, then rolls them up into Total cells and into period slot 0 using
 * Add, which changes the target cell in place. TimeInfo and its extension do the same kind of
 * conversion and summing for possession counts and times.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using static RENTELIO.Base.Enums.GameEnums;
using RENTELIO.Base.Extensions;
using RENTELIO.Statistics.SingleGame.FaceOff.Domain;
using RENTELIO.Statistics.SingleGame.FaceOff.Statistics.Possession.Calculate;

namespace RENTELIO.Statistics.SingleGame.FaceOff.Statistics.Possession
{
    public class Gaining
    {
        /// <summary>
        /// The dimensions are [periods + 1, 3 teams, 4 zone types, 4 advantages], indexed by
        /// casting the enums to int. An enum value outside these bounds throws
        /// IndexOutOfRangeException.
        /// </summary>
        GainingInfo[,,,] _Gain = null;
        /// <summary>
        /// A read creates an empty GainingInfo on demand and stores it. Because of this, calling
        /// Add on a cell that was read but never assigned still accumulates into the stored
        /// instance.
        /// </summary>
        public GainingInfo this[Int32 periodnr, PossessionTeam team, PossessionZoneType zone, PossessionTeamAdv adv]
        {
            get
            {
                if (_Gain == null)
                    return null;
                var gi = _Gain[periodnr, (Int32)team, (Int32)zone, (Int32)adv];
                if (gi == null)
                {
                    gi = new GainingInfo();
                    _Gain[periodnr, (Int32)team, (Int32)zone, (Int32)adv] = gi;
                }
                return gi;
            }
            // A write replaces the cell outright, discarding anything accumulated in it.
            set
            {
                if (_Gain == null)
                    return;
                _Gain[periodnr, (Int32)team, (Int32)zone, (Int32)adv] = value;
            }
        }

        /// <summary>
        /// The grid is reallocated on every call, so earlier results are lost. Period numbers are
        /// used directly as the first index. With 3 periods the first dimension is 4, and the
        /// periods must be numbered 1 to 3 for their cells to be in range.
        /// </summary>
        internal void SetData(Domain.Game domaingame, List<TeamPeriodPossession> homelist, List< TeamPeriodPossession> guestlist)
        {
            // Index 0 holds the totals over all periods.
            var nrofperiods = domaingame.Periods.Count;
	        this._Gain = new GainingInfo[nrofperiods + 1, 3, 4, 4];
            foreach(var p in domaingame.Periods)
            {
                // The offensive and defensive zones are looked up per period and per team, so the
                // raw Zone keys in each list are resolved from that team's perspective.
                // SingleOrDefault throws if two entries share a PeriodId, and returns null when a
                // period has no entry.
                setPeriodData(homelist.SingleOrDefault(x => x.PeriodId == p.Number), p.GetOffensiveZone(RENTELIO.Base.Enums.GameEnums.HomeGuest.Home), p.GetDefensiveZone(RENTELIO.Base.Enums.GameEnums.HomeGuest.Home), PossessionTeam.Home);
                setPeriodData(guestlist.SingleOrDefault(x => x.PeriodId == p.Number), p.GetOffensiveZone(RENTELIO.Base.Enums.GameEnums.HomeGuest.Guest), p.GetDefensiveZone(RENTELIO.Base.Enums.GameEnums.HomeGuest.Guest), PossessionTeam.Guest);
            }
        }
        /// <summary>
        /// Order matters. The EQ, PP and SH cells are first assigned fresh copies, and only then
        /// are Total cells built by Add on lazily created empty cells. The PossessionTeam.Total
        /// cells and the slot-0 cells are shared between the home and guest calls, so they end up
        /// summing both teams.
        /// </summary>
        private void setPeriodData(TeamPeriodPossession list, Zone oz, Zone dz, PossessionTeam possessionTeam)
        {
            if (list == null)
                return;

            // Offensive Zone 
            this[list.PeriodId, possessionTeam, PossessionZoneType.Offensive, PossessionTeamAdv.EQ] = list[oz, TeamAdvantage.EQ].ToGI();
            // Advantage PP in the offensive zone, taken from the list under this team's offensive
            // Zone key.
            this[list.PeriodId, possessionTeam, PossessionZoneType.Offensive, PossessionTeamAdv.PP] = list[oz, TeamAdvantage.PP].ToGI();
            this[list.PeriodId, possessionTeam, PossessionZoneType.Offensive, PossessionTeamAdv.SH] = list[oz, TeamAdvantage.SH].ToGI();
            // The zone total is EQ + PP + SH. For example, 3/5, 1/2 and 0/1 give Gains 4 and
            // Attempts 8. The percentage is then recomputed from these sums rather than averaged
            // from the three percentages.
            this[list.PeriodId, possessionTeam, PossessionZoneType.Offensive, PossessionTeamAdv.Total]
                .Add(this[list.PeriodId, possessionTeam, PossessionZoneType.Offensive, PossessionTeamAdv.EQ])
                .Add(this[list.PeriodId, possessionTeam, PossessionZoneType.Offensive, PossessionTeamAdv.PP])
                .Add(this[list.PeriodId, possessionTeam, PossessionZoneType.Offensive, PossessionTeamAdv.SH]);

            // Neutral Zone
            this[list.PeriodId, possessionTeam, PossessionZoneType.Neutral, PossessionTeamAdv.EQ] = list[Zone.Neutral, TeamAdvantage.EQ].ToGI();
            // Neutral is looked up directly, because it needs no team perspective.
            this[list.PeriodId, possessionTeam, PossessionZoneType.Neutral, PossessionTeamAdv.PP] = list[Zone.Neutral, TeamAdvantage.PP].ToGI();
            this[list.PeriodId, possessionTeam, PossessionZoneType.Neutral, PossessionTeamAdv.SH] = list[Zone.Neutral, TeamAdvantage.SH].ToGI();
            this[list.PeriodId, possessionTeam, PossessionZoneType.Neutral, PossessionTeamAdv.Total]
                .Add(this[list.PeriodId, possessionTeam, PossessionZoneType.Neutral, PossessionTeamAdv.EQ])
                .Add(this[list.PeriodId, possessionTeam, PossessionZoneType.Neutral, PossessionTeamAdv.PP])
                .Add(this[list.PeriodId, possessionTeam, PossessionZoneType.Neutral, PossessionTeamAdv.SH]);

            // Defensive Zone
            this[list.PeriodId, possessionTeam, PossessionZoneType.Defensive, PossessionTeamAdv.EQ] = list[dz, TeamAdvantage.EQ].ToGI();
            // Advantage PP in the defensive zone, taken from the list under this team's defensive
            // Zone key.
            this[list.PeriodId, possessionTeam, PossessionZoneType.Defensive, PossessionTeamAdv.PP] = list[dz, TeamAdvantage.PP].ToGI();
            this[list.PeriodId, possessionTeam, PossessionZoneType.Defensive, PossessionTeamAdv.SH] = list[dz, TeamAdvantage.SH].ToGI();
            this[list.PeriodId, possessionTeam, PossessionZoneType.Defensive, PossessionTeamAdv.Total]
                .Add(this[list.PeriodId, possessionTeam, PossessionZoneType.Defensive, PossessionTeamAdv.EQ])
                .Add(this[list.PeriodId, possessionTeam, PossessionZoneType.Defensive, PossessionTeamAdv.PP])
                .Add(this[list.PeriodId, possessionTeam, PossessionZoneType.Defensive, PossessionTeamAdv.SH]);

            // Data for the zone Advantage total
            this[list.PeriodId, possessionTeam, PossessionZoneType.Total, PossessionTeamAdv.EQ]
               .Add(this[list.PeriodId, possessionTeam, PossessionZoneType.Offensive, PossessionTeamAdv.EQ])
               .Add(this[list.PeriodId, possessionTeam, PossessionZoneType.Neutral, PossessionTeamAdv.EQ])
               .Add(this[list.PeriodId, possessionTeam, PossessionZoneType.Defensive, PossessionTeamAdv.EQ]);
            // Add returns the instance it changed, so this assignment stores back the same cell
            // that was read.
            this[list.PeriodId, possessionTeam, PossessionZoneType.Total, PossessionTeamAdv.PP] =
              this[list.PeriodId, possessionTeam, PossessionZoneType.Total, PossessionTeamAdv.PP]
               .Add(this[list.PeriodId, possessionTeam, PossessionZoneType.Offensive, PossessionTeamAdv.PP])
               .Add(this[list.PeriodId, possessionTeam, PossessionZoneType.Neutral, PossessionTeamAdv.PP])
               .Add(this[list.PeriodId, possessionTeam, PossessionZoneType.Defensive, PossessionTeamAdv.PP]);
            this[list.PeriodId, possessionTeam, PossessionZoneType.Total, PossessionTeamAdv.SH] =
              this[list.PeriodId, possessionTeam, PossessionZoneType.Total, PossessionTeamAdv.SH]
               .Add(this[list.PeriodId, possessionTeam, PossessionZoneType.Offensive, PossessionTeamAdv.SH])
               .Add(this[list.PeriodId, possessionTeam, PossessionZoneType.Neutral, PossessionTeamAdv.SH])
               .Add(this[list.PeriodId, possessionTeam, PossessionZoneType.Defensive, PossessionTeamAdv.SH]);
            // Summing the three zone Totals makes this cell equal the sum of all nine
            // zone/advantage cells for this team and period.
            this[list.PeriodId, possessionTeam, PossessionZoneType.Total, PossessionTeamAdv.Total] =
              this[list.PeriodId, possessionTeam, PossessionZoneType.Total, PossessionTeamAdv.Total]
               .Add(this[list.PeriodId, possessionTeam, PossessionZoneType.Offensive, PossessionTeamAdv.Total])
               .Add(this[list.PeriodId, possessionTeam, PossessionZoneType.Neutral, PossessionTeamAdv.Total])
               .Add(this[list.PeriodId, possessionTeam, PossessionZoneType.Defensive, PossessionTeamAdv.Total]);


            // Data for the PossessionTeam Total on the OffensiveZone, NeutralZone, DefensiveZone.
            this[list.PeriodId, PossessionTeam.Total, PossessionZoneType.Offensive, PossessionTeamAdv.Total]
                .Add(this[list.PeriodId, possessionTeam, PossessionZoneType.Offensive, PossessionTeamAdv.Total]);
            // For PossessionTeam.Total, only the advantage-Total cells are filled. Its EQ, PP and
            // SH cells are never added to and read as empty GainingInfo objects.
            this[list.PeriodId, PossessionTeam.Total, PossessionZoneType.Neutral, PossessionTeamAdv.Total]
                .Add(this[list.PeriodId, possessionTeam, PossessionZoneType.Neutral, PossessionTeamAdv.Total]);
            this[list.PeriodId, PossessionTeam.Total, PossessionZoneType.Defensive, PossessionTeamAdv.Total]
                .Add(this[list.PeriodId, possessionTeam, PossessionZoneType.Defensive, PossessionTeamAdv.Total]);
            this[list.PeriodId, PossessionTeam.Total, PossessionZoneType.Total, PossessionTeamAdv.Total]
                .Add(this[list.PeriodId, possessionTeam, PossessionZoneType.Total, PossessionTeamAdv.Total]);


            // Totals for the complete Gaining.
            this[0, possessionTeam, PossessionZoneType.Offensive, PossessionTeamAdv.EQ]
                .Add(this[list.PeriodId, possessionTeam, PossessionZoneType.Offensive, PossessionTeamAdv.EQ]);
            // Slot 0 is only ever added to, never assigned, so after all periods have run it holds
            // the game totals for each cell.
            this[0, possessionTeam, PossessionZoneType.Offensive, PossessionTeamAdv.PP]
                .Add(this[list.PeriodId, possessionTeam, PossessionZoneType.Offensive, PossessionTeamAdv.PP]);
            this[0, possessionTeam, PossessionZoneType.Offensive, PossessionTeamAdv.SH]
                .Add(this[list.PeriodId, possessionTeam, PossessionZoneType.Offensive, PossessionTeamAdv.SH]);
            this[0, possessionTeam, PossessionZoneType.Offensive, PossessionTeamAdv.Total]
                .Add(this[list.PeriodId, possessionTeam, PossessionZoneType.Offensive, PossessionTeamAdv.Total]);

            this[0, possessionTeam, PossessionZoneType.Neutral, PossessionTeamAdv.EQ]
                .Add(this[list.PeriodId, possessionTeam, PossessionZoneType.Neutral, PossessionTeamAdv.EQ]);
            this[0, possessionTeam, PossessionZoneType.Neutral, PossessionTeamAdv.PP]
                .Add(this[list.PeriodId, possessionTeam, PossessionZoneType.Neutral, PossessionTeamAdv.PP]);
            this[0, possessionTeam, PossessionZoneType.Neutral, PossessionTeamAdv.SH]
                .Add(this[list.PeriodId, possessionTeam, PossessionZoneType.Neutral, PossessionTeamAdv.SH]);
            // The game total for the neutral zone across all advantages, summed over periods.
            this[0, possessionTeam, PossessionZoneType.Neutral, PossessionTeamAdv.Total]
                .Add(this[list.PeriodId, possessionTeam, PossessionZoneType.Neutral, PossessionTeamAdv.Total]);

            this[0, possessionTeam, PossessionZoneType.Defensive, PossessionTeamAdv.EQ]
                .Add(this[list.PeriodId, possessionTeam, PossessionZoneType.Defensive, PossessionTeamAdv.EQ]);
            this[0, possessionTeam, PossessionZoneType.Defensive, PossessionTeamAdv.PP]
                .Add(this[list.PeriodId, possessionTeam, PossessionZoneType.Defensive, PossessionTeamAdv.PP]);
            this[0, possessionTeam, PossessionZoneType.Defensive, PossessionTeamAdv.SH]
                .Add(this[list.PeriodId, possessionTeam, PossessionZoneType.Defensive, PossessionTeamAdv.SH]);
            this[0, possessionTeam, PossessionZoneType.Defensive, PossessionTeamAdv.Total]
               .Add(this[list.PeriodId, possessionTeam, PossessionZoneType.Defensive, PossessionTeamAdv.Total]);

            // Totals over all zones per advantage, summed over periods.
            this[0, possessionTeam, PossessionZoneType.Total, PossessionTeamAdv.EQ]
              .Add(this[list.PeriodId, possessionTeam, PossessionZoneType.Total, PossessionTeamAdv.EQ]);
            this[0, possessionTeam, PossessionZoneType.Total, PossessionTeamAdv.PP]
                .Add(this[list.PeriodId, possessionTeam, PossessionZoneType.Total, PossessionTeamAdv.PP]);
            this[0, possessionTeam, PossessionZoneType.Total, PossessionTeamAdv.SH]
                .Add(this[list.PeriodId, possessionTeam, PossessionZoneType.Total, PossessionTeamAdv.SH]);
            this[0, possessionTeam, PossessionZoneType.Total, PossessionTeamAdv.Total]
                .Add(this[list.PeriodId, possessionTeam, PossessionZoneType.Total, PossessionTeamAdv.Total]);
            // Whole-game team-Total cells receive both teams' contributions across every period.
            this[0, PossessionTeam.Total, PossessionZoneType.Offensive, PossessionTeamAdv.Total]
                 .Add(this[list.PeriodId, possessionTeam, PossessionZoneType.Offensive, PossessionTeamAdv.Total]);
            this[0, PossessionTeam.Total, PossessionZoneType.Neutral, PossessionTeamAdv.Total]
                .Add(this[list.PeriodId, possessionTeam, PossessionZoneType.Neutral, PossessionTeamAdv.Total]);
            this[0, PossessionTeam.Total, PossessionZoneType.Defensive, PossessionTeamAdv.Total]
                .Add(this[list.PeriodId, possessionTeam, PossessionZoneType.Defensive, PossessionTeamAdv.Total]);
            this[0, PossessionTeam.Total, PossessionZoneType.Total, PossessionTeamAdv.Total]
                .Add(this[list.PeriodId, possessionTeam, PossessionZoneType.Total, PossessionTeamAdv.Total]);

        }
    }
    /// <summary>
    /// A cell of gain counts. GEPercentage is always recomputed from Gains and Attempts by ToGI and
    /// Add, never set independently.
    /// </summary>
    public class GainingInfo
    {
        public Int32 Gains { get; internal set; }
        public Int32 Attempts { get; internal set; }
        public Double GEPercentage { get; internal set; }
        /// <summary>
        /// The percentage is formatted with two decimals.
        /// </summary>
        public String GEPercentageDisplay
        {
            get
            {
                return this.GEPercentage.ToDecimalDisplayPoint(2);
            }
        }
        /// <summary>
        /// GoalsFor is summed alongside gains, but it plays no part in the percentage.
        /// </summary>
        public Int32 GoalsFor { get; internal set; }
    }
    static class GainingInfoExtensions
    {
        /// <summary>
        /// Copies the counts into a new instance and derives the percentage from Attempts and
        /// Gains.
        /// </summary>
        public static GainingInfo ToGI(this PossessionStatistics stats)
        {
            return new GainingInfo() { Gains = stats.Gains, Attempts = stats.Attempts, GoalsFor = stats.GoalsFor, GEPercentage = stats.Attempts.ToPercent(stats.Gains) };
        }
        /// <summary>
        /// Changes gi and returns it so calls can be chained; toadd is only read.
        /// </summary>
        public static GainingInfo Add(this GainingInfo gi, GainingInfo toadd)
        {
            gi.Gains += toadd.Gains;
            gi.Attempts += toadd.Attempts;
            gi.GoalsFor += toadd.GoalsFor;
            gi.GEPercentage = gi.Attempts.ToPercent(gi.Gains);
            return gi;
        }


    }
    /// <summary>
    /// Possession count and time, with formatted views built from the game-time format.
    /// </summary>
    public class TimeInfo
    {
        public Int32 Count { get; internal set; }
        public Int32 Time { get; internal set; }
        public String TimeDisplay { get { return this.Time.ToRENTELIOGameTimeFormat(true); } }
        public Double Percentage { get; internal set; }
        public String PercentageDisplay { get { return this.Percentage.ToDecimalDisplayPoint(2); } }
        public Int32 Average { get; internal set; }
        public String AverageDisplay { get { return this.Average.ToRENTELIOGameTimeFormat(true); } }
    }
    static class TimeInfoExtensions
    {
        /// <summary>
        /// Average is Time divided by PossessionCount, rounded with Math.Round's default midpoint
        /// rule. For example, 125 over 2 is 62.5, which rounds to 62. A count of 0 gives 0 instead
        /// of dividing by zero.
        /// </summary>
        public static TimeInfo ToPTI(this PossessionStatistics stats)
        {
            return new TimeInfo() { Time = stats.Time, Count = stats.PossessionCount, Average = stats.PossessionCount != 0 ? (Int32)Math.Round((Double)stats.Time / stats.PossessionCount, 0) : 0 };
        }
        /// <summary>
        /// The average is recomputed from the summed totals. For example, 60 over 2 (average 30)
        /// plus 30 over 3 (average 10) gives 90 over 5 = 18, not the mean of the two averages,
        /// which would be 20.
        /// </summary>
        public static TimeInfo Add(this TimeInfo ti, TimeInfo toadd)
        {
            ti.Count += toadd.Count;
            ti.Time += toadd.Time;
            ti.Average = ti.Count != 0 ? (Int32)Math.Round((Double)ti.Time / ti.Count, 0) : 0;
            return ti;
        }



    }
}
