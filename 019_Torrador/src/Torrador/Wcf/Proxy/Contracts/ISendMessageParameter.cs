/*
 * Bundles what sending a message needs: the SAP endpoint URLs, tenant, institution and
 * credentials, the MBEG and INKA messages, a flag for the old INKA API, and proxy settings.
 */
using Torrador.FileTransfer.Service.EdiFact.Templates.MD_Message;

namespace Torrador.Wcf.Proxy.Contracts;

public interface ISendMessageParameter
{
    string SapInkaEndpointUrl { get; }

    string SapMbegEndpointUrl { get; }

    string SapTenant { get; }

    string SapInstitution { get; }

    string SapUsername { get; }

    string SapPassword { get; }

    MBEG MbegMessage { get; }

    INKA InkaMessage { get; }

    bool UseOldInkaApi { get; }

    /// <summary>
    /// Only member with a setter.
    /// </summary>
    string ProxyUrl { get; set; }

    string ProxyUsername { get; }

    string ProxyPassword { get; }
}
