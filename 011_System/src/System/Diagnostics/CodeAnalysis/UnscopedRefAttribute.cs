/*
 * Defines the attribute the C# compiler reads to lift the default scoped restriction on a method,
 * property or parameter.
 */
namespace System.Diagnostics.CodeAnalysis;


[AttributeUsage(AttributeTargets.Method | AttributeTargets.Property | AttributeTargets.Parameter, AllowMultiple = false, Inherited = false)]
[ExcludeFromCodeCoverage]
internal sealed class UnscopedRefAttribute : Attribute
{
    public UnscopedRefAttribute() { }
}
