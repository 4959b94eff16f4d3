using System;

namespace Torrador.FileTransfer.Service.Configuration;

/// <summary>
/// The §21 import job of a tenant database.
/// </summary>
public class Import21Config
{
    public bool Activated { get; set; }

    public TimeSpan PollingInterval { get; set; }

    public string IncludePattern { get; set; }

    public string PathExe { get; set; }

    public string Source { get; set; }

    public string Target { get; set; }

    public NetWorkUserConfig NetworkUser { get; set; }
}
