using System;
using System.Runtime.Serialization;
using System.Reflection;

namespace Torrador.FileTransfer.Service.Worker
{
    /// <summary>
    /// Helper class to ensure correct type mapping
    /// </summary>
    class BindChanger : SerializationBinder
    {
        /// <summary>
        /// Overriden to implement <see cref="SerializationBinder"/>
        /// </summary>
        public override Type BindToType(string assemblyName, string typeName)
        {
            // The incoming assemblyName is ignored; every type is resolved against this executing
            // assembly, so stored data written by another assembly still maps here.
            var executingAssemblyName = Assembly.GetExecutingAssembly().FullName;
            // Type.GetType returns null when the name is absent from this assembly.
            Type typeToDeserialize = Type.GetType(String.Format("{0}, {1}", typeName, executingAssemblyName));
            return typeToDeserialize;
        }
    }
}
