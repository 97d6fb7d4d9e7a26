/*
 * Models the SBLA action as a For/Against pair linked through Opposite. Outside GWS periods, the
 * For side adds one SBLA to the team and period totals and to the player matching the optional
 * PlayerJersey. The Against side counts nothing and never reports a player. Parsing reads the
 * optional jersey on the For side, then the shared fields for both.
 */
using System.Linq;
using System.Xml.Linq;
using RENTELIO.Base.Enums;
using RENTELIO.Base.Extensions;
using RENTELIO.Statistics.SingleGame.Shots.Statistics;

namespace RENTELIO.Statistics.SingleGame.Shots.Domain.Actions
{
    public class ActionSBLAFor : ActionBase
    {
        /// <summary>
        /// Both sides are typed SBLA, so IsActionAgainst is true for each.
        /// </summary>
        public ActionSBLAFor(Team team, int evid, int period) : base(GameEnums.ActionType.SBLA, team, evid, period)
        {
        }

        public int? PlayerJersey { get; internal set; }

        public Player PlayerOrNull
        {
            // A null PlayerJersey matches no player, giving null; SingleOrDefault throws if two
            // players share a jersey.
            get { return this.Team.Players.SingleOrDefault(x => x.Jerseynumber == this.PlayerJersey); }
        }

        public ActionSBLAAgainst Opposite { get; internal set; }

        protected override void ApplyTeamStat(TeamBase stat)
        {
            if (this.Period.Type == GameEnums.PeriodType.GWS) return;
            stat.IncSBLA(1);
        }

        protected override void ApplyExtendedTeamStat(TeamExtended stat)
        {
        }

        protected override void ApplyPlayerStatistics(PlayerBase playerstat)
        {
            // Every player is passed in, so only the matching jersey is incremented, and the GWS
            // check then excludes shootout-period actions at player level too.
            if (playerstat.Player.Jerseynumber != this.PlayerJersey) return;
            if (this.Period.Type == GameEnums.PeriodType.GWS) return;
            playerstat.IncSBLA(1);
        }

        internal override bool PlayerHasEvent(int playerjersey)
        {
            // A lifted comparison, so a null jersey reports no player.
            return this.PlayerJersey == playerjersey;
        }
    }

    public class ActionSBLAAgainst : ActionBase
    {
        public ActionSBLAAgainst(Team team, int evid, int period) : base(GameEnums.ActionType.SBLA, team, evid, period)
        {
        }

        public ActionSBLAFor Opposite { get; internal set; }

        protected override void ApplyTeamStat(TeamBase stat)
        {
        }

        protected override void ApplyExtendedTeamStat(TeamExtended stat)
        {
            if (this.Period.Type == GameEnums.PeriodType.GWS) return;
        }

        protected override void ApplyPlayerStatistics(PlayerBase playerstat)
        {
        }

        internal override bool PlayerHasEvent(int playerjersey)
        {
            return false;
        }
    }

    public static class ActionSBLAExtensions
    {
        public static ActionSBLAFor ParseSBLAFor(this ActionSBLAFor action, XElement element)
        {
            action.PlayerJersey = element.ReadAIntNull("PlayerJersey");

            action.ParseAction(element);

            return action;
        }

        public static ActionSBLAAgainst ParseSBLAAgainst(this ActionSBLAAgainst action, XElement element)
        {
            action.ParseAction(element);
            return action;
        }
    }
}
