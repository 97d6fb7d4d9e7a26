using System.Linq;
using RENTELIO.Base.Enums;
using RENTELIO.Statistics.SingleGame.ShotsLight.Statistics;

namespace RENTELIO.Statistics.SingleGame.ShotsLight.Domain.Actions
{
    /// <summary>
    /// GameElement 15
    /// Team Takeaway
    /// </summary>
    public class ActionTakeawayFor : ActionBase
    {

        /// <summary>
        /// Stands for a takeaway credited to a player of this team.
        /// </summary>
        public ActionTakeawayFor(Team team, int evid, int period) : base(GameEnums.ActionType.TWY, team, evid, period) { }

        /// <summary>
        /// Jerseynumber of Player responsible for the Takeaway
        /// </summary>
        public int PlayerJersey { get; internal set; }

        /// <summary>
        /// Player matching Jerseynumber [teamlevel]
        /// </summary>
        public Player PlayerOrNull
        {
            // Returns null when no player wears PlayerJersey.
            get
            {
                return Team.Players.SingleOrDefault(x => x.Jerseynumber == PlayerJersey);
            }
        }

        /// <summary>
        /// Opposite action[gamelevel]
        /// </summary>
        public ActionTakeawayAgainst Opposite { get; internal set; }

        /// <summary>
        /// implements ActionBase.ApplyTeamStat
        /// </summary>
        /// <param name="stat"></param>
        protected override void ApplyTeamStat(TeamBase stat)
        {
            // Counted in every period, shoot-out included, just like giveaways.
            stat.IncTakeaway();
        }

        /// <summary>
        /// implements ActionBase.ApplyPlayerStatistics
        /// </summary>
        /// <param name="stat"></param>
        protected override void ApplyPlayerStatistics(PlayerBase playerstat)
        {
            // Only the player who made the takeaway is credited.
            if (playerstat.Player.Jerseynumber != PlayerJersey) return;

            playerstat.IncTakeaways();
        }

        internal override bool PlayerHasEvent(int playerid)
        {
            return PlayerJersey == playerid;
        }
    }

    /// <summary>
    /// GameElement Gametype 16
    /// Opponent Takeaway
    /// </summary>
    public class ActionTakeawayAgainst : ActionBase
    {

        /// <summary>
        /// This side adds nothing to the statistics.
        /// </summary>
        public ActionTakeawayAgainst(Team team, int evid, int period) : base(GameEnums.ActionType.TWY, team, evid, period) { }

        /// <summary>
        /// Opposite action
        /// </summary>
        public ActionTakeawayFor Opposite { get; internal set; }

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
        

        internal override bool PlayerHasEvent(int playerid)
        {
            // Never matches, since the opposing team holds the credit.
            return false;
        }
    }

}
