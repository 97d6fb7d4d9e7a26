namespace RENTELIO.Statistics.SingleGame.Game.Domain.Helpers.Game
{
    /// <summary>
    /// Base class for the Game related helpers
    /// </summary>
    public class Base
    {
        /// <summary>
        /// Game this helper belongs to
        /// </summary>
        protected global::RENTELIO.Statistics.SingleGame.Game.Domain.Game Game { get; private set; }
 
        /// <summary>
        /// Protected so only derived helpers construct it; the game is stored without a null check
        /// and cannot be reassigned.
        /// </summary>
        protected Base(global::RENTELIO.Statistics.SingleGame.Game.Domain.Game game) => Game = game;
    }
}
