/*
 * Base plugin that keeps the name and guid given at construction and does nothing by default; as a
 * MarshalByRefObject, it is reached by reference across application domains.
 */
using System;

namespace Torrador.Wcf.Proxy.Contracts;

public abstract class BasePlugin : MarshalByRefObject, IPlugin
{
    protected BasePlugin(string name, string guid)
    {
        Name = name;
        Guid = guid;
    }

    public void Dispose()
    {
    }

    public string Name { get; private set; }

    public string Guid { get; private set; }

    public virtual void SubscribeProxyMethods(IWcfProxyHubMethods hubMethods)
    {
    }

    /// <summary>
    /// Returns false for every method name and argument list unless a subclass overrides it.
    /// </summary>
    public virtual bool Execute(string methodName, params object[] args) => false;
}
