/*
 * Declares one get-only member, the game id.
 */
namespace RENTELIO.Events
{
    public interface GamefileInvalidateEvent
    {
        int GameId { get; }
    }
}
