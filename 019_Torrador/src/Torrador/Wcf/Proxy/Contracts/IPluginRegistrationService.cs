/*
 * Contract for a service that accepts a plugin passed in for registration.
 */
namespace Torrador.Wcf.Proxy.Contracts;

public interface IPluginRegistrationService
{
    void Register(IPlugin requestingPlugin);
}
