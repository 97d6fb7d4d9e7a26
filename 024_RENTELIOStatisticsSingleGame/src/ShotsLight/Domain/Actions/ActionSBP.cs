using System;
using System.Linq;
using RENTELIO.Base.Enums;
using RENTELIO.Statistics.SingleGame.ShotsLight.Statistics;
using RENTELIO.Base.Extensions;

namespace RENTELIO.Statistics.SingleGame.ShotsLight.Domain.Actions
{
    /// <summary>
    /// GameElement Gametype 14
    /// Penalty
    /// </summary>
    public class ActionSBPFor : ActionBase
    {
        /// <summary>
        /// The For side of a penalty shot; it is counted through IncSBL.
        /// </summary>
        public ActionSBPFor(Team team, int evid, int period) : base(GameEnums.ActionType.SBL, team, evid, period) { }
        
        /// <summary>
        /// Jerseynumber of Player responsible of Penalty Shot
        /// </summary>
        public int ShooterJersey { get; internal set; }

        /// <summary>
        /// Player matching ShooterJersey
        /// </summary>
        public Player ShooterOrNull
        {
            // Returns null when no player on this team wears ShooterJersey.
            get
            {
                return Team.Players.SingleOrDefault(x => x.Jerseynumber == ShooterJersey);
            }
        }

        /// <summary>
        /// Opposite action [gamelevel]
        /// </summary>
        public ActionSBPAgainst Opposite { get; internal set; }

        /// <summary>
        /// implements ActionBase.ApplyTeamStat
        /// </summary>
        /// <param name="stat"></param>
        protected override void ApplyTeamStat(TeamBase stat)
        {
            // Penalty shots taken during the shoot-out period are not counted for the team.
            if (Period.Type != GameEnums.PeriodType.GWS)
            {
                stat.IncSBL();
            }
        }

        /// <summary>
        /// implements ActionBase.ApplyPlayerStatistics
        /// </summary>
        /// <param name="stat"></param>
        protected override void ApplyPlayerStatistics(PlayerBase playerstat)
        {
            // Only the player who took the penalty shot is credited.
            if (playerstat.Player.Jerseynumber != ShooterJersey) return;

            // Shoot-out penalty shots add nothing to the shooter's statistics either.
            if (Period.Type == GameEnums.PeriodType.GWS)
                return;

            playerstat.IncSBL();
        }


        internal override bool PlayerHasEvent(int playerjersey)
        {
            return ShooterJersey == playerjersey;
        }
    }

    /// <summary>
    /// GameElement Gametype 17
    /// Penalty
    /// </summary>
    public class ActionSBPAgainst : ActionBase
    {
        /// <summary>
        /// The Against side adds nothing to team or player statistics.
        /// </summary>
        public ActionSBPAgainst(Team team, int evid, int period) : base(GameEnums.ActionType.SBL, team, evid, period) { }

        /// <summary>
        /// Jerseynumber of Player responsible of Penalty Shot
        /// </summary>
        public int? PlayerJersey { get; internal set; }

        /// <summary>
        /// Player matching PlayerJersey
        /// </summary>
        public Player PlayerOrNull
        {
            get
            {
                // If PlayerJersey is null, comparing it with an int is false for every player, so
                // this returns null.
                return Team.Players.SingleOrDefault(x => x.Jerseynumber == PlayerJersey);
            }
        }

        /// <summary>
        /// Opposite action [gamelevel]
        /// </summary>
        public ActionSBPFor Opposite { get; internal set; }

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
            // When PlayerJersey is null this is false for every jersey.
            return PlayerJersey == playerjersey;
        }
    }
}
