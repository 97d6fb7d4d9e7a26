/*
 * Carries only a get-only game id for a suspended-persons update.
 */
namespace RENTELIO.Events.PersonData
{
    public interface UpdateSuspendedPersonsEvent
    {
        int GameId { get; }
    }
}
