/*
 * Turns batches of ProcessResponse items into LeProcessInfoDtf work items, loads each one's
 * aggregate data and broadcasts the results. Workflow handles one batch at a time. It moves the
 * batch's queued processes into the file manager's shared Processes list, replacing earlier
 * unqueued entries with the same VorgangsId and deleting their files. It then sorts the list by
 * RunId, saves it to XML and posts every not-yet-queued entry to the inner block. The inner block
 * calls the aggregate loader in parallel, saves each result through the file manager and posts it
 * to a BroadcastBlock. Completion drains input, inner and output blocks strictly in that order.
 */
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Threading.Tasks.Dataflow;
using Hangfire.Server;
using Microsoft.Extensions.Logging;
using Torrador.FileTransfer.Service.Common.Dataflow.Utils;
using Torrador.FileTransfer.Service.Configuration;
using Torrador.Hangfire.Extensions;
using Torrador.IXROVO.Common.Extensions;
using Torrador.CaldaVex.Elveria.Models;

namespace Torrador.FileTransfer.Service.Common.Dataflow;

public class LePortalProcessManager : DataflowManager<ProcessResponse_DF, LeProcessInfoDtf>
{
    /// <summary>
    /// Runs one Workflow at a time in arrival order, so batches never edit the file manager's
    /// Processes list concurrently.
    /// </summary>
    private readonly ActionBlock<ProcessResponse_DF> _pipelineIn;
    private readonly ActionBlock<LeProcessInfoDtf> _pipelineInner;
    /// <summary>
    /// Offers every item to each linked target; the clone function returns the same reference, so
    /// all targets share one object.
    /// </summary>
    private readonly BroadcastBlock<LeProcessInfoDtf> _pipelineOut;

    private readonly LePortalDataflowFileManager _fileManager;

    private readonly PerformContext? _context;

    private int _outCounter;
    /// <summary>
    /// Number of items currently inside Execute, changed only through Interlocked.
    /// </summary>
    private int _processingCounter;

    public LePortalProcessManager(
        WorkerConfiguration configuration,
        string tenant,
        LePortalDataflowFileManager fileManager,
        Func<ProcessResponse, CancellationToken, Task<object?>> aggregateGet,
        CancellationToken cancellationToken,
        ILogger logger,
        PerformContext? context) : base(configuration, tenant, logger)
    {
        _pipelineIn = new ActionBlock<ProcessResponse_DF>(
            async i => await Workflow(i, cancellationToken).ConfigureAwait(false),
            new ExecutionDataflowBlockOptions
            {
                MaxDegreeOfParallelism = 1,
                EnsureOrdered = true
            });

        _fileManager = fileManager;
        _context = context;
        _pipelineOut = new BroadcastBlock<LeProcessInfoDtf>(data => data);

        // Parallelism is the processor count minus two, at least two; e.g. 16 cores give 14.
        _pipelineInner = new ActionBlock<LeProcessInfoDtf>(
            async i => await Execute(i, aggregateGet, cancellationToken).ConfigureAwait(false),
            new ExecutionDataflowBlockOptions
            {
                MaxDegreeOfParallelism = Math.Max(Environment.ProcessorCount - 2, 2),
                EnsureOrdered = true
            });

        Initialize();
    }

    public void Initialize()
    {
        Initialized = true;
    }

    private async Task Execute(LeProcessInfoDtf input, Func<ProcessResponse, CancellationToken, Task<object?>> aggregateGet,
        CancellationToken cancellationToken)
    {
        Interlocked.Increment(ref _processingCounter);
        try
        {
            var t0 = DateTime.Now;

            // input.Process is passed as is, so the loader may receive null.
            var result = await aggregateGet.Invoke(input.Process, cancellationToken).ConfigureAwait(false);

            // A null result means the aggregate could not be loaded; the item is only logged and
            // never forwarded.
            if (result != null)
            {
                input.AggregateData = result;

                // Saved under the VorgangsId plus "_Aggregate", e.g. "A17_Aggregate", or
                // "UnkownProcessId_Aggregate" without an id. A failed save only logs a warning,
                // and the item is still forwarded.
                if (_fileManager.AddResponseToSave(result, input.RunId, (input.Process?.VorgangsId ?? "UnkownProcessId")+"_Aggregate"))
                {
                    Logger.LogInformation(_context?.BackgroundJob.Id,
                        "{LePortalProcessManagerName}: load AggregateData for Process ({ProcessVorgangsTyp} with VorgangsId={ProcessVorgangsId})",
                       nameof(LePortalProcessManager), input.Process?.VorgangsTyp ?? "<unknown process typ>",
                        input.Process?.VorgangsId ?? "<unknown process id>");
                }
                else
                {
                    Logger.LogWarning(_context?.BackgroundJob.Id,
                        "{LePortalProcessManagerName}: Can not save Aggregate data of Process ({ProcessVorgangsTyp} with VorgangsId={ProcessVorgangsId}) to file!",
                       nameof(LePortalProcessManager), input.Process?.VorgangsTyp ?? "<unknown process typ>",
                        input.Process?.VorgangsId ?? "<unknown process id>");
                }

                // Checked after loading, so an item cancelled here is not forwarded even though
                // its aggregate may already be saved.
                if (cancellationToken.IsCancellationRequested)
                {
                    Logger.LogWarning(_context?.BackgroundJob.Id,
                        "LePortalProcessManager::Execute() is cancelled by user request!");
                }
                else
                {
                    _pipelineOut.Post(input);
                    _outCounter++;
                }
            }
            else
            {
                Logger.LogError(_context?.BackgroundJob.Id,
                    "{LePortalProcessManagerName}: Can not load Aggregate data of Process ({ProcessVorgangsTyp} with VorgangsId={ProcessVorgangsId})",
                    nameof(LePortalProcessManager), input.Process?.VorgangsTyp ?? "<unknown process typ>",
                    input.Process?.VorgangsId ?? "<unknown process id>");
            }

            // If aggregateGet throws, this line is skipped and the uncaught exception faults the
            // inner block; finally still decrements the counter.
            TimeSum += DateTime.Now - t0;
        }
        finally
        {
            Interlocked.Decrement(ref _processingCounter);
        }
    }

    protected override ITargetBlock<ProcessResponse_DF> PipeLineIn => _pipelineIn;
    protected override ISourceBlock<LeProcessInfoDtf> PipeLineOut => _pipelineOut;

    private async Task Workflow(ProcessResponse_DF input, CancellationToken cancellationToken)
    {
        // Adds RunId to the Serilog log context for every log written during this batch; disposing
        // the handle removes it.
        using var _ = Serilog.Context.LogContext.PushProperty(nameof(ProcessResponse_DF.RunId), input.RunId);

        ArgumentNullException.ThrowIfNull(_fileManager, nameof(_fileManager));
        if (cancellationToken.IsCancellationRequested)
        {
            Logger.LogWarning(_context?.BackgroundJob.Id,
                "LePortalProcessManager::Workflow() is cancelled by user request!");
            return;
        }

        while (input.Processes.TryDequeue(out var newProcess))
        {
            // A null entry hashes to 0.
            var newProcessHashCode = newProcess?.GetHashCode() ?? 0;

            // Removes older entries not yet sent to the inner block that share the new VorgangsId
            // but hash differently. Entries already queued stay. ToList takes a snapshot, because
            // removing from the list while enumerating it would throw.
            foreach (var p in _fileManager.Processes.Where(p => p.IsQueued == false && p.Process?.VorgangsId == newProcess?.VorgangsId &&
                                                                p.Process?.GetHashCode() != newProcessHashCode).ToList())
            {
                if (File.Exists(p.FilePath))
                {
                    File.Delete(p.FilePath);
                }

                _fileManager.Processes.Remove(p);
            }

            // New entries start unqueued, so the loop below will post them.
            _fileManager.Processes.Add(new LeProcessInfoDtf { RunId = input.RunId, Process = newProcess });
        }

        // List.Sort is not stable, so entries with equal RunId may change their relative order.
        _fileManager.Processes.Sort((x, y) => x.RunId.CompareTo(y.RunId));
        if (cancellationToken.IsCancellationRequested)
        {
            Logger.LogWarning(_context?.BackgroundJob.Id,
                "LePortalProcessManager::Workflow() is cancelled by user request!");
            return;
        }

        // The whole list, including entries queued in earlier batches, is written on every batch.
        await _fileManager.SaveProcessesToXml(_fileManager.Processes, _context).ConfigureAwait(false);

        Logger.LogInformation(_context?.BackgroundJob.Id, "{LePortalProcessManagerName}::Workflow() has {ProcessCount} processes to handle!", nameof(LePortalProcessManager), _fileManager.Processes.Count);
        var counter = 0;
        foreach (var p in _fileManager.Processes.Where(p =>
                     p.IsQueued == false))
        {
            // Marked queued right after posting so later batches do not post the same entry again.
            _pipelineInner.Post(p);
            p.IsQueued = true;
            counter++;
            IncreaseCounter(p.RunId, 1);
        }

        Logger.LogDebug(_context?.BackgroundJob.Id, "{ProcessCount} / {Counter}", counter, GetCounter(0));
    }

    /// <summary>
    /// Does nothing; the blocks are completed only through Completion or WaitForInternalCompletion.
    /// </summary>
    public override void Complete()
    {
    }
    
    public override async Task Completion()
    {
        ArgumentNullException.ThrowIfNull(PipeLineIn, nameof(PipeLineIn));
        ArgumentNullException.ThrowIfNull(_pipelineInner, nameof(_pipelineInner));
        ArgumentNullException.ThrowIfNull(PipeLineOut, nameof(PipeLineOut));
        // Each stage is completed only after the one feeding it has finished, so no post reaches a
        // completed block.
        _pipelineIn.Complete();
        await _pipelineIn.Completion.ConfigureAwait(false);
        _pipelineInner.Complete();
        await _pipelineInner.Completion.ConfigureAwait(false);
        _pipelineOut.Complete();
        await _pipelineOut.Completion.ConfigureAwait(false);
    }
    
    public override async Task WaitForInternalCompletion()
    {
        // Drains input and inner blocks but leaves the broadcast block open for downstream
        // consumers.
        _pipelineIn.Complete();
        await _pipelineIn.Completion.ConfigureAwait(false);
        _pipelineInner.Complete();
        await _pipelineInner.Completion.ConfigureAwait(false);
    }
}
