/*
 * Declares one string constant, CustomTokenScheme, whose value equals its name.
 */
namespace Torrador.Wcf.Proxy.Hub;

public record WcfProxyHubConstants
{
    public const string CustomTokenScheme = "CustomTokenScheme";
}
