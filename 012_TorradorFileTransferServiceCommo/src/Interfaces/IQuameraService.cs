using Hangfire.Server;
using Microsoft.Extensions.Logging;
using Torrador.FileTransfer.Service.Configuration;

namespace Torrador.FileTransfer.Service.Common.Interfaces;

/// <summary>
/// One run of the QUAMERA archive sync for the tenants of a database instance.
/// </summary>
public interface IQuameraService : IDisposable
{
	Task Execute(PerformContext context, WorkerConfiguration configuration, string connectionString, string instanceName, ILogger logger, CancellationToken stoppingToken);
}
