using System.Diagnostics;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using Hangfire.Storage;
using Hangfire.Storage.SQLite;

namespace Backend.Tests.BackendJobs;

/// <summary>
/// The built Backend (002), started as the Worker or a hand start runs it, registers the jobs of
/// the tenants in the Worker settings on its queue.
/// </summary>
public sealed class BackendJobRegistrationTests : IDisposable
{
    // tests/Backend.Tests/bin/<Configuration>/<TargetFramework>/ → 002's output of the same build.
    private static readonly DirectoryInfo TestOutput = new(AppContext.BaseDirectory.TrimEnd(Path.DirectorySeparatorChar));
    private static readonly string BackendDll = Path.Combine(TestOutput.FullName, "..", "..", "..", "..", "..",
        "002_TorradorFileTransferServiceBacke", "bin", TestOutput.Parent!.Name, TestOutput.Name, "Torrador.FileTransfer.Service.Backend.dll");

    private readonly string _folder = Directory.CreateTempSubdirectory("backend-jobs").FullName;
    private readonly StringBuilder _output = new();
    private Process? _backend;

    [Fact]
    public async Task Backend_registers_the_jobs_of_its_tenants_on_its_queue()
    {
        File.WriteAllText(Path.Combine(_folder, "EVRARAMgmt.config"),
            $"<connections><connection name=\"Tenant1\" server=\"{_folder}\" database=\"Tenant1\" isDefault=\"true\"/><connection name=\"Tenant2\" server=\"{_folder}\" database=\"Tenant2\"/></connections>");
        var certificate = Path.Combine(_folder, "backend.pfx");
        using (var rsa = RSA.Create(2048))
        {
            var request = new CertificateRequest("CN=localhost", rsa, HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1);
            using var created = request.CreateSelfSigned(DateTimeOffset.Now.AddDays(-1), DateTimeOffset.Now.AddDays(1));
            File.WriteAllBytes(certificate, created.Export(X509ContentType.Pfx));
        }
        var workerSettings = Path.Combine(_folder, "worker.json");
        File.WriteAllText(workerSettings, """
            {"IXROVOAppPath": "FOLDER", "SslCertificate": "CERTIFICATE", "PollingInterval": "00:05:00", "Tenants": [
              {"Name": "Tenant1", "Tenants": [{"Ik": "260100023", "ElveriaClientId": "kh-260100023"}], "ImportService301": {"Activated": true, "PollingInterval": "02:00:00"}},
              {"Name": "Tenant2", "ImportService301": {"Activated": false}},
              {"Name": "NoDatabase", "ImportService301": {"Activated": true}}]}
            """.Replace("FOLDER", _folder).Replace("CERTIFICATE", certificate));
        var backendSettings = Path.Combine(_folder, "backend.json");
        File.WriteAllText(backendSettings, "{\"urls\": \"https://127.0.0.1:6001\"}");

        var start = new ProcessStartInfo("dotnet") { WorkingDirectory = _folder, RedirectStandardOutput = true, RedirectStandardError = true };
        foreach (var argument in new[] { Path.GetFullPath(BackendDll), "-w", workerSettings, "-a", backendSettings, "-p", FreePort().ToString(), "-q", "jobs" })
        {
            start.ArgumentList.Add(argument);
        }
        _backend = Process.Start(start)!;
        _backend.OutputDataReceived += (_, e) => { lock (_output) _output.AppendLine(e.Data); };
        _backend.ErrorDataReceived += (_, e) => { lock (_output) _output.AppendLine(e.Data); };
        _backend.BeginOutputReadLine();
        _backend.BeginErrorReadLine();

        using var storage = new SQLiteStorage(Path.Combine(_folder, "Tenant1.Hangfire.db"));
        List<RecurringJobDto> jobs = new();
        for (var wait = Stopwatch.StartNew(); jobs.Count < 5 && !_backend.HasExited && wait.Elapsed < TimeSpan.FromSeconds(90); await Task.Delay(250))
        {
            using var connection = storage.GetConnection();
            jobs = connection.GetRecurringJobs();
        }

        Assert.True(jobs.Count == 5, string.Join(", ", jobs.Select(j => j.Id)) + "\n" + _output);
        Assert.Equal(
            new[]
            {
                ("Import301Processor_Tenant1", "0 */2 * * *"), ("LePortalProcessor_Tenant1_260100023_Standard", "*/5 * * * *"),
                ("MdmCampusLicenseService", "0 0 * * *"), ("UploadService_Tenant1", "*/5 * * * *"), ("UploadService_Tenant2", "*/5 * * * *")
            },
            jobs.OrderBy(j => j.Id).Select(j => (j.Id, j.Cron)));
        Assert.All(jobs, j => Assert.Equal("jobs", j.Job.Queue));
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
        if (_backend is { HasExited: false })
        {
            _backend.Kill(true);
            _backend.WaitForExit();
        }
        _backend?.Dispose();
        Directory.Delete(_folder, true);
    }
}
