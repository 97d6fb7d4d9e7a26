/*
 * Dictionary helpers for integer tallies. AddOrIncrease adds a value to an existing key's count or
 * inserts the key with that value, and the tuple and dictionary overloads route through it.
 * Merging {a:2} into {a:3, b:1} gives {a:5, b:1}. InitializeKey inserts default(O) only for a
 * missing key and leaves present keys unchanged.
 */
using System.Collections.Generic;

namespace RENTELIO.Base.Extensions
{
    public static class DictionaryExtensions
    {
        public static void AddOrIncrease<T>(this Dictionary<T, int> dic, T key, int value)
        {
            if (dic.ContainsKey(key))
            {
                dic[key] += value;
            }
            else
            {
                dic.Add(key, value);
            }
        }

        public static void AddOrIncrease<T>(this Dictionary<T, int> dic, (T, int) data)
        {
            dic.AddOrIncrease(data.Item1, data.Item2);
        }

        public static void AddOrIncrease<T>(this Dictionary<T, int> dic, Dictionary<T, int> data)
        {
            foreach(var d in data)
            {
                dic.AddOrIncrease(d.Key, d.Value);
            }
        }

        public static void InitializeKey<T, O>(this Dictionary<T, O> dic, T key)
        {
            if (!dic.ContainsKey(key))
            {
                dic.Add(key, default(O));
            }
        }
    }
}
