namespace Torrador.Wcf.Proxy.Client.Contracts;

/// <summary>
/// The proxy container's answer to "OnSendMessage": whether SAP took the message, and its text.
/// </summary>
public class SendMessageResponse
{
    public bool Success { get; set; }

    public string Message { get; set; }
}
