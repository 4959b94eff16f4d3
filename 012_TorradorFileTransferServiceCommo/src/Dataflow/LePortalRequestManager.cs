/*
 * A dataflow stage turns each search query into one batch of validated processes by paging through
 * a search call until the reported filtered total is reached. The constructor builds a single
 * TransformManyBlock and the base manager uses it as both pipeline input and output. For each
 * query, ExecuteTransform calls processSearch repeatedly, moving request.Offset forward by the
 * page size and passing each returned item through validate. It emits one ProcessResponse_DF
 * unless the query is cancelled or the search returns null. Every page request is recorded in
 * _runDetails, which RunDetail serializes to JSON.
 */
using Hangfire.Server;

using Microsoft.Extensions.Logging;

using Torrador.FileTransfer.Service.Common.Dataflow.Utils;
using Torrador.FileTransfer.Service.Configuration;
using Torrador.Hangfire.Extensions;
using Torrador.IXROVO.Common.Extensions;
using Torrador.CaldaVex.Elveria.Classes.Search;
using Torrador.CaldaVex.Elveria.Models;

using Newtonsoft.Json;

using System.Collections.Concurrent;
using System.Threading.Tasks.Dataflow;

#pragma warning disable CA1416

namespace Torrador.FileTransfer.Service.Common.Dataflow;

/// <summary>
/// Supplies the base DataflowManager with its pipeline ends, its run detail text and per-run
/// counters.
/// </summary>
public class LePortalRequestManager : DataflowManager<ProcessSearchQuery, ProcessResponse_DF>
{
    /// <summary>
    /// Every log call reads the job id through _context?, so logging still works if the context is
    /// null.
    /// </summary>
    private readonly PerformContext? _context = null;
    private readonly TransformManyBlock<ProcessSearchQuery, ProcessResponse_DF> _pipeline;

    /// <summary>
    /// Gets one entry per page fetched, across every request this instance handles, and is never
    /// cleared here.
    /// </summary>
    private readonly List<ProcessSearchQuery> _runDetails = new();

    public LePortalRequestManager(
        WorkerConfiguration configuration,
        string tenant,
        Func<ProcessSearchQuery, CancellationToken, Task<ProcessSearchResponse>> processSearch,
        Func<ProcessResponse, CancellationToken, Task<bool>> validate,
        CancellationToken cancellationToken,
        ILogger logger,
        PerformContext context) : base(configuration, tenant, logger)
    {
        _context = context;

        // The lambda runs once per incoming query, so every page of that query shares the run id
        // computed here. With MaxDegreeOfParallelism 1, only one ExecuteTransform runs at a time,
        // so the plain List _runDetails and TimeSum are never updated by two transforms at once.
        _pipeline = new TransformManyBlock<ProcessSearchQuery, ProcessResponse_DF>(
            request => ExecuteTransform(request, ProcessResponse_DF.CalcRunId(), processSearch, validate, cancellationToken),
            new ExecutionDataflowBlockOptions()
            {
                CancellationToken = cancellationToken,
                MaxDegreeOfParallelism = 1,
                EnsureOrdered = true
            });

        // Sets the base Initialized flag as soon as the block exists.
        Initialize();
    }

    public void Initialize()
    {
        Initialized = true;
    }


    /// <summary>
    /// Example with a filtered total of 250 and pages of 100, starting at offset 0: page one gives
    /// rest 250-100=150 and offset 100. Page two gives rest 50 and offset 200. Page three returns
    /// 50 items, so rest is 0 and the loop stops. The result holds the valid items from all three
    /// pages.
    /// </summary>
    private async IAsyncEnumerable<ProcessResponse_DF> ExecuteTransform(
        ProcessSearchQuery request,
        long runId,
        Func<ProcessSearchQuery, CancellationToken, Task<ProcessSearchResponse>> processSearch,
        Func<ProcessResponse, CancellationToken, Task<bool>> validate,
        CancellationToken cancellationTokenSource)
    {
        var start = DateTime.Now;

        // Collects validated items across all pages of this query. Items are added one after
        // another, because each validate call is awaited before the next.
        var result = new ConcurrentQueue<ProcessResponse>();

        do
        {
            // Cancellation is checked before the call, after the fetch and after validation. A
            // break goes to the end of the method, where the final check stops anything from being
            // emitted.
            if (cancellationTokenSource.IsCancellationRequested)
            {
                Logger.LogWarning(_context?.BackgroundJob.Id, "LePortalRequestManager is cancelled by user request!");
                break;
            }

            _runDetails.Add(request);

            DoRequestLogging(request, runId);

            var res = await processSearch(request, cancellationTokenSource).ConfigureAwait(false);

            // A null response ends the enumeration at once. Nothing is emitted, and neither
            // IncreaseCounter nor TimeSum is updated.
            if (res == null)
            {
                Logger.LogWarning(_context?.BackgroundJob.Id, "LePortalRequestManager got null response from LePortal! - cancelling the request!");
                yield break;
            }

            // The filtered total is logged only for the page at offset 0. A query that starts at a
            // later offset never logs it.
            if (request.Offset == 0)
            {
                Logger.LogInformation(_context?.BackgroundJob.Id, "{LePortalRequestManagerName} got {Count} filtered processes of {ProcessType} in Run({OutputRunId})!", nameof(LePortalRequestManager), res?.PageInformation?.FilteredDataMaxCount, request.VorgangsTyp, runId);
            }

            // res was already checked for null above, so this never throws here.
            ArgumentNullException.ThrowIfNull(res);

            // A missing list counts as empty. count below is then 0 too, which ends the loop after
            // this page.
            var prolst = res!.VorgangsListe ?? Array.Empty<ProcessResponse>();

            Logger.LogInformation(_context?.BackgroundJob.Id, "{LePortalRequestManagerName} got {Count} processes of {ProcessType} in Run({OutputRunId})!", nameof(LePortalRequestManager), prolst.Count, request.VorgangsTyp, runId);

            if (cancellationTokenSource.IsCancellationRequested)
            {
                Logger.LogWarning(_context?.BackgroundJob.Id, "LePortalRequestManager is cancelled by user request!");
                break;
            }

            foreach (var vorgang in prolst)
            {
                if (await validate(vorgang, cancellationTokenSource).ConfigureAwait(false))
                {
                    result.Enqueue(vorgang);
                }
            }

            if (cancellationTokenSource.IsCancellationRequested)
            {
                Logger.LogWarning(_context?.BackgroundJob.Id, "LePortalRequestManager is cancelled by user request!");
                break;
            }

            // result.Count adds up over all pages so far; it is not the count for this page.
            Logger.LogInformation(_context?.BackgroundJob.Id, "{LePortalRequestManagerName} got {Count} valid processes of {ProcessType} (Source: {Source}) in Run({OutputRunId})!", nameof(LePortalRequestManager), result.Count, request.VorgangsTyp, request.Herkunft?.Value(), runId);

            var count = res.VorgangsListe?.Count ?? 0;

            // rest uses the offset from before this page's advance. If page information is
            // missing, the total is 0, rest is not positive, and paging stops after one page.
            var rest = (long)(res.PageInformation?.FilteredDataMaxCount ?? 0) - (request.Offset + count);

            Logger.LogInformation(_context?.BackgroundJob.Id, "{LePortalRequestManagerName} got {Count} rest of data of {ProcessType} in Run({OutputRunId})!", nameof(LePortalRequestManager), rest, request.VorgangsTyp, runId);

            // The caller's query object is changed here, so it ends up holding the offset after
            // the last fetched page.
            request.Offset += count;

            Logger.LogInformation(_context?.BackgroundJob.Id, "{LePortalRequestManagerName} is setting new offset to {Offset} for {ProcessType} in Run({OutputRunId})!", nameof(LePortalRequestManager), request.Offset, request.VorgangsTyp, runId);

            // Checking count == 0 stops the loop when the server still reports data left but
            // returns an empty page; otherwise the same offset would be requested forever.
            if (rest <= 0 || count == 0 || cancellationTokenSource.IsCancellationRequested)
            {
                break;
            }

        } while (true);

        var proResponse = new ProcessResponse_DF(result, runId);

        // This runs before the final cancellation check, so the counter grows even when the batch
        // is then not emitted.
        IncreaseCounter(runId, result.Count);

        Logger.LogInformation(_context?.BackgroundJob.Id, "{LePortalRequestManagerName} got {Count} final processes of {ProcessType} in Run({OutputRunId})!", nameof(LePortalRequestManager), result.Count, request.VorgangsTyp, proResponse.RunId);

        if (cancellationTokenSource.IsCancellationRequested)
        {
            Logger.LogWarning(_context?.BackgroundJob.Id, "LePortalRequestManager is cancelled by user request!");
        }
        else
        {
            // At most one batch is produced per query.
            yield return proResponse;
            // This runs only when the block resumes the enumerator after the yield. It adds the
            // time for all paging and validation of this query.
            TimeSum += DateTime.Now - start;
        }
    }

    /// <summary>
    /// Writes one log entry per set filter. Null values and empty strings are skipped.
    /// </summary>
    private void DoRequestLogging(ProcessSearchQuery request, long runId)
    {
        Logger.LogInformation(_context?.BackgroundJob.Id, "{LePortalRequestManagerName} is searching for {ProcessType} in Run({OutputRunId}) - Offset: {Offset} / Limit: {Limit} - Source: {Source}!", nameof(LePortalRequestManager), request.VorgangsTyp, runId, request.Offset, request.Limit, request.Herkunft?.Value());

        if (!string.IsNullOrEmpty(request.FallNr))
        {
            Logger.LogInformation(_context?.BackgroundJob.Id, "{LePortalRequestManagerName} is searching for {ProcessType} with filter for FallNr={FallNr} in Run({OutputRunId})!", nameof(LePortalRequestManager), request.VorgangsTyp, request.FallNr, runId);
        }

        if (request.ErstelltAmVon != null)
        {
            Logger.LogInformation(_context?.BackgroundJob.Id, "{LePortalRequestManagerName} is searching for {ProcessType} with filter for ErstelltAmVon={ErstelltAmVon} in Run({OutputRunId})!", nameof(LePortalRequestManager), request.VorgangsTyp, request.ErstelltAmVon, runId);
        }

        if (request.ErstelltAmBis != null)
        {
            Logger.LogInformation(_context?.BackgroundJob.Id, "{LePortalRequestManagerName} is searching for {ProcessType} with filter for ErstelltAmBis={ErstelltAmBis} in Run({OutputRunId})!", nameof(LePortalRequestManager), request.VorgangsTyp, request.ErstelltAmBis, runId);
        }

        if (request.UpdateVon != null)
        {
            Logger.LogInformation(_context?.BackgroundJob.Id, "{LePortalRequestManagerName} is searching for {ProcessType} with filter for UpdateVon={UpdateVon} in Run({OutputRunId})!", nameof(LePortalRequestManager), request.VorgangsTyp, request.UpdateVon, runId);
        }

        if (request.UpdateBis != null)
        {
            Logger.LogInformation(_context?.BackgroundJob.Id, "{LePortalRequestManagerName} is searching for {ProcessType} with filter for UpdateBis={UpdateBis} in Run({OutputRunId})!", nameof(LePortalRequestManager), request.VorgangsTyp, request.UpdateBis, runId);
        }

        if (request.FristVon != null)
        {
            Logger.LogInformation(_context?.BackgroundJob.Id, "{LePortalRequestManagerName} is searching for {ProcessType} with filter for FristVon={FristVon} in Run({OutputRunId})!", nameof(LePortalRequestManager), request.VorgangsTyp, request.FristVon, runId);
        }

        if (request.FristBis != null)
        {
            Logger.LogInformation(_context?.BackgroundJob.Id, "{LePortalRequestManagerName} is searching for {ProcessType} with filter for FristBis={FristBis} in Run({OutputRunId})!", nameof(LePortalRequestManager), request.VorgangsTyp, request.FristBis, runId);
        }

        if (request.GesperrtAm != null)
        {
            Logger.LogInformation(_context?.BackgroundJob.Id, "{LePortalRequestManagerName} is searching for {ProcessType} with filter for GesperrtAm={GesperrtAm} in Run({OutputRunId})!", nameof(LePortalRequestManager), request.VorgangsTyp, request.GesperrtAm, runId);
        }

        if (request.Status != null)
        {
            Logger.LogInformation(_context?.BackgroundJob.Id, "{LePortalRequestManagerName} is searching for {ProcessType} with filter for Status={Status} in Run({OutputRunId})!", nameof(LePortalRequestManager), request.VorgangsTyp, request.Status, runId);
        }

        if (request.VorgangsStatus != null)
        {
            Logger.LogInformation(_context?.BackgroundJob.Id, "{LePortalRequestManagerName} is searching for {ProcessType} with filter for VorgangsStatus={VorgangsStatus} in Run({OutputRunId})!", nameof(LePortalRequestManager), request.VorgangsTyp, request.VorgangsStatus, runId);
        }

        if (!string.IsNullOrEmpty(request.Auftragsnummer))
        {
            Logger.LogInformation(_context?.BackgroundJob.Id, "{LePortalRequestManagerName} is searching for {ProcessType} with filter for Auftragsnummer={Auftragsnummer} in Run({OutputRunId})!", nameof(LePortalRequestManager), request.VorgangsTyp, request.Auftragsnummer, runId);
        }

        if (request.FristBis != null)
        {
            Logger.LogInformation(_context?.BackgroundJob.Id, "{LePortalRequestManagerName} is searching for {ProcessType} with filter for FristBis={FristBis} in Run({OutputRunId})!", nameof(LePortalRequestManager), request.VorgangsTyp, request.FristBis, runId);
        }

        if (request.FristVon != null)
        {
            Logger.LogInformation(_context?.BackgroundJob.Id, "{LePortalRequestManagerName} is searching for {ProcessType} with filter for FristVon={FristVon} in Run({OutputRunId})!", nameof(LePortalRequestManager), request.VorgangsTyp, request.FristVon, runId);
        }

        if (!string.IsNullOrEmpty(request.IkNummer))
        {
            Logger.LogInformation(_context?.BackgroundJob.Id, "{LePortalRequestManagerName} is searching for {ProcessType} with filter for IkNummer={IkNummer} in Run({OutputRunId})!", nameof(LePortalRequestManager), request.VorgangsTyp, request.IkNummer, runId);
        }

        if (!string.IsNullOrEmpty(request.BearbeiterBenutzerName))
        {
            Logger.LogInformation(_context?.BackgroundJob.Id, "{LePortalRequestManagerName} is searching for {ProcessType} with filter for BearbeiterBenutzerName={BearbeiterBenutzerName} in Run({OutputRunId})!", nameof(LePortalRequestManager), request.VorgangsTyp, request.BearbeiterBenutzerName, runId);
        }
    }

    /// <summary>
    /// Serializes every page request recorded so far, without null properties. If serialization
    /// fails, it logs the error and returns an empty string.
    /// </summary>
    public override string RunDetail
    {
        get
        {
            try
            {
                return JsonConvert.SerializeObject(
                    _runDetails,
                    Formatting.None,
                    new JsonSerializerSettings
                    {
                        NullValueHandling = NullValueHandling.Ignore
                    });
            }
            catch (Exception e)
            {
                Logger.LogError(_context?.BackgroundJob.Id, e, "LePortalRequestManager::get_RunDetail");
                return string.Empty;
            }
        }
    }

    /// <summary>
    /// The same block acts as both input and output, so posting a query and reading its batch both
    /// go through _pipeline.
    /// </summary>
    protected override ITargetBlock<ProcessSearchQuery> PipeLineIn => _pipeline;
    protected override ISourceBlock<ProcessResponse_DF> PipeLineOut => _pipeline;
}
