/*
 * Carries a game id and a full URL string, both get-only.
 */
namespace RENTELIO.Events.Game
{
    public interface GameExternalProviderEvent
    {
        int GameId { get; }

        string FullUrl { get; }

    }
}
