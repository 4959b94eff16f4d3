/*
 * Queues MBEG messages. EnqueueMessage takes endpoint and login data with the message and reports
 * success with a text. Enqueue takes an existing tEvraraMbegQueue row and, unlike the INKA
 * interface, no database tenant.
 */
using Hangfire.Server;
using Torrador.FileTransfer.Service.EdiFact.Templates.MD_Message;
using Torrador.IXROVO.Database.Tables;
using Microsoft.Extensions.Logging;
using System.Threading.Tasks;

namespace Torrador.FileTransfer.Service.Common.Interfaces
{
    public interface IMbegQueueManager
    {
        Task<(bool success, string message)> EnqueueMessage(
            string dbTenant, string url, string tenant, string institution, string username, string password,
            MBEG mbeg, int storedMbegMessageId, int enqueuedUserId,
            string outputFolder = null, string fileName = null, ILogger logger = null);

        Task<bool> Enqueue(tEvraraMbegQueue mbegQueue);
    }
}
