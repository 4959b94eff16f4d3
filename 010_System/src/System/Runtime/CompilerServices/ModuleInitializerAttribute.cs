using System.Diagnostics.CodeAnalysis;

namespace System.Runtime.CompilerServices
{
    /// <summary>
    ///     Used to indicate to the compiler that a method should be called
    ///     in its containing module's initializer.
    /// </summary>
    /// <remarks>
    ///     When one or more valid methods with this attribute are found in a compilation,
    ///     the compiler will emit a module initializer which calls each of the attributees.
    /// </remarks>
    [ExcludeFromCodeCoverage]
    [AttributeUsage( AttributeTargets.Method, Inherited = false )]
    internal sealed class ModuleInitializerAttribute : Attribute
    {
        /// <summary>
        ///     Initializes a new instance of the <see cref="ModuleInitializerAttribute" /> class.
        /// </summary>
        public ModuleInitializerAttribute()
        {
        }
    }
}
