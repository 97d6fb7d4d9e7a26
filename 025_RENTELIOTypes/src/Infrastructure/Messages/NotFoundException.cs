/*
 * Reports a missing item, either as key "@SYS7" with the object name and id, or with any caller
 * key and data.
 */
namespace RENTELIO.Types.Infrastructure.Messages
{
    public class NotFoundException : MessageException
    {
        private const string NotFoundError = "@SYS7";

        public NotFoundException(string objectname, int id) : base(NotFoundError, objectname, id) { }

        public NotFoundException(string key, params object[] data) : base(key, data) { }
    }
}
