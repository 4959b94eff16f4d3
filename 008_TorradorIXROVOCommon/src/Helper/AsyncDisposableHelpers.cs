using System;

namespace Torrador.IXROVO.Common.Helper
{
    public static class AsyncDisposableHelpers
    {
        /// <summary>
        /// For "await using (x.AsAsyncDisposable(out var y))": hands back the value both as the
        /// disposable and, typed, through the out parameter.
        /// </summary>
        public static IAsyncDisposable AsAsyncDisposable<T>(this T value, out T same)
            where T : IAsyncDisposable
        {
            same = value;
            return value;
        }
    }
}
