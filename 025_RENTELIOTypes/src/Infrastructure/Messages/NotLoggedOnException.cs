/*
 * Raises MessageException with the fixed key "@SYS2" when no logon exists.
 */
namespace RENTELIO.Types.Infrastructure.Messages
{
    public class NotLoggedOnException : MessageException
    {
        private const string NotLoggedOnError = "@SYS2";

        public NotLoggedOnException() : base(NotLoggedOnError) { }
    }

}
