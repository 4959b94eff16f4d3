/*
 * Keeps a per-case cache of portal documents and related state in static concurrent dictionaries,
 * shared by all instances and keyed case-insensitively by case ID. It also wraps portal client
 * calls for deleting, uploading and checking process state. AddToCache and RemoveFromCache
 * maintain the Documents map and dispose any content stream held in Mmfiles under a key built from
 * the document ID. ClearCacheForComplaint drops a whole case from Documents and DocumentsToDelete.
 * The remote operations first check the connection or availability, then await
 * WaitForInitializeTask, and return false, null or nothing when either check fails.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Torrador.FileTransfer.Service.Client.LE_Portal;
using Torrador.FileTransfer.Service.Client.LE_Portal.DTOs;

namespace Torrador.FileTransfer.Service.Client.LE_Portal
{
    public partial class LePortalRepository : BaseRepository<LePortalClientManager, LePortalClient>
    {
        private static readonly ConcurrentDictionary<string, LeProcessLockedResponse> ComplaintLocked = new ConcurrentDictionary<string, LeProcessLockedResponse>(StringComparer.InvariantCultureIgnoreCase);

        /// <summary>
        /// The outer key is the case ID, compared case-insensitively. The inner dictionaries that
        /// AddToCache creates use the default comparer, so document IDs match case-sensitively.
        /// </summary>
        private static readonly ConcurrentDictionary<string, ConcurrentDictionary<string, LeDocument>> Documents = new ConcurrentDictionary<string, ConcurrentDictionary<string, LeDocument>>(StringComparer.InvariantCultureIgnoreCase);
        /// <summary>
        /// Has the same shape as Documents. TryDeleteStagedDocumentsAsync works through one case's
        /// entries and removes those it managed to delete.
        /// </summary>
        private static readonly ConcurrentDictionary<string, ConcurrentDictionary<string, LeDocument>> DocumentsToDelete = new ConcurrentDictionary<string, ConcurrentDictionary<string, LeDocument>>(StringComparer.InvariantCultureIgnoreCase);

        /// <summary>
        /// Streams are keyed by "Torrador.LePortalRepository.Content_" plus the document ID.
        /// Removing a document from the cache disposes its stream and drops it here.
        /// </summary>
        private static readonly ConcurrentDictionary<string, Stream> Mmfiles = new ConcurrentDictionary<string, Stream>(StringComparer.InvariantCultureIgnoreCase);

        private static readonly ConcurrentDictionary<string, LeRequirementProcessIdResponse> RequirementProcessIds = new ConcurrentDictionary<string, LeRequirementProcessIdResponse>(StringComparer.InvariantCultureIgnoreCase);

        /// <summary>
        /// Inserts or replaces one document for a case. A null or empty case ID is ignored.
        /// </summary>
        private void AddToCache(string caseIdHospital, LeDocument doc)
        {
            if (string.IsNullOrEmpty(caseIdHospital))
            {
                return;
            }

            if (Documents.ContainsKey(caseIdHospital))
            {
                // Removing first turns the add into a replacement, because TryAdd will not
                // overwrite an entry with the same ID. It also disposes any cached content stream
                // for that document.
                RemoveFromCache(caseIdHospital, doc.DocumentId);

                if (Documents.TryGetValue(caseIdHospital, out ConcurrentDictionary<string, LeDocument> docs))
                {
                    docs.TryAdd(doc.DocumentId, doc);
                }
            }
            else
            {
                var docs = new ConcurrentDictionary<string, LeDocument>();
                docs.TryAdd(doc.DocumentId, doc);
                // If another thread adds the case between the ContainsKey check and this call,
                // TryAdd fails and this document is not stored.
                Documents.TryAdd(caseIdHospital, docs);
            }

            if (!Documents.ContainsKey(caseIdHospital))
            {
                return;
            }

            Documents.TryGetValue(caseIdHospital, out ConcurrentDictionary<string, LeDocument> storedDocuments);
            // A document that is alone in its case is kept, even if it is a placeholder.
            if (storedDocuments.Count <= 1)
            {
                return;
            }

            // Once a case holds two or more documents, one placeholder is dropped per call. For
            // example, a placeholder plus a newly added real document leaves only the real
            // document.
            LeDocument placeholderDocInCache = storedDocuments.FirstOrDefault(p => p.Value.IsPlaceholder).Value;
            if (placeholderDocInCache != null)
            {
                storedDocuments.TryRemove(placeholderDocInCache.DocumentId, out _);
            }
        }

        /// <summary>
        /// Disposes the content streams of every cached document for the case, then removes the
        /// case from both maps.
        /// </summary>
        public void ClearCacheForComplaint(string caseIdHospital)
        {
            if (string.IsNullOrEmpty(caseIdHospital))
            {
                return;
            }

            bool isExisting = Documents.TryGetValue(caseIdHospital, out ConcurrentDictionary<string, LeDocument> docs);

            if (isExisting)
            {
                foreach (KeyValuePair<string, LeDocument> leDocument in docs)
                {
                    if (Mmfiles.TryGetValue("Torrador.LePortalRepository.Content_" + leDocument.Key, out Stream strm))
                    {
                        strm.Dispose();
                        Mmfiles.TryRemove("Torrador.LePortalRepository.Content_" + leDocument.Key, out _);
                    }
                }

                if (Documents.TryRemove(caseIdHospital, out ConcurrentDictionary<string, LeDocument> docsRemoved))
                {
                    docsRemoved.Clear();
                }
            }

            // This runs even when the case had nothing in Documents.
            if (DocumentsToDelete.ContainsKey(caseIdHospital))
            {
                if (DocumentsToDelete.TryRemove(caseIdHospital, out ConcurrentDictionary<string, LeDocument> toDocsRemoved))
                {
                    toDocsRemoved.Clear();
                }
            }
        }

        /// <summary>
        /// Returns false when disconnected, when initialization fails, or when the client reports
        /// failure. The cache changes only after a successful remote delete.
        /// </summary>
        private async Task<bool> DeleteDocument(string documentId, int currentUserId, string caseIdHospital)
        {
            if (!IsConnected)
            {
                return false;
            }

            bool initialized = await WaitForInitializeTask().ConfigureAwait(false);
            if (!initialized)
            {
                return false;
            }

            bool successfullyRemoved = await ClientManager.RemoveDocument(documentId, currentUserId).ConfigureAwait(false);
            if (successfullyRemoved)
            {
                RemoveFromCache(caseIdHospital, documentId);
            }

            return successfullyRemoved;
        }

        /// <summary>
        /// ConcurrentDictionary.ContainsKey throws on a null key, so callers must pass a non-null
        /// case ID.
        /// </summary>
        private void RemoveFromCache(string caseIdHospital, string docId)
        {
            if (!Documents.ContainsKey(caseIdHospital))
            {
                return;
            }

            ConcurrentDictionary<string, LeDocument> docs = Documents[caseIdHospital];
            // Keys are unique and the comparison is ordinal, so at most one entry matches.
            foreach (KeyValuePair<string, LeDocument> keyValuePair in docs.Where(p => p.Key == docId))
            {
                docs.TryRemove(keyValuePair.Key, out _);
            }

            // The stream is disposed even when the document was not in the case's cache.
            if (Mmfiles.TryGetValue("Torrador.LePortalRepository.Content_" + docId, out Stream strm))
            {
                strm.Dispose();
                Mmfiles.TryRemove("Torrador.LePortalRepository.Content_" + docId, out _);
            }
        }

        /// <summary>
        /// Yields nothing when the portal is unavailable or initialization fails. Otherwise it
        /// fetches the whole list first and then yields it item by item.
        /// </summary>
        public async IAsyncEnumerable<LeProcessState> CheckProcessState(CheckProcessStateRequest request, bool forceRefresh)
        {
            if (!IsLePortalAvailable)
            {
                yield break;
            }

            bool initialized = await WaitForInitializeTask().ConfigureAwait(false);
            if (!initialized)
            {
                yield break;
            }

            IList<LeProcessState> processStates = await ClientManager.CheckProcessState(request, forceRefresh).ConfigureAwait(false);
            foreach (LeProcessState processState in processStates)
            {
                yield return processState;
            }
        }

        /// <summary>
        /// Deletes the case's staged documents and yields the name of each document that still
        /// failed after all attempts.
        /// </summary>
        public async IAsyncEnumerable<string> TryDeleteStagedDocumentsAsync(string caseIdHospital, int currentUserId)
        {
            if (!IsConnected)
            {
                yield break;
            }

            if (!DocumentsToDelete.TryGetValue(caseIdHospital, out ConcurrentDictionary<string, LeDocument> docToDelete) || docToDelete == null)
            {
                yield break;
            }

            var deleted = new List<LeDocument>();
            foreach (KeyValuePair<string, LeDocument> doc in docToDelete)
            {
                bool removeSucceeded = false;

                bool result = await DeleteDocument(doc.Key, currentUserId, caseIdHospital).ConfigureAwait(false);
                if (result)
                {
                    removeSucceeded = true;
                }

                if (!removeSucceeded)
                {
                    // Runs with i = 1 and 2, so together with the first call each document gets
                    // three attempts at most.
                    for (int i = 1; i < 3; i++)
                    {
                        removeSucceeded = await DeleteDocument(doc.Key, currentUserId, caseIdHospital).ConfigureAwait(false);
                        if (removeSucceeded)
                        {
                            break;
                        }
                    }

                    if (!removeSucceeded)
                    {
                        // Names are yielded lazily, so the deletions happen only as the caller
                        // enumerates. Failed documents stay staged for a later call.
                        yield return doc.Value.Name;
                    }
                }

                if (removeSucceeded)
                {
                    deleted.Add(doc.Value);
                }
            }

            // Successful deletions leave the staging map only after the loop finishes. If the
            // caller stops enumerating early, this step does not run.
            foreach (LeDocument leDocument in deleted)
            {
                docToDelete.TryRemove(leDocument.DocumentId, out _);
            }
        }

        /// <summary>
        /// Returns null when disconnected, when initialization fails, or when the file does not
        /// exist.
        /// </summary>
        private async Task<LeUploadFileResponse> UploadDocument(LeDocument uploadDoc, int complaintId, bool lockUpload = true)
        {
            if (!IsConnected)
            {
                return null;
            }

            bool initialized = await WaitForInitializeTask().ConfigureAwait(false);
            if (!initialized)
            {
                return null;
            }

            if (!System.IO.File.Exists(uploadDoc.FilePath))
            {
                return null;
            }

            // FileShare.ReadWrite lets other handles keep the file open for writing. The stream is
            // disposed only after the awaited upload completes.
            using (var fileStream = new FileStream(uploadDoc.FilePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            {
                // The upload's file name is the DocumentId, or Name when DocumentId is null.
                return await ClientManager.UploadDocument(complaintId, uploadDoc, new Common.DTOs.FileParameter(fileStream, uploadDoc.DocumentId ?? uploadDoc.Name, string.Empty), lockUpload).ConfigureAwait(false);
            }
        }
    }
}
