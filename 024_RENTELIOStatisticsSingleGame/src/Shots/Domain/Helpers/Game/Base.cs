/*
 * Gives derived helpers read access to a game assigned in the protected constructor.
 */
namespace RENTELIO.Statistics.SingleGame.Shots.Domain.Helpers.Game
{
    public class Base
    {
        /// <summary>
        /// The game.
        /// </summary>
        protected Domain.Game Game { get; private set; }

        protected Base(Domain.Game game)
        {
            // The private setter stops subclasses from replacing this game.
            this.Game = game;
        }
    }
}
