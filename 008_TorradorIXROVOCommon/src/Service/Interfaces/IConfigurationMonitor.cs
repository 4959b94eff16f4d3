using System;

namespace Torrador.IXROVO.Common.Service.Interfaces
{
    /// <summary>
    /// Tells the workers that the settings were reloaded.
    /// </summary>
    public interface IConfigurationMonitor
    {
        /// <summary>
        /// Raised with the new settings object.
        /// </summary>
        event Action<object> ConfigurationChanged;
    }
}
