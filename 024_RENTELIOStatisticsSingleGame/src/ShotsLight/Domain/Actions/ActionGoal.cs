using System;
using System.Linq;
using RENTELIO.Base.Enums;
using RENTELIO.Statistics.SingleGame.Common.Domain.Setup;
using RENTELIO.Statistics.SingleGame.ShotsLight.Statistics;

namespace RENTELIO.Statistics.SingleGame.ShotsLight.Domain.Actions
{
    /// <summary>
    /// GameElement Gametype 1
    /// Goal scored
    /// </summary>
    public class ActionGoalFor : ActionBase
    {
        public ActionGoalFor(Team team, int evid, int period) : base(GameEnums.ActionType.G, team, evid, period) { }

        /// <summary>
        /// Cause of Goal
        /// </summary>
        public CausingSituation CausingSituation { get; internal set; }

        /// <summary>
        /// Type of CausingSituation
        /// </summary>
        public SituationType SituationType { get; internal set; }

        /// <summary>
        /// Type of Shot for goal
        /// </summary>
        public GoalShotType ShotType { get; internal set; }

        /// <summary>
        /// Jerseynumber of Goalscorer
        /// </summary>
        public int ScorerJersey { get; internal set; }

        /// <summary>
        /// Player matching ScorerJersey
        /// </summary>
        public Player ScorerOrNull
        {
            get
            {
                return Team.Players.SingleOrDefault(x => x.Jerseynumber == ScorerJersey);
            }
        }

        /// <summary>
        /// Opposite Action [Gamelevel]
        /// </summary>
        public ActionGoalAgainst Opposite { get; internal set; }

        /// <summary>
        /// implements ActionBase.ApplyTeamStat
        /// </summary>
        /// <param name="stat"></param>
        protected override void ApplyTeamStat(TeamBase stat)
        {
            // A shoot-out goal goes only into the shoot-out counters and returns early, so it
            // never adds to regular goals, shots on goal or power-play totals.
            if (Period.Type == GameEnums.PeriodType.GWS)
            {
                stat.IncGWSSOG();
                stat.IncGWSG();
                return;
            }

            // A regular goal also counts as a shot on goal, so shots on goal always include goals.
            stat.IncGoalFor();
            stat.IncShotsOnGoal();

            // Both PP1 and PP2 count as power play here, for the shot and for the goal.
            if (GameSituation == GameEnums.GameSituation.PP1 || GameSituation == GameEnums.GameSituation.PP2)
            {
                stat.IncPPSOG();
                stat.IncPPG();
            }
        }

        /// <summary>
        /// implements ActionBase.ApplyPlayerStatistics
        /// </summary>
        /// <param name="stat"></param>
        protected override void ApplyPlayerStatistics(PlayerBase playerstat)
        {
            // Only the scorer is credited; an assist is not recorded by this action.
            if (playerstat.Player.Jerseynumber != ScorerJersey) return;

            // Shoot-out goals add nothing to the scorer's own statistics.
            if (Period.Type == GameEnums.PeriodType.GWS)
                return;

            playerstat.IncShotsOnGoal();
            playerstat.IncGoals();
        }

        /// <summary>
        /// Lets the scorer's goal appear in a per-player event list.
        /// </summary>
        internal override bool PlayerHasEvent(int playerjersey)
        {
            return ScorerJersey == playerjersey;
        }
    }

    /// <summary>
    /// GameElement Gametype 2
    /// Oppoonent scored
    /// </summary>
    public class ActionGoalAgainst : ActionBase
    {
        public ActionGoalAgainst(Team team, int evid, int period) : base(GameEnums.ActionType.G, team, evid, period) { }
        
        /// <summary>
        /// Opponents Goals In Game
        /// </summary>
        public int GoalsFor { get; internal set; }

        /// <summary>
        /// Jerseynumber of GoalKeeper
        /// </summary>
        public int? GoalKeeperJersey { get; internal set; }

        /// <summary>
        /// Player matching GoalKeeperJersey
        /// </summary>
        public Player GoalKeeperOrNull
        {
            get
            {
                // With no goalkeeper jersey recorded there is no goalkeeper to find, and the
                // lookup is skipped.
                if (!GoalKeeperJersey.HasValue) return null;


                return Team.Players.SingleOrDefault(x => x.Jerseynumber == GoalKeeperJersey.Value);
            }
        }

        /// <summary>
        /// Opposite Event [Gamelevel]
        /// </summary>
        public ActionGoalFor Opposite { get; internal set; }

        /// <summary>
        /// implements ActionBase.ApplyTeamStat
        /// </summary>
        /// <param name="stat"></param>
        protected override void ApplyTeamStat(TeamBase stat)
        {
            // Shoot-out goals against are left out of goals against and shots against.
            if (Period.Type != GameEnums.PeriodType.GWS)
            {
                stat.IncGoalAgainst();
                stat.IncShotsOnGoalAgainst();
            }
        }

        /// <summary>
        /// implements ActionBase.ApplyPlayerStatistics
        /// </summary>
        /// <param name="stat"></param>
        protected override void ApplyPlayerStatistics(PlayerBase playerstat)
        {
            // Only player statistics that carry goalkeeper data are updated; skaters are skipped
            // here.
            if (!playerstat.HasGKStat) return;
            // Comparing an int with a null int? is false, so with no keeper jersey no statistic
            // matches.
            if (playerstat.Player.Jerseynumber != GoalKeeperJersey) return;


            // A goal against also counts as a shot against the goalkeeper, so saves can be worked
            // out from the two numbers.
            playerstat.GKStat.IncGoalAgainst();
            playerstat.GKStat.IncShotsOnGoalAgainst();

            // Situations other than EQ, PP1 and PP2 only add to the totals above.
            if (GameSituation == GameEnums.GameSituation.EQ)
            {
                playerstat.GKStat.IncEQGoalsAgainst();
                return;
            }

            if (GameSituation == GameEnums.GameSituation.PP1 || GameSituation == GameEnums.GameSituation.PP2)
            {
                playerstat.GKStat.IncPPGoalsAgainst();
                return;
            }

        }

        /// <summary>
        /// Never matches, even for the goalkeeper who let in the goal.
        /// </summary>
        internal override bool PlayerHasEvent(int playerjersey)
        {
            return false;
        }
    }

}
