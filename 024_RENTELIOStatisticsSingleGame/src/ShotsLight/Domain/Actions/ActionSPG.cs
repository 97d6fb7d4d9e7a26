/*
 * Counts shots for both sides of a game. A shot by the team is credited to the team and to the
 * shooter's player stats, while a shot by the opponent is counted only as a team shot against.
 * Game-winning shootout periods are kept apart: the team's shots go to a separate counter, and
 * opponent shots and player credit are skipped. Opposite links each shot to its matching action on
 * the other team.
 */
using System;
using System.Linq;
using RENTELIO.Base.Enums;
using RENTELIO.Statistics.SingleGame.ShotsLight.Statistics;

namespace RENTELIO.Statistics.SingleGame.ShotsLight.Domain.Actions
{
    /// <summary>
    /// GameElement Gametype 3
    /// Team Shot
    /// </summary>
    public class ActionSPGFor : ActionBase
    {
        public ActionSPGFor(Team team, int evid, int period) : base(GameEnums.ActionType.SPG, team, evid, period) { }

        /// <summary>
        /// Jerseynumber of Shooter
        /// </summary>
        public int ShooterJersey { get; internal set; }

        /// <summary>
        /// Player matching ShooterJersey [teamlevel]
        /// </summary>
        public Player ShooterOrNull
        {
            get
            {
                // Gives null when no player wears this jersey. SingleOrDefault throws if two
                // players share it.
                return Team.Players.SingleOrDefault(x => x.Jerseynumber == ShooterJersey);
            }
        }

        /// <summary>
        /// Opposite action[gamelevel] 
        /// </summary>
        public ActionSPGAgainst Opposite { get; internal set; }

        /// <summary>
        /// implements ActionBase.ApplyTeamStat
        /// </summary>
        /// <param name="stat"></param>
        protected override void ApplyTeamStat(TeamBase stat)
        {
            // A shootout shot goes only to the shootout counter, never to the regular SPG total.
            if (Period.Type == GameEnums.PeriodType.GWS)
            {
                stat.IncGWSSPG();
                return;
            }

            stat.IncSPG();
        }

        /// <summary>
        /// implements ActionBase.ApplyPlayerStatistics
        /// </summary>
        /// <param name="stat"></param>
        protected override void ApplyPlayerStatistics(PlayerBase playerstat)
        {
            // Called for every player's stats, so this filter credits only the shooter.
            if (playerstat.Player.Jerseynumber != ShooterJersey) return;

            // The shooter gets no personal credit for shootout shots.
            if (Period.Type == GameEnums.PeriodType.GWS)
                return;

            playerstat.IncSPG();
        }

        /// <summary>
        /// Matches by jersey number.
        /// </summary>
        internal override bool PlayerHasEvent(int playerjersey)
        {
            return ShooterJersey == playerjersey;
        }
    }

    /// <summary>
    /// GameElement Gametype 5
    /// Opponent Shot
    /// </summary>
    public class ActionSPGAgainst : ActionBase
    {
        public ActionSPGAgainst(Team team, int evid, int period) : base(GameEnums.ActionType.SPG, team, evid, period) { }

        /// <summary>
        /// Opposite action
        /// </summary>
        public ActionSPGFor Opposite { get; internal set; }

        /// <summary>
        /// implements ActionBase.ApplyTeamStat
        /// </summary>
        /// <param name="stat"></param>
        protected override void ApplyTeamStat(TeamBase stat)
        {
            // Opponent shots in a game-winning shootout are not counted at all.
            if (Period.Type != GameEnums.PeriodType.GWS)
            {
                stat.IncSPGA();
            }
        }

        /// <summary>
        /// implements ActionBase.ApplyPlayerStatistics
        /// </summary>
        /// <param name="stat"></param>
        protected override void ApplyPlayerStatistics(PlayerBase playerstat)
        {
        }

        internal override bool PlayerHasEvent(int playerjersey)
        {
            // An opponent shot names no player of this team.
            return false;
        }
    }

}
