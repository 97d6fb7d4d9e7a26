/*
 * Gives derived helper classes a game, set once through the protected constructor.
 */
namespace RENTELIO.Statistics.SingleGame.FOLight.Domain.Helpers.Game
{
    public class Base
    {
        protected FOLight.Domain.Game Game { get; private set; }

        protected Base(FOLight.Domain.Game game)
        {
            Game = game;
        }
    }
}
