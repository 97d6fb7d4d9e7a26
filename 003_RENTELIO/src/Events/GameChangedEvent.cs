/*
 * Carries several game ids at once in a single get-only List<int>.
 */
using System.Collections.Generic;

namespace RENTELIO.Events
{
    public interface GameChangedEvent
    {
        List<int> GameIds { get; }
    }
}
