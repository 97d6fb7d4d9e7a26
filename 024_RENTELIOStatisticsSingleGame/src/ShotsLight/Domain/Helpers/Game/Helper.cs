/*
 * Groups the game-level query helpers for periods and events, and resolves a team by id.
 */
using RENTELIO.Base.Enums;
using GameEnums = RENTELIO.Base.Enums.GameEnums;
using RENTELIO.Statistics.SingleGame.ShotsLight.Domain.Helpers.Team;
using RENTELIO.Types.Infrastructure.Messages;

namespace RENTELIO.Statistics.SingleGame.ShotsLight.Domain.Helpers.Game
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
        /// The home team is checked first, so if both teams carried the same id the home team would
        /// be returned. An id matching neither team raises a ValidationException that names the id.
        /// </summary>
        public Domain.Team GetTeamById(int id)
        {
            if (Game.HomeTeam.Id == id)
            {
                return Game.HomeTeam;
            }
            if (Game.GuestTeam.Id == id)
            {
                return Game.GuestTeam;
            }
            throw new ValidationException("No Team with Id '{0}' in Game", id);
        }
    }
}
