/*
 * Runs a scheduled Hangfire job that queries the portal for processes of one tenant and hospital,
 * fetches each process, stores its metadata through eight typed metadata stages, and then
 * downloads documents. Execute first checks that the portal and the database can be reached. In
 * one-time mode it also checks for a stored program state, and then it builds the file, portal and
 * database managers through ValidateConfiguration. BuildTaskPipeline links the request, process,
 * metadata and download stages in that order, and CompletionPipelines posts the queries, waits for
 * each stage in turn, writes one update-state row per metadata type and cleans up. MapQuery turns
 * each configured search request into a portal query, resolving its date filters from day offsets,
 * the last recorded run or fixed values.
 */
using System.Linq.Expressions;
using System.Reflection;

using Hangfire;
using Hangfire.Server;

using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Logging;

using Torrador.FileTransfer.Service.Backend.Processor.Hangfire.Attributes;
using Torrador.FileTransfer.Service.Common;
using Torrador.FileTransfer.Service.Common.Dataflow;
using Torrador.FileTransfer.Service.Common.Dataflow.Utils;
using Torrador.FileTransfer.Service.Common.Extensions;
using Torrador.FileTransfer.Service.Common.FileModels;
using Torrador.FileTransfer.Service.Common.Utils;
using Torrador.FileTransfer.Service.Configuration;
using Torrador.Hangfire.Extensions;
using Torrador.IXROVO.Common.Config;
using Torrador.IXROVO.Common.Extensions;
using Torrador.IXROVO.Common.Helper;
using Torrador.IXROVO.Database;
using Torrador.IXROVO.Database.Tables;
using Torrador.CaldaVex.Elveria;
using Torrador.CaldaVex.Elveria.Classes.Search;
using Torrador.CaldaVex.Elveria.Models;
using Torrador.CaldaVex.Elveria.Models.Enums;

using Serilog.Context;

using ArgumentNullException = Torrador.IXROVO.Common.Extensions.Pollyfills.ArgumentNullException;
using DataflowManager =  Torrador.FileTransfer.Service.Common.Dataflow.DataflowManager<Torrador.CaldaVex.Elveria.Classes.Search.ProcessSearchQuery, Torrador.FileTransfer.Service.Common.Dataflow.Utils.ProcessResponse_DF>;

namespace Torrador.FileTransfer.Service.Backend.Processor.LePortal;

/// <summary>
/// The Dataflow from EVRARAMf
/// </summary>
public class LePortalProcessor : BaseBackgroundProcessor<LePortalProcessor>
{
    /// <summary>
    /// Execute sets the tenant on this factory before anything else, and ValidateConfiguration
    /// passes it on to build the database manager.
    /// </summary>
    private readonly MdmScopedDatabaseFactory _mdmScopedDatabaseFactory;
    /// <summary>
    /// Fallback start time for the SinceLastRun filters in MapQuery. It applies when no
    /// update-state row with a non-zero DataCount exists yet for the requested process type, so a
    /// first run searches from this fixed early date.
    /// </summary>
    private readonly DateTime _minDate = new(2018, 1, 1);

    public LePortalProcessor(IServiceProvider serviceProvider, WorkerConfiguration? workerConfiguration,
        ConfigManager configManager, MdmScopedDatabaseFactory mdmScopedDatabaseFactory, ILogger<LePortalProcessor> logger)
        : base(serviceProvider, workerConfiguration, configManager, logger)
    {
        _mdmScopedDatabaseFactory = mdmScopedDatabaseFactory;
    }

    // All optional dependencies, only needed for Hangfire Jobs
    public LePortalProcessor()
    {
    }

    /// <summary>
    /// Set from the process stage's counter once that stage completes in CompletionPipelines. If
    /// the run stops before that point, it keeps its default of 0.
    /// </summary>
    public int HandledProcess { get; private set; }

    /// <summary>
    /// Public entry point that forwards to RegisterJob, moving queueName to the end of the argument
    /// list, and returns the Hangfire recurring job id.
    /// </summary>
    public static string Register(string cronExpression, string tenantName, string ikHospital, string groupName, string programStateKey,
        string hangfireName, IList<LePortalSearchRequest> searchRequests, string queueName, bool isOneTimeExecution = false)
    {
        return RegisterJob(cronExpression, tenantName, ikHospital, groupName, programStateKey, hangfireName, searchRequests, isOneTimeExecution,
            queueName);
    }

    /// <summary>
    /// Register LePortalProcessor as recurring job
    /// </summary>
    private static string RegisterJob(string cronExpression, string tenantName, string ikHospital, string groupName, string programStateKey,
        string hangfireName, IList<LePortalSearchRequest> searchRequests, bool isOneTimeExecution, string queueName)
    {
        // The id comes only from hangfireName. Execute rebuilds it the same way to unregister a
        // one-time job, so the name has to stay the same between registration and run.
        var processJobId = BuildProcessJobId(hangfireName);
        // AddOrUpdate replaces any job that already has this id. Hangfire stores only the target
        // method and the evaluated arguments, including the serialized searchRequests, and at run
        // time it substitutes the real PerformContext and cancellation token for the null and
        // CancellationToken.None given here. The cron string passes through CronInfo and is
        // evaluated in the server's local time zone.
        RecurringJob.AddOrUpdate(processJobId, queueName,
            () => new LePortalProcessor().Execute(null!, "LePortalProcessor", hangfireName, ikHospital, groupName, programStateKey, tenantName,
                searchRequests, isOneTimeExecution, CancellationToken.None), () => CronInfo.ConvertFromCronExpression(cronExpression).CronExpression,
            new RecurringJobOptions { TimeZone = TimeZoneInfo.Local });
        return processJobId;
    }

    /// <summary>
    /// Execute Job
    /// </summary>
    /// <param name="context">HangFire Context</param>
    /// <param name="processorName">Name of processor</param>
    /// <param name="hangfireName"></param>
    /// <param name="ikHospital">IkNummer of Hospital</param>
    /// <param name="groupName">GroupName of Hospital</param>
    /// <param name="programStateKey">Name of Job uses in DB as Key</param>
    /// <param name="tenantName">Tenant</param>
    /// <param name="searchRequests">Specifies the Filters for Search</param>
    /// <param name="isOneTimeExecution">IF true, Jod runs only one Time</param>
    /// <param name="cancellationToken"></param>
    [SkipWhenPreviousJobIsRunning]
    public async Task Execute(PerformContext context, string processorName, string hangfireName, string ikHospital, string groupName,
        string programStateKey, string tenantName, IEnumerable<LePortalSearchRequest> searchRequests, bool isOneTimeExecution,
        CancellationToken cancellationToken)
    {
        // Must come first so that every database manager later created from this factory works
        // against the job's tenant.
        _mdmScopedDatabaseFactory.SetCurrentTenant(tenantName);
        Thread.CurrentThread.Name = $"{processorName}_{hangfireName}";
        // The discard keeps the pushed "Instance" log property active until Execute returns, so
        // every log entry of this run carries the thread name.
        using var _ = LogContext.PushProperty("Instance", Thread.CurrentThread.Name);

        // Cancellation is logged as a warning and swallowed, so Hangfire sees a completed job. Any
        // other exception is logged and rethrown, so Hangfire records the run as failed.
        try
        {
            // Are the services available?
            if (!await LePortalHelper
                    .IsCaldaVexServiceAvailable(tenantName, WorkerConfiguration, Logger, Assembly.GetEntryAssembly()?.GetName().Version ?? new Version(),
                        nameof(LePortalProcessor), context)
                    .ConfigureAwait(false))
            {
                // Returning here ends the run without an exception, so Hangfire treats it as
                // completed even though nothing was processed.
                Logger.LogError(context?.BackgroundJob.Id, $"{nameof(LePortalProcessor)}::{nameof(Execute)} exit because of elveria-portal is not reachable.");
                return;
            }

            // The returned connection string is used for every database context created later in
            // this run, including those in CompletionPipelines and MapQuery.
            var (connection, connectionString) =
                await ValidateDatabaseConnection(ConfigManager, tenantName, context).ConfigureAwait(false);
            if (!connection)
            {
                Logger.LogError(context?.BackgroundJob.Id, $"{nameof(LePortalProcessor)}::{nameof(Execute)} exit because of no valid Database connection");
                return;
            }

            // A one-time job counts as done once a program-state row with programStateKey exists.
            // That row is written only after a successful one-time run, further down in this
            // method.
            if (isOneTimeExecution)
            {
                Logger.LogInformation(context?.BackgroundJob.Id,
                    $"{nameof(LePortalProcessor)} is running in OneTimeExecution mode. JobId: {{JobId}}", context?.BackgroundJob.Id);
                await using var db = new IXROVOAppDbContext().AsAsyncDisposable(out var disposableContext).ConfigureAwait(false);

                disposableContext.InstanceConnectionString = connectionString;
                // A missing DbSet throws here, and the outer catch logs and rethrows it.
                ArgumentNullException.ThrowIfNull(disposableContext.tEvraraProgramState, "db.tEvraraProgramState");
                var programState = await disposableContext.tEvraraProgramState
                    .FirstOrDefaultAsync(p => p.PropertieName == programStateKey, cancellationToken)
                    .ConfigureAwait(false);
                if (programState is not null)
                {
                    Logger.LogInformation(context?.BackgroundJob.Id,
                        $"{nameof(LePortalProcessor)} found with Key '{{Key}}'. Last run: {{LastRun}} - Stopping now!", programStateKey,
                        programState.StateDate);
                    return;
                }
            }

            // ValidateConfiguration catches its own exceptions and reports failure through the
            // first tuple value, so problems found there end the run through this check rather
            // than as an exception.
            var (isValidConfiguration, fileManager, elveriaManager, dbManager) = await ValidateConfiguration(_mdmScopedDatabaseFactory, context, tenantName, WorkerConfiguration, connectionString, ikHospital, Logger, cancellationToken).ConfigureAwait(false);

            if (!isValidConfiguration)
            {
                Logger.LogError(context?.BackgroundJob.Id, $"{nameof(LePortalProcessor)}::{nameof(Execute)} exit because of no valid Configuration.");
                return;
            }

            if (fileManager is null)
            {
                Logger.LogError(context?.BackgroundJob.Id, $"{nameof(LePortalProcessor)}::{nameof(Execute)} exit because of no valid FileManager.");
                return;
            }

            // processes the Request
            var (requestPl, processPl, metadataPipelines, downloadPl) =
                await BuildTaskPipeline(context, tenantName, fileManager, elveriaManager, dbManager, cancellationToken)
                    .ConfigureAwait(false);
              
            // Throws when posting or waiting fails, which skips the one-time bookkeeping below.
            await CompletionPipelines(context, ikHospital, searchRequests, connectionString, requestPl, processPl, metadataPipelines, downloadPl,
                fileManager, cancellationToken).ConfigureAwait(false);

            Logger.LogInformation(context?.BackgroundJob.Id, "Finished execution of [{Connection}]", hangfireName);
            // The one-time bookkeeping only runs under a real Hangfire context. Removing the job
            // and saving the state are in separate try blocks, so a failed removal still records
            // the state. If both fail, the next trigger runs the whole job again because no state
            // row exists.
            if (context?.BackgroundJob.Id != null && isOneTimeExecution)
            {
                try
                {
                    Logger.LogInformation(context.BackgroundJob.Id, "Removing job from Hangfire. JobId: {JobId}",
                        context.BackgroundJob.Id);
                    // Uses the same id scheme as RegisterJob, so it removes exactly the recurring
                    // job that started this run.
                    UnregisterJob(BuildProcessJobId(hangfireName));
                }
                catch (Exception e)
                {
                    Logger.LogError(context?.BackgroundJob.Id, e, "Error removing job from Hangfire. Please remove manually!");
                }

                try
                {
                    await using var db = new IXROVOAppDbContext().AsAsyncDisposable(out var disposableContext).ConfigureAwait(false);

                    disposableContext.InstanceConnectionString = connectionString;
                    ArgumentNullException.ThrowIfNull(disposableContext.tEvraraProgramState, "db.tEvraraProgramState");
                    // This row is what the one-time check at the start of Execute looks up by
                    // PropertieName. StateDate is local time.
                    var programState = new tEvraraProgramState
                    {
                        PropertieName = programStateKey,
                        StateDate = DateTime.Now
                    };

                    await disposableContext.tEvraraProgramState.AddAsync(programState, cancellationToken).ConfigureAwait(false);
                    await disposableContext.SaveChangesAsync(cancellationToken).ConfigureAwait(false);
                    return;
                }
                catch (Exception e)
                {
                    Logger.LogError(context?.BackgroundJob.Id, e, "Error saving program state to database");
                }
            }
        }
        catch (OperationCanceledException e)
        {
            // Swallowed on purpose: a cancelled run is not reported to Hangfire as a failure.
            Logger.LogWarning(context?.BackgroundJob.Id, e, $"{nameof(LePortalProcessor)}::{nameof(Execute)}() aborted with OperationCanceledException.");
        }
        catch (Exception e)
        {
            Logger.LogError(context?.BackgroundJob.Id, e, $"{nameof(LePortalProcessor)}::{nameof(Execute)}() aborted with exception.");
            throw;
        }
    }

    /// <summary>
    /// Checks all needed Configurations for LePortalProcessor
    /// </summary>
    public static async Task<(bool, LePortalDataflowFileManager? fileManager, LePortalDataflowElveriaManager? elveriaManager,
        LePortalDataflowDbManager? dbManager)> ValidateConfiguration(
        MdmScopedDatabaseFactory mdmScopedDatabaseFactory,
        PerformContext? context, string tenantName, WorkerConfiguration workerConfiguration, string connectionString, string ikHospital, ILogger logger,
        CancellationToken cancellationToken)
    {
        // Any exception in this block, including the one thrown when the document folder is
        // missing, is caught below and becomes a (false, null, null, null) result.
        try
        {
            // The tenant is resolved in two steps: the global config by tenant name, then the
            // first tenant entry whose Ik equals ikHospital. Any missing step returns failure.
            var globalTenantConfig = workerConfiguration.GetGlobalTenantConfig(tenantName, logger, context);
            if (globalTenantConfig is null)
            {
                logger.LogError(context?.BackgroundJob.Id, "No GlobalTenantConfig found for Tenant {TenantName}!", tenantName);
                return (false, null, null, null);
            }

            var tenantConfig = globalTenantConfig.Tenants.FirstOrDefault(t => t.Ik == ikHospital);
            if (tenantConfig is null)
            {
                logger.LogError(context?.BackgroundJob.Id, "No TenantConfig found for Tenant {TenantName} and IK {IkHospital}!", tenantName, ikHospital);
                return (false, null, null, null);
            }

            var elveriaClient = ElveriaUtils.CreateElveriaClient(workerConfiguration, tenantConfig, logger, Assembly.GetEntryAssembly()?.GetName().Version, $"LePortalProcessManager_{tenantName}", context);
            if (elveriaClient is null)
            {
                logger.LogError(context?.BackgroundJob.Id, "No ElveriaClient found for Tenant {TenantName} and IK {IkHospital}!", tenantName, ikHospital);
                return (false, null, null, null);
            }

            // The configured version string has to map to an ElveriaVersion value, otherwise
            // validation fails before any manager is built.
            if (!EnumExtensions.TryParseOwnValue<CaldaVex.Elveria.Lib.ElveriaClientMiddleware.ElveriaVersion>(workerConfiguration.ElveriaVersion, true, out var version))
            {
                logger.LogError(context?.BackgroundJob.Id, "No valid ElveriaVersion found for Tenant {TenantName} and IK {IkHospital}!", tenantName, ikHospital);
                return (false, null, null, null);
            }

            // This sets the client version through a static member, so it applies to every
            // ElveriaClient in the process and not only to this tenant.
            CaldaVex.Elveria.ElveriaClient.SetElveriaVersion(version, logger, context);
            // Read back after setting, so the debug log shows the version that is actually in
            // effect.
            var setVersion = CaldaVex.Elveria.ElveriaClient.GetElveriaVersion();
            logger.LogDebug(context?.BackgroundJob.Id, "Elveria Version: {Version}", setVersion);

            var elveriaManager = new LePortalDataflowElveriaManager(elveriaClient, logger, context);
            // The data manager is built with the version the portal reports about itself, not with
            // the configured ElveriaVersion.
            var configuredVersion = await elveriaManager.SystemVersion(CancellationToken.None).ConfigureAwait(false);
            // The database manager receives the version the portal reports, which can differ from
            // the configured one that was set above.
            var dbManager = new LePortalDataflowDbManager(mdmScopedDatabaseFactory, configuredVersion, logger, context);
            // Response files go under the temp directory in a per-tenant subfolder, which is
            // created together with any missing parent folders.
            var responsesPath = Path.Combine(workerConfiguration.TempDirectory, "Responses", tenantName);

            if (!Directory.Exists(responsesPath))
            {
                logger.LogDebug(context?.BackgroundJob.Id, "Creating directory {ResponsesPath}", responsesPath);
                Directory.CreateDirectory(responsesPath);
            }

            // The document folder is read from the database through the manager rather than from
            // the worker configuration.
            var documentFolder = await dbManager.GetDocumentFolder(CancellationTokenSource.CreateLinkedTokenSource(cancellationToken))
                .ConfigureAwait(false);
            if (string.IsNullOrEmpty(documentFolder))
            {
                logger.LogCritical(context?.BackgroundJob.Id, "The folder to save LE-Document is not set for Tenant {TenantName}!", tenantName);
                // Caught by the catch at the end of this method, so the caller gets a failed
                // result after a critical and an error log entry.
                throw new Exception($"The folder to save LE-Document is not set for Tenant {tenantName}.");
            }

            if (!Directory.Exists(documentFolder))
            {
                logger.LogInformation(context?.BackgroundJob.Id, "Creating directory {LeFolder}", documentFolder);
                Directory.CreateDirectory(documentFolder);
            }

            // The file manager gets both folders and the database manager. BuildTaskPipeline
            // initializes it, and CompletionPipelines cleans it up.
            var fileManager = new LePortalDataflowFileManager(documentFolder, responsesPath, dbManager, context, logger);

            return (true, fileManager, elveriaManager, dbManager);
        }
        catch (Exception e)
        {
            logger.LogError(context?.BackgroundJob.Id, e, "{ValidateConfigurationName}", nameof(ValidateConfiguration));
            return (false, null, null, null);
        }
    }


    /// <summary>
    /// Builds the Tasks that request the LE_Portal and run through the dataflow pipeline.
    /// </summary>
    private async Task<(LePortalRequestManager requestPl, IDataflowManager processPl, IList<IDataflowManager> metadataPipelines, IDataflowManager
        downloadPl)> BuildTaskPipeline(PerformContext? context, string tenantName, LePortalDataflowFileManager fileManager,
            LePortalDataflowElveriaManager elveriaManager,
            LePortalDataflowDbManager dbManager, CancellationToken cancellationToken)
    {
        // Checked before any stage is created, so no stage is left half-built.
        ArgumentNullException.ThrowIfNull(tenantName, nameof(tenantName));
        ArgumentNullException.ThrowIfNull(fileManager, nameof(fileManager));
        ArgumentNullException.ThrowIfNull(elveriaManager, nameof(elveriaManager));
        ArgumentNullException.ThrowIfNull(dbManager, nameof(dbManager));

        // Lives for one call, which is one run. The request stage's filter closure captures it, so
        // a process id returned by several queries, including the extra Strukturpruefung queries,
        // is passed on only the first time.
        var alreadyRetrievedProcessIds = new HashSet<string>();

        // Each posted query is run through elveriaManager.DoProcessSearch, and each response is
        // forwarded only if IsValidProcessResponse returns true.
        var requestPl = new LePortalRequestManager(WorkerConfiguration, tenantName,
            elveriaManager.DoProcessSearch,
            async (processResponse, cToken) => await IsValidProcessResponse(dbManager, alreadyRetrievedProcessIds, processResponse, cToken), cancellationToken, Logger,
            context);
        // The process stage loads each process through AggregateGet. Initialize has to run before
        // CompletionPipelines checks the Initialized flag of every stage.
        var processPl = new LePortalProcessManager(WorkerConfiguration, tenantName, fileManager,
            elveriaManager.AggregateGet, cancellationToken, Logger, context);
        processPl.Initialize();

        // Data flows request to process, process to each metadata stage, and each metadata stage
        // to the single download stage.
        requestPl.LinkTo(processPl);

        var metadataPipelines = AddMetaDataPipeLine(context, tenantName, processPl, dbManager, cancellationToken);

        // The download stage gets its own token source linked to the job token, so cancelling the
        // job still reaches it.
        var downloadPl = new LePortalDownloadManager(WorkerConfiguration, tenantName, dbManager, elveriaManager, fileManager,
            CancellationTokenSource.CreateLinkedTokenSource(cancellationToken),
            Logger, context);
        downloadPl.Initialize();

        // All eight metadata stages feed the same download stage.
        foreach (var metadataPl in metadataPipelines)
        {
            metadataPl.LinkTo(downloadPl);
        }

        // Runs after every stage is linked. The matching Cleanup happens in the finally block of
        // CompletionPipelines.
        await fileManager.Initialize(context).ConfigureAwait(false);

        return (requestPl, processPl, metadataPipelines, downloadPl);
    }

    /// <summary>
    /// HashSet.Add returns false for an id already seen, so duplicates are dropped. Example: two
    /// queries both return VorgangsId "A", so the first response passes and the second is filtered.
    /// A null response is always dropped.
    /// </summary>
    private static async Task<bool> IsValidProcessResponse(LePortalDataflowDbManager dbManager, HashSet<string> alreadyRetrievedProcessIds,
        ProcessResponse? processResponse, CancellationToken cancellationToken)
    {
        return processResponse != null && alreadyRetrievedProcessIds.Add(processResponse.VorgangsId);
    }

    /// <summary>
    /// Builds one metadata stage per response type and links each to the same source stage. The
    /// explicit Func type binds dbManager.HandleProcessResponse for that stage's response type. The
    /// order of the returned list is the order in which update-state rows are written.
    /// </summary>
    private List<IDataflowManager> AddMetaDataPipeLine(PerformContext? context, string tenantName, IDataflowManager leProcess,
        LePortalDataflowDbManager dbManager, CancellationToken cancellationToken)
    {
        var pipelines = new List<IDataflowManager>();

        // A single linked token source is shared by all eight metadata stages, so cancelling it
        // affects all of them together.
        var linkedCtx = CancellationTokenSource.CreateLinkedTokenSource(cancellationToken);
        var anforderungProcess =
            new LePortalMetadataManager<AnforderungProcessGetResponse>(dbManager, WorkerConfiguration, tenantName,
                new Func<AnforderungProcessGetResponse, CancellationTokenSource, Task<bool>>(dbManager.HandleProcessResponse),
                linkedCtx, Logger, context);
        leProcess.LinkTo(anforderungProcess);
        pipelines.Add(anforderungProcess);

        var emitProcess = new LePortalMetadataManager<EmitProcessGetResponse>(dbManager, WorkerConfiguration, tenantName,
            new Func<EmitProcessGetResponse, CancellationTokenSource, Task<bool>>(dbManager.HandleProcessResponse),
            linkedCtx, Logger, context);
        leProcess.LinkTo(emitProcess);
        pipelines.Add(emitProcess);

        var epgProcess = new LePortalMetadataManager<EpgProcessGetResponse>(dbManager, WorkerConfiguration, tenantName,
            new Func<EpgProcessGetResponse, CancellationTokenSource, Task<bool>>(dbManager.HandleProcessResponse),
            linkedCtx, Logger, context);
        leProcess.LinkTo(epgProcess);
        pipelines.Add(epgProcess);

        var informationProcess = new LePortalMetadataManager<InformationProcessGetResponse>(dbManager, WorkerConfiguration, tenantName,
            new Func<InformationProcessGetResponse, CancellationTokenSource, Task<bool>>(dbManager.HandleProcessResponse), linkedCtx,
            Logger, context);
        leProcess.LinkTo(informationProcess);
        pipelines.Add(informationProcess);

        var ublProcess = new LePortalMetadataManager<UblProcessGetResponse>(dbManager, WorkerConfiguration, tenantName,
            new Func<UblProcessGetResponse, CancellationTokenSource, Task<bool>>(dbManager.HandleProcessResponse), linkedCtx, Logger, context);
        leProcess.LinkTo(ublProcess);
        pipelines.Add(ublProcess);

        var vbtProcess = new LePortalMetadataManager<VbtProcessGetResponse>(dbManager, WorkerConfiguration, tenantName,
            new Func<VbtProcessGetResponse, CancellationTokenSource, Task<bool>>(dbManager.HandleProcessResponse), linkedCtx,
            Logger, context);
        leProcess.LinkTo(vbtProcess);
        pipelines.Add(vbtProcess);

        var vdpProcess =
            new LePortalMetadataManager<VdpProcessGetResponse>(dbManager, WorkerConfiguration, tenantName,
                new Func<VdpProcessGetResponse, CancellationTokenSource, Task<bool>>(dbManager.HandleProcessResponse), linkedCtx, Logger, context);
        leProcess.LinkTo(vdpProcess);
        pipelines.Add(vdpProcess);

        var strpruefung = new LePortalMetadataManager<StrpruefungProcessGetResponse>(dbManager, WorkerConfiguration, tenantName,
            new Func<StrpruefungProcessGetResponse, CancellationTokenSource, Task<bool>>(dbManager.HandleProcessResponse), linkedCtx, Logger, context);
        leProcess.LinkTo(strpruefung);
        pipelines.Add(strpruefung);

        // Returns eight stages: Anforderung, Emit, Epg, Information, Ubl, Vbt, Vdp and
        // Strpruefung.
        return pipelines;
    }


    /// <summary>
    /// Wait for all Tasks to complete and clean up.
    /// </summary>
    private async Task CompletionPipelines(PerformContext? context, string ikHospital, IEnumerable<LePortalSearchRequest> searchRequests,
        string connectionString,
        LePortalRequestManager requestPl, IDataflowManager processPl, IList<IDataflowManager> metadataPipelines,
        IDataflowManager downloadPl, LePortalDataflowFileManager fileManager, CancellationToken cancellationToken)
    {
        #region Post the LePortal Request

        // The outer try/finally drains every stage and cleans up the file manager on every path,
        // including the early return and a rethrown exception.
        try
        {
            try
            {
                // If any stage is not initialized, nothing is posted. The early return is not an
                // error for Execute, so in one-time mode the job is still unregistered and its
                // state saved.
                if (!requestPl.Initialized ||
                    !processPl.Initialized ||
                    !downloadPl.Initialized ||
                    metadataPipelines.Any(p => !p.Initialized))
                {
                    Logger.LogInformation(context?.BackgroundJob.Id,"One of PipeLine is not initialized. Please check all conditions!");
                    return;
                }

                // Taken before any query is posted and stored as UpdateTime below. The next run's
                // SinceLastRun filters therefore start from when this run began, so processes
                // updated while this run was working are picked up again.
                var runStartTime = DateTime.Now;
                foreach (var searchRequest in searchRequests)
                {
                    // Set IkNummer if it is not set
                    if (string.IsNullOrEmpty(searchRequest.IkNummer))
                    {
                        // Fills in the hospital IK only when the request has none, and changes the
                        // request object in place.
                        searchRequest.IkNummer = ikHospital;
                    }
                    // Post the search
                    var pl = requestPl;
                    // Each MapQuery call opens its own database context to look up the last update
                    // time for that request's process type.
                    pl.Post(await MapQuery(searchRequest, connectionString).ConfigureAwait(false));
                }

                #region Special Code for DataType

                await using (new IXROVOAppDbContext().AsAsyncDisposable(out var disposableContext).ConfigureAwait(false))
                {
                    disposableContext.InstanceConnectionString = connectionString;
                    ArgumentNullException.ThrowIfNull(disposableContext.tEvraraLEProcess, "db.tEvraraLEProcess");

                    // Strukturpruefung processes are searched again by their own id on every run, on top
                    // of the configured requests, as long as the stored row is not in one of the
                    // two error states. The posts must happen before requestPl.Completion is
                    // awaited, because after that the request pipeline takes no more input.
                    await disposableContext.tEvraraLEProcess.Where(p => p.VorgangsTyp == VorgangsTyp.LepStrPruefung.Value() &&
                                                                     (p.BearbeitungsStatus != Constants.LePortalStatus.ErrorPortal &&
                                                                      p.BearbeitungsStatus != Constants.LePortalStatus.ErrorException)).Select(p => new
                                                                          {
                                                                              p.VorgangsId, p.VorgangsTyp
                                                                          }).ForEachAsync(p =>
                                                                          {
                                                                              // Each stored process is searched again by its id
                                                                              // with a fixed page of 100 from offset 0. If its
                                                                              // stored type string does not parse as a VorgangsTyp
                                                                              // name, LepStrPruefung is used.
                                                                              requestPl.Post(new ProcessSearchQuery
                                                                              {
                                                                                  Id = p.VorgangsId,
                                                                                  Herkunft = Herkunft.Nicht_angegeben,
                                                                                  Limit = 100,
                                                                                  Offset = 0,
                                                                                  VorgangsTyp = Enum.TryParse<VorgangsTyp>(p.VorgangsTyp, out var vorgangsTyp)
                                                                                      ? vorgangsTyp
                                                                                      : VorgangsTyp.LepStrPruefung
                                                                              });
                                                                          }, cancellationToken)
                                                                         .ConfigureAwait(false);
                }

                #endregion

                // wait for process to be completed
                await requestPl.Completion().ConfigureAwait(false);
                // The request stage is complete at this point, so its counter is final for the
                // run.
                Logger.LogInformation(context?.BackgroundJob.Id,"RequestPipeline: got {Counter} updated ProcessResponse of last Run!", requestPl.GetCounter());

                // Waited only after the request stage finishes, so HandledProcess holds the full
                // count for the run.
                await processPl.Completion().ConfigureAwait(false);
                HandledProcess = processPl.GetCounter();

                Logger.LogInformation(context?.BackgroundJob.Id,"ProcessPipeline: total {Counter} ProcessResponse will be handled in this Run!", processPl.GetCounter());
                // The metadata stages are awaited together, and all of them must finish before any
                // update-state row is written.
                await Task.WhenAll(metadataPipelines.Select(p => p.Completion())).ConfigureAwait(false);

                #region Save updated Timestamps to Database

                // Writes one row per metadata type and saves each one separately. MapQuery ignores
                // rows whose DataCount is 0, so a type that handled nothing in this run keeps its
                // earlier last-run time for the next run.
                await using (new IXROVOAppDbContext().AsAsyncDisposable(out var dbIxrovo).ConfigureAwait(false))
                {
                    dbIxrovo.InstanceConnectionString = connectionString;
                    foreach (var pipeLine in metadataPipelines)
                    {
                        Logger.LogInformation(context?.BackgroundJob.Id,"Handle {Counter} Metadata of {MetadataPipelineDataType}", pipeLine.GetCounter(),
                            pipeLine.DataType);

                        var lastUpdateTime = new tEvraraLeProcessUpdateState
                        {
                            VorgangsType = pipeLine.DataType,
                            UpdateTime = runStartTime,
                            DataCount = pipeLine.GetCounter(),
                            Queries = requestPl.RunDetail,
                            Responses = pipeLine.RunDetail
                        };

                        // Checked inside the loop, so a missing DbSet throws before the first row
                        // is added.
                        ArgumentNullException.ThrowIfNull(dbIxrovo.tEvraraLeProcessUpdateState, "db.tEvraraLeProcessUpdateState");
                        await dbIxrovo.tEvraraLeProcessUpdateState.AddAsync(lastUpdateTime, cancellationToken).ConfigureAwait(false);
                        await dbIxrovo.SaveChangesAsync(cancellationToken).ConfigureAwait(false);
                    }
                }

                #endregion

                // Awaited after the update-state rows are saved, so those rows stay stored even if
                // the download stage fails.
                await downloadPl.Completion().ConfigureAwait(false);
                Logger.LogInformation(context?.BackgroundJob.Id,"Download Documents of {Counter} Processes!", downloadPl.GetCounter());
            }
            catch (Exception e)
            {
                // A failure while posting or waiting is logged and rethrown. The finally block
                // still drains the pipelines and cleans up, and Execute does not treat the run as
                // finished.
                Logger.LogError(context?.BackgroundJob.Id, e, $"{nameof(LePortalProcessor)}::{nameof(CompletionPipelines)}() aborted with exception.");
                throw;
            }
        }
        finally
        {
            // Waits for internal completion in pipeline order whether the run succeeded, returned
            // early or threw, and only then cleans up the file manager.
            await processPl.WaitForInternalCompletion().ConfigureAwait(false);
            await Task.WhenAll(metadataPipelines.Select(p => p.WaitForInternalCompletion())).ConfigureAwait(false);
            await downloadPl.WaitForInternalCompletion().ConfigureAwait(false);

            // Cleanup
            await fileManager.Cleanup(context).ConfigureAwait(false);

            // Adds up the time spent in all metadata stages into a single figure for the summary
            // debug log.
            var metadataTimeSum = metadataPipelines.Aggregate(TimeSpan.Zero, (current, metadataPl) => current + metadataPl.TimeSum);
            Logger.LogDebug(context?.BackgroundJob.Id,
                "Request={Counter1}/{RequestPlTimeSum}, Process={Counter2}/{ProcessPlTimeSum}, Metadata={Sum}/{TimeSum}, Download={Counter3}/{DownloadPlTimeSum}, Downloaded={DownloadedCount} ",
                requestPl.GetCounter(), requestPl.TimeSum, processPl.GetCounter(), processPl.TimeSum, metadataPipelines.Sum(p => p.GetCounter()),
                metadataTimeSum, downloadPl.GetCounter(), downloadPl.TimeSum, fileManager.DownloadedDocuments);
        }

        #endregion
    }

    /// <summary>
    /// Copies the plain filter fields, then resolves seven date filters. For each filter, an
    /// AddDays value takes precedence over SinceLastRun, which takes precedence over a fixed
    /// DateTime. A filter with none of the three set is left unset. For SinceLastRun only whether
    /// it is set counts, not its value.
    /// </summary>
    public async Task<ProcessSearchQuery> MapQuery(LePortalSearchRequest searchRequest, string connectionString)
    {
        var result = new ProcessSearchQuery
        {
            Herkunft = searchRequest.Herkunft,
            Offset = searchRequest.Offset,
            Limit = searchRequest.Limit,
            VorgangsTyp = searchRequest.VorgangsTypEnum,
            FallNr = searchRequest.FallNr,
            Auftragsnummer = searchRequest.Auftragsnummer,
            Status = searchRequest.Status,
            IkNummer = searchRequest.IkNummer,
            VorgangsStatus = searchRequest.VorgangsStatus,
            BearbeiterBenutzerName = searchRequest.BearbeiterBenutzerName,
            Name = searchRequest.Name
        };

        // Datetime logic
        // Note: When an ...SinceLastRun is set, the last update time will be calculated and replaces to...DateTime !
        // Possibility:
        // 1. looks into the Database to get the time when the last process was updated.
        // 2. Using an addDays function to add or subtract days from a DateTime.SystemNow


        DateTime? lastUpdateDate;
        // The last update time is always looked up, even when no SinceLastRun option is used. It
        // is the newest update-state row for this request's VorgangsTyp with a non-zero DataCount,
        // or _minDate when there is none.
        await using (new IXROVOAppDbContext().AsAsyncDisposable(out var db).ConfigureAwait(false))
        {
            db.InstanceConnectionString = connectionString;
            ArgumentNullException.ThrowIfNull(db.tEvraraLeProcessUpdateState, "db.tEvraraLeProcessUpdateState");
            lastUpdateDate =
                (await db.tEvraraLeProcessUpdateState
                         .OrderByDescending(p => p.UpdateTime)
                         .FirstOrDefaultAsync(
                             p => p.VorgangsType == searchRequest.VorgangsTyp && p.DataCount != 0, default)
                         .ConfigureAwait(false))?.UpdateTime ?? _minDate;
        }


        // AddDays is counted from local midnight today, not from the current time. Example:
        // UpdateBisAddDays = -1 on a run at 14:30 gives midnight at the start of the previous day.
        if (searchRequest.UpdateBisAddDays != null)
            result.UpdateBis = new DateTimeOffset(DateTimeOffset.Now.Date.AddDays(searchRequest.UpdateBisAddDays.Value));
        else if (searchRequest.UpdateBisSinceLastRun != null)
            result.UpdateBis = lastUpdateDate;
        else if (searchRequest.UpdateBisDateTime != null)
            result.UpdateBis = searchRequest.UpdateBisDateTime;

        if (searchRequest.UpdateVonAddDays != null)
            result.UpdateVon = new DateTimeOffset(DateTimeOffset.Now.Date.AddDays(searchRequest.UpdateVonAddDays.Value));
        else if (searchRequest.UpdateVonSinceLastRun != null)
            result.UpdateVon = lastUpdateDate;
        else if (searchRequest.UpdateVonDateTime != null)
            result.UpdateVon = searchRequest.UpdateVonDateTime;

        if (searchRequest.ErstelltAmBisAddDays != null)
            result.ErstelltAmBis = new DateTimeOffset(DateTimeOffset.Now.Date.AddDays(searchRequest.ErstelltAmBisAddDays.Value));
        else if (searchRequest.ErstelltAmBisSinceLastRun != null)
            result.ErstelltAmBis = lastUpdateDate;
        else if (searchRequest.ErstelltAmBisDateTime != null)
            result.ErstelltAmBis = searchRequest.ErstelltAmBisDateTime;

        if (searchRequest.ErstelltAmVonAddDays != null)
            result.ErstelltAmVon = new DateTimeOffset(DateTimeOffset.Now.Date.AddDays(searchRequest.ErstelltAmVonAddDays.Value));
        else if (searchRequest.ErstelltAmVonSinceLastRun != null)
            result.ErstelltAmVon = lastUpdateDate;
        else if (searchRequest.ErstelltAmVonDateTime != null)
            result.ErstelltAmVon = searchRequest.ErstelltAmVonDateTime;

        if (searchRequest.FristBisAddDays != null)
            result.FristBis = new DateTimeOffset(DateTimeOffset.Now.Date.AddDays(searchRequest.FristBisAddDays.Value));
        else if (searchRequest.FristBisSinceLastRun != null)
            result.FristBis = lastUpdateDate;
        else if (searchRequest.FristBisDateTime != null)
            result.FristBis = searchRequest.FristBisDateTime;

        if (searchRequest.FristVonAddDays != null)
            result.FristVon = new DateTimeOffset(DateTimeOffset.Now.Date.AddDays(searchRequest.FristVonAddDays.Value));
        else if (searchRequest.FristVonSinceLastRun != null)
            result.FristVon = lastUpdateDate;
        else if (searchRequest.FristVonDateTime != null)
            result.FristVon = searchRequest.FristVonDateTime;

        if (searchRequest.GesperrtAmAddDays != null)
            result.GesperrtAm = new DateTimeOffset(DateTimeOffset.Now.Date.AddDays(searchRequest.GesperrtAmAddDays.Value));
        else if (searchRequest.GesperrtAmSinceLastRun != null)
            result.GesperrtAm = lastUpdateDate;
        else if (searchRequest.GesperrtAmDateTime != null)
            result.GesperrtAm = searchRequest.GesperrtAmDateTime;

        return result;
    }

    #region Remove Legacy

    /// <summary>
    /// This overload from the base class is not supported here and always throws. Jobs registered
    /// through RegisterJob call the Execute overload that takes the search requests.
    /// </summary>
    public override Task Execute(PerformContext context, string tenantName, CancellationToken cancellationToken)
    {
        throw new NotImplementedException(
            @"This method is not implemented in this class - Use Execute(string tenantName, IList<LePortalSearchRequest> searchRequests, CancellationToken cancellationToken)");
    }

    #endregion
}
