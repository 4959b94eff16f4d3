/*
 * Queues INKA messages in two ways. EnqueueMessage takes endpoint and login data with a message
 * and returns a success flag with a text. Enqueue takes an existing tEvraraInkaQueue row and a
 * database tenant.
 */
using Torrador.IXROVO.Database.Tables;
using System.Threading.Tasks;
using Torrador.FileTransfer.Service.EdiFact.Templates.MD_Message;
using Microsoft.Extensions.Logging;

namespace Torrador.FileTransfer.Service.Common.Interfaces
{
    public interface IInkaQueueManager
    {
        Task<(bool success, string message)> EnqueueMessage( 
            string dbTenant, string url, string tenant, string institution, string username, string password,
            INKA inka, int storedInkaMessageNr, int enqueuedUserId,
            string outputFolder = null, string fileName = null, ILogger logger = null);

        Task<bool> Enqueue(tEvraraInkaQueue inkaQueue, string dbTenant);
    }
}
