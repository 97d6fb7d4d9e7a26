/*
 * Carries raw Data bytes with game, group and client type ids, a string timestamp, a clock message
 * and two flags. Only Data and GroupId are settable.
 */
using RENTELIO.Base.Types;

namespace RENTELIO.Events
{
    public interface GameFileEvent
    {
        string Timestamp { get; }

        int ClientTypeId { get; }

        int GameId { get; }

        byte[] Data { get; set; }

        int GroupId { get; set; }

        GameClockMessage Clock { get; }
        bool Invalidate { get; }

        bool AffectsResult { get;}
    }
}
