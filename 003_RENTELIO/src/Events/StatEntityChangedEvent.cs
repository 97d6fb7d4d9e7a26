/*
 * Carries only a get-only stat entity id.
 */
namespace RENTELIO.Events
{
    public interface StatEntityChangedEvent
    {
        int StatEntityId { get; }
    }
}
