/*
 * Gives the game's period and event helpers and resolves a team id to the home or guest team.
 */
using RENTELIO.Types.Infrastructure.Messages;

namespace RENTELIO.Statistics.SingleGame.FOLight.Domain.Helpers.Game
{
    public class Helper : Base
    {
        public Period Period { get; private set; }
        public Event Event { get; private set; }

        public Helper(Domain.Game game) : base(game)
        {
            Period = new Period(game);
            Event = new Event(game);
        }

        /// <summary>
        /// The home team is checked first, so it is returned if both teams share the id; an id
        /// matching neither throws ValidationException.
        /// </summary>
        public Team GetTeamById(int id)
        {
            if (Game.HomeTeam.Id == id)
                return Game.HomeTeam;
            if (Game.GuestTeam.Id == id)
                return Game.GuestTeam;

            throw new ValidationException("No Team with Id '{0}' in Game", id);
        }
    }
}
