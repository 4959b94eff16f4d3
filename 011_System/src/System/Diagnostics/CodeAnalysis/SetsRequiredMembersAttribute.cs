/*
 * Defines the attribute the C# compiler recognizes on a constructor that sets every required
 * member.
 */
namespace System.Diagnostics.CodeAnalysis;

[ExcludeFromCodeCoverage]
[AttributeUsage(AttributeTargets.Constructor, AllowMultiple = false, Inherited = false)]
internal sealed class SetsRequiredMembersAttribute : Attribute
{

    public SetsRequiredMembersAttribute() { }
}
