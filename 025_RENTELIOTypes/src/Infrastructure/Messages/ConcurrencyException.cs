/*
 * Signals an update conflict with either a fixed Swedish message or a caller-supplied, already
 * translated text.
 */
namespace RENTELIO.Types.Infrastructure.Messages
{
    public class ConcurrencyException : MessageException
    {
        private const string ConcurrencyError = "En uppdateringskonflikt har inträffat. Läs om data och försök igen.";
        
        public ConcurrencyException() : base(ConcurrencyError) { }

        /// <summary>
        /// Passes the caller's text to the base unchanged, in place of the fixed default.
        /// </summary>
        public ConcurrencyException(string translated) : base(translated) { }
    }
}
