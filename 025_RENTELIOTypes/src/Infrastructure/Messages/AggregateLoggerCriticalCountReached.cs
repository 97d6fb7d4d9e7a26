/*
 * Declares an exception type that adds no members to Exception.
 */
using System;

namespace RENTELIO.Types.Infrastructure.Messages
{
    public class AggregateLoggerCriticalCountReached : Exception
    {
    }
}
