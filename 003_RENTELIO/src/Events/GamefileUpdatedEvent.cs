/*
 * Carries game and client type ids, a string timestamp, a clock message and two flags, one of
 * which marks clock updates. Only GroupId is settable.
 */
using RENTELIO.Base.Types;
using RENTELIO.Base.Enums;

namespace RENTELIO.Events
{
    public interface GamefileUpdatedEvent
    {
        int GroupId { get; set; }
        string Timestamp { get; }

        int ClientTypeId { get; }

        int GameId { get; }
        bool AffectsResult { get; }
        GameClockMessage GameClock { get; }

        bool IsClockUpdate { get; }
    }
}
