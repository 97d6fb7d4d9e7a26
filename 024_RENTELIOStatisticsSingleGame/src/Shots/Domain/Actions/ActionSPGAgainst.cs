/*
 * Opponent side of an SPG action plus the SPG parsers. The against side counts one SPG against the
 * team outside GWS periods and touches no player statistics. PlayerHasEvent never matches, since
 * this side holds no jersey. The for parser reads a non-nullable shooter jersey; the against
 * parser reads the common fields and then an optional opponent goal count.
 */
using System.Xml.Linq;
using RENTELIO.Base.Extensions;
using RENTELIO.Statistics.SingleGame.Shots.Statistics;
using EventType = RENTELIO.Base.Enums.GameEnums.ActionType;
using PeriodType = RENTELIO.Base.Enums.GameEnums.PeriodType;

namespace RENTELIO.Statistics.SingleGame.Shots.Domain.Actions
{
    public class ActionSPGAgainst : ActionBase
    {
        public ActionSPGAgainst(Team team, int evid, int period) : base(EventType.SPG, team, evid, period)
        {
        }

        /// <summary>
        /// Filled from the OpponentGoals attribute, after the common fields are parsed.
        /// </summary>
        public int? GoalsFor { get; internal set; }

        public ActionSPGFor Opposite { get; internal set; }

        protected override void ApplyTeamStat(TeamBase stat)
        {
            var pt = this.Period.Type;
            // GWS periods add nothing on this side; the for side counts those separately.
            if (pt != PeriodType.GWS)
                stat.IncSPGA(1);
            
        }

        protected override void ApplyExtendedTeamStat(TeamExtended stat)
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

    public static class ActionSPGExtensions
    {
        public static ActionSPGFor ParseSPGFor(this ActionSPGFor action, XElement element)
        {
            action.ShooterJersey = element.ReadAInt("PlayerJersey");
            action.ParseAction(element);
            return action;
        }

        public static ActionSPGAgainst ParseSPGAgainst(this ActionSPGAgainst action, XElement element)
        {
            action.ParseAction(element);
            action.GoalsFor = element.ReadAIntNull("OpponentGoals");
            return action;
        }
    }
}
