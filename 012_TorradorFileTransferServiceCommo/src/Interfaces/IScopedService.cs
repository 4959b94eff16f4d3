/*
 * Runs one unit of work under a Hangfire PerformContext with its configuration, connection string,
 * instance name, logger and cancellation token. Implementations are disposable.
 */
using Hangfire.Server;
using Microsoft.Extensions.Logging;
using Torrador.FileTransfer.Service.Configuration;
using System;
using System.Threading;
using System.Threading.Tasks;

namespace Torrador.FileTransfer.Service.Common.Interfaces
{
    public interface IScopedService : IDisposable
    {
        Task Execute(PerformContext context, WorkerConfiguration configuration, string connectionString, string instanceName, ILogger logger, CancellationToken stoppingToken);
    }
}
