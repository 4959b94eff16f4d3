/*
 * Runs each incoming LeProcessInfoDtf through a caller-supplied handler when its AggregateData is
 * a TProcessType, passing handled items on to an output block and discarding the rest. Input goes
 * to a parallel ActionBlock whose action, ExecuteAction, calls the handler; on success it records
 * a run-detail string, increments the per-run counter and posts the item to a pass-through
 * TransformBlock. Items of any other aggregate type go to a no-op trash block. Completion must
 * complete and await the input block before completing trash and output, so no late post reaches
 * an already completed block. Run details sit in one list, guarded by a lock and read back as
 * JSON.
 */
using System.Collections.Concurrent;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;
using System.Threading.Tasks.Dataflow;
using Hangfire.Server;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Logging;
using Torrador.FileTransfer.Service.Common.Dataflow.Utils;
using Torrador.FileTransfer.Service.Configuration;
using Torrador.Hangfire.Extensions;
using Torrador.IXROVO.Common.Extensions;
using Newtonsoft.Json;

namespace Torrador.FileTransfer.Service.Common.Dataflow;

public class LePortalMetadataManager<TProcessType> : DataflowManager<LeProcessInfoDtf, LeProcessInfoDtf> where TProcessType : class
{
    private readonly LePortalDataflowDbManager _dbManager;
    private readonly PerformContext? _context;
    private readonly ActionBlock<LeProcessInfoDtf> _pipeline;
    private readonly ActionBlock<LeProcessInfoDtf> _pipelineTrash;
    private readonly TransformBlock<LeProcessInfoDtf, LeProcessInfoDtf> _pipelineOut;
    /// <summary>
    /// One string per successfully handled item; parallel ExecuteAction calls add to it, so every
    /// access locks on the list itself.
    /// </summary>
    private readonly List<object?> _runDetails;
    /// <summary>
    /// Static, so it is shared by every instance with the same TProcessType; each closed generic
    /// type has its own copy.
    /// </summary>
    private static int _outCounter;
    /// <summary>
    /// Number of items currently inside ExecuteAction, changed only through Interlocked.
    /// </summary>
    private int _processingCounter;

    public LePortalMetadataManager(
        LePortalDataflowDbManager dbManager,
        WorkerConfiguration configuration,
        string tenant,
        Func<TProcessType, CancellationTokenSource, Task<bool>> handleProcessDetail,
        CancellationTokenSource cancellationTokenSource,
        ILogger logger,
        PerformContext? context) : base(configuration, tenant, logger)
    {
        _dbManager = dbManager;
        _context = context;
        _runDetails = new List<object?>();
        // Parallelism is the processor count minus two, but at least two: 8 cores give 6, while 2
        // or 3 cores give 2.
        _pipeline = new ActionBlock<LeProcessInfoDtf>(
            async g => await ExecuteAction(g, handleProcessDetail, cancellationTokenSource).ConfigureAwait(false),
            new ExecutionDataflowBlockOptions
            {
                MaxDegreeOfParallelism = Math.Max(Environment.ProcessorCount - 2, 2)
            });
        // Accepts and drops items, so items of another type are consumed rather than left
        // unhandled.
        _pipelineTrash = new ActionBlock<LeProcessInfoDtf>(_ => { });
        // Identity transform that only buffers successful items for whatever is linked to
        // PipeLineOut.
        _pipelineOut = new TransformBlock<LeProcessInfoDtf, LeProcessInfoDtf>(g => g);
        Initialize();
    }

    private void Initialize()
    {
        Initialized = true;
    }

    private async Task ExecuteAction(
        LeProcessInfoDtf g,
        Func<TProcessType, CancellationTokenSource, Task<bool>> handleProcessDetail,
        CancellationTokenSource cancellationTokenSource)
    {
        // Paired with the decrement in finally, so the count also falls when the item returns
        // early on cancellation.
        Interlocked.Increment(ref _processingCounter);

        try
        {
            var t0 = DateTime.Now;

            // A null AggregateData or one of another type fails this match and goes to the trash
            // block.
            if (g.AggregateData is TProcessType tProcess)
            {
                try
                {
                    if (await handleProcessDetail.Invoke(tProcess, cancellationTokenSource).ConfigureAwait(false))
                    {
                        lock (_runDetails)
                        {
                            _runDetails.Add($"RunId={g.RunId}, ProcessId={g.Process?.VorgangsId}");
                        }
                        IncreaseCounter(g.RunId, 1);

                        // Only items whose handler returned true reach the output block.
                        _pipelineOut.Post(g);
                        Logger.LogInformation(_context?.BackgroundJob.Id,
                            "LePortalMetadataManager<{Unknown}> success handle Process ({ProcessVorgangsTyp} with VorgangsId={ProcessVorgangsId})",
                            typeof(TProcessType), g.Process?.VorgangsTyp ?? "<unknown process type>",
                            g.Process?.VorgangsId ?? "<unknown process id>");
                        _outCounter++;
                    }
                    else
                    {
                        Logger.LogError(_context?.BackgroundJob.Id,
                            "{LePortalMetadataManagerName}: Save Process Detail to Database failed. RunId={ArgRunId}, ProcessId={ProcessVorgangsId}",
                            nameof(LePortalMetadataManager<TProcessType>), g.RunId,
                            g.Process?.VorgangsId ?? "<unknown process id>");
                        // On a false result the item is not forwarded, and its Process reference
                        // is cleared.
                        g.Process = null;
                    }
                }
                catch (TaskCanceledException)
                {
                    // Cancellation ends the item without logging, without clearing Process and
                    // without adding to TimeSum; finally still runs.
                    return;
                }
                catch (OperationCanceledException)
                {
                    return;
                }
                catch (Exception ex)
                {
                    // Any other exception is logged and the item dropped, but it is caught here,
                    // so it does not fault the parallel block and later items keep running.
                    g.Process = null;
                    Logger.LogError(_context?.BackgroundJob.Id, ex,
                        "LePortalMetadataManager::handleProcessDetail()");
                }
            }
            else
            {
                _pipelineTrash.Post(g);
            }

            // Elapsed wall time is added for successes, failures and trashed items alike.
            TimeSum += DateTime.Now - t0;
        }
        finally
        {
            Interlocked.Decrement(ref _processingCounter);
        }
    }

    public override string RunDetail
    {
        get
        {
            // The lock keeps parallel adds from ExecuteAction out while the list is serialized;
            // the result is a JSON array of strings.
            lock (_runDetails)
            {
                return JsonConvert.SerializeObject(_runDetails);
            }
        }
    }

    protected override ITargetBlock<LeProcessInfoDtf> PipeLineIn => _pipeline;
    protected override ISourceBlock<LeProcessInfoDtf> PipeLineOut => _pipelineOut;

    /// <summary>
    /// Maps TProcessType to the string value of its matching VorgangsTyp; any type not listed gives
    /// an empty string.
    /// </summary>
    public override string DataType => typeof(TProcessType) == typeof(CaldaVex.Elveria.Models.AnforderungProcessGetResponse) ? IXROVO.Common.Extensions.EnumExtensions.Value(CaldaVex.Elveria.Models.Enums.VorgangsTyp.LepAnforderung)
            : typeof(TProcessType) == typeof(CaldaVex.Elveria.Models.EmitProcessGetResponse) ? IXROVO.Common.Extensions.EnumExtensions.Value(CaldaVex.Elveria.Models.Enums.VorgangsTyp.LepEmit)
            : typeof(TProcessType) == typeof(CaldaVex.Elveria.Models.EpgProcessGetResponse) ? IXROVO.Common.Extensions.EnumExtensions.Value(CaldaVex.Elveria.Models.Enums.VorgangsTyp.LepEpg)
            : typeof(TProcessType) == typeof(CaldaVex.Elveria.Models.InformationProcessGetResponse) ? IXROVO.Common.Extensions.EnumExtensions.Value(CaldaVex.Elveria.Models.Enums.VorgangsTyp.LepInformation)
            : typeof(TProcessType) == typeof(CaldaVex.Elveria.Models.UblProcessGetResponse) ? IXROVO.Common.Extensions.EnumExtensions.Value(CaldaVex.Elveria.Models.Enums.VorgangsTyp.LepUbl)
            : typeof(TProcessType) == typeof(CaldaVex.Elveria.Models.VbtProcessGetResponse) ? IXROVO.Common.Extensions.EnumExtensions.Value(CaldaVex.Elveria.Models.Enums.VorgangsTyp.LepVbt)
            : typeof(TProcessType) == typeof(CaldaVex.Elveria.Models.VdpProcessGetResponse) ? IXROVO.Common.Extensions.EnumExtensions.Value(CaldaVex.Elveria.Models.Enums.VorgangsTyp.LepVDP)
            : typeof(TProcessType) == typeof(CaldaVex.Elveria.Models.StrpruefungProcessGetResponse) ? IXROVO.Common.Extensions.EnumExtensions.Value(CaldaVex.Elveria.Models.Enums.VorgangsTyp.LepStrPruefung)
            : string.Empty;

    public override async Task Completion()
    {
        ArgumentNullException.ThrowIfNull(PipeLineIn, nameof(PipeLineIn));
        ArgumentNullException.ThrowIfNull(_pipelineTrash, nameof(_pipelineTrash));
        ArgumentNullException.ThrowIfNull(PipeLineOut, nameof(PipeLineOut));
        // Input is completed and awaited first so every in-flight ExecuteAction has finished
        // posting before trash and output are completed.
        PipeLineIn.Complete();
        await PipeLineIn.Completion.ConfigureAwait(false);
        _pipelineTrash.Complete();
        PipeLineOut.Complete();

        // A TransformBlock only completes once its buffered items have been taken, so this await
        // also waits for the consumers linked to the output.
        await Task.WhenAll(_pipelineTrash.Completion, PipeLineOut.Completion).ConfigureAwait(false);
    }

    /// <summary>
    /// Drains input and trash but leaves the output block open, so downstream can still receive
    /// buffered items.
    /// </summary>
    public override async Task WaitForInternalCompletion()
    {
        PipeLineIn.Complete();
        await PipeLineIn.Completion.ConfigureAwait(false);
        _pipelineTrash.Complete();
        await _pipelineTrash.Completion.ConfigureAwait(false);
    }

    /// <summary>
    /// Routes by exact type equality, so subclasses of TProcessType go to the trash here;
    /// AggregateData must not be null.
    /// </summary>
    private async Task<LeProcessInfoDtf> Transform(LeProcessInfoDtf arg)
    {
        arg.Info = $"{typeof(TProcessType)}::{nameof(Transform)}";
        if (arg.AggregateData!.GetType() == typeof(TProcessType))
        {
            _pipelineOut.Post(arg);
        }
        else
        {
            _pipelineTrash.Post(arg);
        }

        return arg;
    }
}
