/*
 * Builds a team's face-off and icing statistics for one game. The Team constructor creates one
 * TeamPeriod per game period in period-number order, one Player entry per domain player, and an
 * EfficiencySummary for the team type. TeamPeriod holds per-zone counters that callers raise
 * through its internal Inc methods. Team stores no totals of its own; every property re-sums the
 * period list on each read, so its figures include increments made after construction.
 */
using System.Collections.Generic;
using System.Linq;
using RENTELIO.Base.Extensions;
using RENTELIO.Statistics.SingleGame.FaceOff.Domain;

namespace RENTELIO.Statistics.SingleGame.FaceOff.Statistics
{
    public class Team : TeamBase
    {
        #region Constant Fields

        private const string NAString = "N/A";

        #endregion Constant Fields

        #region Properties

        public List<TeamPeriod> PeriodStat { get; private set; }

        public List<Player> PlayerStat { get; private set; }

        #endregion Properties

        #region Private Methods

        /// <summary>
        /// Applies the selector to every period and adds up Won and Lost into a fresh FOStat, so
        /// changing the result never touches a period's counters; with no periods both sums are 0.
        /// </summary>
        private FOStat getFOStatSum(System.Func<TeamPeriod, FOStat> selector)
        {
            var query = PeriodStat.Select(selector);

            return new FOStat
            {
                Won = query.Sum(x => x.Won),
                Lost = query.Sum(x => x.Lost)
            };
        }

        #endregion Private Methods

        #region Propertues

        public FOStat LeftZoneFO { get { return getFOStatSum(x => x.LeftZoneFO); } }

        public FOStat RightZoneFO { get { return getFOStatSum(x => x.RightZoneFO); } }

        public FOStat NeutralFO { get { return getFOStatSum(x => x.NeutralFO); } }

        /// <summary>
        /// Sums each period's OffensiveFO. TeamPeriod resolves that per period to the left or right
        /// zone, so the zone used can differ from period to period.
        /// </summary>
        public FOStat OffensiveFO { get { return getFOStatSum(x => x.OffensiveFO); } }

        public FOStat DefensiveFO { get { return getFOStatSum(x => x.DefensiveFO); } }

        public FOStat TotalFO { get { return getFOStatSum(x => x.TotalFO); } }

        public double FOPercent
        {
            get
            {
                // Returns 0 when no face-off was won, which also keeps the division off a zero
                // Total. Otherwise it computes Won over Total times 100, e.g. 12 won with a Total
                // of 20 gives 60. Each read of TotalFO re-sums all periods.
                if (TotalFO.Won == 0)
                    return 0;
                else
                    return ((double)TotalFO.Won / (double)TotalFO.Total) * 100;
            }
        }

        public string FOPercentDisplay
        {
            get
            {
                // Shows N/A whenever no face-off was won, even if some were lost; otherwise it
                // formats FOPercent.
                if (TotalFO.Won == 0)
                    return NAString;
                else
                    return FOPercent.ToPercentDisplay(true);
            }
        }

        public int IcingsFor { get { return PeriodStat.Sum(x => x.IcingsFor); } }

        public int IcingsAgainst { get { return PeriodStat.Sum(x => x.IcingsAgainst); } }

        #endregion Propertues

        public EfficiencySummary EfficiencySummary { get; private set; }

        public Team(Domain.Team domainteam)
            : base(domainteam)
        {
            EfficiencySummary = new EfficiencySummary(domainteam.TeamType);

            PeriodStat = new List<TeamPeriod>();
            // Sorting by Number puts PeriodStat in game order, whatever order the game stores its
            // periods in.
            foreach (var p in domainteam.Game.Periods.OrderBy(x => x.Number))
            {
                // Each period gets the Team member held by TeamBase, whose TeamType later picks
                // that period's offensive and defensive zones.
                PeriodStat.Add(new TeamPeriod(p, Team));
            }

            PlayerStat = new List<Player>();
            foreach (var p in domainteam.Players)
            {
                PlayerStat.Add(new Player(p));
            }
        }
    }

    /// <summary>
    /// Face-off and icing counters for one team in one period. FOStat has to be a reference type,
    /// because the Inc methods raise Won and Lost through the property getter. Each zone counter
    /// starts as a new FOStat in the constructor.
    /// </summary>
    public class TeamPeriod : TeamBase
    {
        #region Properties

        public Period Period { get; private set; }

        public FOStat LeftZoneFO { get; private set; }

        internal void IncLeftFOWon()
        {
            LeftZoneFO.Won++;
        }

        internal void IncLeftFOLost()
        {
            LeftZoneFO.Lost++;
        }

        public FOStat NeutralFO { get; private set; }

        internal void IncNeutralFOWon()
        {
            NeutralFO.Won++;
        }

        internal void IncNeutralFOLost()
        {
            NeutralFO.Lost++;
        }

        public FOStat RightZoneFO { get; private set; }

        internal void IncRightFOWon()
        {
            RightZoneFO.Won++;
        }

        internal void IncRightFOLost()
        {
            RightZoneFO.Lost++;
        }

        /// <summary>
        /// Returns the same FOStat instance as LeftZoneFO or RightZoneFO, not a copy, chosen by
        /// this period's offensive zone for the team type. Any zone other than Left maps to the
        /// right-zone counters, and neutral-zone face-offs never count here.
        /// </summary>
        public FOStat OffensiveFO
        {
            get
            {
                var oz = Period.GetOffensiveZone(Team.TeamType);
                if (oz == Base.Enums.GameEnums.Zone.Left)
                {
                    return LeftZoneFO;
                }
                else
                {
                    return RightZoneFO;
                }
            }
        }

        /// <summary>
        /// Mirrors OffensiveFO using the defensive zone, so within one period the two properties
        /// return opposite zone counters whenever the zones differ.
        /// </summary>
        public FOStat DefensiveFO
        {
            get
            {
                var dz = Period.GetDefensiveZone(Team.TeamType);
                if (dz == Base.Enums.GameEnums.Zone.Left)
                {
                    return LeftZoneFO;
                }
                else
                {
                    return RightZoneFO;
                }
            }
        }

        /// <summary>
        /// Builds a new FOStat on each call, e.g. left 3-1, neutral 2-2 and right 1-4 give 6 won
        /// and 7 lost.
        /// </summary>
        public FOStat TotalFO
        {
            get
            {
                var ret = new FOStat();
                ret.Won = LeftZoneFO.Won + NeutralFO.Won + RightZoneFO.Won;
                ret.Lost = LeftZoneFO.Lost + NeutralFO.Lost + RightZoneFO.Lost;
                return ret;
            }
        }

        /// <summary>
        /// Counters raised one at a time by IncIcingsFor and IncIcingsAgainst; Team sums them
        /// across all periods.
        /// </summary>
        public int IcingsFor { get; private set; }

        internal void IncIcingsFor()
        {
            IcingsFor++;
        }

        public int IcingsAgainst { get; private set; }

        internal void IncIcingsAgainst()
        {
            IcingsAgainst++;
        }

        #endregion Properties

        public TeamPeriod(Period period, Domain.Team domainteam)
            : base(domainteam)
        {
            this.Period = period;
            this.LeftZoneFO = new FOStat();
            this.NeutralFO = new FOStat();
            this.RightZoneFO = new FOStat();
        }
    }
}
