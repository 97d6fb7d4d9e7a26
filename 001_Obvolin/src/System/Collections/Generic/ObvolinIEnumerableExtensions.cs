using System.Diagnostics.CodeAnalysis;
using System.Linq;
namespace System.Collections.Generic
{
    public static class ObvolinIEnumerableExtensions
    {
        /// <summary>
        /// 1800 keeps each chunk under the 2100-parameter limit named below, leaving room for other
        /// parameters in the same statement.
        /// </summary>
        const int SQLChunkSize = 1800;
        /// <summary>
        /// for evoking code that has side effects
        /// </summary>
        public static IEnumerable<T> ForEach<T>(this IEnumerable<T> source, Action<T> action)
        {
            // This runs immediately, not deferred; every action has run before the method returns.
            foreach (var s in source)
            {
                action(s);
            }

            // The same source is returned, so enumerating a lazy query again runs it again.
            return source;
        }
        /// <summary>
        /// 
        /// Used to manage the creation of SQL-string with over 2100 parameters.
        /// 
        /// Breaks a list in subsequent list with a maximum size of chunksize.
        /// If chunksize not set, uses ObvolinIEnumerableExtensions.SQLChunkSize.
        /// 
        /// Normally uses where(table => list.Contains(table.column)): 
        ///      select * from table where column in (select column from table where column in (1, 2, 3, ..., n))
        /// 
        /// It is better to do a select with the local list, then with the chunked list do:
        ///      select * from table where column in ( 1, 2, ..., chunksize).
        /// 
        /// If the local list is 300 items long and the chunksize 100:
        /// 
        ///      local_list = (1, 2, 3, ... 300);
        ///      for list in local_list.chunk(100)
        ///              result += select* from table where column in (list)
        ///      return result
        /// 
        /// Will result in 3*100 parameters in the chunks instead of 300.
        /// Personal tests shows 2100 is the maxparameter number of the SQL Server.
        /// 
        /// </summary>
        /// <param name="chunksize"> chunk size must be > 0, otherwise an ArgumentOutOfRangeException is thrown </param>
        public static IEnumerable<IEnumerable<T>> Chunk<T>(this IEnumerable<T> source, int chunksize = SQLChunkSize)
        {
            // This is an iterator, so the check runs on the first MoveNext, not at the call.
            if (chunksize <= 0)
            {
                throw new ArgumentOutOfRangeException("Chunksize have to be > 0");
            }
            // Each pass stacks another Skip on the source, so Any re-reads the skipped items from
            // the start; a lazy source is re-evaluated on every pass.
            while (source.Any())
            {
                // Each chunk is itself deferred: 300 items with chunksize 100 yield three chunks
                // of 100, each read when enumerated.
                yield return source.Take(chunksize);
                source = source.Skip(chunksize);
            }
        }

        /// <summary>
        /// Returns distinct elements from a sequence by comparing the keys returned by the key selector.  
        /// The first element of each key is kept.
        /// </summary>
        /// <typeparam name="T">Identifies the type of source elements.</typeparam>
        /// <param name="q">The sequence to remove duplicate elements from.</param>
        /// <param name="keySelector">A function that returns the key to compare elements by.</param>
        /// <returns>non repeating sequence of T</returns>
		/// <remarks>
		/// A <see cref="ArgumentNullException"/> could be thrown when using deferred execution and
		/// this exception is not handled. It is recommended to use this method on small collections.
		/// </remarks>
        public static IEnumerable<T> Distinct<T, TKey>(this IEnumerable<T> q, Func<T, TKey> keySelector)
        {
            // GroupBy buffers the whole sequence when enumerated and orders groups by first
            // appearance, so the result keeps source order.
            return q
                // generate a sequence of "sets" all with the same key
                .GroupBy(keySelector)
                // select the first element of each set
                .Select((x) => x.First());
        }

        public static List<T> AddIfNotNull<T>(this List<T> source, T? obj)
        {
            if (obj == null)
            {
                return source;
            }
            source.Add(obj);
            return source;
        }

        /// <summary>
        /// Null elements inside the list are dropped too, not only a null or empty list.
        /// </summary>
        public static List<T> AddRangeIfNotNull<T>(this List<T> source, List<T>? obj)
        {
            if (obj == null || !obj.Any())
            {
                return source;
            }
            source.AddRange(obj.Where(x => x != null));
            return source;
        }

        public static List<string> AddIfNotNullOrEmpty(this List<string> source, string? obj)
        {
            if (obj == null || !obj.HasValue())
            {
                return source;
            }
            source.Add(obj);
            return source;
        }

        public static List<T> AddIfNotNull<T>(this List<T> source, T? obj) where T :struct
        {
            if (obj == null)
            {
                return source;
            }
            source.Add(obj.Value);
            return source;
        }

        /// <summary>
        /// A null source is returned as null, not created.
        /// </summary>
        public static List<T> AddIfUnique<T, TKey>(this List<T> source, T? obj, Func<T, TKey> lookup)
        {
            if (obj == null)
            {
                return source;
            }
            if (source == null)
            {
                return source;
            }

            // lookup runs twice per existing item, a linear scan, and a null key from an existing
            // item throws.
            if (source.Any(x => lookup.Invoke(x)!.Equals(lookup.Invoke(obj))))
            {
                return source;
            }
            
            source.Add(obj);
            return source;
        }

        /// <summary>
        /// The predicate receives the existing item first and the candidate second.
        /// </summary>
        public static List<T> AddIfUnique<T, TKey>(this List<T> source, T? obj, Func<T, T, bool> predicate)
        {
            if (obj == null)
            {
                return source;
            }
            if (source == null)
            {
                return source;
            }

            if (source.Any(x => predicate.Invoke(x, obj)))
            {
                return source;
            }

            source.Add(obj);
            return source;
        }

        public static List<T> AddIfUnique<T>(this List<T> source, T? obj) where T:struct
        {
            if (obj == null)
            {
                return source;
            }

            if (source == null)
            {
                return source;
            }

            // The key must not be null, because Equals is called on it.
            if (source.Any(x => x.Equals(obj)))
            {
                return source;
            }

            source.Add(obj.Value);
            return source;
        }

        /// <summary>
        /// Adds the entry only when the value is not null; a key already present throws, as Add does.
        /// </summary>
        public static Dictionary<TKey, TValue> AddIfNotNull<TKey, TValue>(this Dictionary<TKey, TValue> source, TKey key, TValue value)
        {
            if (value == null)
            {
                return source;
            }
            source.Add(key, value);
            return source;
        }

        /// <summary>
        /// NotNullWhen lets callers use the list without a null check after a true result.
        /// </summary>
        public static bool HasValue<T> ([NotNullWhen(true)] this IList<T>? source)
        {
            return source != null && source.Count > 0;
        }
    }
}
