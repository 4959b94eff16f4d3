/*
 * Contract for a context that holds one readable and writable value of type T.
 */
namespace Torrador.Wcf.Proxy.Contracts;

public interface IPluginContext<T>
{
    T Data { get; set; }
}
