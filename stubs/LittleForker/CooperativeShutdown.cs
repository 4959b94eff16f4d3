// Stand-in for the LittleForker package (not served here): listens on the named pipe
// "LittleForker-<own process id>" and calls back when a client writes the line "EXIT".
using System.IO.Pipes;
using Microsoft.Extensions.Logging;

namespace LittleForker
{
    public static class CooperativeShutdown
    {
        private static string GetPipeName(int processId) => $"LittleForker-{processId}";

        public static Task<IDisposable> Listen(Action exitRequested, ILoggerFactory loggerFactory, Action<Exception> onError = null)
        {
            var logger = loggerFactory.CreateLogger(typeof(CooperativeShutdown).FullName);
            var cancellation = new CancellationTokenSource();
            var pipeName = GetPipeName(Environment.ProcessId);
            var server = CreateServer(pipeName);
            _ = Task.Run(async () =>
            {
                while (!cancellation.IsCancellationRequested)
                {
                    var connected = server;
                    try
                    {
                        await connected.WaitForConnectionAsync(cancellation.Token);
                        // The next instance listens before this one closes, so no client finds the pipe gone.
                        server = CreateServer(pipeName);
                        using var reader = new StreamReader(connected);
                        if (await reader.ReadLineAsync(cancellation.Token) == "EXIT")
                        {
                            logger.LogInformation("EXIT received on pipe {PipeName}", pipeName);
                            exitRequested();
                        }
                    }
                    catch (OperationCanceledException)
                    {
                    }
                    catch (Exception ex)
                    {
                        onError?.Invoke(ex);
                    }
                    finally
                    {
                        connected.Dispose();
                    }
                    if (server == connected && !cancellation.IsCancellationRequested)
                    {
                        server = CreateServer(pipeName);
                    }
                }
                server.Dispose();
            });
            return Task.FromResult<IDisposable>(new Listener(cancellation));
        }

        private static NamedPipeServerStream CreateServer(string pipeName) =>
            new(pipeName, PipeDirection.In, NamedPipeServerStream.MaxAllowedServerInstances, PipeTransmissionMode.Byte, PipeOptions.Asynchronous);

        private sealed class Listener(CancellationTokenSource cancellation) : IDisposable
        {
            public void Dispose() => cancellation.Cancel();
        }
    }
}
