/*
 * Raises MessageException with the fixed key "@SYS3" for an invalid token.
 */
namespace RENTELIO.Types.Infrastructure.Messages
{
    public class InvalidTokenException : MessageException
    {
        private const string InvalidTokenError = "@SYS3";
        public InvalidTokenException() : base(InvalidTokenError) { }
    }
}
