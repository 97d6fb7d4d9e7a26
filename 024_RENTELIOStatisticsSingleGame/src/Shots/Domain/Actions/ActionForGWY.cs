/*
 * Models a GWY action as a For/Against pair linked through Opposite. Unlike the other paired
 * actions here, the For side counts in every period type. It adds one giveaway to the team and
 * period totals and one to the player matching PlayerJersey. ParseGWYFor reads IsPossible first,
 * false when absent, and reads PlayerJersey only when IsPossible is false. The Against side parses
 * just the shared fields and counts nothing.
 */
using System.Linq;
using System.Xml.Linq;
using RENTELIO.Base.Enums;
using RENTELIO.Base.Extensions;
using RENTELIO.Statistics.SingleGame.Shots.Statistics;

namespace RENTELIO.Statistics.SingleGame.Shots.Domain.Actions
{
    public class ActionGiveawayFor : ActionBase
    {
        public ActionGiveawayFor(Team team, int evid, int period) : base(GameEnums.ActionType.GWY, team, evid, period)
        {
        }

        public bool IsPossible { get; set; }
        /// <summary>
        /// Stays null when IsPossible is true, so such a giveaway counts for the team only and
        /// PlayerOrNull returns null.
        /// </summary>
        public int? PlayerJersey { get; internal set; }

        public Player PlayerOrNull
        {
            get { return this.Team.Players.SingleOrDefault(x => x.Jerseynumber == this.PlayerJersey); }
        }

        public ActionGiveawayAgainst Opposite { get; internal set; }

        protected override void ApplyExtendedTeamStat(TeamExtended stat)
        {
        }

        /// <summary>
        /// There is no GWS check here, so giveaways in a GWS period are counted too.
        /// </summary>
        protected override void ApplyTeamStat(TeamBase stat)
        {
            stat.IncGiveaway(1);
        }

        protected override void ApplyPlayerStatistics(PlayerBase playerstat)
        {
            // A null PlayerJersey matches no player, so nothing is added at player level.
            if (playerstat.Player.Jerseynumber != this.PlayerJersey) return;
            playerstat.IncGiveaways(1);
        }

        internal override bool PlayerHasEvent(int playerid)
        {
            return this.PlayerJersey == playerid;
        }
    }


    public class ActionGiveawayAgainst : ActionBase
    {
        public ActionGiveawayAgainst(Team team, int evid, int period) : base(GameEnums.ActionType.GWY, team, evid, period)
        {
        }

        public ActionGiveawayFor Opposite { get; internal set; }

        protected override void ApplyExtendedTeamStat(TeamExtended stat)
        {
        }

        protected override void ApplyTeamStat(TeamBase stat)
        {
        }

        protected override void ApplyPlayerStatistics(PlayerBase playerstat)
        {
        }

        internal override bool PlayerHasEvent(int playerid)
        {
            // Always false: the giving player belongs to the For side.
            return false;
        }
    }

    public static class ActionGWYExtensions
    {
        public static ActionGiveawayFor ParseGWYFor(this ActionGiveawayFor action, XElement element)
        {
            action.IsPossible = element.ReadABoolNull("IsPossible") ?? false;
            // Example: IsPossible="true" skips the jersey and leaves it null; an absent or false
            // attribute reads PlayerJersey with the non-nullable reader.
            if (!action.IsPossible)
            {
                action.PlayerJersey = element.ReadAInt("PlayerJersey");
            }
            action.ParseAction(element);

            return action;
        }

        public static ActionGiveawayAgainst ParseGWYAgainst(this ActionGiveawayAgainst action, XElement element)
        {
            action.ParseAction(element);
            return action;
        }
    }
}
