/*
 * Models a BDCK action as a For/Against pair linked through Opposite. The For side needs a
 * PlayerJersey attribute. Outside GWS periods it adds one BDCK to the team and period totals and
 * to the matching player. The Against side only keeps an optional OpponentJersey for lookup and
 * counts nothing, but its PlayerHasEvent still reports a match on that jersey. Both Parse methods
 * read their side's jersey first and then the shared fields through ParseAction.
 */
using System.Linq;
using System.Xml.Linq;
using RENTELIO.Base.Enums;
using RENTELIO.Base.Extensions;
using RENTELIO.Statistics.SingleGame.Shots.Statistics;

namespace RENTELIO.Statistics.SingleGame.Shots.Domain.Actions
{
    public class ActionBodyCheckFor : ActionBase
    {
        public ActionBodyCheckFor(Team team, int evid, int period) : base(GameEnums.ActionType.BDCK, team, evid, period)
        {
        }

        /// <summary>
        /// Non-nullable, unlike the Against side, because Parse reads it with ReadAInt.
        /// </summary>
        public int PlayerJersey { get; internal set; }

        public Player PlayerOrNull
        {
            get { return this.Team.Players.SingleOrDefault(x => x.Jerseynumber == this.PlayerJersey); }
        }

        public ActionBodyCheckAgainst Opposite { get; internal set; }

        protected override void ApplyTeamStat(TeamBase stat)
        {
            // The GWS check runs before counting, so body checks in such periods reach neither the
            // team nor the period record.
            if (this.Period.Type == GameEnums.PeriodType.GWS) return;
            stat.IncBDCK(1);
        }

        protected override void ApplyExtendedTeamStat(TeamExtended stat)
        {
        }

        protected override void ApplyPlayerStatistics(PlayerBase playerstat)
        {
            // Every player is passed in, so only the one whose jersey equals PlayerJersey is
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
        /// <summary>
        /// Both sides carry type BDCK, so IsActionForWithoutAgainst is true for this object as well
        /// as its Opposite.
        /// </summary>
        public ActionBodyCheckAgainst(Team team, int evid, int period) : base(GameEnums.ActionType.BDCK, team, evid, period)
        {
        }

        public int? PlayerJersey { get; internal set; }

        public Player PlayerOrNull
        {
            get
            {
                // The explicit null check returns null without scanning the players.
                if (this.PlayerJersey == null) return null;
                return this.Team.Players.SingleOrDefault(x => x.Jerseynumber == this.PlayerJersey.Value);
            }
        }

        public ActionBodyCheckFor Opposite { get; internal set; }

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
            // Lifted comparison: a null PlayerJersey never equals any jersey, so this returns
            // false.
            return this.PlayerJersey == playerjersey;
        }
    }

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
            // The jersey comes from OpponentJersey; an absent attribute leaves it null.
            action.PlayerJersey = element.ReadAIntNull("OpponentJersey");
            action.ParseAction(element);

            return action;
        }
    }
}
