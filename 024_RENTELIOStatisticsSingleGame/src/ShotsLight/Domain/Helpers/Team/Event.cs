/*
 * Answers whether one team has actions in a given period, or actions involving a given jersey, by
 * scanning both its for and against action sets.
 */
using System.Linq;
using RENTELIO.Base.Enums;
using GameEnums = RENTELIO.Base.Enums.GameEnums;

namespace RENTELIO.Statistics.SingleGame.ShotsLight.Domain.Helpers.Team
{
    public class Event : Base
    {
        internal Event(Domain.Team team) : base(team)
        {
        }

        internal bool PeriodHasEvents(int periodnumber)
        {
            var forevents = Team.ActionsFor.Any(x => x.PeriodNumber == periodnumber);
            var againstvents = Team.ActionsAgainst.Any(x => x.PeriodNumber == periodnumber);
            if (forevents || againstvents) return true;
            return false;
        }

        internal bool PlayerHasEvents(int playerjersey)
        {
            // For-actions are scanned first, and the against set only when none match. Each action
            // decides through its own PlayerHasEvent, so against-actions that always return false
            // never count.
            var forevents = Team.ActionsFor.Any(x => x.PlayerHasEvent(playerjersey));
            if (forevents) return true;
            var againstvents = Team.ActionsAgainst.Any(x => x.PlayerHasEvent(playerjersey));
            if (againstvents) return true;
            return false;
        }
    }
}
