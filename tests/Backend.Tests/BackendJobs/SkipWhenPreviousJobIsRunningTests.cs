/*
 * Registers one recurring job in a new SQLite-backed Hangfire storage and triggers it three times
 * in a row. Only the first trigger creates a job; the next two return null because that job is
 * unfinished. After the first job is marked succeeded in storage, a fourth trigger creates a job
 * again.
 */
using Hangfire;
using Hangfire.States;
using Hangfire.Storage.SQLite;
using Torrador.FileTransfer.Service.Backend.Processor._301;

namespace Backend.Tests.BackendJobs;

/// <summary>
/// A recurring job marked [SkipWhenPreviousJobIsRunning] is not started again while the job it
/// started last still waits in its queue or runs.
/// </summary>
public sealed class SkipWhenPreviousJobIsRunningTests : IDisposable
{
    private readonly string _folder = Directory.CreateTempSubdirectory("skip-running").FullName;

    [Fact]
    public void Triggers_are_skipped_while_the_job_started_last_waits_and_run_again_once_it_is_done()
    {
        using var storage = new SQLiteStorage(Path.Combine(_folder, "hangfire.db"));
        var manager = new RecurringJobManager(storage);
        // The lambda is only stored as the job's expression. No server runs here, so Execute is
        // never called with the null context.
        manager.AddOrUpdate("import", "default", () => new Import301Processor().Execute(null!, "Tenant1", CancellationToken.None), Cron.Hourly());

        var triggered = Enumerable.Range(0, 3).Select(_ => manager.TriggerJob("import")).ToList();

        Assert.NotNull(triggered[0]);
        Assert.Equal(new string?[] { null, null }, triggered.Skip(1));
        using (var connection = storage.GetConnection())
        using (var transaction = connection.CreateWriteTransaction())
        {
            // The state is written straight into storage because nothing processes the queue here.
            // Without it, the first job would stay enqueued and the trigger on the last line would
            // also return null.
            transaction.SetJobState(triggered[0], new SucceededState(null, 0, 0));
            transaction.Commit();
        }

        Assert.NotNull(manager.TriggerJob("import"));
    }

    public void Dispose() => Directory.Delete(_folder, true);
}
