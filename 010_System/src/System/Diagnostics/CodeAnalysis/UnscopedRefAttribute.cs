using System.Diagnostics.CodeAnalysis;

namespace System.Diagnostics.CodeAnalysis
{
    /// <summary>
    ///     Indicates that a method or property returns a <see langword="ref" /> or <see langword="readonly ref" />,
    ///     but not a '<see langword="ref" /> <see langword="struct" />'. That is, it may return by reference,
    ///     but any references it returns can only be scoped to the containing method or property, not to its containing type.
    /// </summary>
    [ExcludeFromCodeCoverage]
    [AttributeUsage( AttributeTargets.Method | AttributeTargets.Parameter |
                     AttributeTargets.Property, AllowMultiple = false, Inherited = false )]
    internal sealed class UnscopedRefAttribute : Attribute
    {
        /// <summary>
        ///     Initializes a new instance of the <see cref="UnscopedRefAttribute" /> class.
        /// </summary>
        public UnscopedRefAttribute()
        {
        }
    }
}
