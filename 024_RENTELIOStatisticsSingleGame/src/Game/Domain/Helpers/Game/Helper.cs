/*
 * Bundles the per-game helpers for time, periods and events around one game, and looks up a team
 * or an in-game player by id. Each sub-helper is built on the same game passed in, so they all
 * read the same game state.
 */
using System.Linq;
using RENTELIO.Types.Infrastructure.Messages;
using RENTELIO.Statistics.SingleGame.Game.Domain;

namespace RENTELIO.Statistics.SingleGame.Game.Domain.Helpers.Game
{
    public class Helper : Base
    {
        public Time Time { get; private set; }
        public Period Period { get; private set; }

        public Event Event { get; private set; }

        public Helper(Domain.Game game) : base(game)
        {
            Time = new Time(game);
            Period = new Period(game);

            Event = new Event(game);
        }
        /// <summary>
        /// Checks the home team before the guest team; an id matching neither throws a
        /// ValidationException instead of returning null.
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

        /// <summary>
        /// Searches home players, then guest players, counting only players marked as playing in
        /// the game, and returns null when neither team has one. SingleOrDefault throws if one team
        /// holds two playing entries with the same id.
        /// </summary>
        public Player GetPlayerInGameById(int playerid)
        {
            var res = Game.HomeTeam.Players.SingleOrDefault(x => x.Id == playerid && x.IsPlayingInGame);

            if (res != null)
            {
                return res;
            }

            return Game.GuestTeam.Players.SingleOrDefault(x => x.Id == playerid && x.IsPlayingInGame);
        }
    }
}
