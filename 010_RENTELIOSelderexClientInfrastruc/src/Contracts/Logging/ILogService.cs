using System;

namespace RENTELIO.Selderex.Client.Infrastructure.Contracts.Logging
{
    /// <summary>
    /// Logs errors and messages locally and uploads them to the server.
    /// </summary>
    public interface ILogService
    {
        void LogException(Exception e);
        void Log(string message);
        /// <summary>
        /// True when everything logged so far has reached the server.
        /// </summary>
        bool UploadExceptions();
    }
}
