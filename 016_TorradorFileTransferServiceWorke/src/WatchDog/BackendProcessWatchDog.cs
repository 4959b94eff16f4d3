using System.Diagnostics;
using System.IO.Pipes;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;

namespace Torrador.FileTransfer.Service.Worker.WatchDog
{
    /// <summary>
    /// Runs the Backend (the Hangfire server) as a child process of the Worker: it lies in the
    /// subfolder "Backend" of the Worker's folder, so that its defaults find the Worker's settings
    /// one folder up. It is started with "-i &lt;Worker pid&gt; -p &lt;port&gt; -q &lt;queue&gt;" (and "-t" for SQL
    /// tracing) in the Worker's current directory, so that relative paths of the settings mean the
    /// same to both. When it ends it is started again; when the Worker stops it is asked to exit
    /// (the line "EXIT" on its pipe "LittleForker-&lt;pid&gt;") and killed if it does not.
    /// </summary>
    public class BackendProcessWatchDog : BackgroundService
    {
        public const string BackendFolderName = "Backend";
        public const string BackendAssemblyName = "Torrador.FileTransfer.Service.Backend";
        public const int BackendPort = 6001;
        public const string QueueName = "default";

        private static readonly TimeSpan RestartDelay = TimeSpan.FromSeconds(5);
        private static readonly TimeSpan ExitTimeout = TimeSpan.FromSeconds(10);

        private readonly ILogger<BackendProcessWatchDog> _logger;
        private readonly bool _useBackendSqlTracing;
        private Process _backend;

        public BackendProcessWatchDog(ILogger<BackendProcessWatchDog> logger, bool useBackendSqlTracing)
        {
            _logger = logger;
            _useBackendSqlTracing = useBackendSqlTracing;
        }

        public static string BackendFolder => Path.Combine(AppContext.BaseDirectory, BackendFolderName);

        /// <summary>
        /// The Backend process while it runs, else null.
        /// </summary>
        public Process Backend => _backend is { HasExited: false } ? _backend : null;

        protected override async Task ExecuteAsync(CancellationToken stoppingToken)
        {
            while (!stoppingToken.IsCancellationRequested)
            {
                try
                {
                    _backend = Process.Start(CreateStartInfo());
                    _logger.LogInformation("Backend started (pid {ProcessId})", _backend?.Id);
                    if (_backend != null)
                    {
                        await _backend.WaitForExitAsync(stoppingToken).ConfigureAwait(false);
                        _logger.LogWarning("Backend ended with exit code {ExitCode}, starting it again", _backend.ExitCode);
                    }
                }
                catch (OperationCanceledException)
                {
                    break;
                }
                catch (Exception e)
                {
                    _logger.LogError(e, "Unable to start the Backend from {BackendFolder}", BackendFolder);
                }

                try
                {
                    await Task.Delay(RestartDelay, stoppingToken).ConfigureAwait(false);
                }
                catch (OperationCanceledException)
                {
                    break;
                }
            }
        }

        public override async Task StopAsync(CancellationToken cancellationToken)
        {
            await base.StopAsync(cancellationToken).ConfigureAwait(false);

            var backend = Backend;
            if (backend == null)
            {
                return;
            }

            try
            {
                await using (var pipe = new NamedPipeClientStream(".", $"LittleForker-{backend.Id}", PipeDirection.Out))
                {
                    await pipe.ConnectAsync(2000, cancellationToken).ConfigureAwait(false);
                    await using var writer = new StreamWriter(pipe);
                    await writer.WriteLineAsync("EXIT").ConfigureAwait(false);
                }

                using var timeout = new CancellationTokenSource(ExitTimeout);
                await backend.WaitForExitAsync(timeout.Token).ConfigureAwait(false);
                _logger.LogInformation("Backend stopped");
            }
            catch (Exception e)
            {
                _logger.LogWarning(e, "The Backend did not exit when asked, killing it");
                backend.Kill(true);
            }
        }

        private ProcessStartInfo CreateStartInfo()
        {
            var appHost = Path.Combine(BackendFolder, BackendAssemblyName + (OperatingSystem.IsWindows() ? ".exe" : string.Empty));
            var startInfo = File.Exists(appHost)
                ? new ProcessStartInfo(appHost)
                : new ProcessStartInfo("dotnet") { ArgumentList = { Path.Combine(BackendFolder, BackendAssemblyName + ".dll") } };

            startInfo.ArgumentList.Add("-i");
            startInfo.ArgumentList.Add(Environment.ProcessId.ToString());
            startInfo.ArgumentList.Add("-p");
            startInfo.ArgumentList.Add(BackendPort.ToString());
            startInfo.ArgumentList.Add("-q");
            startInfo.ArgumentList.Add(QueueName);
            if (_useBackendSqlTracing)
            {
                startInfo.ArgumentList.Add("-t");
            }

            startInfo.UseShellExecute = false;
            startInfo.WorkingDirectory = Directory.GetCurrentDirectory();
            return startInfo;
        }
    }
}
