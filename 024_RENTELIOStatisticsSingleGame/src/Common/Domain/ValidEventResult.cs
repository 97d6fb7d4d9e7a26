/*
 * Result of validating one event: its id, whether it is valid, and error text.
 */
namespace RENTELIO.Statistics.SingleGame.Common.Domain
{
    public class ValidEventResult
    {
        public int EventId { get; set; }
        public bool Valid { get; set; }
        public string ErrorInfo { get; set; }
    }
}
