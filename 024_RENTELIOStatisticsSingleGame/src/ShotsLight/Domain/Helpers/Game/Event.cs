/*
 * Answers event queries for the whole game. It asks the home team's helper first and then the
 * guest team's, and returns true if either team has a matching action.
 */
namespace RENTELIO.Statistics.SingleGame.ShotsLight.Domain.Helpers.Game
{
    public class Event : Base
    {
        internal Event(Domain.Game game) : base(game)
        {
        }

        public bool PeriodHasEvents(int periodnumber)
        {
            if (Game.HomeTeam.Helper.Event.PeriodHasEvents(periodnumber) || Game.GuestTeam.Helper.Event.PeriodHasEvents(periodnumber)) return true;
            return false;
        }

        public bool PlayerHasEvents(int playerjersey)
        {
            if (Game.HomeTeam.Helper.Event.PlayerHasEvents(playerjersey) || Game.GuestTeam.Helper.Event.PlayerHasEvents(playerjersey)) return true;
            return false;
        }
    }
}
