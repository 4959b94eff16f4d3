/*
 * Supplies a null check that names the offending argument.
 */
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;

namespace Torrador.IXROVO.Common.Extensions.Pollyfills
{
    /// <summary>
    /// ThrowIfNull for callers written against targets that lack System.ArgumentNullException.ThrowIfNull.
    /// </summary>
    public static class ArgumentNullException
    {
        /// <summary>
        /// The caller's argument text becomes paramName, so ThrowIfNull(config) reports "config",
        /// and NotNull marks the argument as non-null after the call.
        /// </summary>
        public static void ThrowIfNull([NotNull] object argument, [CallerArgumentExpression(nameof(argument))] string paramName = null)
        {
            if (argument is null)
            {
                throw new System.ArgumentNullException(paramName);
            }
        }
    }
}
