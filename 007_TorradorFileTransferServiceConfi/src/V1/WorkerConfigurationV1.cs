using System;
using System.Collections.Generic;
using Newtonsoft.Json.Linq;

namespace Torrador.FileTransfer.Service.Configuration.V1;

/// <summary>
/// Settings layout V1: tenants as database name → IK → LE-portal client.
/// </summary>
public class WorkerConfigurationV1
{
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

    public IDictionary<string, IDictionary<string, ElveriaClientConfigV1>> Tentants { get; set; } = new Dictionary<string, IDictionary<string, ElveriaClientConfigV1>>();
}

/// <summary>
/// V1 read together with its "Serilog" section.
/// </summary>
public class WorkerConfigurationV1SeriLog : WorkerConfigurationV1
{
    public JObject Serilog { get; set; }
}

public class ElveriaClientConfigV1
{
    public string ElveriaClientId { get; set; }

    public string ElveriaClientSecret { get; set; }
}
