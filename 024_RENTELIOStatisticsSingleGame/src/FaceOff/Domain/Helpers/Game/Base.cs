/*
 * Gives derived helpers a game reference, set once through the protected constructor.
 */
namespace RENTELIO.Statistics.SingleGame.FaceOff.Domain.Helpers.Game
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
