using System.Diagnostics;
using Hangfire.Storage.SQLite;

namespace Backend.Tests.Backend;

/// <summary>
/// Starts the built Backend (002) as a child process, the way the Worker or a hand start runs it.
/// </summary>
public sealed class BackendStartTests : IDisposable
{
    private readonly BackendRun _run = new("backend-start");

    [Fact]
    public async Task Starts_answers_on_its_port_runs_its_queue_and_stops_when_the_parent_exits()
    {
        var ixrovo = Directory.CreateDirectory(Path.Combine(_run.Folder, "IXROVO")).FullName;
        File.WriteAllText(Path.Combine(ixrovo, "EVRARAMgmt.config"),
            $"<connections><connection name=\"Tenant1\" server=\"{_run.Folder}\" database=\"Tenant1\" isDefault=\"true\"/></connections>");
        var workerSettings = Path.Combine(_run.Folder, "worker.json");
        File.WriteAllText(workerSettings, $"{{\"IXROVOAppPath\": \"{ixrovo}\", \"SslCertificate\": \"{_run.Certificate}\"}}");
        var port = BackendRun.FreePort();

        // sleep stands in for the Worker as the parent; its id goes to -i, and killing it later
        // must make the Backend stop by itself.
        var parent = _run.Track(Process.Start("sleep", "300"));
        var backend = _run.Start("-w", workerSettings, "-a", _run.BackendSettings, "-p", port.ToString(), "-q", "backendtest", "-i", parent.Id.ToString());

        using var client = new HttpClient(new HttpClientHandler { ServerCertificateCustomValidationCallback = HttpClientHandler.DangerousAcceptAnyServerCertificateValidator });
        HttpResponseMessage? answer = null;
        // Polls every 250 ms for up to 90 s and gives up early if the Backend exits; any response
        // counts, even an error status, because only connection failures are caught.
        for (var wait = Stopwatch.StartNew(); answer == null && !backend.HasExited && wait.Elapsed < TimeSpan.FromSeconds(90); await Task.Delay(250))
        {
            try { answer = await client.GetAsync($"https://127.0.0.1:{port}/"); }
            catch (HttpRequestException) { }
        }
        Assert.True(answer != null, "The Backend did not answer on its port:\n" + _run.Output);

        using var storage = new SQLiteStorage(Path.Combine(_run.Folder, "Tenant1.Hangfire.db"));
        var servers = storage.GetMonitoringApi();
        for (var wait = Stopwatch.StartNew(); !servers.Servers().Any(s => s.Queues.Contains("backendtest")) && wait.Elapsed < TimeSpan.FromSeconds(30);)
        {
            await Task.Delay(250);
        }
        Assert.Contains(servers.Servers(), s => s.Queues.Contains("backendtest"));

        parent.Kill();
        Assert.True(backend.WaitForExit(TimeSpan.FromSeconds(60)), "The Backend did not stop with its parent:\n" + _run.Output);
        Assert.Equal(0, backend.ExitCode);
    }

    [Fact]
    public void Unknown_option_prints_the_help_and_starts_nothing()
    {
        var backend = _run.Start("--no-such-option");

        Assert.True(backend.WaitForExit(TimeSpan.FromSeconds(60)), "The Backend kept running:\n" + _run.Output);
        // Waiting without a timeout also waits until the redirected output has been read to the
        // end, so Output is complete for the checks below.
        backend.WaitForExit(); // drains the output
        Assert.Contains("--appSettingsPathWorker", _run.Output);
        Assert.DoesNotContain("Using appSettingsPath", _run.Output);
    }

    public void Dispose() => _run.Dispose();
}
