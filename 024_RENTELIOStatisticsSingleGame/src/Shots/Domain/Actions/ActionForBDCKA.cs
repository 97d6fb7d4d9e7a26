/*
 * Models the BDCKA action as a pair of objects, one per team, linked through their Opposite
 * properties. Only the For side counts anything: outside GWS periods it adds one BDCKA to the team
 * and period totals and to the player whose jersey matches PlayerJersey. The Against side's hooks
 * do nothing, and it never reports a player. The Parse extensions read the side-specific attribute
 * first and then the shared fields through ParseAction.
 */
using System.Linq;
using System.Xml.Linq;
using RENTELIO.Base.Enums;
using RENTELIO.Base.Extensions;
using RENTELIO.Statistics.SingleGame.Shots.Statistics;

namespace RENTELIO.Statistics.SingleGame.Shots.Domain.Actions
{
    public class ActionBDCKAFor : ActionBase
    {
        public ActionBDCKAFor(Team team, int evid, int period) : base(GameEnums.ActionType.BDCKA, team, evid, period)
        {
        }

        public int? PlayerJersey { get; internal set; }

        public Player PlayerOrNull
        {
            // With a null PlayerJersey the comparison is false for every player, so this returns
            // null; SingleOrDefault throws if two players share the jersey.
            get { return this.Team.Players.SingleOrDefault(x => x.Jerseynumber == this.PlayerJersey); }
        }

        public ActionBDCKAAgainst Opposite { get; internal set; }

        protected override void ApplyTeamStat(TeamBase stat)
        {
            // Actions in a GWS period are left out of both the team total and the period record.
            if (this.Period.Type == GameEnums.PeriodType.GWS) return;
            stat.IncBDCKA(1);
        }

        protected override void ApplyExtendedTeamStat(TeamExtended stat)
        {
        }

        protected override void ApplyPlayerStatistics(PlayerBase playerstat)
        {
            // CalculateStatistics passes every player, so this filter limits the increment to one
            // jersey; a null PlayerJersey matches nobody and counts only at team level.
            if (playerstat.Player.Jerseynumber != this.PlayerJersey) return;
            if (this.Period.Type == GameEnums.PeriodType.GWS) return;
            playerstat.IncBDCKA(1);
        }

        internal override bool PlayerHasEvent(int playerjersey)
        {
            return this.PlayerJersey == playerjersey;
        }
    }

    public class ActionBDCKAAgainst : ActionBase
    {
        /// <summary>
        /// Both sides carry type BDCKA, so IsActionAgainst is true for this object and for its
        /// Opposite alike.
        /// </summary>
        public ActionBDCKAAgainst(Team team, int evid, int period) : base(GameEnums.ActionType.BDCKA, team, evid, period)
        {
        }

        public ActionBDCKAFor Opposite { get; internal set; }

        protected override void ApplyExtendedTeamStat(TeamExtended stat)
        {
        }

        protected override void ApplyTeamStat(TeamBase stat)
        {
        }

        protected override void ApplyPlayerStatistics(PlayerBase playerstat)
        {
        }

        internal override bool PlayerHasEvent(int playerjersey)
        {
            return false;
        }
    }

    public static class ActionBDCKAExtensions
    {
        public static ActionBDCKAFor Parse(this ActionBDCKAFor action, XElement element)
        {
            // The optional jersey is read before the shared fields; an absent attribute leaves it
            // null.
            action.PlayerJersey = element.ReadAIntNull("PlayerJersey");
            action.ParseAction(element);
            return action;
        }

        public static ActionBDCKAAgainst Parse(this ActionBDCKAAgainst action, XElement element)
        {
            action.ParseAction(element);
            return action;
        }
    }
}
