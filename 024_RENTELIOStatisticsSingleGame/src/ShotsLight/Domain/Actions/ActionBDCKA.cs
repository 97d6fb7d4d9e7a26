/*
 * Defines the paired BDCKA actions: a for-side action that credits one player of its team and an
 * against-side action that records nothing in statistics. The Parse extensions fill each from an
 * XML element: the for-side reads its jersey first, then both read the shared fields through
 * ParseAction. During calculation, ActionBase.CalculateStatistics calls the two Apply overrides
 * for the team total, for the matching period, and for each player. The for-side skips GWS
 * periods, so such actions leave every counter unchanged.
 */
using System.Linq;
using System.Xml.Linq;
using RENTELIO.Base.Enums;
using RENTELIO.Base.Extensions;
using RENTELIO.Statistics.SingleGame.ShotsLight.Statistics;
using GameEnums = RENTELIO.Base.Enums.GameEnums;


namespace RENTELIO.Statistics.SingleGame.ShotsLight.Domain.Actions
{
    public static class ActionBDCKAExtensions
    {
        public static ActionBDCKAFor Parse(this ActionBDCKAFor action, XElement element)
        {
            // The jersey is stored as a plain int, and Player resolves it against the roster only
            // when read.
            action.PlayerJersey = element.ReadAInt("PlayerJersey");

            action.ParseAction(element);
            return action;
        }

        public static ActionBDCKAAgainst Parse(this ActionBDCKAAgainst action, XElement element)
        {
            action.ParseAction(element);
            return action;
        }
    }

    public class ActionBDCKAFor : ActionBase
    {
        public ActionBDCKAFor(Team team, int evid, int period) : base(GameEnums.ActionType.BDCKA, team, evid, period)
        {
        }
        public int PlayerJersey { get; internal set; }
        public Player Player
        {
            get
            {
                // The roster is searched on every access. The result is null when no player wears
                // the jersey, and SingleOrDefault throws if two players share it.
                return Team.Players.SingleOrDefault(x => x.Jerseynumber == PlayerJersey);
            }
        }

        public ActionBDCKAAgainst Opposite { get; internal set; }

        protected override void ApplyTeamStat(Statistics.TeamBase stat)
        {
            if (this.Period.Type != GameEnums.PeriodType.GWS) stat.IncBDCKA(1);
        }

        protected override void ApplyPlayerStatistics(Statistics.PlayerBase playerstat)
        {
            // CalculateStatistics passes every player of the team, so this filter lets only the
            // player wearing the matching jersey receive the increment.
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
        public ActionBDCKAAgainst(Team team, int evid, int period) : base(GameEnums.ActionType.BDCKA, team, evid, period)
        {
        }

        public ActionBDCKAFor Opposite { get; internal set; }
        protected override void ApplyTeamStat(Statistics.TeamBase stat)
        {
        }

        protected override void ApplyPlayerStatistics(Statistics.PlayerBase playerstat)
        {
        }

        internal override bool PlayerHasEvent(int playerjersey)
        {
            // The against-side never claims a player, so it never makes a team's PlayerHasEvents
            // return true.
            return false;
        }
    }
}
