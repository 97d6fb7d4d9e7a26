/*
 * Extends the error text type with a flag for an invalid token.
 */
namespace RENTELIO.Types.Infrastructure.Messages
{
    public class ErrorMessageTokenExpired : ErrorMessage
    {
        public bool InvalidToken { get; set; }
    }
}
