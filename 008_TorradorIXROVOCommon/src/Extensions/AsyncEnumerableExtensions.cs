using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Threading;

namespace Torrador.IXROVO.Common.Extensions
{
    public static class AsyncEnumerableExtensions
    {
        /// <summary>
        /// Hands on the items of the source that pass the filter. An exception while enumerating
        /// is given to onError (with the message, or a default one) and ends the sequence instead
        /// of reaching the caller.
        /// </summary>
        public static async IAsyncEnumerable<T> WrapWithTryCatch<T>(this IAsyncEnumerable<T> source, string errorMessage,
            Func<T, bool> filter, Action<Exception, string, object[]> onError, [EnumeratorCancellation] CancellationToken cancellationToken = default)
        {
            await using var enumerator = source.GetAsyncEnumerator(cancellationToken);
            while (true)
            {
                T item;
                try
                {
                    if (!await enumerator.MoveNextAsync().ConfigureAwait(false))
                    {
                        yield break;
                    }

                    item = enumerator.Current;
                }
                catch (Exception e)
                {
                    onError?.Invoke(e, errorMessage ?? "An error occurred during enumeration.", Array.Empty<object>());
                    yield break;
                }

                if (filter == null || filter(item))
                {
                    yield return item;
                }
            }
        }
    }
}
