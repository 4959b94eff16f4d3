/*
 * Streams commissioning-related data for a hospital case from the LE portal client manager,
 * calling it only when the portal is available and the initialization task reports success. Both
 * methods pass items through unchanged; they differ on failure, where the first ends with no items
 * and the second yields a single response with Success set to false.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using Torrador.FileTransfer.Service.Client.LE_Portal.DTOs;

namespace Torrador.FileTransfer.Service.Client.LE_Portal
{
    public partial class LePortalRepository : BaseRepository<LePortalClientManager, LePortalClient>
    {
        /// <summary>
        /// The EnumeratorCancellation attribute lets a token supplied through WithCancellation
        /// reach the client manager's stream.
        /// </summary>
        public async IAsyncEnumerable<(DateTime?, string, string)> GetConfirmationOfMdDocumentsReceivedOnDate(string caseIdHospital, [EnumeratorCancellation] CancellationToken cancellationToken = default(CancellationToken))
        {
            if (IsLePortalAvailable)
            {
                // A false initialization result ends the stream empty, the same as an unavailable
                // portal.
                if (await WaitForInitializeTask().ConfigureAwait(false))
                {
                    await foreach (var item in ClientManager.GetConfirmationOfMdDocumentsReceivedOnDate(caseIdHospital, cancellationToken).ConfigureAwait(false))
                    {
                        yield return item;
                    }
                }
            }

            yield break;
        }

        public async IAsyncEnumerable<LeDateOfCommissioningResponse> GetLeDateOfCommissioning(string caseIdHospital)
        {
            LeDateOfCommissioningResponse response = null;

            // Unavailability is reported as one failure item, not an empty stream.
            if (!IsLePortalAvailable)
            {
                response = new LeDateOfCommissioningResponse() { Success = false };
                yield return response;
                yield break;
            }

            if (await WaitForInitializeTask().ConfigureAwait(false))
            {
                // If the client manager yields nothing, neither does this stream.
                await foreach (var item in ClientManager.GetLeDateOfCommissioning(caseIdHospital).ConfigureAwait(false))
                {
                    response = item;
                    yield return response;
                }
            }
            else
            {
                // Initialization failure is reported the same way as unavailability.
                response = new LeDateOfCommissioningResponse() { Success = false };
                yield return response;
            }

            yield break;
        }
    }
}
