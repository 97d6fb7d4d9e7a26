/*
 * Declares a read-only contract carrying only a club id.
 */
namespace RENTELIO.Events
{
    public interface ClubUpdateEvent
    {
        int Id { get; }
    }
}
