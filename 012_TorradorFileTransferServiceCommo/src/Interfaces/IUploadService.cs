/*
 * Adds an upload step to IScopedService. The step receives the Hangfire context, a caller-supplied
 * database context and a cancellation token.
 */
using Hangfire.Server;
using Torrador.IXROVO.Database;
using System;
using System.Threading;
using System.Threading.Tasks;

namespace Torrador.FileTransfer.Service.Common.Interfaces
{
    public interface IUploadService : IScopedService, IDisposable
    {
        Task UploadDocuments(PerformContext context, IXROVOAppDbContext database, CancellationToken stoppingToken); 
    }
}
