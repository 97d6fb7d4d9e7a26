/*
 * Extends IDictionary with MergeSafe and RemoveSafe; how they behave is left to implementations.
 */
using System.Collections.Generic;

namespace RENTELIO.Types.Infrastructure.Collections
{
    /// <summary>
    /// Threadsäker dictionary
    /// </summary>
    public interface IThreadSafeDictionary<TKey, TValue> : IDictionary<TKey, TValue>
    {
        void MergeSafe(TKey key, TValue newValue);
        void RemoveSafe(TKey key);
    }
}
