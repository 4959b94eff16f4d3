using System;
using System.Threading.Tasks;

namespace Torrador.Wcf.Proxy.Contracts;

/// <summary>
/// Because SendMessage is settable, the last assignment decides how messages are sent.
/// </summary>
public interface IWcfProxyHubMethods
{
    /// <summary>
    /// Gets or sets the action that will send a message.
    /// </summary>
    Func<ISendMessageParameter, Task<bool>> SendMessage { get; set; }
}
