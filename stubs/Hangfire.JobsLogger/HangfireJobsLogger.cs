// Stand-in for the Hangfire.JobsLogger package (see README, stubs/Hangfire.JobsLogger): keeps the
// log lines written for a background job in the Hangfire job storage, in the list
// "jobs-logger:<jobId>", one JSON line {"time","level","message"} each.
using System.Text.Json;
using Hangfire;
using Microsoft.Extensions.Logging;

namespace Hangfire.JobsLogger;

public static class HangfireJobsLogger
{
    public const string ListKeyPrefix = "jobs-logger:";

    /// <summary>
    /// Adds the line to the job's log. Without a job id, or without a configured job storage,
    /// there is no job log and nothing is written.
    /// </summary>
    public static void Log(string? jobId, LogLevel logLevel, string message)
    {
        if (string.IsNullOrEmpty(jobId))
        {
            return;
        }

        JobStorage storage;
        try
        {
            storage = JobStorage.Current;
        }
        catch (InvalidOperationException)
        {
            return;
        }

        var line = JsonSerializer.Serialize(new { time = DateTime.UtcNow, level = logLevel.ToString(), message });
        using var connection = storage.GetConnection();
        using var transaction = connection.CreateWriteTransaction();
        transaction.InsertToList(ListKeyPrefix + jobId, line);
        transaction.Commit();
    }
}

public static class GlobalConfigurationExtensions
{
    /// <summary>
    /// Switches the job logs on. HangfireJobsLogger.Log writes each line to the job storage itself,
    /// so there is nothing more to set up here.
    /// </summary>
    public static IGlobalConfiguration UseJobsLogger(this IGlobalConfiguration configuration) => configuration;
}
