/*
 * Integration tests against a running worker host. The QUAMERA test polls the tenant database
 * every 500 ms, for up to 90 s, until two transfers are done. It then checks the upload and the
 * download, and reads the downloaded file's content through the tenant API. The watchdog test
 * locates the Backend process through its Hangfire server record and confirms, from /proc, that
 * the worker is its parent. It then kills that process and waits, up to 120 s, for a different one
 * with the same parent.
 */
using System.Diagnostics;
using Hangfire.Storage.SQLite;
using Microsoft.EntityFrameworkCore;

namespace Backend.Tests.Worker;

/// <summary>
/// The QUAMERA worker syncs the tenant with the archive by itself.
/// </summary>
[Collection("QuameraWorker")]
public class QuameraSyncTests(QuameraWorkerHost worker)
{
    [Fact]
    public async Task Quamera_sync_uploads_the_queued_and_downloads_the_offered_document_which_api_File_Content_gives()
    {
        // The delay is the loop's step, so each check is followed by a 500 ms pause until 90 s
        // have passed.
        for (var wait = Stopwatch.StartNew(); wait.Elapsed < TimeSpan.FromSeconds(90); await Task.Delay(500))
        {
            // A new context on each pass, so rows written by the worker since the last check are
            // seen.
            using var db = worker.NewContext();
            var transfers = await db.tEvraraQUAMERATransfer.Include(t => t.tEvraraDocument).ToListAsync();
            // Waits until exactly two transfers are done: one upload and one download.
            if (transfers.Count(t => t.Status == "done") == 2)
            {
                Assert.Contains(transfers, t => t.Direction == "upload" && t.AUFN_NR == "24000999");
                var downloaded = Assert.Single(transfers, t => t.Direction == "download" && t.NLFD == "7" && t.tEvraraDocument.Name == "Arztbrief.pdf");
                using var client = await worker.NewTenantClient();
                // The content is fetched through the tenant's own API using the stored document
                // id.
                Assert.Equal("%PDF-1.4 Arztbrief", await (await client.PostAsync("api/File/Content?documentId=" + downloaded.DocumentID, null)).Content.ReadAsStringAsync());
                return;
            }
        }

        // The worker's output is attached to help explain a timeout.
        Assert.Fail("The QUAMERA sync did not run:\n" + worker.Output);
    }
}

/// <summary>
/// The Worker runs the Backend as its child process and starts it again when it dies.
/// </summary>
[Collection("Worker")]
public class WatchDogTests(WorkerHost worker)
{
    [Fact]
    public async Task Backend_runs_as_child_and_is_started_again_when_it_dies()
    {
        // Passing null accepts any running Backend process.
        var first = await BackendProcess(null);
        Assert.Equal(worker.Process!.Id, ParentOf(first));

        first.Kill();

        // Excludes the killed process id, so only a restarted Backend is accepted.
        var second = await BackendProcess(first.Id);
        Assert.Equal(worker.Process!.Id, ParentOf(second));
    }

    /// <summary>
    /// The process of the Backend's Hangfire server on the queue "default" (the server name holds
    /// its process id), other than the one given.
    /// </summary>
    private async Task<Process> BackendProcess(int? other)
    {
        // Each tenant has its own Hangfire SQLite file under the worker folder.
        using var storage = new SQLiteStorage(Path.Combine(worker.Folder, "data", WorkerHost.Tenant + ".Hangfire.db"));
        for (var wait = Stopwatch.StartNew(); wait.Elapsed < TimeSpan.FromSeconds(120); await Task.Delay(500))
        {
            foreach (var server in storage.GetMonitoringApi().Servers().Where(s => s.Queues.Contains("default")))
            {
                // The text after the first ':' in the server name is parsed as the process id;
                // names that do not parse are skipped.
                if (int.TryParse(server.Name.Split(':')[1], out var id) && id != other)
                {
                    try
                    {
                        // GetProcessById throws ArgumentException when no process has that id; the
                        // catch lets polling go on, because a stale server record can outlive its
                        // process.
                        var process = Process.GetProcessById(id);
                        if (!process.HasExited)
                        {
                            return process;
                        }
                    }
                    catch (ArgumentException)
                    {
                    }
                }
            }
        }

        throw new InvalidOperationException("No Backend runs:\n" + worker.Output);
    }

    /// <summary>
    /// Reads the parent id from Linux /proc. For "1234 (dotnet) S 1200 …", the text after ')'
    /// splits into "S", "1200", …, so index 1 gives 1200.
    /// </summary>
    private static int ParentOf(Process process) =>
        int.Parse(File.ReadAllText($"/proc/{process.Id}/stat").Split(')')[1].Split(' ', StringSplitOptions.RemoveEmptyEntries)[1]);
}
