using System.Diagnostics;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using Hangfire.Storage.SQLite;

namespace Backend.Tests.Backend;

/// <summary>
/// Starts the built Backend (002) as a child process, the way the Worker or a hand start runs it.
/// </summary>
public sealed class BackendStartTests : IDisposable
{
    // tests/Backend.Tests/bin/<Configuration>/<TargetFramework>/ → 002's output of the same build.
    private static readonly DirectoryInfo TestOutput = new(AppContext.BaseDirectory.TrimEnd(Path.DirectorySeparatorChar));
    private static readonly string BackendDll = Path.Combine(TestOutput.FullName, "..", "..", "..", "..", "..",
        "002_TorradorFileTransferServiceBacke", "bin", TestOutput.Parent!.Name, TestOutput.Name, "Torrador.FileTransfer.Service.Backend.dll");

    private readonly string _folder = Directory.CreateTempSubdirectory("backend-start").FullName;
    private readonly StringBuilder _output = new();
    private readonly List<Process> _started = new();

    [Fact]
    public async Task Starts_answers_on_its_port_runs_its_queue_and_stops_when_the_parent_exits()
    {
        var ixrovo = Directory.CreateDirectory(Path.Combine(_folder, "IXROVO")).FullName;
        File.WriteAllText(Path.Combine(ixrovo, "EVRARAMgmt.config"),
            $"<connections><connection name=\"Tenant1\" server=\"{_folder}\" database=\"Tenant1\" isDefault=\"true\"/></connections>");
        var certificate = Path.Combine(_folder, "backend.pfx");
        using (var rsa = RSA.Create(2048))
        {
            var request = new CertificateRequest("CN=localhost", rsa, HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1);
            using var created = request.CreateSelfSigned(DateTimeOffset.Now.AddDays(-1), DateTimeOffset.Now.AddDays(1));
            File.WriteAllBytes(certificate, created.Export(X509ContentType.Pfx));
        }
        var workerSettings = Path.Combine(_folder, "worker.json");
        File.WriteAllText(workerSettings, $"{{\"IXROVOAppPath\": \"{ixrovo}\", \"SslCertificate\": \"{certificate}\"}}");
        var backendSettings = Path.Combine(_folder, "backend.json");
        File.WriteAllText(backendSettings, "{\"urls\": \"https://127.0.0.1:6001\"}");
        var port = FreePort();

        var parent = Process.Start("sleep", "300");
        _started.Add(parent);
        var backend = StartBackend("-w", workerSettings, "-a", backendSettings, "-p", port.ToString(), "-q", "backendtest", "-i", parent.Id.ToString());

        using var client = new HttpClient(new HttpClientHandler { ServerCertificateCustomValidationCallback = HttpClientHandler.DangerousAcceptAnyServerCertificateValidator });
        HttpResponseMessage? answer = null;
        for (var wait = Stopwatch.StartNew(); answer == null && !backend.HasExited && wait.Elapsed < TimeSpan.FromSeconds(90); await Task.Delay(250))
        {
            try { answer = await client.GetAsync($"https://127.0.0.1:{port}/"); }
            catch (HttpRequestException) { }
        }
        Assert.True(answer != null, "The Backend did not answer on its port:\n" + _output);

        using var storage = new SQLiteStorage(Path.Combine(_folder, "Tenant1.Hangfire.db"));
        var servers = storage.GetMonitoringApi();
        for (var wait = Stopwatch.StartNew(); !servers.Servers().Any(s => s.Queues.Contains("backendtest")) && wait.Elapsed < TimeSpan.FromSeconds(30);)
        {
            await Task.Delay(250);
        }
        Assert.Contains(servers.Servers(), s => s.Queues.Contains("backendtest"));

        parent.Kill();
        Assert.True(backend.WaitForExit(TimeSpan.FromSeconds(60)), "The Backend did not stop with its parent:\n" + _output);
        Assert.Equal(0, backend.ExitCode);
    }

    [Fact]
    public void Unknown_option_prints_the_help_and_starts_nothing()
    {
        var backend = StartBackend("--no-such-option");

        Assert.True(backend.WaitForExit(TimeSpan.FromSeconds(60)), "The Backend kept running:\n" + _output);
        backend.WaitForExit(); // drains the output
        Assert.Contains("--appSettingsPathWorker", _output.ToString());
        Assert.DoesNotContain("Using appSettingsPath", _output.ToString());
    }

    private Process StartBackend(params string[] arguments)
    {
        Assert.True(File.Exists(BackendDll), "Backend not built: " + BackendDll);
        var start = new ProcessStartInfo("dotnet") { WorkingDirectory = _folder, RedirectStandardOutput = true, RedirectStandardError = true };
        start.ArgumentList.Add(Path.GetFullPath(BackendDll));
        foreach (var argument in arguments)
        {
            start.ArgumentList.Add(argument);
        }
        var process = Process.Start(start)!;
        process.OutputDataReceived += (_, e) => { lock (_output) _output.AppendLine(e.Data); };
        process.ErrorDataReceived += (_, e) => { lock (_output) _output.AppendLine(e.Data); };
        process.BeginOutputReadLine();
        process.BeginErrorReadLine();
        _started.Add(process);
        return process;
    }

    private static int FreePort()
    {
        var listener = new TcpListener(System.Net.IPAddress.Loopback, 0);
        listener.Start();
        var port = ((System.Net.IPEndPoint)listener.LocalEndpoint).Port;
        listener.Stop();
        return port;
    }

    public void Dispose()
    {
        foreach (var process in _started)
        {
            if (!process.HasExited)
            {
                process.Kill(true);
                process.WaitForExit();
            }
            process.Dispose();
        }
        Directory.Delete(_folder, true);
    }
}
