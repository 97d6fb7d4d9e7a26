/*
 * Holds the opponent side of an SBP action and the parsers for both sides. The against side adds
 * nothing to team or player statistics. It only records the opponent jersey so PlayerHasEvent can
 * tie a player to the event. Each parser sets its jersey from the XML element and then lets
 * ParseAction read the common fields.
 */
using System.Linq;
using System.Xml.Linq;
using RENTELIO.Base.Extensions;
using RENTELIO.Statistics.SingleGame.Shots.Statistics;
using EventType = RENTELIO.Base.Enums.GameEnums.ActionType;

namespace RENTELIO.Statistics.SingleGame.Shots.Domain.Actions
{
    public class ActionSBPAgainst : ActionBase
    {
        public ActionSBPAgainst(Team team, int evid, int period) : base(EventType.SBL, team, evid, period)
        {
        }

        public int? PlayerJersey { get; internal set; }

        /// <summary>
        /// Null when no player matches the jersey; SingleOrDefault throws if two players share it.
        /// </summary>
        public Player PlayerOrNull => Team.Players.SingleOrDefault(x => x.Jerseynumber == PlayerJersey);
        public ActionSBPFor Opposite { get; internal set; }

        protected override void ApplyTeamStat(TeamBase stat)
        {
        }

        protected override void ApplyExtendedTeamStat(TeamExtended stat)
        {
        }

        protected override void ApplyPlayerStatistics(PlayerBase playerstat)
        {
        }

        internal override bool PlayerHasEvent(int playerjersey)
        {
            // A null jersey never equals a number, so an unset opponent jersey gives false.
            return this.PlayerJersey == playerjersey ? true : false;
        }
    }

    public static class ActionSBPExtensions
    {
        public static ActionSBPFor ParseSBPFor(this ActionSBPFor action, XElement element)
        {
            action.ShooterJersey = element.ReadAInt("PlayerJersey");
            action.ParseAction(element);
            return action;
        }

        public static ActionSBPAgainst ParseSBPAgainst(this ActionSBPAgainst action, XElement element)
        {
            action.PlayerJersey = element.ReadAIntNull("OpponentJersey");
            action.ParseAction(element);
            return action;
        }
    }
}
