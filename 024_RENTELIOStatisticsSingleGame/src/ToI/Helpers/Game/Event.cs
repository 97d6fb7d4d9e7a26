/*
 * Game-wide event queries that combine the game's own clock events with each team's helper. A
 * period has events if any clock or either team has one there. A player has events if either
 * team's helper reports one for that jersey.
 */
using System.Linq;
using RENTELIO.Statistics.SingleGame.ToI.Domain;

namespace RENTELIO.Statistics.SingleGame.ToI.Helpers.Game
{
    public class Event : Base
    {
        internal Event(Domain.Game game) : base(game)
        {
        }

        public bool PeriodHasEvents(int periodnumber)
        {
            // Only the period check looks at clock events.
            if (Game.GameClocks.Any(x => x.PeriodNumber == periodnumber))
            {
                return true;
            }

            if (Game.HomeTeam.Helper.Event.PeriodHasEvents(periodnumber) ||
                Game.GuestTeam.Helper.Event.PeriodHasEvents(periodnumber))
            {
                return true;
            }

            return false;
        }

        public bool PlayerHasEvents(int playerjersey)
        {
            // Matching goes by jersey number alone, so a jersey used on both teams matches if
            // either team reports it.
            if (Game.HomeTeam.Helper.Event.PlayerHasEvents(playerjersey) ||
                Game.GuestTeam.Helper.Event.PlayerHasEvents(playerjersey))
            {
                return true;
            }

            return false;
        }
    }
}
