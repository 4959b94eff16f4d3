namespace Torrador.Wcf.Proxy.Hub;

/// <summary>
/// Where the proxy container program lies (ProxyPath, a folder) and the Worker address it
/// connects back to (ProxyUrl, the Worker's "urls"; the first one is used).
/// </summary>
public class WcfProxyManagerOptions
{
    public string ProxyPath { get; set; } = string.Empty;

    public string ProxyUrl { get; set; } = string.Empty;
}
