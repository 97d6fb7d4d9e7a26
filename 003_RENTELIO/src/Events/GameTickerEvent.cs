/*
 * Carries a game id and the DateTime it changed at, both get-only.
 */
using System;

namespace RENTELIO.Events
{
    public interface GameTickerEvent
    {
        int GameId { get; }
        DateTime ChangedAt { get; }
    }
}
