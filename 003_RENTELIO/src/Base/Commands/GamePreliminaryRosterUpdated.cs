/*
 * Interface whose implementers must expose a settable GameId and ChangedAt.
 */
using System;

namespace RENTELIO.Base.Commands;

public interface GamePreliminaryRosterUpdated
{
    int GameId { get; set; }

    DateTime ChangedAt { get; set; }
}
