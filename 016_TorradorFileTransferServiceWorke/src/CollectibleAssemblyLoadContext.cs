/*
 * An unloadable assembly load context whose Load override resolves nothing itself, so dependency
 * lookups fall back to the default context.
 */
using System.Reflection;
using System.Runtime.Loader;

namespace Torrador.FileTransfer.Service.Worker
{
    /// <summary>
    /// Class CollectibleAssemblyLoadContext.
    /// Implements the <see cref="AssemblyLoadContext" />
    /// </summary>
    /// <seealso cref="AssemblyLoadContext" />
    public class CollectibleAssemblyLoadContext : AssemblyLoadContext
    {
        /// <summary>
        /// Passing true to the base constructor makes the context collectible, so it can be
        /// unloaded once nothing references its assemblies.
        /// </summary>
        public CollectibleAssemblyLoadContext() : base(true)
        {
        }

        protected override Assembly Load(AssemblyName assemblyName)
        {
            return null;
        }
    }
}
