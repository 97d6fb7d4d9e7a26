/*
 * Builds a team's box-score view for one game from the domain team: one statistics object per
 * period in period-number order, one per player, and a set of extended goal-type counters. After
 * construction, ApplyChancesStat copies scoring-chance counts from two precomputed Calculate
 * results into the team, period and player objects, matching periods by number. The first result
 * holds the team's own chances and the second the opponent's. The display properties combine a
 * total read from TeamBase with each period's value, again in period-number order.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Text;

using RENTELIO.Statistics.SingleGame.Shots.Domain;

namespace RENTELIO.Statistics.SingleGame.Shots.Statistics
{
    public class Team : TeamBase
    {
        /// <summary>
        /// One entry per game period, created in period-number order by the constructor.
        /// </summary>
        public List<TeamPeriod> PeriodStat { get; private set; }

        public List<Player> PlayerStat { get; private set; }

        public TeamExtended ExtendedStats { get; private set; }

        /// <summary>
        /// Period entries come from the game's periods, and player entries from the team's roster,
        /// so a player never on the roster gets no statistics here.
        /// </summary>
        public Team(Domain.Team domainteam) : base(domainteam)
        {
            PeriodStat = new List<TeamPeriod>();
            foreach (var c in domainteam.Game.Periods.OrderBy(x => x.Number))
                PeriodStat.Add(new TeamPeriod(c, this.Team));

            PlayerStat = new List<Player>();

            ExtendedStats = new TeamExtended(this.Team);
            foreach (var c in domainteam.Players)
                PlayerStat.Add(new Player(c));
        }

        internal void ApplyChancesStat(ScoringCance.Calculate calcFor, ScoringCance.Calculate calcAgainst)
        {
            // The "for" result must belong to this team (home or guest), otherwise its counts
            // would be booked to the wrong side.
            if (calcFor.Team != this.Team.TeamType)
                throw new Types.Infrastructure.Messages.MessageException("Invalid teamtype");

            foreach (var pstat in this.PeriodStat)
            {
                // SingleOrDefault throws if two results share a period number; a period without
                // any recorded chance keeps its existing data.
                var teamPeriod = calcFor.PeriodChances.SingleOrDefault(x => x.PeriodNo == pstat.Period.Number);
                if (teamPeriod != null)
                    pstat.ScoringChanceFor.SetData(teamPeriod.TeamChances);
            }

            // The team total is built from all period results, including periods not present in
            // PeriodStat.
            this.ScoringChanceFor.SetTeamTotal(calcFor.PeriodChances);

            if (this.PlayerStat == null)
                return;

            foreach (var player in this.PlayerStat)
            {
                // The player total is set from every period even if the player has no chance in
                // some of them.
                player.ScoringChance.SetPlayerTotal(calcFor.PeriodChances, player.Player.Id);
                foreach (var plrPeriod in player.PeriodStat)
                {
                    var teamPeriod = calcFor.PeriodChances.SingleOrDefault(x => x.PeriodNo == plrPeriod.Period);
                    if (teamPeriod != null)
                    {
                        // A player without a chance in this period is skipped, leaving that
                        // period's player data unchanged.
                        var plrScoring = teamPeriod.PlayerChances.SingleOrDefault(x => x.Player.Id == player.Player.Id);
                        if (plrScoring != null)
                            plrPeriod.ScoringChance.SetData(plrScoring);
                    }
                }
            }

            // The opponent's chances per period become this team's "against" figures, matched by
            // period number as above.
            foreach (var pstat in this.PeriodStat)
            {
                var teamPeriod = calcAgainst.PeriodChances.SingleOrDefault(x => x.PeriodNo == pstat.Period.Number);
                if (teamPeriod != null)
                    pstat.ScoringChanceAgainst.SetData(teamPeriod.TeamChances);
            }

            this.ScoringChanceAgainst.SetTeamTotal(calcAgainst.PeriodChances);
        }

        /// <summary>
        /// Formats "total (p1:p2:...)" with an optional percent suffix, e.g. total 30 with periods
        /// 10, 12 and 8 and percent "9.1" gives "30 (10:12:8) 9.1%"; an empty or null percent
        /// leaves "30 (10:12:8)".
        /// </summary>
        string getFullDisplay(int total, Func<TeamPeriod, int> getPeriodstatf, string percentdisplay = "")
        {
            StringBuilder strbld = new StringBuilder();
            bool first = true;
            foreach (var perioditem in PeriodStat.OrderBy(x => x.Period.Number))
            {
                if (first)
                    first = false;
                else
                    strbld.Append(":");

                strbld.Append(getPeriodstatf(perioditem));
            }

            // The total is passed in separately, so it is not recomputed from the period values
            // shown in brackets.
            var res = string.Format("{0} ({1})", total, strbld.ToString());
            if (!string.IsNullOrEmpty(percentdisplay))
                res = string.Format("{0} {1}%", res, percentdisplay);

            return res;
        }


        /// <summary>
        /// The only full display here that adds a percentage through getFullDisplay.
        /// </summary>
        public string SOGFullDisplay 
        {
            get 
            {
                return getFullDisplay(base.SOGDisplay, p => p.ShotsOnGoal, SOGPercentDisplay);
            }
        }

        public string SSGFullDisplay
        {
            get
            {
                return getFullDisplay(base.SSG, p => p.SSG);
            }
        }

        public string SPGFullDisplay
        {
            get
            {
                return getFullDisplay(base.SPG, p => p.SPG);
            }
        }

        public string SBLFullDisplay
        {
            get
            {
                return getFullDisplay(base.SBL, p => p.SBL);
            }
        }

        public string BDCKFullDisplay
        {
            get
            {
                return getFullDisplay(base.BDCK, p => p.BDCK);
            }
        }

        /// <summary>
        /// Shows the two power-play figures as "PPG/PPSOG", e.g. "2/11".
        /// </summary>
        public string PPShotsFullDisplay
        {
            get
            {
                return string.Format("{0}/{1}", PPG, PPSOG);
            }
        }

        /// <summary>
        /// Builds the same period-split format as getFullDisplay, but from the period saves display
        /// strings, and always appends the percent even if it is empty.
        /// </summary>
        public string SavesFullDisplay
        {
            get 
            {
                StringBuilder strbld = new StringBuilder();
                bool first = true;
                foreach (var perioditem in PeriodStat.OrderBy(x => x.Period.Number))
                {
                    if (first)
                        first = false;
                    else
                        strbld.Append(":");

                    strbld.Append(perioditem.SavesDisplay);
                }

                return string.Format("{0} ({1}) {2}%", SavesDisplay, strbld.ToString(), SavesPercentDisplay);
            }
        }
    }

    /// <summary>
    /// Holds the TeamBase figures for a single period of the team.
    /// </summary>
    public class TeamPeriod : TeamBase
    {
        public Domain.Period Period { get; private set; }

        public TeamPeriod(Domain.Period period, Domain.Team domainteam) : base(domainteam)
        {
            this.Period = period;
        }
    }

    #region extended stats

    /// <summary>
    /// Counts goals by how the attack developed; Total adds the counter-attack total to the
    /// forechecking and offensive-zone goals.
    /// </summary>
    public class TeamExtended : TeamBase
    {
        public TeamExtended(Domain.Team domainteam) : base(domainteam) 
        {
            GoalsByCounterAttack = new CounterAttack();
        }

        public int Total
        {
            get
            {
                return GoalsByCounterAttack.Total +
                    GoalsByForchecking +
                    GoalsByOffZonePlay;
            }
        }


        public CounterAttack GoalsByCounterAttack{get; private set;}

        public int GoalsByForchecking{get; private set;}
        public void IncGoalsByForchecking() { GoalsByForchecking++; }

        public int GoalsByOffZonePlay{get; private set;}
        public void IncGoalsByOffZonePlay() { GoalsByOffZonePlay++; }


        /// <summary>
        /// Maps each counter-attack situation to its counter; any other situation value falls
        /// through the switch and changes nothing.
        /// </summary>
        public void IncType(Base.Enums.GameEnums.SituationType sittype)
        {
            switch (sittype)
            {
                case Base.Enums.GameEnums.SituationType.OneOnOne:
                    GoalsByCounterAttack.Inc1on1();
                    break;
                case Base.Enums.GameEnums.SituationType.TwoOnOne:
                    GoalsByCounterAttack.Inc2on1();
                    break;
                case Base.Enums.GameEnums.SituationType.ThreeOnOne:
                    GoalsByCounterAttack.Inc3on1();
                    break;
                case Base.Enums.GameEnums.SituationType.TwoOnTwo:
                    GoalsByCounterAttack.Inc2on2();
                    break;
                case Base.Enums.GameEnums.SituationType.ThreeOnTwo:
                    GoalsByCounterAttack.Inc3on2();
                    break;
                case Base.Enums.GameEnums.SituationType.ThreeOnThree:
                    GoalsByCounterAttack.Inc3on3();
                    break;
                case Base.Enums.GameEnums.SituationType.BreakAway:
                    GoalsByCounterAttack.IncBreakAway();
                    break;
            }
        }
    }

    #endregion
}
