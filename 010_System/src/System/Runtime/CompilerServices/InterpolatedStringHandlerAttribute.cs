using System.Diagnostics.CodeAnalysis;

namespace System.Runtime.CompilerServices
{
    /// <summary>
    ///     Indicates the attributed type is to be used as an interpolated string handler.
    /// </summary>
    [ExcludeFromCodeCoverage]
    [AttributeUsage( AttributeTargets.Class | AttributeTargets.Struct, AllowMultiple = false, Inherited = false )]
    internal sealed class InterpolatedStringHandlerAttribute : Attribute
    {
        /// <summary>
        ///     Initializes a new instance of the <see cref="InterpolatedStringHandlerAttribute" /> class.
        /// </summary>
        public InterpolatedStringHandlerAttribute()
        {
        }
    }
}
