using System;
using System.Collections.Generic;
using Newtonsoft.Json.Linq;

namespace Torrador.FileTransfer.Service.Configuration;

/// <summary>
/// The Worker's settings (appSettings.Production.json), current layout.
/// </summary>
public class WorkerConfiguration
{
    public WorkerConfigurationVersion Version { get; set; } = WorkerConfigurationVersion.ThreeHundredAndTen;

    public JObject Serilog { get; set; }

    public string Urls { get; set; }

    public string IXROVOAppPath { get; set; }

    public string TempDirectory { get; set; }

    /// <summary>
    /// The Worker's HTTPS certificate (pfx); empty: PELDERIO.FileTransfer.Worker.pfx in the current directory.
    /// </summary>
    public string SslCertificate { get; set; }

    /// <summary>
    /// Null (not set) starts the Backend as true does.
    /// </summary>
    public bool? UseBackendProcessWatchDog { get; set; }

    public bool? UseBackendSqlTracing { get; set; }

    public TimeSpan PollingInterval { get; set; }

    public string ProxyUrl { get; set; }

    public string ProxyUser { get; set; }

    /// <summary>
    /// Stored encrypted (SimpleAes).
    /// </summary>
    public string ProxyPassword { get; set; }

    public bool UseSystemProxy { get; set; }

    public bool UseWebProxyForWcfProxy { get; set; }

    public string ElveriaUrl { get; set; }

    public string ElveriaAuthUrl { get; set; }

    public string ElveriaVersion { get; set; }

    public TimeSpan DownloadPauseDelay { get; set; }

    public TimeSpan DownloadFileTimeout { get; set; } = TimeSpan.FromMinutes(5);

    public TimeSpan UploadFileTimeout { get; set; } = TimeSpan.FromMinutes(5);

    public TimeSpan RequestTimeout { get; set; } = TimeSpan.FromMinutes(2);

    public int MaxConnectionsPerServer { get; set; } = 200;

    public int RetryCount { get; set; } = 3;

    public TimeSpan WaitForRetry { get; set; } = TimeSpan.FromSeconds(10);

    public bool SkipZipFiles { get; set; }

    public bool DisableEVRARAWorker { get; set; }

    public bool DisableQUAMERAWorker { get; set; }

    public bool AutoCheckOutProcesses { get; set; }

    public bool IgnoreFinishedForPeriodState { get; set; }

    public bool UseOwnEdifactActivation { get; set; }

    public bool SkipUploadService { get; set; }

    /// <summary>
    /// Set from the start arguments, not from the file.
    /// </summary>
    public bool IsUiTestMode { get; set; }

    public List<GlobalTenantConfig> Tenants { get; set; } = new();
}
