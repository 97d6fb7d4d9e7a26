/*
 * Builds face-off statistics for one team: one TeamPeriod per game period, in period-number order,
 * holding won and lost counts per zone, plus one Player entry per roster player. Team totals are
 * not stored; they are summed over the periods on each read, and the percentage is derived from
 * the total.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RENTELIO.Base.Extensions;

namespace RENTELIO.Statistics.SingleGame.FOLight.Statistics
{
    public class Team : TeamBase
    {
        private const string NAString = "N/A";

        public List<TeamPeriod> PeriodStat { get; private set; }
        public List<Player> PlayerStat { get; private set; }

        /// <summary>
        /// Periods are taken in ascending number, so PeriodStat follows game order whatever order
        /// the set holds them in.
        /// </summary>
        public Team(Domain.Team team) : base(team)
        {
            PeriodStat = new List<TeamPeriod>();
            PlayerStat = new List<Player>();

            PeriodStat = new List<TeamPeriod>();
            foreach (var period in team.Game.Periods.OrderBy(x => x.Number))
            {
                PeriodStat.Add(new TeamPeriod(period, Team));
            }

            PlayerStat = new List<Player>();
            foreach (var player in team.Players)
            {
                PlayerStat.Add(new Player(player));
            }
        }

        /// <summary>
        /// Sums Won and Lost separately over all periods for the zone the selector picks; with no
        /// periods both sums are zero.
        /// </summary>
        private FOStat getFOStatSum(Func<TeamPeriod, FOStat> selector)
        {
            var list = PeriodStat.Select(selector);
	        return new FOStat {
		        Won = list.Sum(x=>x.Won),
		        Lost = list.Sum(x=>x.Lost)
	        };
        }

        public FOStat DefensiveZone
        {
            get { return getFOStatSum(x => x.DefensiveZone); }
        }

        public FOStat NeutralFO
        {
            get { return getFOStatSum(x => x.NeutralZone); }
        }

        public FOStat OffensiveFO
        {
            get { return getFOStatSum(x => x.OffensiveZone); }
        }
        public FOStat TotalFO
        {
            get { return getFOStatSum(x => x.TotalFO); }
        }

        /// <summary>
        /// Zero when there are no wins, otherwise Won divided by TotalFO.Total times 100; for
        /// example, 6 won with a Total of 8 gives 75.
        /// </summary>
        public double FOPercent
        {
            get { return TotalFO.Won==0 ? 0 : (double) TotalFO.Won/(double) TotalFO.Total*100; }
        }

        /// <summary>
        /// Shows N/A instead of a percentage when the team has won no face-offs.
        /// </summary>
        public string FOPercentDisplay
        {
            get { return TotalFO.Won == 0 ? NAString : FOPercent.ToPercentDisplay(true); }
        }
    }

    /// <summary>
    /// Per-period face-off counters for one team, split into defensive, neutral and offensive
    /// zones.
    /// </summary>
    public class TeamPeriod : TeamBase
    {
        public Domain.Period Period { get; private set; }

        public TeamPeriod(Domain.Period period, Domain.Team team) : base(team)
        {
            Period = period;
            DefensiveZone = new FOStat();
            NeutralZone = new FOStat();
            OffensiveZone = new FOStat();
        }

        public FOStat DefensiveZone { get; private set; }
        public FOStat NeutralZone { get; private set; }
        public FOStat OffensiveZone { get; private set; }

        /// <summary>
        /// The Left counters update DefensiveZone, and the Right counters update OffensiveZone.
        /// </summary>
        internal void IncLeftFOWon()
        {
            DefensiveZone.Won++;
        }
        internal void IncLeftFOLost()
        {
            DefensiveZone.Lost++;
        }
        internal void IncNeutralFOWon()
        {
            NeutralZone.Won++;
        }

        internal void IncNeutralFOLost()
        {
            NeutralZone.Lost++;
        }
        internal void IncRightFOWon()
        {
            OffensiveZone.Won++;
        }

        internal void IncRightFOLost()
        {
            OffensiveZone.Lost++;
        }
        /// <summary>
        /// Computed fresh on each read from the three zone counters, so changing the returned
        /// object does not change them.
        /// </summary>
        public FOStat TotalFO
        {
            get { return new FOStat {Won = DefensiveZone.Won + NeutralZone.Won + OffensiveZone.Won, Lost = DefensiveZone.Lost + NeutralZone.Lost + OffensiveZone.Lost}; }
        }

    }
}
