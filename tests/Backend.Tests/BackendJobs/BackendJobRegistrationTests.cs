/*
 * Starts the built Backend with Worker settings that name three tenants, of which the management
 * config gives databases to two. It then reads the recurring jobs the Backend registers from
 * Tenant1's Hangfire storage. The test waits until five jobs appear, then checks their ids and
 * cron expressions and that each runs on the queue given with -q.
 */
using System.Diagnostics;
using Backend.Tests.Backend;
using Hangfire.Storage;
using Hangfire.Storage.SQLite;

namespace Backend.Tests.BackendJobs;

/// <summary>
/// The built Backend (002), started as the Worker or a hand start runs it, registers the jobs of
/// the tenants in the Worker settings on its queue.
/// </summary>
public sealed class BackendJobRegistrationTests : IDisposable
{
    private readonly BackendRun _run = new("backend-jobs");

    [Fact]
    public async Task Backend_registers_the_jobs_of_its_tenants_on_its_queue()
    {
        File.WriteAllText(Path.Combine(_run.Folder, "EVRARAMgmt.config"),
            $"<connections><connection name=\"Tenant1\" server=\"{_run.Folder}\" database=\"Tenant1\" isDefault=\"true\"/><connection name=\"Tenant2\" server=\"{_run.Folder}\" database=\"Tenant2\"/></connections>");
        var workerSettings = Path.Combine(_run.Folder, "worker.json");
        File.WriteAllText(workerSettings, """
            {"IXROVOAppPath": "FOLDER", "SslCertificate": "CERTIFICATE", "PollingInterval": "00:05:00", "Tenants": [
              {"Name": "Tenant1", "Tenants": [{"Ik": "260100023", "ElveriaClientId": "kh-260100023"}], "ImportService301": {"Activated": true, "PollingInterval": "02:00:00"}},
              {"Name": "Tenant2", "ImportService301": {"Activated": false}},
              {"Name": "NoDatabase", "ImportService301": {"Activated": true}}]}
            """.Replace("FOLDER", _run.Folder).Replace("CERTIFICATE", _run.Certificate));

        var backend = _run.Start("-w", workerSettings, "-a", _run.BackendSettings, "-p", BackendRun.FreePort().ToString(), "-q", "jobs");

        // The expected list also holds Tenant2's upload job and MdmCampusLicenseService, so all of
        // them must be found in this one storage of Tenant1.
        using var storage = new SQLiteStorage(Path.Combine(_run.Folder, "Tenant1.Hangfire.db"));
        List<RecurringJobDto> jobs = new();
        for (var wait = Stopwatch.StartNew(); jobs.Count < 5 && !backend.HasExited && wait.Elapsed < TimeSpan.FromSeconds(90); await Task.Delay(250))
        {
            using var connection = storage.GetConnection();
            jobs = connection.GetRecurringJobs();
        }

        Assert.True(jobs.Count == 5, string.Join(", ", jobs.Select(j => j.Id)) + "\n" + _run.Output);
        Assert.Equal(
            new[]
            {
                ("Import301Processor_Tenant1", "0 */2 * * *"), ("LePortalProcessor_Tenant1_260100023_Standard", "*/5 * * * *"),
                ("MdmCampusLicenseService", "0 0 * * *"), ("UploadService_Tenant1", "*/5 * * * *"), ("UploadService_Tenant2", "*/5 * * * *")
            },
            jobs.OrderBy(j => j.Id).Select(j => (j.Id, j.Cron)));
        Assert.All(jobs, j => Assert.Equal("jobs", j.Job.Queue));
    }

    public void Dispose() => _run.Dispose();
}
