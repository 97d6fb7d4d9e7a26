using System.Linq;
using RENTELIO.Base.Enums;
using RENTELIO.Base.Extensions;
using RENTELIO.Statistics.SingleGame.ShotsLight.Statistics;

namespace RENTELIO.Statistics.SingleGame.ShotsLight.Domain.Actions
{
    /// <summary>
    /// GameElement Gametype 8
    /// Team giveaway
    /// </summary>
    public class ActionGiveawayFor : ActionBase
    {
        /// <summary>
        /// Both giveaway classes pass ActionType.Giveaway to the base, so the type alone cannot
        /// tell the For and Against sides apart; the concrete class does.
        /// </summary>
        public ActionGiveawayFor(Team team, int evid, int period) : base(GameEnums.ActionType.GWY, team, evid, period) { }

        /// <summary>
        /// Jerseynumber of responsible Player
        /// </summary>
        public int PlayerJersey { get; internal set; }

        /// <summary>
        /// Player matching PlayerJersey [teamlevel]
        /// </summary>
        public Player PlayerOrNull
        {
            get
            {
                // SingleOrDefault throws if two players on the team share this jersey number; it
                // returns null when no player has it.
                return Team.Players.SingleOrDefault(x => x.Jerseynumber == PlayerJersey);
            }
        }

        /// <summary>
        /// Opposite action [gamelevel] of ActionGiveawayAgainst
        /// </summary>
        public ActionGiveawayAgainst Opposite { get; internal set; }

        /// <summary>
        /// implements ActionBase.ApplyTeamStat
        /// </summary>
        /// <param name="stat"></param>
        protected override void ApplyTeamStat(TeamBase stat)
        {
            // Giveaways are counted in every period, shoot-out included, unlike shots and blocks.
            stat.IncGiveaway();
        }

        /// <summary>
        /// implements ActionBase.ApplyPlayerStatistics
        /// </summary>
        /// <param name="stat"></param>
        protected override void ApplyPlayerStatistics(PlayerBase playerstat)
        {
            // Called once per player statistic, so only the player whose jersey matches gets the
            // increment.
            if (playerstat.Player.Jerseynumber != PlayerJersey) return;

            playerstat.IncGiveaways();
        }

        /// <summary>
        /// The argument is compared against a jersey number, whatever the parameter is called.
        /// </summary>
        internal override bool PlayerHasEvent(int playerid)
        {
            return PlayerJersey == playerid;
        }
    }

    /// <summary>
    /// GameElement Gametype 9
    /// Oppoonent giveaway
    /// </summary>
    public class ActionGiveawayAgainst : ActionBase
    {
        /// <summary>
        /// This side adds nothing to team or player statistics; the giveaway is counted on the For
        /// action only.
        /// </summary>
        public ActionGiveawayAgainst(Team team, int evid, int period) : base(GameEnums.ActionType.GWY, team, evid, period) { }

        /// <summary>
        /// Opposite action of ActionGiveawayFor
        /// </summary>
        public ActionGiveawayFor Opposite { get; internal set; }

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
            // Never matches a player, so an opponent giveaway is never listed under one of this
            // team's players.
            return false;
        }
    }

}
