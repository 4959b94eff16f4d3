using Hangfire.Client;
using Hangfire.Common;
using Hangfire.States;

namespace Torrador.FileTransfer.Service.Backend.Processor.Hangfire.Attributes;

/// <summary>
/// A recurring job marked with this attribute is not started again while the job it started last
/// is still enqueued or processing: that trigger is skipped. The job started last is kept in the
/// hash "skip-when-running:&lt;recurring job id&gt;".
/// </summary>
[AttributeUsage(AttributeTargets.Method | AttributeTargets.Class)]
public sealed class SkipWhenPreviousJobIsRunningAttribute : JobFilterAttribute, IClientFilter
{
    private const string JobIdField = "JobId";

    public void OnCreating(CreatingContext context)
    {
        if (HashKey(context) is not { } key)
        {
            return;
        }

        var jobId = context.Connection.GetAllEntriesFromHash(key)?.GetValueOrDefault(JobIdField);
        var state = string.IsNullOrEmpty(jobId) ? null : context.Connection.GetStateData(jobId)?.Name;
        context.Canceled = state == EnqueuedState.StateName || state == ProcessingState.StateName;
    }

    public void OnCreated(CreatedContext context)
    {
        if (context.Canceled || context.BackgroundJob is null || HashKey(context) is not { } key)
        {
            return;
        }

        using var transaction = context.Connection.CreateWriteTransaction();
        transaction.SetRangeInHash(key, new[] { new KeyValuePair<string, string>(JobIdField, context.BackgroundJob.Id) });
        transaction.Commit();
    }

    private static string? HashKey(CreateContext context) =>
        context.Parameters.TryGetValue("RecurringJobId", out var value) && value is string recurringJobId
            ? "skip-when-running:" + recurringJobId
            : null;
}
