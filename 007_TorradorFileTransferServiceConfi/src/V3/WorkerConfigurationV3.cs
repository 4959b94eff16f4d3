/*
 * Describes the V3 layout of the worker settings as plain data classes, with no behaviour of their
 * own. WorkerConfigurationV3 holds the global settings and a list of GlobalTenantConfigV3 entries.
 * Each entry is one named database with its IK tenants and optional import, Milezo and SAP
 * sections. The two import sections share NetWorkUserConfigV3 for their credentials. The Serilog
 * section is kept as a raw JObject, so its content is not checked here.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json.Linq;

namespace Torrador.FileTransfer.Service.Configuration.V3;

/// <summary>
/// Settings layout V3: tenants as a list of named databases with their hospitals (one per IK).
/// </summary>
public class WorkerConfigurationV3
{
    /// <summary>
    /// Defaults to V3, so an instance built in code reports this layout even when no Version value
    /// is read into it.
    /// </summary>
    public WorkerConfigurationVersion Version { get; set; } = WorkerConfigurationVersion.V3;

    /// <summary>
    /// Kept as an untyped JSON tree and passed on as it stands.
    /// </summary>
    public JObject Serilog { get; set; }

    public string Urls { get; set; }

    public string IXROVOAppPath { get; set; }

    public string TempDirectory { get; set; }

    /// <summary>
    /// None of the TimeSpan settings here has an initializer, so an unset one is TimeSpan.Zero.
    /// </summary>
    public TimeSpan PollingInterval { get; set; }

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

    public bool AutoCheckOutProcesses { get; set; }

    public bool IgnoreFinishedForPeriodState { get; set; }

    /// <summary>
    /// Starts as an empty list, so code that only constructs the object finds no null here.
    /// </summary>
    public IList<GlobalTenantConfigV3> Tenants { get; set; } = new List<GlobalTenantConfigV3>();
}

public class GlobalTenantConfigV3
{
    public string Name { get; set; }

    /// <summary>
    /// Each item pairs one IK with its own client id and secret under this named entry.
    /// </summary>
    public List<TenantConfigV3> Tenants { get; set; } = new();

    public Import21ConfigV3 ImportService21 { get; set; }

    public Import301ConfigV3 ImportService301 { get; set; }

    public MilezoConfigV3 Milezo { get; set; }

    public SapConfigV3 SapConfig { get; set; }

    /// <summary>
    /// Nullable, so an unset value stays apart from an explicit false.
    /// </summary>
    public bool? UseMilezoForFibu { get; set; }

    public string CommonStoragePath { get; set; }
}

public class TenantConfigV3
{
    public string Ik { get; set; }

    public string ElveriaClientId { get; set; }

    public string ElveriaClientSecret { get; set; }
}

/// <summary>
/// Used by both Import21ConfigV3 and Import301ConfigV3 for their network credentials.
/// </summary>
public class NetWorkUserConfigV3
{
    public string Username { get; set; }

    public string Password { get; set; }
}

public class Import301ConfigV3
{
    public bool Activated { get; set; }

    public TimeSpan PollingInterval { get; set; }

    public string IncludePattern { get; set; }

    public string ExcludePattern { get; set; }

    /// <summary>
    /// StartDate and EndDate have no initializer, so unset values are DateTime.MinValue.
    /// </summary>
    public DateTime StartDate { get; set; }

    public DateTime EndDate { get; set; }

    public string PathExe { get; set; }

    public string Send { get; set; }

    public string SourceKH { get; set; }

    public string SourceKK { get; set; }

    public string Target { get; set; }

    public NetWorkUserConfigV3 NetworkUser { get; set; }
}

public class Import21ConfigV3
{
    public bool Activated { get; set; }

    public TimeSpan PollingInterval { get; set; }

    public string IncludePattern { get; set; }

    public string PathExe { get; set; }

    public string Source { get; set; }

    public string Target { get; set; }

    public NetWorkUserConfigV3 NetworkUser { get; set; }
}

public class MilezoConfigV3
{
    public string ExportPath { get; set; }

    public string ImportPath { get; set; }

    public TimeSpan Interval { get; set; }
}

public class SapConfigV3
{
    /// <summary>
    /// An unset Mode is None, because None is the first member and so the default value of 0.
    /// </summary>
    public SapModeV3 Mode { get; set; }

    public string Url { get; set; }

    public string Tenant { get; set; }

    public string Institution { get; set; }

    public string Username { get; set; }

    public string Password { get; set; }

    public bool UseOldInkaApi { get; set; }
}

public enum SapModeV3
{
    /// <summary>
    /// Must stay first to keep the zero default meaning None.
    /// </summary>
    None,
    RZV,
}
