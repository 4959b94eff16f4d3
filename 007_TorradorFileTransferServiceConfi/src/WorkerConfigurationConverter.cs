/*
 * Reads a worker appsettings JSON file that may use one of several schema layouts and rewrites it
 * into a newer layout chosen by the caller's type argument. The path-based constructor opens the
 * settings file and detects its layout from two sources: the worker executable's file version, or
 * the first "Version" property in the JSON. The stream-based constructor takes the layout from the
 * caller instead. Convert deserializes the whole stream into the source type, rewinds it, and
 * dispatches to a MapToV2, MapToV3 or MapToV4 overload. These overloads copy scalar settings,
 * rebuild the tenant collections and fill defaults for sections the source lacks. One stream is
 * shared by detection, Serilog loading and every Convert call, so each reader seeks it back to
 * position zero afterwards.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Torrador.FileTransfer.Service.Configuration.V1;
using Torrador.FileTransfer.Service.Configuration.V2;
using Torrador.FileTransfer.Service.Configuration.V3;
using Torrador.IXROVO.Common.Extensions.Pollyfills;
using Torrador.IXROVO.Common.Helper;
using Torrador.IXROVO.Common.Utils;
using Newtonsoft.Json;
using ArgumentNullException = Torrador.IXROVO.Common.Extensions.Pollyfills.ArgumentNullException;
using ElveriaClientConfigV1 = Torrador.FileTransfer.Service.Configuration.V1.ElveriaClientConfigV1;
using ElveriaClientConfigV2 = Torrador.FileTransfer.Service.Configuration.V2.TenantConfigV2;
using ElveriaClientConfigV3 = Torrador.FileTransfer.Service.Configuration.V3.TenantConfigV3;

namespace Torrador.FileTransfer.Service.Configuration;

/// <summary>
/// Owns the settings stream for its whole lifetime, and Dispose closes it whichever constructor
/// supplied it. Dispose the instance only after the last Convert call, because Convert reads from
/// that stream.
/// </summary>
public class WorkerConfigurationConverter : IDisposable
{
    /// <summary>
    /// The worker executable is looked up in the root path. Its file version can settle the source
    /// layout as V1 before any JSON is read.
    /// </summary>
    private const string FtsExecutableName = "PELDERIO.FileTransfer.Service.Worker.exe";
    /// <summary>
    /// Shared read position for detection, Serilog reloads and every Convert. Each reader seeks
    /// back to 0 afterwards so the next one sees the whole file.
    /// </summary>
    private readonly Stream _fileStream;
    private readonly string _ftsRootPath;

    /// <summary>
    /// Chooses appsettings.Production.json by default, or appSettings.json when useProduction is
    /// false. The file is opened and its layout is detected before the Serilog settings are loaded
    /// from the path.
    /// </summary>
    public WorkerConfigurationConverter(string ftsRootPath,
        bool useProduction = true)
    {
        // The root must exist up front because both the settings file and the worker executable
        // are resolved relative to it.
        if (!Directory.Exists(ftsRootPath))
        {
            throw new DirectoryNotFoundException("ftsRootPath not found: " + ftsRootPath);
        }

        // Must be assigned before AutoDetectSourceVersion runs, because that method builds the
        // executable path from this field.
        _ftsRootPath = ftsRootPath;

        // With useProduction true the path becomes <root>/appsettings.Production.json. If the
        // chosen file is missing, the other file is not tried; the constructor throws instead.
        var fileSettingsPath = useProduction
            ? Path.Combine(ftsRootPath, "appsettings.Production.json")
            : Path.Combine(ftsRootPath, "appSettings.json");
        if (!File.Exists(fileSettingsPath))
        {
            throw new FileNotFoundException("appSettings file not found", fileSettingsPath);
        }

        // Opened read-only and kept open until Dispose. Detection must come after this assignment
        // because it reads from _fileStream.
        _fileStream = File.OpenRead(fileSettingsPath);
        AutoDetectSourceVersion();
        // Serilog settings are loaded from the path rather than the stream, so the stream position
        // left by detection does not matter here.
        ReadOnlyConfiguration.LoadSerilogSetting(fileSettingsPath);
    }

    /// <summary>
    /// Decides which schema Convert deserializes the stream into. Only a constructor sets it.
    /// </summary>
    public WorkerConfigurationVersion SourceVersion { get; private set; }

    /// <summary>
    /// Trusts the caller's version instead of detecting one, and takes ownership of the stream,
    /// which Dispose will close. The stream must support seeking, because Position and Seek are
    /// used here and in Convert.
    /// </summary>
    public WorkerConfigurationConverter(string ftsRootPath, Stream stream, WorkerConfigurationVersion sourceVersion)
    {
        if (!Directory.Exists(ftsRootPath))
        {
            throw new DirectoryNotFoundException("ftsRootPath not found: " + ftsRootPath);
        }

        _ftsRootPath = ftsRootPath;

        // Rewinding lets a partly read stream be used from its start, both by the Serilog load
        // below and by later deserialization.
        if (stream.Position != 0)
        {
            stream.Seek(0, SeekOrigin.Begin);
        }

        SourceVersion = sourceVersion;
        _fileStream = stream;
        ReadOnlyConfiguration.LoadSerilogSetting(stream);
    }

    private void AutoDetectSourceVersion()
    {
        string ftsExecutable = Path.Combine(_ftsRootPath, FtsExecutableName);
        // A missing executable is tolerated only under NUnit, where test roots need not contain
        // it.
        if (!File.Exists(ftsExecutable) && !UnitTestDetector.IsRunningFromNUnit)
        {
            throw new FileNotFoundException("Fts executable not found", ftsExecutable);
        }

        if (!UnitTestDetector.IsRunningFromNUnit)
        {
            string version = FileUtils.GetFileVersion(ftsExecutable);
            // An empty or null version string is not taken as V1, so the JSON scan decides in that
            // case.
            if (!string.IsNullOrEmpty(version) && !version.StartsWith("2.0") && !version.StartsWith("20"))
            {
                SourceVersion = WorkerConfigurationVersion.V1;
                return;
            }
        }

        // Reads tokens straight from the shared stream. The finally block keeps that stream open
        // and rewinds it.
        var reader = new JsonTextReader(new StreamReader(_fileStream));
        try
        {
            var hasParsed = false;
            // The loop ends at the end of the JSON, or on the first Read after a match. hasParsed
            // stays false when no usable Version property exists.
            while (reader.Read() && !hasParsed)
            {
                // Only property names are compared, and case-sensitively, so a string value that
                // reads "Version" or a property named "version" is ignored.
                if (reader.Value == null || reader.TokenType != JsonToken.PropertyName ||
                    reader.Value.ToString() != "Version")
                {
                    continue;
                }

                // ReadAsString advances to the property's value. A value that fails to parse keeps
                // the scan going, so a later "Version" property can still match.
                if (!Enum.TryParse(reader.ReadAsString(), out WorkerConfigurationVersion v))
                {
                    continue;
                }

                SourceVersion = v;
                hasParsed = true;
            }

            if (!hasParsed)
            {
                // A file without a parsable Version property is treated as V2.
                SourceVersion = WorkerConfigurationVersion.V2;
            }
        }
        catch (Exception ex)
        {
            // Any read or parse failure is logged and rethrown, so the constructor fails with it.
            MDMSeriLog.Instance.Error(ex, "Unable to auto detect appSettings version.");
            throw;
        }
        finally
        {
            // Setting CloseInput to false makes closing the reader leave _fileStream open for
            // Convert. Seeking back to 0 then undoes the reading done here.
            reader.CloseInput = false;
            reader.Close();
            _fileStream.Seek(0, SeekOrigin.Begin);
        }
    }

    /// <summary>
    /// Returns a new TConfig filled from the source file. Asking for the source's own layout
    /// throws. An unmapped direction, such as a V3 source with TConfig WorkerConfigurationV2,
    /// returns the freshly constructed, unfilled TConfig. The stream is rewound after
    /// deserializing, so Convert can be called again on the same instance.
    /// </summary>
    public TConfig Convert<TConfig>()
        where TConfig : class, new()
    {
        // This instance does two jobs: its runtime type selects the target layout, and it is the
        // object the mapping fills and returns.
        var emptyTMap = new TConfig();
        // Rejects converting a file into its own layout before any of the stream is read.
        switch (emptyTMap)
        {
            case WorkerConfigurationV1 when SourceVersion == WorkerConfigurationVersion.V1:
                throw new Exception(
                    "Unable to convert configuration to WorkerConfigurationVersion.V1. SourceVersion is identical.");
            case WorkerConfigurationV2 when SourceVersion == WorkerConfigurationVersion.V2:
                throw new Exception(
                    "Unable to convert configuration to WorkerConfigurationVersion.V2. SourceVersion is identical.");
            case WorkerConfigurationV3 when SourceVersion == WorkerConfigurationVersion.V3:
                throw new Exception(
                    "Unable to convert configuration to WorkerConfigurationVersion.V3. SourceVersion is identical.");
            case WorkerConfiguration when SourceVersion == WorkerConfigurationVersion.V4:
                throw new Exception(
                    "Unable to convert configuration to WorkerConfigurationVersion.V4. SourceVersion is identical.");
        }

        switch (SourceVersion)
        {
            case WorkerConfigurationVersion.V1:
                // Deserializes everything from the current stream position onward. An empty file
                // or a literal null deserializes to null, which is turned into an exception here.
                var workerConfigV1 =
                    JsonConvert.DeserializeObject<WorkerConfigurationV1SeriLog>(new StreamReader(_fileStream)
                        .ReadToEnd()) ?? throw new NullReferenceException(
                        "Unable to deserialize appSettings V1. Result is null.");

                // Rewinds so the Serilog reloads below and later Convert calls read the file from
                // the start.
                _fileStream.Seek(0, SeekOrigin.Begin);

                switch (emptyTMap)
                {
                    // V1 to V2 keeps the nested tenant dictionaries and also copies the
                    // process-information interval and the error-documents flags.
                    case WorkerConfigurationV2 workerConfiguration:
                        MapToV2(workerConfiguration, workerConfigV1);
                        return workerConfiguration as TConfig;
                    case WorkerConfigurationV3 workerConfiguration:
                        // Serilog settings are loaded again from the V1 file before the V3 and V4
                        // mappings (the V3 mapping does not copy Serilog itself).
                        ReadOnlyConfiguration.LoadSerilogSetting(_fileStream);
                        MapToV3(workerConfiguration, workerConfigV1);
                        return workerConfiguration as TConfig;
                    case WorkerConfiguration workerConfiguration:
                        ReadOnlyConfiguration.LoadSerilogSetting(_fileStream);
                        MapToV4(workerConfiguration, workerConfigV1);
                        return workerConfiguration as TConfig;
                }

                // Reached when TConfig is WorkerConfigurationV1 or a type no case matches, in
                // which case the unfilled instance is returned.
                break;
            case WorkerConfigurationVersion.V2:
                var workerConfigV2 =
                    JsonConvert.DeserializeObject<WorkerConfigurationV2>(new StreamReader(_fileStream)
                        .ReadToEnd()) ?? throw new NullReferenceException(
                        "Unable to deserialize appSettings V2. Result is null.");

                _fileStream.Seek(0, SeekOrigin.Begin);

                switch (emptyTMap)
                {
                    // A V2 source has no mapping to V1, so that target falls through to the
                    // unfilled result.
                    case WorkerConfigurationV3 workerConfiguration:
                        MapToV3(workerConfiguration, workerConfigV2);
                        return workerConfiguration as TConfig;
                    case WorkerConfiguration workerConfiguration:
                        MapToV4(workerConfiguration, workerConfigV2);
                        return workerConfiguration as TConfig;
                }

                break;
            case WorkerConfigurationVersion.V3:

                var workerConfigV3 =
                    JsonConvert.DeserializeObject<WorkerConfigurationV3>(new StreamReader(_fileStream)
                        .ReadToEnd()) ?? throw new NullReferenceException(
                        "Unable to deserialize appSettings V3. Result is null.");

                _fileStream.Seek(0, SeekOrigin.Begin);

                switch (emptyTMap)
                {
                    case WorkerConfiguration workerConfiguration:
                        MapToV4(workerConfiguration, workerConfigV3);
                        return workerConfiguration as TConfig;
                }

                break;
            // A V4 source cannot be converted to any layout; a WorkerConfiguration target has
            // already thrown in the guard above.
            case WorkerConfigurationVersion.V4:
                throw new NotImplementedException(
                    "Conversion of appSettings from V3 is currently not implemented!");
            default:
                throw new ArgumentOutOfRangeException();
        }

        // Reached only for combinations that no mapping handles.
        return emptyTMap;
    }

    /// <summary>
    /// Copies the V1 settings that V4 shares and rebuilds the tenants as a list.
    /// PollingIntervalProcessInformation and the error-documents flags, which MapToV2 copies, are
    /// not assigned here.
    /// </summary>
    private void MapToV4(WorkerConfiguration configV4, WorkerConfigurationV1SeriLog fileObjV1)
    {
        ArgumentNullException.ThrowIfNull(fileObjV1);

        // Unlike the V3 mappings, the V4 mappings take Serilog from the source object.
        configV4.Serilog = fileObjV1.Serilog;

        configV4.TempDirectory = fileObjV1.TempDirectory;
        configV4.ProxyUrl = fileObjV1.ProxyUrl;
        configV4.Urls = fileObjV1.Urls;
        configV4.PollingInterval = fileObjV1.PollingInterval;
        configV4.UseSystemProxy = fileObjV1.UseSystemProxy;
        configV4.DownloadPauseDelay = fileObjV1.DownloadPauseDelay;
        configV4.ElveriaUrl = fileObjV1.ElveriaUrl;
        configV4.ElveriaAuthUrl = fileObjV1.ElveriaAuthUrl;
        configV4.IXROVOAppPath = fileObjV1.IXROVOAppPath;
        configV4.SkipZipFiles = fileObjV1.SkipZipFiles;
        configV4.DisableEVRARAWorker = fileObjV1.DisableEVRARAWorker;
        configV4.AutoCheckOutProcesses = fileObjV1.AutoCheckOutProcesses;
        configV4.IgnoreFinishedForPeriodState = fileObjV1.IgnoreFinishedForPeriodState;
        configV4.DownloadFileTimeout = fileObjV1.DownloadFileTimeout;
        configV4.UploadFileTimeout = fileObjV1.UploadFileTimeout;
        configV4.RequestTimeout = fileObjV1.RequestTimeout;
        configV4.Tenants = MapToV4(fileObjV1.Tentants);
    }

    /// <summary>
    /// Uses the same field set as the V1 overload. The tenant import, Milezo and storage settings
    /// are carried over by the MapToV4 overload for V2 tenants.
    /// </summary>
    private void MapToV4(WorkerConfiguration configV4, WorkerConfigurationV2 fileObjV2)
    {
        configV4.Serilog = fileObjV2.Serilog;
        configV4.TempDirectory = fileObjV2.TempDirectory;
        configV4.ProxyUrl = fileObjV2.ProxyUrl;
        configV4.Urls = fileObjV2.Urls;
        configV4.PollingInterval = fileObjV2.PollingInterval;
        configV4.UseSystemProxy = fileObjV2.UseSystemProxy;
        configV4.DownloadPauseDelay = fileObjV2.DownloadPauseDelay;
        configV4.ElveriaUrl = fileObjV2.ElveriaUrl;
        configV4.ElveriaAuthUrl = fileObjV2.ElveriaAuthUrl;
        configV4.IXROVOAppPath = fileObjV2.IXROVOAppPath;
        configV4.SkipZipFiles = fileObjV2.SkipZipFiles;
        configV4.DisableEVRARAWorker = fileObjV2.DisableEVRARAWorker;
        configV4.AutoCheckOutProcesses = fileObjV2.AutoCheckOutProcesses;
        configV4.IgnoreFinishedForPeriodState = fileObjV2.IgnoreFinishedForPeriodState;
        configV4.DownloadFileTimeout = fileObjV2.DownloadFileTimeout;
        configV4.UploadFileTimeout = fileObjV2.UploadFileTimeout;
        configV4.RequestTimeout = fileObjV2.RequestTimeout;
        configV4.Tenants = MapToV4(fileObjV2.Tentants);
    }

    /// <summary>
    /// This is the only overload whose tenants bring SAP settings into V4, through MapSap.
    /// </summary>
    private void MapToV4(WorkerConfiguration configV4, WorkerConfigurationV3 fileObjV3)
    {
        configV4.Serilog = fileObjV3.Serilog;
        configV4.TempDirectory = fileObjV3.TempDirectory;
        configV4.ProxyUrl = fileObjV3.ProxyUrl;
        configV4.Urls = fileObjV3.Urls;
        configV4.PollingInterval = fileObjV3.PollingInterval;
        configV4.UseSystemProxy = fileObjV3.UseSystemProxy;
        configV4.DownloadPauseDelay = fileObjV3.DownloadPauseDelay;
        configV4.ElveriaUrl = fileObjV3.ElveriaUrl;
        configV4.ElveriaAuthUrl = fileObjV3.ElveriaAuthUrl;
        configV4.IXROVOAppPath = fileObjV3.IXROVOAppPath;
        configV4.SkipZipFiles = fileObjV3.SkipZipFiles;
        configV4.DisableEVRARAWorker = fileObjV3.DisableEVRARAWorker;
        configV4.AutoCheckOutProcesses = fileObjV3.AutoCheckOutProcesses;
        configV4.IgnoreFinishedForPeriodState = fileObjV3.IgnoreFinishedForPeriodState;
        configV4.DownloadFileTimeout = fileObjV3.DownloadFileTimeout;
        configV4.UploadFileTimeout = fileObjV3.UploadFileTimeout;
        configV4.RequestTimeout = fileObjV3.RequestTimeout;
        configV4.Tenants =
            MapToV4(fileObjV3.Tenants);
    }

    /// <summary>
    /// This is the only mapping that keeps the nested dictionary shape for tenants. Each outer key
    /// stays the tenant key and each inner key stays the client key.
    /// </summary>
    private static void MapToV2(WorkerConfigurationV2 configV2, WorkerConfigurationV1SeriLog fileObjV1)
    {
        ArgumentNullException.ThrowIfNull(fileObjV1);

        configV2.Serilog = fileObjV1.Serilog;
        configV2.TempDirectory = fileObjV1.TempDirectory;
        configV2.ProxyUrl = fileObjV1.ProxyUrl;
        configV2.Urls = fileObjV1.Urls;
        configV2.PollingInterval = fileObjV1.PollingInterval;
        configV2.PollingIntervalProcessInformation = fileObjV1.PollingIntervalProcessInformation;
        configV2.UseSystemProxy = fileObjV1.UseSystemProxy;
        configV2.DownloadPauseDelay = fileObjV1.DownloadPauseDelay;
        configV2.ElveriaUrl = fileObjV1.ElveriaUrl;
        configV2.ElveriaAuthUrl = fileObjV1.ElveriaAuthUrl;
        configV2.IXROVOAppPath = fileObjV1.IXROVOAppPath;
        configV2.SkipZipFiles = fileObjV1.SkipZipFiles;
        configV2.DisableEVRARAWorker = fileObjV1.DisableEVRARAWorker;
        configV2.DisableErrorDocumentsService = fileObjV1.DisableErrorDocumentsService;
        configV2.AutoCheckOutProcesses = fileObjV1.AutoCheckOutProcesses;
        configV2.IgnoreFinishedForPeriodState = fileObjV1.IgnoreFinishedForPeriodState;
        configV2.RunErrorDocumentsService = fileObjV1.RunErrorDocumentsService;
        configV2.DownloadFileTimeout = fileObjV1.DownloadFileTimeout;
        configV2.UploadFileTimeout = fileObjV1.UploadFileTimeout;
        configV2.RequestTimeout = fileObjV1.RequestTimeout;
        configV2.Tentants = Map(fileObjV1.Tentants);
    }

    /// <summary>
    /// Rebuilds the two-level dictionary using V2 client objects. For example, {"A": {"123": {id,
    /// secret}}} becomes map1["A"], whose Tentants["123"] holds the same id and secret. The tenants
    /// argument and each client value are dereferenced without null checks, so both must be
    /// non-null.
    /// </summary>
    private static IDictionary<string, GlobalTenantConfigV2> Map(
        IDictionary<string, IDictionary<string, ElveriaClientConfigV1>> tenants)
    {
        var map1 = new Dictionary<string, GlobalTenantConfigV2>();
        foreach (KeyValuePair<string, IDictionary<string, ElveriaClientConfigV1>> configV1 in tenants)
        {
            var clientConfigV2 = new GlobalTenantConfigV2();

            foreach (KeyValuePair<string, ElveriaClientConfigV1> configV2 in configV1.Value)
            {
                clientConfigV2.Tentants[configV2.Key] =
                    new ElveriaClientConfigV2
                    {
                        ElveriaClientId = configV2.Value.ElveriaClientId,
                        ElveriaClientSecret = configV2.Value.ElveriaClientSecret
                    };
            }

            map1[configV1.Key] = clientConfigV2;
        }

        return map1;
    }
    
    /// <summary>
    /// Tenants move from the V2 dictionary to the V3 list form through MapToV3 for V2 tenants,
    /// which tolerates null collections.
    /// </summary>
    private static void MapToV3(WorkerConfigurationV3 configV3, WorkerConfigurationV2 fileObjV2)
    {
        ArgumentNullException.ThrowIfNull(fileObjV2);

        configV3.TempDirectory = fileObjV2.TempDirectory;
        configV3.ProxyUrl = fileObjV2.ProxyUrl;
        configV3.Urls = fileObjV2.Urls;
        configV3.PollingInterval = fileObjV2.PollingInterval;
        configV3.UseSystemProxy = fileObjV2.UseSystemProxy;
        configV3.DownloadPauseDelay = fileObjV2.DownloadPauseDelay;
        configV3.ElveriaUrl = fileObjV2.ElveriaUrl;
        configV3.ElveriaAuthUrl = fileObjV2.ElveriaAuthUrl;
        configV3.IXROVOAppPath = fileObjV2.IXROVOAppPath;
        configV3.SkipZipFiles = fileObjV2.SkipZipFiles;
        configV3.DisableEVRARAWorker = fileObjV2.DisableEVRARAWorker;
        configV3.AutoCheckOutProcesses = fileObjV2.AutoCheckOutProcesses;
        configV3.IgnoreFinishedForPeriodState = fileObjV2.IgnoreFinishedForPeriodState;
        configV3.DownloadFileTimeout = fileObjV2.DownloadFileTimeout;
        configV3.UploadFileTimeout = fileObjV2.UploadFileTimeout;
        configV3.RequestTimeout = fileObjV2.RequestTimeout;
        configV3.Tenants = MapToV3(fileObjV2.Tentants);
    }

    /// <summary>
    /// Convert passes its deserialized WorkerConfigurationV1SeriLog here. Tenants go through the V1
    /// dictionary overload, which has no null checks.
    /// </summary>
    private static void MapToV3(WorkerConfigurationV3 configV3, WorkerConfigurationV1 fileObjV1)
    {
        ArgumentNullException.ThrowIfNull(fileObjV1);

        configV3.TempDirectory = fileObjV1.TempDirectory;
        configV3.ProxyUrl = fileObjV1.ProxyUrl;
        configV3.Urls = fileObjV1.Urls;
        configV3.PollingInterval = fileObjV1.PollingInterval;
        configV3.UseSystemProxy = fileObjV1.UseSystemProxy;
        configV3.DownloadPauseDelay = fileObjV1.DownloadPauseDelay;
        configV3.ElveriaUrl = fileObjV1.ElveriaUrl;
        configV3.ElveriaAuthUrl = fileObjV1.ElveriaAuthUrl;
        configV3.IXROVOAppPath = fileObjV1.IXROVOAppPath;
        configV3.SkipZipFiles = fileObjV1.SkipZipFiles;
        configV3.DisableEVRARAWorker = fileObjV1.DisableEVRARAWorker;
        configV3.AutoCheckOutProcesses = fileObjV1.AutoCheckOutProcesses;
        configV3.IgnoreFinishedForPeriodState = fileObjV1.IgnoreFinishedForPeriodState;
        configV3.DownloadFileTimeout = fileObjV1.DownloadFileTimeout;
        configV3.UploadFileTimeout = fileObjV1.UploadFileTimeout;
        configV3.RequestTimeout = fileObjV1.RequestTimeout;
        configV3.Tenants = MapToV3(fileObjV1.Tentants);
    }

    /// <summary>
    /// Flattens each inner dictionary into a list entry named after its outer key, and stores each
    /// inner key as Ik. For example, {"A": {"123": c, "456": d}} gives one GlobalTenantConfigV3
    /// named "A" with two entries, Ik "123" and Ik "456". Order follows the dictionaries'
    /// enumeration order.
    /// </summary>
    private static List<GlobalTenantConfigV3> MapToV3(
        IDictionary<string, IDictionary<string, ElveriaClientConfigV1>> tenants)
    {
        var clientConfigV3 = new List<GlobalTenantConfigV3>();
        foreach (KeyValuePair<string, IDictionary<string, ElveriaClientConfigV1>> tenantsByTenant in tenants)
        {
            var tenantConfigV3 = new GlobalTenantConfigV3 { Name = tenantsByTenant.Key };

            foreach (KeyValuePair<string, ElveriaClientConfigV1> ikConfig in tenantsByTenant.Value)
            {
                tenantConfigV3.Tenants.Add(new ElveriaClientConfigV3
                {
                    Ik = ikConfig.Key,
                    ElveriaClientId = ikConfig.Value.ElveriaClientId,
                    ElveriaClientSecret = ikConfig.Value.ElveriaClientSecret
                });
            }

            clientConfigV3.Add(tenantConfigV3);
        }

        return clientConfigV3;
    }

    /// <summary>
    /// Tolerates null input at each level. A null tenants map gives an empty list, and a tenant
    /// whose Tentants is null is left out entirely. A null client still produces an entry that
    /// carries only its Ik.
    /// </summary>
    private static List<GlobalTenantConfigV3> MapToV3(
        IDictionary<string, GlobalTenantConfigV2> tenants)
    {
        var clientConfigV3 = new List<GlobalTenantConfigV3>();

        if (tenants == null)
        {
            return clientConfigV3;
        }

        foreach (KeyValuePair<string, GlobalTenantConfigV2> tenantsByTenant in tenants)
        {
            var globalTenantConfigV3 = new GlobalTenantConfigV3 { Name = tenantsByTenant.Key };
            if (tenantsByTenant.Value.Tentants != null)
            {
                foreach (KeyValuePair<string, ElveriaClientConfigV2> ikConfig in tenantsByTenant.Value.Tentants)
                {
                    if (ikConfig.Value == null)
                    {
                        globalTenantConfigV3.Tenants.Add(new ElveriaClientConfigV3
                        {
                            Ik = ikConfig.Key
                        });
                    }
                    else
                    {
                        globalTenantConfigV3.Tenants.Add(new ElveriaClientConfigV3
                        {
                            Ik = ikConfig.Key,
                            ElveriaClientId = ikConfig.Value.ElveriaClientId,
                            ElveriaClientSecret = ikConfig.Value.ElveriaClientSecret
                        });
                    }
                }

                // Because the Add sits inside the null check, tenants without a client map are
                // dropped.
                clientConfigV3.Add(globalTenantConfigV3);
            }
        }

        return clientConfigV3;
    }

    /// <summary>
    /// Carries over, from V2 tenants, credentials, import jobs, Milezo paths and the common
    /// storage path. V2 has no SAP settings, so SapConfig is left at its default.
    /// </summary>
    private static List<GlobalTenantConfig> MapToV4(
        IDictionary<string, GlobalTenantConfigV2> tenants)
    {
        // Starting from an empty list means a null map yields zero tenants rather than null.
        var clientConfigV4 = new List<GlobalTenantConfig>();

        if (tenants == null)
        {
            return clientConfigV4;
        }

        foreach (KeyValuePair<string, GlobalTenantConfigV2> tenantsByTenant in tenants)
        {
            var globalTenantConfig = new GlobalTenantConfig { Name = tenantsByTenant.Key };
            // As in the V3 mapping, a tenant with null Tentants is skipped completely, including
            // its import and Milezo settings.
            if (tenantsByTenant.Value.Tentants != null)
            {
                foreach (KeyValuePair<string, ElveriaClientConfigV2> ikConfig in tenantsByTenant.Value.Tentants)
                {
                    // Null client values become empty id and secret strings instead of being
                    // skipped.
                    globalTenantConfig.Tenants.Add(new TenantConfig
                    {
                        Ik = ikConfig.Key,
                        ElveriaClientId = ikConfig.Value?.ElveriaClientId ?? string.Empty,
                        ElveriaClientSecret = ikConfig.Value?.ElveriaClientSecret ?? string.Empty
                    });
                }

                globalTenantConfig.ImportService21 = MapImport21(tenantsByTenant.Value.ImportService21);
                globalTenantConfig.ImportService301 = MapImport301(tenantsByTenant.Value.ImportService301);
                // This V2 overload always returns an object, so a tenant without Milezo settings
                // still gets export and import paths of "" and a one-hour interval.
                globalTenantConfig.Milezo = MapMilezo(tenantsByTenant.Value.Milezo);
                globalTenantConfig.UseMilezoForFibu = tenantsByTenant.Value.UseMilezoForFibu;
                globalTenantConfig.CommonStoragePath = tenantsByTenant.Value.CommonStoragePath;

                clientConfigV4.Add(globalTenantConfig);
            }
        }

        return clientConfigV4;
    }

    /// <summary>
    /// V1 tenants hold only credentials, so the import jobs, Milezo, SAP and storage settings of
    /// the result keep their defaults.
    /// </summary>
    private static List<GlobalTenantConfig> MapToV4(
        IDictionary<string, IDictionary<string, ElveriaClientConfigV1>> tenants)
    {
        var clientConfigV4 = new List<GlobalTenantConfig>();

        if (tenants == null)
        {
            return clientConfigV4;
        }

        foreach (KeyValuePair<string, IDictionary<string, ElveriaClientConfigV1>> tenantsByTenant in tenants)
        {
            // Every outer key becomes a tenant, even when its client map is empty. The inner map
            // itself must be non-null, because it is enumerated without a check.
            var tenantConfigV3 = new GlobalTenantConfig { Name = tenantsByTenant.Key };

            foreach (KeyValuePair<string, ElveriaClientConfigV1> ikConfig in tenantsByTenant.Value)
            {
                tenantConfigV3.Tenants.Add(new TenantConfig
                {
                    Ik = ikConfig.Key,
                    ElveriaClientId = ikConfig.Value?.ElveriaClientId ?? string.Empty,
                    ElveriaClientSecret = ikConfig.Value?.ElveriaClientSecret ?? string.Empty
                });
            }

            clientConfigV4.Add(tenantConfigV3);
        }

        return clientConfigV4;
    }
    

    /// <summary>
    /// Copies V3 tenant lists into V4. A null list gives an empty result and null client entries
    /// are dropped. A tenant whose Tenants is null is left out together with all its import, Milezo
    /// and SAP settings.
    /// </summary>
    private static List<GlobalTenantConfig> MapToV4(
        IList<GlobalTenantConfigV3> tenants)
    {
        var clientConfigV4 = new List<GlobalTenantConfig>();
        
        if (tenants == null)
        {
            return clientConfigV4;
        }

        foreach (GlobalTenantConfigV3 tenantsByTenant in tenants)
        {
            var globalTenantConfig = new GlobalTenantConfig { Name = tenantsByTenant.Name };

            if (tenantsByTenant.Tenants != null)
            {
                foreach (var ikConfig in tenantsByTenant.Tenants)
                {
                    if (ikConfig != null)
                    {
                        globalTenantConfig.Tenants.Add(new TenantConfig
                        {
                            Ik = ikConfig.Ik,
                            ElveriaClientId = ikConfig.ElveriaClientId,
                            ElveriaClientSecret = ikConfig.ElveriaClientSecret
                        });   
                    }
                }
                
                // The V3 overloads are chosen here. A missing Milezo, SAP or 21 section therefore
                // stays null, while a missing 301 section still receives defaults from
                // MapImport301.
                globalTenantConfig.ImportService21 = MapImport21(tenantsByTenant.ImportService21);
                globalTenantConfig.ImportService301 = MapImport301(tenantsByTenant.ImportService301);
                globalTenantConfig.Milezo = MapMilezo(tenantsByTenant.Milezo);
                globalTenantConfig.SapConfig = MapSap(tenantsByTenant.SapConfig);
                globalTenantConfig.UseMilezoForFibu = tenantsByTenant.UseMilezoForFibu;
                globalTenantConfig.CommonStoragePath = tenantsByTenant.CommonStoragePath;
                
                clientConfigV4.Add(globalTenantConfig);
            }
        }

        return clientConfigV4;
    }
    
    /// <summary>
    /// Returns null for a missing SAP section. Otherwise missing strings become empty and any Mode
    /// other than None maps to RZV. The V3 Url field is stored as InkaEndpointUrl.
    /// </summary>
    private static SapConfig MapSap(SapConfigV3 tenantSapConfig)
    {
        if (tenantSapConfig == null)
        {
            return null;
        }

        return new SapConfig
        {
            Username = tenantSapConfig.Username ?? string.Empty,
            Password = tenantSapConfig.Password ?? string.Empty,
            Institution = tenantSapConfig.Institution ?? string.Empty,
            Mode = tenantSapConfig.Mode switch
            {
                SapModeV3.None => SapMode.None,
                SapModeV3.RZV => SapMode.RZV,
                _ => SapMode.RZV
            },
            InkaEndpointUrl = tenantSapConfig.Url ?? string.Empty,
            Tenant = tenantSapConfig.Tenant ?? string.Empty,
            UseOldInkaApi = tenantSapConfig.UseOldInkaApi
        };
    }

    /// <summary>
    /// Unlike the V2 overload, a missing V3 Milezo section stays null instead of receiving default
    /// paths.
    /// </summary>
    private static MilezoConfig MapMilezo(MilezoConfigV3 tenantMilezo)
    {
        if (tenantMilezo == null)
        {
            return null;
        }

        // When present, each field falls back separately, and Interval becomes one hour when the
        // V3 value is null.
        return new MilezoConfig
        {
            ExportPath = tenantMilezo?.ExportPath ?? string.Empty,
            ImportPath = tenantMilezo?.ImportPath ?? string.Empty,
            Interval = tenantMilezo?.Interval ?? TimeSpan.FromHours(1)
        };
    }

    /// <summary>
    /// Each field falls back separately, so a section with only ExportPath set gets an empty
    /// ImportPath and a one-hour Interval.
    /// </summary>
    private static MilezoConfig MapMilezo(MilezoConfigV2 tenantMilezo)
    {
        return new MilezoConfig
        {
            ExportPath = tenantMilezo?.ExportPath ?? string.Empty,
            ImportPath = tenantMilezo?.ImportPath ?? string.Empty,
            Interval = tenantMilezo?.Interval ?? TimeSpan.FromHours(1)
        };
    }

    /// <summary>
    /// Always returns an object, even for a null section. Defaults are hourly polling, Activated
    /// true, empty patterns and paths, and the fixed far-future end date written below. The start
    /// date defaults to two days before the local current date at conversion time, so converting on
    /// the 10th gives the 8th.
    /// </summary>
    private static Import301Config MapImport301(
        Import301ConfigV3 tenantImportService301)
    {
        // NetworkUser is always created, with empty strings where the source section or its user
        // is missing.
        return new Import301Config
        {
            PollingInterval = tenantImportService301?.PollingInterval ?? TimeSpan.FromHours(1),
            Activated = tenantImportService301?.Activated ?? true,
            ExcludePattern = tenantImportService301?.ExcludePattern ?? string.Empty,
            IncludePattern = tenantImportService301?.IncludePattern ?? string.Empty,
            EndDate = tenantImportService301?.EndDate
                      ?? new GermanDateTime(new DateTime(2099, 12, 31)),
            StartDate = tenantImportService301?.StartDate
                        ?? new GermanDateTime(DateTime.Now.Date.AddDays(-2)),
            PathExe = tenantImportService301?.PathExe ?? string.Empty,
            Send = tenantImportService301?.Send ?? string.Empty,
            SourceKH = tenantImportService301?.SourceKH ?? string.Empty,
            Target = tenantImportService301?.Target ?? string.Empty,
            SourceKK = tenantImportService301?.SourceKK ?? string.Empty,
            NetworkUser = new NetWorkUserConfig
            {
                Username = tenantImportService301?.NetworkUser?.Username ?? string.Empty,
                Password = tenantImportService301?.NetworkUser?.Password ?? string.Empty
            }
        };
    }

    /// <summary>
    /// Applies the same field-by-field defaults as the V3 overload, here to a V2 section.
    /// </summary>
    private static Import301Config MapImport301(
        Import301ConfigV2 tenantImportService301)
    {
        return new Import301Config
        {
            PollingInterval = tenantImportService301?.PollingInterval ?? TimeSpan.FromHours(1),
            Activated = tenantImportService301?.Activated ?? true,
            ExcludePattern = tenantImportService301?.ExcludePattern ?? string.Empty,
            IncludePattern = tenantImportService301?.IncludePattern ?? string.Empty,
            EndDate = tenantImportService301?.EndDate
                      ?? new GermanDateTime(new DateTime(2099, 12, 31)),
            StartDate = tenantImportService301?.StartDate
                        ?? new GermanDateTime(DateTime.Now.Date.AddDays(-2)),
            PathExe = tenantImportService301?.PathExe ?? string.Empty,
            Send = tenantImportService301?.Send ?? string.Empty,
            SourceKH = tenantImportService301?.SourceKH ?? string.Empty,
            Target = tenantImportService301?.Target ?? string.Empty,
            SourceKK = tenantImportService301?.SourceKK ?? string.Empty,
            NetworkUser = new NetWorkUserConfig
            {
                Username = tenantImportService301?.NetworkUser?.Username ?? string.Empty,
                Password = tenantImportService301?.NetworkUser?.Password ?? string.Empty
            }
        };
    }

    /// <summary>
    /// Unlike MapImport301, a missing section stays null. The remaining fields are copied as they
    /// are, without defaults, and only the network user is always created, with empty strings for
    /// missing values.
    /// </summary>
    private static Import21Config MapImport21(Import21ConfigV3 tenantImportService21)
    {
        if (tenantImportService21 == null)
        {
            return null;
        }

        return new Import21Config
        {
            Activated = tenantImportService21.Activated,
            IncludePattern = tenantImportService21.IncludePattern,
            PathExe = tenantImportService21.PathExe,
            Target = tenantImportService21.Target,
            PollingInterval = tenantImportService21.PollingInterval,
            Source = tenantImportService21.Source,
            NetworkUser = new NetWorkUserConfig
            {
                Username = tenantImportService21.NetworkUser?.Username ?? string.Empty,
                Password = tenantImportService21.NetworkUser?.Password ?? string.Empty
            }
        };
    }

    /// <summary>
    /// V2 counterpart of the overload above, with the same null handling.
    /// </summary>
    private static Import21Config MapImport21(Import21ConfigV2 tenantImportService21)
    {
        if (tenantImportService21 == null)
        {
            return null;
        }

        return new Import21Config
        {
            Activated = tenantImportService21.Activated,
            IncludePattern = tenantImportService21.IncludePattern,
            PathExe = tenantImportService21.PathExe,
            Target = tenantImportService21.Target,
            PollingInterval = tenantImportService21.PollingInterval,
            Source = tenantImportService21.Source,
            NetworkUser = new NetWorkUserConfig
            {
                Username = tenantImportService21.NetworkUser?.Username ?? string.Empty,
                Password = tenantImportService21.NetworkUser?.Password ?? string.Empty
            }
        };
    }

    /// <summary>
    /// Closes the settings stream, including one passed to the stream constructor. Convert reads
    /// that stream, so call this only after the last conversion.
    /// </summary>
    public void Dispose()
    {
        _fileStream.Dispose();
    }
}
