using System;
using System.Linq;
using RENTELIO.Base.Enums;
using RENTELIO.Statistics.SingleGame.ShotsLight.Statistics;

namespace RENTELIO.Statistics.SingleGame.ShotsLight.Domain.Actions
{
    /// <summary>
    /// GameElement Gametype 6
    /// Shot blocked by Team
    /// </summary>
    public class ActionSBLAFor : ActionBase
    {
        /// <summary>
        /// Stands for a blocked shot credited to this team's player.
        /// </summary>
        public ActionSBLAFor(Team team, int evid, int period) : base(GameEnums.ActionType.SBLA, team, evid, period) { }

        /// <summary>
        /// Jerseynumber of Player responsible for Blocked Shot
        /// </summary>
        public int PlayerJersey { get; internal set; }

        /// <summary>
        /// Player matching PlayerJersey.
        /// </summary>
        public Player PlayerOrNull
        {
            get
            {
                return Team.Players.SingleOrDefault(x => x.Jerseynumber == PlayerJersey);
            }
        }

        /// <summary>
        /// Opposite action [gamelevel]
        /// </summary>
        public ActionSBLAAgainst Opposite { get; internal set; }

        /// <summary>
        /// implements ActionBase.ApplyTeamStat
        /// </summary>
        /// <param name="stat"></param>
        protected override void ApplyTeamStat(TeamBase stat)
        {
            // Shoot-out blocks are not counted for the team.
            if (Period.Type != GameEnums.PeriodType.GWS)
            {
                stat.IncSBLA();
            }
        }

        /// <summary>
        /// implements ActionBase.ApplyPlayerStatistics
        /// </summary>
        /// <param name="stat"></param>
        protected override void ApplyPlayerStatistics(PlayerBase playerstat)
        {
            // Only the player who blocked the shot is credited.
            if (playerstat.Player.Jerseynumber != PlayerJersey) return;


            // The jersey is checked first and the period second; both only exit early, so the
            // order does not change the result.
            if (Period.Type == GameEnums.PeriodType.GWS)
                return;

            playerstat.IncSBLA();
        }

        internal override bool PlayerHasEvent(int playerjersey)
        {
            return PlayerJersey == playerjersey;
        }
    }

    /// <summary>
    /// GameElement Gametype 7
    /// Opponent is blocking the shot
    /// </summary>
    public class ActionSBLAAgainst : ActionBase
    {
        /// <summary>
        /// This side records nothing in the statistics; the blocker's team holds the count.
        /// </summary>
        public ActionSBLAAgainst(Team team, int evid, int period) : base(GameEnums.ActionType.SBLA, team, evid, period) { }

        /// <summary>
        /// Opposite action
        /// </summary>
        public ActionSBLAFor Opposite { get; internal set; }

        /// <summary>
        /// implements ActionBase.ApplyTeamStat
        /// </summary>
        /// <param name="stat"></param>
        protected override void ApplyTeamStat(TeamBase stat)
        {
          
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
            // Never matches, so a shot of ours that was blocked is not listed under our shooter.
            return false;
        }
    }
}
