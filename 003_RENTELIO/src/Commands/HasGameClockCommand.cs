/*
 * Declares two read-only contracts, one carrying a game id and the other a HasClock flag.
 */
namespace RENTELIO.Commands
{
    public interface HasGameClockCommand
    {
        int GameId { get; }
    }

    public interface HasGameClockCommandResponse
    {
        bool HasClock { get; }
    }
}
