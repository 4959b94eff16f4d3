using System.Collections.Generic;

namespace Torrador.FileTransfer.Service.Configuration;

/// <summary>
/// The settings of one tenant database (Name is the connection name in EVRARAMgmt.config) with
/// its hospitals (Tenants, one per IK).
/// </summary>
public class GlobalTenantConfig
{
    public string Name { get; set; }

    public List<TenantConfig> Tenants { get; set; } = new();

    public Import21Config ImportService21 { get; set; }

    public Import301Config ImportService301 { get; set; }

    public MilezoConfig Milezo { get; set; }

    public bool? UseMilezoForFibu { get; set; }

    public SapConfig SapConfig { get; set; }

    public string CommonStoragePath { get; set; }
}
