/*
 * Gives subclasses read access to a game fixed at construction.
 */
namespace RENTELIO.Statistics.SingleGame.ToI.Helpers.Game {
    public class Base {

        protected Domain.Game Game { get; private set; }

        protected Base(Domain.Game game) {
            
            this.Game = game;
        }
    }
}
