using System.Diagnostics;
using System.Text.Json;
using Newtonsoft.Json.Linq;

namespace Backend.Tests.Worker;

/// <summary>
/// The Worker starts from its settings and answers Ping, Version and Initialize.
/// </summary>
[Collection("Worker")]
public class BaseApiTests(WorkerHost worker)
{
    [Fact]
    public async Task Answers_ping_and_version_and_binds_the_session_to_a_tenant()
    {
        using var client = worker.NewClient();

        Assert.Equal("PONG", (await client.GetStringAsync("api/LePortal/Ping")).Trim('"'));
        Assert.Matches(@"^Version 20\d\d\.\d{1,2}\.\d{1,2} \(Build: \d+\)$", await client.GetStringAsync("api/Fibu/Version"));
        (await client.GetAsync("api/File/Initialize?tentant=" + WorkerHost.Tenant)).EnsureSuccessStatusCode();
        // The session now names the tenant, so the FiBu switch reads its settings.
        Assert.Equal("true", await (await client.PostAsync("api/Fibu/IsActive", null)).Content.ReadAsStringAsync());
    }
}

/// <summary>
/// Settings of an older layout stop the start with exit code 4; --convert converts them in
/// place, exits with 5, and the Worker then starts from the result.
/// </summary>
public class StartCheckTests
{
    [Fact]
    public async Task Settings_of_an_older_layout_end_the_start_with_4_until_converted()
    {
        var worker = new WorkerHost();
        Process? startedWorker = null;
        try
        {
            await worker.PrepareAsync();
            File.Copy(worker.Certificate, Path.Combine(worker.App, "PELDERIO.FileTransfer.Worker.pfx"));
            File.WriteAllText(worker.Settings, JsonSerializer.Serialize(new
            {
                Version = "V3", Urls = worker.Url.TrimEnd('/'), IXROVOAppPath = Path.Combine(worker.Folder, "IXROVO"),
                Serilog = new { MinimumLevel = "Information", WriteTo = new[] { new { Name = "Console" } } },
                Tenants = new[] { new { Name = WorkerHost.Tenant, Tenants = Array.Empty<object>() } },
            }));

            foreach (var (arguments, exitCode) in new[] { (Array.Empty<string>(), 4), (["--convert"], 5) })
            {
                using var process = worker.Start(arguments);
                Assert.True(process.WaitForExit(TimeSpan.FromSeconds(60)), worker.Output);
                Assert.Equal(exitCode, process.ExitCode);
            }

            var converted = JObject.Parse(File.ReadAllText(worker.Settings));
            Assert.Equal(310, (int)converted["Version"]!);
            Assert.Equal("Console", (string)converted["Serilog"]!["WriteTo"]![0]!["Name"]!);
            // No Backend of its own: another test's Worker holds the Backend's port.
            converted["UseBackendProcessWatchDog"] = false;
            File.WriteAllText(worker.Settings, converted.ToString());
            startedWorker = worker.Start();
            await worker.WaitForAnswer(startedWorker);
        }
        finally
        {
            // DisposeAsync ends only the host's own Process.
            if (startedWorker is { HasExited: false })
            {
                startedWorker.Kill(true);
                await startedWorker.WaitForExitAsync();
            }

            await worker.DisposeAsync();
        }
    }
}
