using System.Diagnostics;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;

namespace Backend.Tests.Backend;

/// <summary>
/// The built Backend (002) run as a child process, the way the Worker or a hand start runs it: a
/// temporary folder with a certificate and the Backend's own settings, the processes' output;
/// what was started is ended and the folder removed on Dispose.
/// </summary>
public sealed class BackendRun : IDisposable
{
    // tests/Backend.Tests/bin/<Configuration>/<TargetFramework>/ → 002's output of the same build.
    private static readonly DirectoryInfo TestOutput = new(AppContext.BaseDirectory.TrimEnd(Path.DirectorySeparatorChar));
    private static readonly string BackendDll = Path.Combine(TestOutput.FullName, "..", "..", "..", "..", "..",
        "002_TorradorFileTransferServiceBacke", "bin", TestOutput.Parent!.Name, TestOutput.Name, "Torrador.FileTransfer.Service.Backend.dll");

    private readonly StringBuilder _output = new();
    private readonly List<Process> _started = new();

    public BackendRun(string name)
    {
        Folder = Directory.CreateTempSubdirectory(name).FullName;
        Certificate = Path.Combine(Folder, "backend.pfx");
        using (var rsa = RSA.Create(2048))
        {
            var request = new CertificateRequest("CN=localhost", rsa, HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1);
            using var created = request.CreateSelfSigned(DateTimeOffset.Now.AddDays(-1), DateTimeOffset.Now.AddDays(1));
            File.WriteAllBytes(Certificate, created.Export(X509ContentType.Pfx));
        }

        BackendSettings = Path.Combine(Folder, "backend.json");
        File.WriteAllText(BackendSettings, "{\"urls\": \"https://127.0.0.1:6001\"}");
    }

    public string Folder { get; }

    public string Certificate { get; }

    public string BackendSettings { get; }

    public string Output
    {
        get { lock (_output) return _output.ToString(); }
    }

    /// <summary>
    /// Starts the Backend in the folder with the given options.
    /// </summary>
    public Process Start(params string[] arguments)
    {
        Assert.True(File.Exists(BackendDll), "Backend not built: " + BackendDll);
        var start = new ProcessStartInfo("dotnet") { WorkingDirectory = Folder, RedirectStandardOutput = true, RedirectStandardError = true };
        start.ArgumentList.Add(Path.GetFullPath(BackendDll));
        foreach (var argument in arguments)
        {
            start.ArgumentList.Add(argument);
        }

        var process = Track(Process.Start(start)!);
        process.OutputDataReceived += (_, e) => { lock (_output) _output.AppendLine(e.Data); };
        process.ErrorDataReceived += (_, e) => { lock (_output) _output.AppendLine(e.Data); };
        process.BeginOutputReadLine();
        process.BeginErrorReadLine();
        return process;
    }

    /// <summary>
    /// A process that ends with the run.
    /// </summary>
    public Process Track(Process process)
    {
        _started.Add(process);
        return process;
    }

    private static int _lastPort = 20000 + (Environment.ProcessId % 10000);

    /// <summary>
    /// A free loopback port below the ephemeral range (32768 and up), so that no server bound to
    /// port 0 and no outgoing connection takes it before it is used; none is handed out twice in a run.
    /// </summary>
    public static int FreePort()
    {
        while (true)
        {
            var port = Interlocked.Increment(ref _lastPort);
            try
            {
                var listener = new TcpListener(System.Net.IPAddress.Loopback, port);
                listener.Start();
                listener.Stop();
                return port;
            }
            catch (SocketException)
            {
            }
        }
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

        Directory.Delete(Folder, true);
    }
}
