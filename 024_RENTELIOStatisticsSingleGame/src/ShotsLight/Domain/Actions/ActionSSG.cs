using System;
using System.Linq;
using RENTELIO.Base.Enums;
using RENTELIO.Statistics.SingleGame.ShotsLight.Statistics;

namespace RENTELIO.Statistics.SingleGame.ShotsLight.Domain.Actions
{
    /// <summary>
    /// GameElement Gametype 2
    /// Team Shot on Goal
    /// </summary>
    public class ActionSSGFor : ActionBase
    {
        /// <summary>
        /// Stands for a saved shot on goal by this team; a goal is recorded by ActionGoalFor
        /// instead.
        /// </summary>
        public ActionSSGFor(Team team, int evid, int period) : base(GameEnums.ActionType.SSG, team, evid, period) { }
       /// <summary>
       /// Jerseynumber of Shooter
       /// </summary>
        public int ShooterJersey { get; internal set; }

        /// <summary>
        /// Player matching ShooterJersey
        /// </summary>
        public Player ShooterOrNull
        {
            get
            {
                return Team.Players.SingleOrDefault(x => x.Jerseynumber == ShooterJersey);
            }
        }

        /// <summary>
        /// Opposite action [gamelevel]
        /// </summary>
        public ActionSSGAgainst Opposite { get; internal set; }

        /// <summary>
        /// implements ActionBase.ApplyTeamStat
        /// </summary>
        /// <param name="stat"></param>
        protected override void ApplyTeamStat(TeamBase stat)
        {
            // Shoot-out shots go only into the shoot-out shots on goal counter, so the regular
            // totals stay clean.
            if (Period.Type == GameEnums.PeriodType.GWS)
            {
                stat.IncGWSSOG();
                return;
            }

            // Goals raise this counter too, so team shots on goal add up both saved shots and
            // goals.
            stat.IncShotsOnGoal();

            // Both PP1 and PP2 count as power play for shots on goal.
            if (GameSituation == GameEnums.GameSituation.PP1 || GameSituation == GameEnums.GameSituation.PP2)
            {
                stat.IncPPSOG();
            }
        }

        /// <summary>
        /// implements ActionBase.ApplyPlayerStatistics
        /// </summary>
        /// <param name="stat"></param>
        protected override void ApplyPlayerStatistics(PlayerBase playerstat)
        {
            // Only the shooter's statistics are updated.
            if (playerstat.Player.Jerseynumber != ShooterJersey) return;

            if (Period.Type == GameEnums.PeriodType.GWS)
                return;

            // The shooter gets both the SSG counter and shots on goal; ActionGoalFor raises only
            // shots on goal and goals.
            playerstat.IncSSG();
            playerstat.IncShotsOnGoal();

        }

        internal override bool PlayerHasEvent(int playerjersey)
        {
            return ShooterJersey == playerjersey;
        }
    }

    /// <summary>
    /// GameElement Gametype 4
    /// Shot by Opponent
    /// </summary>
    public class ActionSSGAgainst : ActionBase
    {
        /// <summary>
        /// The Against side of a shot on goal, where this team's goalkeeper made a save.
        /// </summary>
        public ActionSSGAgainst(Team team, int evid, int period) : base(GameEnums.ActionType.SSG, team, evid, period) { }

        /// <summary>
        /// Opponents goal in game 
        /// </summary>
        public int? GoalsFor { get; internal set; }

        /// <summary>
        /// Jerseynumbers of GoalKeeper
        /// </summary>
        public int GoalKeeperJersey { get; internal set; }

        /// <summary>
        /// Player matching GoalKeeperJersey
        /// </summary>
        public Player GoalKeeperOrNull
        {
            get
            {
                // A GoalKeeperJersey that matches no player gives null; a jersey shared by two
                // players makes SingleOrDefault throw.
                return Team.Players.SingleOrDefault(x => x.Jerseynumber == GoalKeeperJersey);
            }
        }

        /// <summary>
        /// Opposite action [gamelevel]
        /// </summary>
        public ActionSSGFor Opposite { get; internal set; }

        /// <summary>
        /// implements ActionBase.ApplyTeamStat
        /// </summary>
        /// <param name="stat"></param>
        protected override void ApplyTeamStat(TeamBase stat)
        {
            // Shoot-out saves are not counted as shots against the team.
            if (Period.Type != GameEnums.PeriodType.GWS)
            {
                stat.IncShotsOnGoalAgainst();
            }
        }

        /// <summary>
        /// implements ActionBase.ApplyPlayerStatistics
        /// </summary>
        /// <param name="stat"></param>
        protected override void ApplyPlayerStatistics(PlayerBase playerstat)
        {
            // Only statistics that carry goalkeeper data are updated.
            if (!playerstat.HasGKStat) return;
            if (playerstat.Player.Jerseynumber != GoalKeeperJersey) return; 

            // Shots against are counted for every game situation; saves are split by situation
            // below.
            playerstat.GKStat.IncShotsOnGoalAgainst();


            // EQ and PP1/PP2 saves are kept apart, and any other situation adds to the total only.
            if (GameSituation == GameEnums.GameSituation.EQ)
            {
                playerstat.GKStat.IncEQSaves();
                return;
            }

            if (GameSituation == GameEnums.GameSituation.PP1 || GameSituation == GameEnums.GameSituation.PP2)
            {
                playerstat.GKStat.IncPPSaves();
                return;
            }
        }

        internal override bool PlayerHasEvent(int playerjersey)
        {
            // Unlike ActionGoalAgainst, this lists the event under the goalkeeper.
            return GoalKeeperJersey == playerjersey;
        }
    }

  
}
