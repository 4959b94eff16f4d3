namespace Torrador.FileTransfer.Service.Configuration;

/// <summary>
/// One hospital (IK) of a tenant database: its LE-portal client and QUAMERA archive.
/// </summary>
public class TenantConfig
{
    public string Ik { get; set; }

    public string ElveriaClientId { get; set; }

    public string ElveriaClientSecret { get; set; }

    /// <summary>
    /// Largest LE-portal upload, in bytes.
    /// </summary>
    public long MaxUploadSize { get; set; }

    public QUAMERAConfig QUAMERAConfig { get; set; }
}
