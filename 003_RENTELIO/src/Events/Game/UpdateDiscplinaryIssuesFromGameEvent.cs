/*
 * Declares a read-only contract whose only member is a game id.
 */
using RENTELIO.Base.Enums;

namespace RENTELIO.Events.Game
{
    public interface UpdateDiscplinaryIssuesFromGameEvent
    {
        int GameId { get; }
    }
}
