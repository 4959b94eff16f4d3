/*
 * Deletes each requested case's batch-submitted documents through the client manager and streams
 * back, as file names, the documents the manager yields. Those documents stay in the Documents
 * cache and the rest of the case's batch-submitted documents are removed from it. Nothing is
 * yielded if the portal is unavailable or initialization fails.
 */
using Torrador.FileTransfer.Service.Client.LE_Portal.DTOs;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;

namespace Torrador.FileTransfer.Service.Client.LE_Portal
{
    public partial class LePortalRepository
    {
        public async IAsyncEnumerable<string> DeleteUploadedDocuments(IList<(string BatchId, string CaseIdHospital)> docIds, int executedByUserId)
        {
            if (!IsLePortalAvailable)
            {
                yield break;
            }
            if (!await WaitForInitializeTask().ConfigureAwait(false))
            {
                yield break;
            }
            // Only the CaseIdHospital of each pair is read, so a case listed twice is processed
            // twice against whatever the cache still holds.
            foreach (string caseIdHospital in docIds.Select(t => t.CaseIdHospital))
            {
                ConcurrentDictionary<string, LeDocument> dictionary;
                if (!Documents.TryGetValue(caseIdHospital, out dictionary) || dictionary == null)
                {
                    continue;
                }

                // Only documents whose lifecycle status id equals BatchSubmitted are sent for
                // deletion.
                var leDocuments = dictionary.Where(p => p.Value.LifeCycleStatus.Id.Equals((Int32)DOC_STATUS.BatchSubmitted)).Select(p => p.Value).ToList();
                var deletedDocs = new List<string>();
                await foreach (LeDocument failedDoc in ClientManager.DeleteUploadedDocument(leDocuments, executedByUserId).ConfigureAwait(false))
                {
                    LeDocument? leDoc = leDocuments.FirstOrDefault(d => d.DocumentId.Equals(failedDoc.DocumentId));
                    if (leDoc == null)
                    {
                        continue;
                    }

                    deletedDocs.Add(leDoc.FileName);
                    yield return leDoc.FileName;
                }

                // File names are compared rather than ids, so a kept document also protects any
                // same-named document in the case.
                foreach (LeDocument doc in leDocuments.Where(d => !deletedDocs.Contains(d.FileName)))
                {
                    RemoveFromCache(caseIdHospital, doc.DocumentId);
                }
            }
        }
    }
}
