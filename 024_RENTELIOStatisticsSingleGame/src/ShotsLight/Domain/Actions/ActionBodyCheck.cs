/*
 * Defines the body-check action pair and their XML parsing. The for-side reads the checking
 * player's jersey and increments the BDCK counter on the team, on its period and on the matching
 * player, except in GWS periods. The against-side stores an optional opponent jersey and adds
 * nothing to statistics, but still reports that jersey through PlayerHasEvent. Both are built with
 * the BDCK type, so type-based checks in ActionBase treat them alike.
 */
using System.Linq;
using System.Xml.Linq;
using RENTELIO.Base.Enums;
using RENTELIO.Base.Extensions;
using GameEnums = RENTELIO.Base.Enums.GameEnums;

namespace RENTELIO.Statistics.SingleGame.ShotsLight.Domain.Actions
{
    public static class ActionBodyCheckExtensions
    {
        public static ActionBodyCheckFor Parse(this ActionBodyCheckFor action, XElement element)
        {
            action.PlayerJersey = element.ReadAInt("PlayerJersey");

            action.ParseAction(element);
            return action;
        }

        public static ActionBodyCheckAgainst Parse(this ActionBodyCheckAgainst action, XElement element)
        {
            // Read as nullable, so PlayerOrNull and PlayerHasEvent on this side must cope with
            // having no jersey.
            action.PlayerJersey = element.ReadAIntNull("OpponentJersey");

            action.ParseAction(element);
            return action;
        }
    }


    public class ActionBodyCheckFor : ActionBase
    {
        /// <summary>
        /// Created with BDCK, so it counts as a one-sided action for.
        /// </summary>
        public ActionBodyCheckFor(Team team, int evid, int period) : base(GameEnums.ActionType.BDCK, team, evid, period)
        {
        }

        public int PlayerJersey { get; internal set; }
        public Player PlayerOrNull
        {
            get
            {
                // Resolved by jersey in this team's roster on every access; the result is null
                // when nothing matches.
                return Team.Players.SingleOrDefault(x => x.Jerseynumber == PlayerJersey);
            }
        }

        public ActionBodyCheckAgainst Opposite { get; internal set; }

        protected override void ApplyTeamStat(Statistics.TeamBase stat)
        {
            if (this.Period.Type != GameEnums.PeriodType.GWS) stat.IncBDCK(1);
        }

        protected override void ApplyPlayerStatistics(Statistics.PlayerBase playerstat)
        {
            // Example: a body check by jersey 12 in a regular period increments the team total and
            // the period total once. Of all the players passed in, only the player wearing 12 is
            // incremented.
            if (playerstat.Player.Jerseynumber != this.PlayerJersey) return;
            if (this.Period.Type == GameEnums.PeriodType.GWS) return;
            playerstat.IncBDCK(1);
        }

        internal override bool PlayerHasEvent(int playerjersey)
        {
            return this.PlayerJersey == playerjersey;
        }
    }


    public class ActionBodyCheckAgainst : ActionBase
    {
        public ActionBodyCheckAgainst(Team team, int evid, int period) : base(GameEnums.ActionType.BDCK, team, evid, period)
        {
        }

        public int? PlayerJersey { get; internal set; }
        public Player PlayerOrNull
        {
            get
            {
                // Without a jersey there is nothing to look up, so null is returned without
                // querying the roster.
                if (PlayerJersey.HasValue == false) return null;
                return Team.Players.SingleOrDefault(x => x.Jerseynumber == PlayerJersey.Value);
            }
        }

        public ActionBodyCheckFor Opposite { get; internal set; }
        protected override void ApplyTeamStat(Statistics.TeamBase stat)
        {
        }

        protected override void ApplyPlayerStatistics(Statistics.PlayerBase playerstat)
        {
        }

        internal override bool PlayerHasEvent(int playerjersey)
        {
            // Lifted int comparison: a null PlayerJersey never equals a jersey, so the result is
            // false.
            return this.PlayerJersey == playerjersey;
        }
    }
}
