/*
 * Raises MessageException with the fixed key "@SYS5" for an unauthorized action.
 */
namespace RENTELIO.Types.Infrastructure.Messages
{
    public class NotAuthorizedException : MessageException
    {
        private const string NotAthorizedError = "@SYS5";

        public NotAuthorizedException() : base(NotAthorizedError) { }
    }
}
