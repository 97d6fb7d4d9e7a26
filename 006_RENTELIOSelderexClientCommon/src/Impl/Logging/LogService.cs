/*
 * Routes exceptions and plain messages into the local log file, and uploads the collected entries
 * to the server when it is reachable.
 */
using System;
using System.Linq;

using RENTELIO.Types.Infrastructure.Messages;
using RENTELIO.Base.Extensions;
using RENTELIO.Selderex.Client.Common.Contracts;
using RENTELIO.Selderex.Client.Common.Contracts.Logging;
using RENTELIO.Selderex.Client.Infrastructure.Contracts.Logging;

namespace RENTELIO.Selderex.Client.Common.Impl.Logging
{
    internal class LogService : ClientCommonImplBase, ILogService
    {
        IServerFunctions _serverFunctions;
        ILocalLoggingService _LocalLoggingService;

        public LogService(IServerFunctions isf, ILocalLoggingService lls)
        {
            _serverFunctions = isf;
            _LocalLoggingService = lls;
        }

		protected override void performInit()
		{
			
		}

		public void LogException(Exception e)
        {
            _LocalLoggingService.LogException(e);
        }

        /// <summary>
        /// Wrapping the text in a MessageException that is never thrown gives plain messages the
        /// same report format, with an empty stack trace.
        /// </summary>
        public void Log(string message)
        {
            var ex = new MessageException(message);
            _LocalLoggingService.LogException(ex);
        }

        /// <summary>
        /// Returns false when the server is unavailable or any step throws, and true when there is
        /// nothing to send or the upload succeeded. The file is archived only after LogExceptions
        /// returns, so a failed upload keeps the entries for the next attempt.
        /// </summary>
        public bool UploadExceptions()
        {
            try
            {
                if (!_serverFunctions.IsAvailable)
                    return false;

                var messages = _LocalLoggingService.GetMessages();
                if (!messages.Any())
                    return true;

                _serverFunctions.LogExceptions(messages);

                _LocalLoggingService.ClearMessages();

                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
