using Torrador.FileTransfer.Service.EdiFact.Templates.MD_Message;
using Torrador.Wcf.Proxy.Contracts;

namespace Torrador.Wcf.Proxy.Client.Contracts;

/// <summary>
/// What the Worker hands to the proxy container with "OnSendMessage": the SAP endpoint and login,
/// and the MBEG or the INKA message to pass on.
/// </summary>
public class SendMessageRequest : ISendMessageParameter
{
    /// <summary>
    /// For the deserializer of the receiving side.
    /// </summary>
    public SendMessageRequest()
    {
    }

    public SendMessageRequest(string sapMbegEndpointUrl, string sapTenant, string sapInstitution, string sapUsername, string sapPassword, MBEG mbegMessage)
    {
        SapMbegEndpointUrl = sapMbegEndpointUrl;
        SapTenant = sapTenant;
        SapInstitution = sapInstitution;
        SapUsername = sapUsername;
        SapPassword = sapPassword;
        MbegMessage = mbegMessage;
    }

    public SendMessageRequest(string sapInkaEndpointUrl, string sapTenant, string sapInstitution, string sapUsername, string sapPassword, INKA inkaMessage, bool useOldInkaApi)
    {
        SapInkaEndpointUrl = sapInkaEndpointUrl;
        SapTenant = sapTenant;
        SapInstitution = sapInstitution;
        SapUsername = sapUsername;
        SapPassword = sapPassword;
        InkaMessage = inkaMessage;
        UseOldInkaApi = useOldInkaApi;
    }

    public string SapInkaEndpointUrl { get; set; }

    public string SapMbegEndpointUrl { get; set; }

    public string SapTenant { get; set; }

    public string SapInstitution { get; set; }

    public string SapUsername { get; set; }

    public string SapPassword { get; set; }

    public MBEG MbegMessage { get; set; }

    public INKA InkaMessage { get; set; }

    public bool UseOldInkaApi { get; set; }

    public string ProxyUrl { get; set; }

    public string ProxyUsername { get; set; }

    public string ProxyPassword { get; set; }
}
