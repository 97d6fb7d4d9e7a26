/*
 * Raises the fixed key "@SYS6" with the exceeded maximum count passed as message data.
 */
namespace RENTELIO.Types.Infrastructure.Messages
{
    public class SearchCountExceededException : MessageException
    {
        private const string SearchCountError = "@SYS6";

        public SearchCountExceededException(int maxcount) : base(SearchCountError, maxcount) { }
    }
}
