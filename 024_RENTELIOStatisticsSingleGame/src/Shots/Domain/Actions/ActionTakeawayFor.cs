/*
 * For side of a takeaway. Every takeaway, possible or not, adds one to the team's takeaways. Only
 * the player whose jersey matches gets a player count, so possible takeaways parsed without a
 * jersey add to no player.
 */
using System.Linq;
using RENTELIO.Statistics.SingleGame.Shots.Statistics;
using EventType = RENTELIO.Base.Enums.GameEnums.ActionType;

namespace RENTELIO.Statistics.SingleGame.Shots.Domain.Actions
{
    public class ActionTakeawayFor: ActionBase
    {
        public ActionTakeawayFor(Team team, int evid, int period) : base(EventType.TWY, team, evid, period)
        {
        }

        public bool IsPossible { get; set; }

        public int? PlayerJersey { get; internal set; }

        public Player PlayerOrNull => Team.Players.SingleOrDefault(x => x.Jerseynumber == PlayerJersey);

        public ActionTakeawayAgainst Opposite { get; internal set; }

        protected override void ApplyExtendedTeamStat(TeamExtended stat)
        {
        }

        protected override void ApplyTeamStat(TeamBase stat)
        {
            stat.IncTakeaway(1);
        }

        protected override void ApplyPlayerStatistics(PlayerBase playerstat)
        {
            // A null jersey never matches a player, so such takeaways leave player statistics
            // unchanged.
            if (playerstat.Player.Jerseynumber != PlayerJersey || PlayerJersey == null)
                return;

            playerstat.IncTakeaways(1);
        }

        internal override bool PlayerHasEvent(int playerid)
        {
            return PlayerJersey == playerid ? true : false;
        }
    }
}
