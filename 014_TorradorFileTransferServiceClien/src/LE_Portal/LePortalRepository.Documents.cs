using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Threading.Tasks;

namespace Torrador.FileTransfer.Service.Client.LE_Portal
{
    public partial class LePortalRepository : BaseRepository<LePortalClientManager, LePortalClient>
    {
        #region IDocumentService methods

        /// <summary>
        /// Serves a case's documents and examination dates as async streams, using the shared
        /// per-case caches Documents, DocumentsToDelete and ComplaintLocked, and calling
        /// ClientManager only after WaitForInitializeTask reports success. Documents come from the
        /// cache unless a refresh is requested or nothing is cached. Fetched documents are
        /// filtered, stamped with the case id and written back to the cache as they stream.
        /// </summary>
        public async IAsyncEnumerable<DTOs.LeDocument> GetDocuments(string caseIdHospital, bool refresh = false, CancellationToken cancellationToken = default)
        {
            if (!IsConnected)
            {
                yield break;
            }

            if (!refresh)
            {
                // A null cache entry is treated as no cache, so control falls through to a fetch.
                if (Documents.TryGetValue(caseIdHospital, out var list) && list != null)
                {
                    foreach (var doc in list.Values)
                    {
                        yield return doc;
                    }
                    yield break;
                }
            }
            else
            {
                // A refresh drops the case's lock entry and its cache before fetching again.
                if (ComplaintLocked.ContainsKey(caseIdHospital))
                {
                    ComplaintLocked.TryRemove(caseIdHospital, out _);
                }

                ClearCacheForComplaint(caseIdHospital);
            }

            if (await WaitForInitializeTask().ConfigureAwait(false))
            {
                await foreach (var doc in ClientManager.GetLeDocuments(caseIdHospital).ConfigureAwait(false))
                {
                    if (doc is not null)
                    {
                        // check if related to deleted document
                        if (DocumentsToDelete.TryGetValue(caseIdHospital, out var deletedList) && deletedList != null && deletedList.Any(p => p.Key == doc.DocumentId))
                        {
                            // Documents queued for deletion under this case are skipped, so they
                            // reach neither the cache nor the caller.
                            continue;
                        }

                        if (string.IsNullOrEmpty(doc.CaseIdHospital))
                        {
                            // The case id is filled in only when the server left it empty.
                            doc.CaseIdHospital = caseIdHospital;
                        }
                        // Caching happens before the yield, so a consumer that stops early still
                        // keeps what it has already seen.
                        AddToCache(caseIdHospital, doc);
                        yield return doc;
                    }
                }
                yield break;
            }

            // Reached only when initialization fails, so the stream falls back to any cached
            // documents.
            if (Documents.TryGetValue(caseIdHospital, out var value) && value != null)
            {
                foreach (var doc in value.Values)
                {
                    yield return doc;
                }
            }
        }

        /// <summary>
        /// return date and status
        /// </summary>
        public async IAsyncEnumerable<(DateTime? date, string status)> GetExaminationDate(string caseIdHospital, [System.Runtime.CompilerServices.EnumeratorCancellation] CancellationToken cancellationToken = default)
        {
            if (!IsLePortalAvailable)
            {
                yield break;
            }

            if (!await WaitForInitializeTask().ConfigureAwait(false))
            {
                yield break;
            }

            await foreach (var result in ClientManager.GetExaminationDate(caseIdHospital, cancellationToken).ConfigureAwait(false))
            {
                // TenantName is returned as the status element of the tuple.
                yield return (result.DateTime, result.TenantName);
            }
        }
        #endregion
    }
}
