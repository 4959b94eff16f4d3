using System;
using Microsoft.Extensions.Options;
using Torrador.IXROVO.Common.Service.Interfaces;

namespace Torrador.IXROVO.Common.Service.Configuration
{
    /// <summary>
    /// Watches the bound settings of type T and raises ConfigurationChanged when the settings file
    /// is reloaded.
    /// </summary>
    public class ConfigurationMonitor<T> : IConfigurationMonitor, IDisposable
        where T : class
    {
        private readonly IDisposable _subscription;

        public ConfigurationMonitor(IOptionsMonitor<T> optionsMonitor)
        {
            _subscription = optionsMonitor.OnChange(configuration => ConfigurationChanged?.Invoke(configuration));
        }

        public event Action<object> ConfigurationChanged;

        public void Dispose()
        {
            _subscription?.Dispose();
        }
    }
}
