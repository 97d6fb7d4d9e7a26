/*
 * Carries a single error text as a plain settable property.
 */
namespace RENTELIO.Types.Infrastructure.Messages
{
    public class ErrorMessage
    {
        public string Error { get; set; }
    }
}
