/*
 * Groups per-game helpers: the constructor hands the game to the base and builds a Period and an
 * Event helper from the same game. GetTeamById picks one of the game's two teams by id.
 */
using RENTELIO.Base.Enums;
using RENTELIO.Statistics.SingleGame.ToI.Domain;
using RENTELIO.Types.Infrastructure.Messages;

namespace RENTELIO.Statistics.SingleGame.ToI.Helpers.Game
{
    public class Helper : Base
    {
        #region members

        public Period Period { get; private set; }
        public Event Event { get; private set; }
        
        #endregion

        public Helper(Domain.Game game)
            : base(game)
        {
            Period = new Period(game);
            Event = new Event(game);
        }

        #region methods
        
        /// <summary>
        /// Checks the home team first, then the guest team. An id that matches neither throws a
        /// ValidationException naming the id, so this never returns null.
        /// </summary>
        public Domain.Team GetTeamById(int id)
        {
            if (Game.HomeTeam.Id == id)
                return Game.HomeTeam;
            else if (Game.GuestTeam.Id == id)
                return Game.GuestTeam;
            else
                throw new ValidationException("No Team with Id '{0}' in Game", id);
        }
        #endregion
    }
}
