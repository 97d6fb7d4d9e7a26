/*
 * Raises MessageException with a caller-given label, optionally with format data, for validation
 * failures.
 */
namespace RENTELIO.Types.Infrastructure.Messages
{
    public class ValidationException : MessageException
    {
        public ValidationException(string label) : base(label) { }
        public ValidationException(string label, params object[] data) : base(label, data) { }
    }
}
