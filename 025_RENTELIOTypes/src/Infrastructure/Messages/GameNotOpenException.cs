/*
 * Signals that a game is not open by passing the fixed key "@SYS4" to MessageException.
 */
namespace RENTELIO.Types.Infrastructure.Messages
{
    public class GameNotOpenException : MessageException
    {
        private const string GameNotOpenError = "@SYS4";

        public GameNotOpenException() : base(GameNotOpenError) { }
    }
}
