/*
 * Cache contracts keyed by string. Settings are passed either directly or through a factory,
 * GetOrPut takes a provider for the value, and IObjectCache adds Clear. T is limited to classes.
 */
using System;

namespace RENTELIO.Types
{
    public interface ICache
    {
        void Put<T>(string key, T dataToPut, CacheItemSettings settings = null) where T : class;
        void Put<T>(string key, T dataToPut, Func<CacheItemSettings> settings) where T : class;
        T Get<T>(string key) where T : class;
        void Remove(string key);
        T GetOrPut<T>(string key, Func<T> provider, CacheItemSettings settings = null) where T : class;
        T GetOrPut<T>(string key, Func<T> provider, Func<CacheItemSettings> settings) where T : class;
    }

    public interface IObjectCache : ICache
    {
        void Clear();
    }
}
