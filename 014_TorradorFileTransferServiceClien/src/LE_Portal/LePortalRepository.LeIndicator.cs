/*
 * Forwards, unchanged, the indicator date and last-document tuples the client manager streams for
 * one hospital case. It first runs the same availability and initialization checks as the other
 * repository methods, ending empty if either fails. A token passed through WithCancellation
 * reaches the manager call because of EnumeratorCancellation.
 */
using Torrador.FileTransfer.Service.Client.LE_Portal.DTOs;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;

namespace Torrador.FileTransfer.Service.Client.LE_Portal
{
    public partial class LePortalRepository
    {
        public async IAsyncEnumerable<(DateTime? IndicatorDate, string LastDocFileName, string LastDocBatchId)> GetCheckIndicatorDate(string caseIdHospital, [EnumeratorCancellation] CancellationToken cancellationToken = default)
        {
            if (!IsLePortalAvailable)
            {
                yield break;
            }
            // The wait runs only once enumeration starts, not when the method is called.
            if (!await WaitForInitializeTask().ConfigureAwait(false))
            {
                yield break;
            }
            await foreach ((DateTime? IndicatorDate, string LastDocFileName, string LastDocBatchId) context in ClientManager.GetCheckIndicatorDate(caseIdHospital, cancellationToken).ConfigureAwait(false))
            {
                yield return context;
            }
        }
    }
}
