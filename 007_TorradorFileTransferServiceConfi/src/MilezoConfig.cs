using System;

namespace Torrador.FileTransfer.Service.Configuration;

/// <summary>
/// The Milezo accounting (FIBU) exchange folders of a tenant database.
/// </summary>
public class MilezoConfig
{
    public string ExportPath { get; set; }

    public string ImportPath { get; set; }

    public TimeSpan Interval { get; set; }
}
