/*
 * Gives derived helpers a shared game, set once by the protected constructor.
 */
namespace RENTELIO.Statistics.SingleGame.ShotsLight.Domain.Helpers.Game
{
    public class Base
    {
        protected Domain.Game Game { get; private set; }

        protected Base(Domain.Game game)
        {
            Game = game;
        }
    }
}
