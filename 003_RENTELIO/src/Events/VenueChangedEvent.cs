/*
 * Carries a single venue id, which is settable.
 */
namespace RENTELIO.Events
{
    public interface VenueChangedEvent
    {
        int VenueId { get; set; }
    }
}
