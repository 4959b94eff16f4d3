using Hangfire.Client;
using Hangfire.Common;
using Hangfire.States;

namespace Torrador.FileTransfer.Service.Backend.Processor.Hangfire.Attributes;

/// <summary>
/// A recurring job marked with this attribute is not started again while the job it started last
/// is still enqueued or processing: that trigger is skipped.
/// </summary>
[AttributeUsage(AttributeTargets.Method | AttributeTargets.Class)]
public sealed class SkipWhenPreviousJobIsRunningAttribute : JobFilterAttribute, IClientFilter
{
    public void OnCreating(CreatingContext context)
    {
        if (!context.Parameters.TryGetValue("RecurringJobId", out var value) || value is not string recurringJobId)
        {
            return;
        }

        var recurringJob = context.Connection.GetAllEntriesFromHash($"recurring-job:{recurringJobId}");
        if (recurringJob is null || !recurringJob.TryGetValue("LastJobId", out var lastJobId) || string.IsNullOrEmpty(lastJobId))
        {
            return;
        }

        var state = context.Connection.GetStateData(lastJobId)?.Name;
        context.Canceled = state == EnqueuedState.StateName || state == ProcessingState.StateName;
    }

    public void OnCreated(CreatedContext context)
    {
    }
}
