/*
 * Logs exceptions locally, returns the messages as strings, and clears them.
 */
using System;
using System.Collections.Generic;

namespace RENTELIO.Selderex.Client.Common.Contracts.Logging
{
    public interface ILocalLoggingService
    {
        void LogException(Exception e);
        List<string> GetMessages();
        void ClearMessages();
    }
}
