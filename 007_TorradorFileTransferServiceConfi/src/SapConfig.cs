namespace Torrador.FileTransfer.Service.Configuration;

/// <summary>
/// How a tenant database sends MBEG and INKA messages to SAP.
/// </summary>
public class SapConfig
{
    public SapMode Mode { get; set; }

    public string InkaEndpointUrl { get; set; }

    public string MbegEndpointUrl { get; set; }

    public string Tenant { get; set; }

    public string Institution { get; set; }

    public string Username { get; set; }

    /// <summary>
    /// Stored encrypted (SimpleAes).
    /// </summary>
    public string Password { get; set; }

    public bool UseOldInkaApi { get; set; }
}

public enum SapMode
{
    None,
    Standalone,
    OnPremise,
    RZV,
}
