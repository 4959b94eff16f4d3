using System.Threading;

namespace Torrador.FileTransfer.Service.Client.LE_Portal
{
    using System;
    using System.Collections.Generic;
    using System.Threading.Tasks;
    using Torrador.FileTransfer.Service.Client.LE_Portal.DTOs;

    /// <summary>
    /// Class to retrieve data from Unicorn - LE Portal
    /// </summary>
    /// <seealso cref="Torrador.FileTransfer.Service.Client.BaseRepository{Torrador.FileTransfer.Service.Client.LE_Portal.LePortalClientManager, Torrador.FileTransfer.Service.Client.LE_Portal.LePortalClient}" />
    /// <seealso cref="System.IDisposable" />
    public partial class LePortalRepository : BaseRepository<LePortalClientManager, LePortalClient>
    {
        /// <summary>
        /// Gets the received-on dates of the MD report
        /// </summary>
        /// <param name="caseIdHospital" >Case Id Hospital</param>
        /// <param name="cancellationToken">CancellationToken</param>        
        /// <returns>The received-on dates with their content</returns>
        public async IAsyncEnumerable<(DateTime? ReceivedOn, string Content)> GetMdReportReceivedOnDate(string caseIdHospital, [System.Runtime.CompilerServices.EnumeratorCancellation] CancellationToken cancellationToken = default)
        {
            // The availability check runs first, so initialisation is not awaited when the portal
            // is off; either failure yields an empty sequence instead of throwing.
            if (!this.IsLePortalAvailable || ! await this.WaitForInitializeTask().ConfigureAwait(false))
            {
                yield break;
            }

            // Items are streamed as the client manager produces them, and a token supplied through
            // WithCancellation also reaches this call.
            await foreach(var item in this.ClientManager.GetMdReportReceivedOnDate(caseIdHospital, cancellationToken).ConfigureAwait(false))
            {
                yield return (item.DateTime, item.TenantName);
            }
        }
        /// <summary>
        /// Gets the receipt dates of the request document
        /// </summary>
        /// <param name="caseIdHospital" >Case Id Hospital</param>
        /// <param name="cancellationToken">CancellationToken</param>        
        /// <returns>The received-on dates with their content</returns>
        public async IAsyncEnumerable<(DateTime? ReceivedOn, string Content)> GetReceiptOfRequestDocumentDate(string caseIdHospital, [System.Runtime.CompilerServices.EnumeratorCancellation] CancellationToken cancellationToken = default)
        {
            if (!this.IsLePortalAvailable || ! await this.WaitForInitializeTask().ConfigureAwait(false))
            {
                yield break;
            }

            await foreach(var item in this.ClientManager.GetReceiptOfRequestDocumentDate(caseIdHospital, cancellationToken).ConfigureAwait(false))
            {
                yield return (item.DateTime, item.TenantName);
            }
        }
        /// <summary>
        /// Gets the process id list
        /// </summary>
        /// <param name="caseIdHospital" >Case Id Hospital</param>        
        /// <returns>The ProcessIdInfoList</returns>
        public async IAsyncEnumerable<(string ProcessId, string MaterialOrBatchNumber, DateTime CreateOn)> GetProcessIdList(string caseIdHospital)
        {
            if (!this.IsLePortalAvailable || !await this.WaitForInitializeTask().ConfigureAwait(false))
            {
                yield break;
            }

            // No cancellation token reaches this call, and the whole response is awaited before
            // the first item is yielded.
            var response = await this.ClientManager.GetProcessIdList(caseIdHospital)
                            .ConfigureAwait(false);

            // A null response ends the sequence empty, the same as an unavailable portal.
            if (response is null)
            {
                yield break;
            }

            foreach ((string ProcessId, string MaterialOrBatchNumber, DateTimeOffset CreateOn) in response.ProcessIds)
            {
                // The offset is converted to this machine's time zone and then dropped, so
                // 10:00+00:00 read on a UTC+2 host becomes 12:00 with Kind Unspecified.
                yield return (ProcessId, MaterialOrBatchNumber, CreateOn.ToLocalTime().DateTime);
            }
        }
    }
}
