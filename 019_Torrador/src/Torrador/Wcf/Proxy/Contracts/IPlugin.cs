/*
 * Plugin contract: name, guid, hub method subscription, and calls made by method name, plus
 * disposal.
 */
using System;

namespace Torrador.Wcf.Proxy.Contracts;

public interface IPlugin : IDisposable
{
    string Name { get; }

    string Guid { get; }

    void SubscribeProxyMethods(IWcfProxyHubMethods hubMethods);

    bool Execute(string methodName, params object[] args);
}
