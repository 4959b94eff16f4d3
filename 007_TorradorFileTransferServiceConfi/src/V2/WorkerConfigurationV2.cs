using System;
using System.Collections.Generic;
using Newtonsoft.Json.Linq;

namespace Torrador.FileTransfer.Service.Configuration.V2;

/// <summary>
/// Settings layout V2: tenants as database name → settings with IK → LE-portal client.
/// </summary>
public class WorkerConfigurationV2
{
    public WorkerConfigurationVersion Version { get; set; } = WorkerConfigurationVersion.V2;

    public JObject Serilog { get; set; }

    public string Urls { get; set; }

    public string IXROVOAppPath { get; set; }

    public string TempDirectory { get; set; }

    public TimeSpan PollingInterval { get; set; }

    public TimeSpan PollingIntervalProcessInformation { get; set; }

    public string ProxyUrl { get; set; }

    public bool UseSystemProxy { get; set; }

    public string ElveriaUrl { get; set; }

    public string ElveriaAuthUrl { get; set; }

    public TimeSpan DownloadPauseDelay { get; set; }

    public TimeSpan DownloadFileTimeout { get; set; }

    public TimeSpan UploadFileTimeout { get; set; }

    public TimeSpan RequestTimeout { get; set; }

    public bool SkipZipFiles { get; set; }

    public bool DisableEVRARAWorker { get; set; }

    public bool DisableErrorDocumentsService { get; set; }

    public bool RunErrorDocumentsService { get; set; }

    public bool AutoCheckOutProcesses { get; set; }

    public bool IgnoreFinishedForPeriodState { get; set; }

    public IDictionary<string, GlobalTenantConfigV2> Tentants { get; set; } = new Dictionary<string, GlobalTenantConfigV2>();
}

public class GlobalTenantConfigV2
{
    public IDictionary<string, TenantConfigV2> Tentants { get; set; } = new Dictionary<string, TenantConfigV2>();

    public Import21ConfigV2 ImportService21 { get; set; }

    public Import301ConfigV2 ImportService301 { get; set; }

    public MilezoConfigV2 Milezo { get; set; }

    public bool? UseMilezoForFibu { get; set; }

    public string CommonStoragePath { get; set; }
}

public class TenantConfigV2
{
    public string ElveriaClientId { get; set; }

    public string ElveriaClientSecret { get; set; }
}

public class NetWorkUserConfigV2
{
    public string Username { get; set; }

    public string Password { get; set; }
}

public class Import301ConfigV2
{
    public bool Activated { get; set; }

    public TimeSpan PollingInterval { get; set; }

    public string IncludePattern { get; set; }

    public string ExcludePattern { get; set; }

    public DateTime StartDate { get; set; }

    public DateTime EndDate { get; set; }

    public string PathExe { get; set; }

    public string Send { get; set; }

    public string SourceKH { get; set; }

    public string SourceKK { get; set; }

    public string Target { get; set; }

    public NetWorkUserConfigV2 NetworkUser { get; set; }
}

public class Import21ConfigV2
{
    public bool Activated { get; set; }

    public TimeSpan PollingInterval { get; set; }

    public string IncludePattern { get; set; }

    public string PathExe { get; set; }

    public string Source { get; set; }

    public string Target { get; set; }

    public NetWorkUserConfigV2 NetworkUser { get; set; }
}

public class MilezoConfigV2
{
    public string ExportPath { get; set; }

    public string ImportPath { get; set; }

    public TimeSpan Interval { get; set; }
}
