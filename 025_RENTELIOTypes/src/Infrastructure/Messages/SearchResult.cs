/*
 * Holds one page of query results with a count and an optional page number; Any is false when the
 * list is null or empty.
 */
using System.Collections.Generic;
using System.Linq;

namespace RENTELIO.Types.Infrastructure.Messages
{
    [System.Serializable]
    public class SearchResult<T>
    {
        public bool Any()
        {
            return Result != null && Result.Any();
        }
        public List<T> Result { get; set; }
        public int QueryCount { get; set; }
        public int? Page { get; set; }
    }
}
