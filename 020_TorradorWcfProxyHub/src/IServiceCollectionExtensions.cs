using Microsoft.Extensions.DependencyInjection;

namespace Torrador.Wcf.Proxy.Hub;

public static class IServiceCollectionExtensions
{
    /// <summary>
    /// Registers the WcfProxyManager as a singleton with its options.
    /// </summary>
    public static IServiceCollection AddWcfProxyManager(this IServiceCollection services, Action<WcfProxyManagerOptions> configure)
    {
        services.Configure(configure);
        services.AddSingleton<WcfProxyManager>();
        return services;
    }
}
