/*
 * Signals a repeated logon by passing a fixed English message text to MessageException.
 */
namespace RENTELIO.Types.Infrastructure.Messages
{
    public class AlreadyLoggedOnException : MessageException
    {
        private const string AlreadyLoggedOnError = "Already logged on!";
        public AlreadyLoggedOnException() : base(AlreadyLoggedOnError) { }
    }
}
