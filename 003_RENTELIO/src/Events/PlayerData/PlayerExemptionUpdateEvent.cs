/*
 * Carries only a get-only game id for a player exemption update.
 */
namespace RENTELIO.Events.PlayerData
{
    public interface PlayerExemptionUpdateEvent
    {
        int GameId { get; }
    }
}
