#pragma warning disable SA1403 // File may only contain a single namespace
#pragma warning disable SA1649 // File name should match first type name
using System;

namespace Microsoft.CodeAnalysis
{
    /// <summary>
    /// Declared internally in the Microsoft.CodeAnalysis namespace so the compiler can resolve this
    /// attribute by its full name when building for this target.
    /// </summary>
    internal sealed class EmbeddedAttribute : Attribute
    {
        public EmbeddedAttribute()
        {
        }
    }
}
