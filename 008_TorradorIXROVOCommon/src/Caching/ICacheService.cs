using System;

namespace Torrador.IXROVO.Common.Caching
{
    public interface ICacheService
    {
        /// <summary>
        /// Removes the entry of the key.
        /// </summary>
        void Clear(string key);

        /// <summary>
        /// The cached value of the key, or the factory's value, kept for the given time.
        /// </summary>
        T GetOrSet<T>(string key, Func<T> factory, TimeSpan duration);
    }
}
