/*
 * Defines the attribute the C# compiler emits on types, fields and properties that carry the
 * required modifier.
 */
using System.Diagnostics.CodeAnalysis;

namespace System.Runtime.CompilerServices;

/// <summary>
/// Each target may carry at most one of these, and derived types do not inherit it.
/// </summary>
[AttributeUsage(AttributeTargets.Class | AttributeTargets.Field | AttributeTargets.Property | AttributeTargets.Struct, AllowMultiple = false, Inherited = false)]
[ExcludeFromCodeCoverage]
internal sealed class RequiredMemberAttribute : Attribute
{
    public RequiredMemberAttribute() { }
}
