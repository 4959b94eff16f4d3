/*
 * Implements the cache service with a MemoryCache owned by each instance, so entries are never
 * shared between instances.
 */
using System;
using Microsoft.Extensions.Caching.Memory;

namespace Torrador.IXROVO.Common.Caching
{
    /// <summary>
    /// ICacheService over a process-local MemoryCache of its own.
    /// </summary>
    public class InMemoryCache : ICacheService
    {
        private readonly MemoryCache _cache = new MemoryCache(new MemoryCacheOptions());

        public void Clear(string key)
        {
            _cache.Remove(key);
        }

        public T GetOrSet<T>(string key, Func<T> factory, TimeSpan duration)
        {
            return _cache.GetOrCreate(key, entry =>
            {
                // Expiry is counted from when the entry is created, so reads do not extend it; the
                // factory runs only on a miss.
                entry.AbsoluteExpirationRelativeToNow = duration;
                return factory();
            });
        }
    }
}
