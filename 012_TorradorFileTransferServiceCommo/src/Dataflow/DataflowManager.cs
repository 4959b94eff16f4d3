using System.Collections.Concurrent;
using System.Threading.Tasks.Dataflow;
using Microsoft.Extensions.Logging;
using Torrador.FileTransfer.Service.Configuration;

namespace Torrador.FileTransfer.Service.Common.Dataflow;

/// <summary>
/// Base of the dataflow stages: one input block, one output block, the items counted per run and
/// the time spent. Stages are linked without completion propagation, so each stage is completed
/// by its own Completion() in the order the caller awaits them.
/// </summary>
public abstract class DataflowManager<TIn, TOut> : IDataflowManager
{
    private readonly ConcurrentDictionary<long, int> _counters = new();

    protected DataflowManager(WorkerConfiguration configuration, string tenant, ILogger logger)
    {
        Configuration = configuration;
        Tenant = tenant;
        Logger = logger;
    }

    protected WorkerConfiguration Configuration { get; }

    protected string Tenant { get; }

    protected ILogger Logger { get; }

    public bool Initialized { get; protected set; }

    public TimeSpan TimeSum { get; set; }

    protected abstract ITargetBlock<TIn> PipeLineIn { get; }

    protected abstract ISourceBlock<TOut> PipeLineOut { get; }

    internal ITargetBlock<TIn> Target => PipeLineIn;

    public virtual string DataType => typeof(TOut).Name;

    public virtual string RunDetail => string.Empty;

    public void Post(TIn item) => PipeLineIn.Post(item);

    public void IncreaseCounter(long runId, int count) => _counters.AddOrUpdate(runId, count, (_, current) => current + count);

    public int GetCounter(long runId) => _counters.TryGetValue(runId, out var count) ? count : 0;

    /// <summary>
    /// Items counted over all runs.
    /// </summary>
    public int GetCounter() => _counters.Values.Sum();

    public void LinkTo<TIn2, TOut2>(DataflowManager<TIn2, TOut2> subManager)
    {
        if (subManager.Target is not ITargetBlock<TOut> target)
        {
            throw new ArgumentException($"{subManager.GetType().Name} does not take {typeof(TOut).Name}", nameof(subManager));
        }

        PipeLineOut.LinkTo(target);
    }

    public virtual void Complete() => PipeLineIn.Complete();

    public virtual async Task Completion()
    {
        PipeLineIn.Complete();
        await PipeLineIn.Completion.ConfigureAwait(false);
        PipeLineOut.Complete();
        await PipeLineOut.Completion.ConfigureAwait(false);
    }

    public virtual async Task WaitForInternalCompletion()
    {
        PipeLineIn.Complete();
        await PipeLineIn.Completion.ConfigureAwait(false);
    }
}
