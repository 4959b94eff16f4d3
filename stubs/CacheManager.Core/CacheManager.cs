// Stand-in for the CacheManager.Core package (not served here): the members the repositories of
// 015 call, handing the storage on to Microsoft.Extensions.Caching.Memory.
using Microsoft.Extensions.Caching.Memory;

namespace CacheManager.Core;

public enum ExpirationMode
{
    Default = 0,
    None = 1,
    Sliding = 2,
    Absolute = 3
}

/// <summary>One cached value under its key.</summary>
public class CacheItem<T>
{
    public CacheItem(string key, T value)
    {
        Key = key;
        Value = value;
    }

    public string Key { get; }

    public T Value { get; }
}

public interface ICacheManager<T> : IDisposable
{
    bool Exists(string key);

    bool Remove(string key);

    /// <summary>
    /// Returns the cached item, or adds the one the factory makes. False when the factory gives
    /// null: then nothing is stored and item is null.
    /// </summary>
    bool TryGetOrAdd(string key, Func<string, CacheItem<T>> valueFactory, out CacheItem<T> item);
}

/// <summary>The settings part handed to <see cref="CacheFactory.Build{T}"/>.</summary>
public class ConfigurationBuilderCachePart
{
    internal ConfigurationBuilderCacheHandlePart Handle { get; private set; }

    /// <summary>
    /// Each call replaces the handle this part holds, so this stub keeps only one cache layer,
    /// while CacheManager adds another handle on each call and layers them.
    /// </summary>
    public ConfigurationBuilderCacheHandlePart WithMicrosoftMemoryCacheHandle()
    {
        Handle = new ConfigurationBuilderCacheHandlePart(this);
        return Handle;
    }
}

public class ConfigurationBuilderCacheHandlePart
{
    internal ConfigurationBuilderCacheHandlePart(ConfigurationBuilderCachePart parent)
    {
        Parent = parent;
    }

    internal ConfigurationBuilderCachePart Parent { get; }

    internal ExpirationMode ExpirationMode { get; private set; } = ExpirationMode.None;

    internal TimeSpan Timeout { get; private set; }

    public ConfigurationBuilderCachePart WithExpiration(ExpirationMode mode, TimeSpan timeout)
    {
        ExpirationMode = mode;
        Timeout = timeout;
        return Parent;
    }
}

public static class CacheFactory
{
    public static ICacheManager<T> Build<T>(Action<ConfigurationBuilderCachePart> settings)
    {
        var part = new ConfigurationBuilderCachePart();
        settings?.Invoke(part);
        // Without a handle this stub builds a plain memory cache that never expires, while
        // CacheManager throws when no cache handle is configured.
        return new MemoryCacheManager<T>(part.Handle?.ExpirationMode ?? ExpirationMode.None, part.Handle?.Timeout ?? TimeSpan.Zero);
    }
}

internal sealed class MemoryCacheManager<T> : ICacheManager<T>
{
    private readonly MemoryCache _cache = new(new MemoryCacheOptions());
    private readonly object _lock = new();
    private readonly ExpirationMode _mode;
    private readonly TimeSpan _timeout;

    public MemoryCacheManager(ExpirationMode mode, TimeSpan timeout)
    {
        _mode = mode;
        _timeout = timeout;
    }

    public bool Exists(string key) => _cache.TryGetValue(key, out _);

    public bool Remove(string key)
    {
        var existed = Exists(key);
        _cache.Remove(key);
        return existed;
    }

    public bool TryGetOrAdd(string key, Func<string, CacheItem<T>> valueFactory, out CacheItem<T> item)
    {
        lock (_lock)
        {
            if (_cache.TryGetValue(key, out CacheItem<T> cached))
            {
                item = cached;
                return true;
            }

            item = valueFactory(key);
            if (item == null)
            {
                return false;
            }

            var options = new MemoryCacheEntryOptions();
            if (_timeout > TimeSpan.Zero)
            {
                if (_mode == ExpirationMode.Sliding)
                {
                    options.SlidingExpiration = _timeout;
                }
                else if (_mode != ExpirationMode.None)
                {
                    options.AbsoluteExpirationRelativeToNow = _timeout;
                }
            }

            _cache.Set(key, item, options);
            return true;
        }
    }

    public void Dispose() => _cache.Dispose();
}
