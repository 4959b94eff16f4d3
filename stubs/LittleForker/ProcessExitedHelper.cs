// Stand-in for the LittleForker package (not served here): watches a process by its id and
// calls back once when it has exited (or is not running at all).
using System.Diagnostics;
using Microsoft.Extensions.Logging;

namespace LittleForker
{
    public sealed class ProcessExitedHelper : IDisposable
    {
        private readonly CancellationTokenSource _cancellation = new();
        private readonly ILogger _logger;

        public ProcessExitedHelper(int processId, Action<ProcessExitedHelper> processExited, ILoggerFactory loggerFactory)
        {
            ProcessId = processId;
            _logger = loggerFactory.CreateLogger<ProcessExitedHelper>();
            _ = WatchAsync(processExited);
        }

        public int ProcessId { get; }

        private async Task WatchAsync(Action<ProcessExitedHelper> processExited)
        {
            try
            {
                using var process = Process.GetProcessById(ProcessId);
                await process.WaitForExitAsync(_cancellation.Token);
            }
            catch (OperationCanceledException)
            {
                return;
            }
            catch (ArgumentException)
            {
                // No process with that id is running.
            }
            _logger.LogInformation("Process {ProcessId} has exited", ProcessId);
            processExited(this);
        }

        public void Dispose() => _cancellation.Cancel();
    }
}
