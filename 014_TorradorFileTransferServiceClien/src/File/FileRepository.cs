/*
 * Keeps a process-wide cache of case documents and downloaded file contents in front of a file
 * transfer client, and routes adds, updates, metadata changes, mail attachments and deletions
 * through ClientManager. Documents maps a case id to that case's documents keyed by DocumentId;
 * DocumentsToDelete holds documents marked for removal; Mmfiles holds downloaded content. The
 * three dictionaries are static, so every FileRepository instance shares them. Deletion takes two
 * steps: RemoveDocument only moves a cached document into DocumentsToDelete, and
 * DeletePendingDocuments later deletes it on the server. Most server calls first check IsConnected
 * and then await WaitForInitializeTask, and return null or false if either fails.
 */
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System;
using System.Collections.Generic;
using Torrador.FileTransfer.Service.Api;
using Torrador.FileTransfer.Service.Client.Common.DTOs;
using Torrador.FileTransfer.Service.Client.File.DTOs;
using Torrador.FileTransfer.Service.Client.LE_Portal.DTOs;
using Torrador.IXROVO.Common.Config;
using Torrador.IXROVO.Common.Stream;
using Torrador.IXROVO.Common.Utils;

namespace Torrador.FileTransfer.Service.Client.File
{
    public sealed class FileRepository : BaseRepository<FileClientManager, FileClient>
    {
        /// <inheritdoc />
        public FileRepository(ConfigManager configManager) : base(configManager) { }
        /// <summary>
        /// Outer keys are case ids compared without regard to case; inner dictionaries use the
        /// default ordinal comparer on DocumentId.
        /// </summary>
        private static readonly ConcurrentDictionary<string, ConcurrentDictionary<string, Document>> Documents =
            new ConcurrentDictionary<string, ConcurrentDictionary<string, Document>>(StringComparer.InvariantCultureIgnoreCase);
        /// <summary>
        /// Documents that RemoveDocument has taken out of Documents but that are not yet deleted on
        /// the server, grouped by case id.
        /// </summary>
        private static readonly ConcurrentDictionary<string, ConcurrentDictionary<string, Document>> DocumentsToDelete =
            new ConcurrentDictionary<string, ConcurrentDictionary<string, Document>>(StringComparer.InvariantCultureIgnoreCase);
        /// <summary>
        /// Holds downloaded file contents, keyed as "Torrador.FileRepository.Content_" plus the
        /// document id, so document 42 uses "Torrador.FileRepository.Content_42". GetFileContent and
        /// RemoveFromCache must build the same key.
        /// </summary>
        private static readonly ConcurrentDictionary<string, Stream> Mmfiles = new ConcurrentDictionary<string, Stream>(StringComparer.InvariantCultureIgnoreCase);

        public async Task<UploadFileResponse> AddDocument(Document newDocument, string caseIdHospital)
        {
            if (!IsConnected)
            {
                return null;
            }

            if (!await WaitForInitializeTask().ConfigureAwait(false))
            {
                return null;
            }

            // A missing file returns null before any upload, so null here cannot be told apart
            // from "not connected".
            if (!System.IO.File.Exists(newDocument.FilePath))
            {
                return null;
            }

            // FileShare.ReadWrite lets the file be read while another process still has it open
            // for writing.
            using (var fileStream = new FileStream(newDocument.FilePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            {
                var response = await ClientManager.Add(newDocument, new FileParameter(fileStream, newDocument.Name, string.Empty)).ConfigureAwait(false);
                if (!response.Success)
                {
                    return response;
                }

                // Only the first UpdatedFiles entry is used; if the list is empty, these fields
                // are set to null.
                newDocument.DocumentId = response.UpdatedFiles.FirstOrDefault()?.DocumentId;
                newDocument.AttachedByUserName = response.UpdatedFiles.FirstOrDefault()?.AttachedByUserName;
                newDocument.DataSizeKb = response.UpdatedFiles.FirstOrDefault()?.DataSizeKb;
                if (newDocument.MailMetadata != null)
                {
                    newDocument.MailMetadata.Attachments = response.UpdatedFiles.FirstOrDefault()?.MailAttachments?.ToList();
                }
                // Caches under the DocumentId the server returned, so a later GetDocuments without
                // refresh sees the new document.
                AddToCache(caseIdHospital, newDocument);
                return response;
            }
        }

        public async Task<int?> AddMailAttachment(int complaintId, string filePath)
        {
            if (!IsConnected)
            {
                return null;
            }

            if (!await WaitForInitializeTask().ConfigureAwait(false))
            {
                return null;
            }

            if (!System.IO.File.Exists(filePath))
            {
                return null;
            }

            // Uploads the file's bytes as a new attachment for the complaint; IsFileSystem true
            // marks it as coming from a local path.
            var fileName = Path.GetFileName(filePath);

            var response = await ClientManager.AddMailAttachment(complaintId,
                new MailAttachment
                {
                    Filename = fileName,
                    Path = filePath,
                    IsFileSystem = true
                },
                new FileParameter(System.IO.File.OpenRead(filePath), fileName, string.Empty)).ConfigureAwait(false);

            // The attachment id is returned only on success; failures and every early exit give
            // null.
            return response.Success ? (int?)response.AttachmentId : null;
        }

      public async Task<int?> AddMailAttachment(Document document)
        {
            if (!IsConnected || document.IsLE)
            {
                return null;
            }

            if (!await WaitForInitializeTask().ConfigureAwait(false))
            {
                return null;
            }

            // Links an existing server document without uploading bytes, so DocumentId must be
            // numeric: "42" goes on as 42, while "abc" returns null.
            if (!int.TryParse(document.DocumentId, out int documentId))
            {
                return null;
            }

            var response = await ClientManager.AddMailAttachmentOfComplaint(new MailAttachment
            {
                Filename = document.Name,
                Path = document.FilePath,
                IsFileSystem = false,
                DocumentId = documentId
            }).ConfigureAwait(false);

            return response.Success ? (int?)response.AttachmentId : null;
        }

        /// <summary>
        /// Yields the name of each pending document whose server deletion failed on all four
        /// attempts (the first call plus up to three retries).
        /// </summary>
        public async IAsyncEnumerable<string> DeletePendingDocuments(string caseIdHospital, int currentUserId)
        {
            if (!IsConnected)
            {
                yield break;
            }

            // Nothing to do when RemoveDocument never marked a document for this case, or
            // ClearCacheForComplaint has since dropped the marks.
            if (!DocumentsToDelete.TryGetValue(caseIdHospital, out var pendingRemoves) || pendingRemoves == null)
            {
                yield break;
            }

            var notRemovedDocuments = new List<Document>();

            foreach (var docValue in pendingRemoves)
            {
                var name = docValue.Value.Name;
                var removed = false;
                // Entries with a non-numeric key are skipped and stay in the pending set.
                if (int.TryParse(docValue.Key, out var removeId))
                {
                    if (!await DeleteDocument(removeId, caseIdHospital, currentUserId).ConfigureAwait(false))
                    {
                        for (var i = 0; i < 3; i++)
                        {
                            if (!await DeleteDocument(removeId, caseIdHospital, currentUserId).ConfigureAwait(false))
                            {
                                continue;
                            }

                            removed = true;
                            break;
                        }

                        if (!removed)
                        {
                            yield return name;
                            continue;
                        }
                    }

                    // A document reaches this list only after a deletion call succeeded, either
                    // the first call or one of the retries.
                    notRemovedDocuments.Add(docValue.Value);
                }
            }

            // If the connection dropped during the loop, the pending set is left untouched.
            if (!IsConnected)
            {
                yield break;
            }

            foreach (var doc in notRemovedDocuments)
            {
                // Keys are the DocumentId values stored by RemoveDocument, so this takes deleted
                // entries out of the pending set.
                pendingRemoves.TryRemove(doc.DocumentId, out _);
            }
        }

        public bool HasPendingDocumentsToDelete(string caseIdHospital)
        {
            // True only when the case has an entry with at least one document still marked for
            // deletion.
            return DocumentsToDelete.TryGetValue(caseIdHospital, out var folder) && folder.Any();
        }

        public async IAsyncEnumerable<Document> GetDocuments(string caseIdHospital, bool refresh = false)
        {
            if (!IsConnected)
            {
                yield break;
            }

            // Without refresh, a cached case is served entirely from memory and the server is not
            // asked.
            if (!refresh)
            {
                if (Documents.TryGetValue(caseIdHospital, out var docs) && docs != null)
                {
                    foreach (var doc in docs.Values)
                    {
                        yield return doc;
                    }

                    yield break;
                }
            }
            else
            {
                // Refresh also drops this case's pending deletions, so documents marked by
                // RemoveDocument are no longer filtered out or deleted afterwards.
                ClearCacheForComplaint(caseIdHospital);
            }

            // If initialization fails the method falls back to the cache; after a refresh that
            // cache was just cleared, so nothing is yielded.
            if (!await WaitForInitializeTask().ConfigureAwait(false))
            {
                if (Documents.TryGetValue(caseIdHospital, out var cachedDocs) && cachedDocs != null)
                {
                    foreach (var cachedDoc in cachedDocs.Values)
                    {
                        yield return cachedDoc;
                    }
                }

                yield break;
            }

            await foreach (var doc in ClientManager.ListDocuments(FolderIdTypes.ContentsOverview, refresh, caseIdHospital).ConfigureAwait(false))
            {
                // Hides documents still waiting in DocumentsToDelete, so a document removed
                // locally does not come back from the server listing.
                if (doc == null || (DocumentsToDelete.TryGetValue(caseIdHospital, out var folder) && folder != null && folder.Any(p => p.Key == doc.DocumentId)))
                {
                    continue;
                }

                // Documents listed without a case id are stamped with the requested one before
                // caching.
                if (string.IsNullOrEmpty(doc.CaseIdHospital))
                {
                    doc.CaseIdHospital = caseIdHospital;
                }
                AddToCache(caseIdHospital, doc);
                yield return doc;
            }
        }

        /// <summary>
        /// Passes straight through to ClientManager with no connection or initialization check.
        /// </summary>
        public async Task<SendMdMessageResponse> SendMDMessage(string messageType, string folder, int userId, Dictionary<string, string> data)
        {
            return await ClientManager.SendMDMessage(messageType, folder, userId, data).ConfigureAwait(false);
        }

        /// <summary>
        /// Marks a cached document for later deletion and drops it from Documents; no server call
        /// is made here.
        /// </summary>
        public bool RemoveDocument(string documentId, string caseIdHospital)
        {
            if (!IsConnected)
            {
                return false;
            }

            Document doc = null;
            if (Documents.TryGetValue(caseIdHospital, out var docs) && docs != null)
            {
                // Matches the id without regard to case, while the entry is then stored and
                // removed under doc.DocumentId.
                doc = docs.FirstOrDefault(p => p.Key.Equals(documentId, StringComparison.OrdinalIgnoreCase)).Value;
            }

            if (doc == null)
            {
                // A document that is not cached counts as removed and returns true.
                return true;
            }

            if (DocumentsToDelete.TryGetValue(caseIdHospital, out var folder) && folder != null)
            {
                folder.TryAdd(doc.DocumentId, doc);
            }
            else
            {
                var newFolders = new ConcurrentDictionary<string, Document>();
                newFolders.TryAdd(doc.DocumentId, doc);
                DocumentsToDelete.TryAdd(caseIdHospital, newFolders);
            }

            // Also disposes and drops any downloaded content cached for this document id.
            RemoveFromCache(caseIdHospital, documentId);
            return true;
        }

        public async Task<Document> UpdateMetaData(Document doc, string caseIdHospital, int changedUserId, bool onlyUpdateCache)
        {
            if (!IsConnected)
            {
                return null;
            }

            if (!await WaitForInitializeTask().ConfigureAwait(false))
            {
                return null;
            }

            // Cache-only updates flag the document as changed by user input and skip the server,
            // but still need a connection and a finished initialization.
            if (onlyUpdateCache)
            {
                doc.HasChangesByUserInput = true;
                AddToCache(caseIdHospital, doc);
                return doc;
            }

            var updatedDoc = await ClientManager.UpdateMetaData(doc, changedUserId).ConfigureAwait(false);

            if (updatedDoc == null)
            {
                return null;
            }

            // Caches the object the server returned, not the one passed in.
            AddToCache(caseIdHospital, updatedDoc);
            return updatedDoc;
        }

        public async Task<UploadFileResponse> UpdateDocument(Document doc, string caseIdHospital, string changedFilePath, int changedUserId)
        {
            if (!IsConnected)
            {
                return null;
            }

            if (!await WaitForInitializeTask().ConfigureAwait(false))
            {
                return null;
            }

            if (!System.IO.File.Exists(changedFilePath))
            {
                return null;
            }

            using (var fileStream = new FileStream(changedFilePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            {
                // The DocumentId is sent as the file name of the upload, which tells the server
                // which document the new bytes belong to.
                var response = await ClientManager.Update(changedUserId, new FileParameter(fileStream, doc.DocumentId, string.Empty)).ConfigureAwait(false);

                if (!response.Success)
                {
                    return response;
                }

                // Dropping the entry also disposes the cached content, so the next GetFileContent
                // downloads the new bytes.
                RemoveFromCache(caseIdHospital, doc.DocumentId);
                AddToCache(caseIdHospital, doc);
                return response;
            }
        }

        /// <summary>
        /// Returns the cached Stream instance itself, rewound to position 0; callers of the same id
        /// share one stream.
        /// </summary>
        public async Task<Stream> GetFileContent(int documentId, bool refresh = false)
        {
            if (!IsConnected)
            {
                return null;
            }

            if (!refresh)
            {
                try
                {
                    if (Mmfiles.TryGetValue($"Torrador.FileRepository.Content_{documentId}", out var stream))
                    {
                        stream.Seek(0, SeekOrigin.Begin);
                        return stream;
                    }
                }
                catch (Exception ex)
                {
                    // A failed Seek is logged and the method carries on to download the content.
                    MDMSeriLog.Instance.Error(ex, $"{nameof(FileRepository)} - {nameof(GetFileContent)}()");
                }
            }
            else
            {
                // Refresh disposes and removes the cached stream, so the content is fetched again
                // below.
                if (Mmfiles.TryGetValue($"Torrador.FileRepository.Content_{documentId}", out var stream))
                {
                    stream.Dispose();
                    Mmfiles.TryRemove($"Torrador.FileRepository.Content_{documentId}", out _);
                }
            }

            // When initialization fails no download happens, and the lookup below returns only
            // what is already cached, or null.
            if (await WaitForInitializeTask().ConfigureAwait(false))
            {
                using (var response = await ClientManager.Content(documentId).ConfigureAwait(false))
                {
                    if (response == null)
                    {
                        return null;
                    }

                    var memoryStream = new MemoryTributary();
                    await response.Stream.CopyToAsync(memoryStream).ConfigureAwait(false);

                    var mmFileId = $"Torrador.FileRepository.Content_{documentId}";
                    // If another call stored a stream under this key first, TryAdd keeps that one
                    // and the lookup below returns it.
                    Mmfiles.TryAdd(mmFileId, memoryStream);
                }
            }

            try
            {
                if (Mmfiles.TryGetValue($"Torrador.FileRepository.Content_{documentId}", out var stream))
                {
                    stream.Seek(0, SeekOrigin.Begin);
                    return stream;
                }
            }
            catch (Exception ex)
            {
                MDMSeriLog.Instance.Error(ex, $"{nameof(FileRepository)} - {nameof(GetFileContent)}()");
            }

            return null;
        }

        /// <summary>
        /// Used only by DeletePendingDocuments; it does not touch DocumentsToDelete, which the
        /// caller updates.
        /// </summary>
        private async Task<bool> DeleteDocument(int documentId, string caseIdHospital, int currentUserId)
        {
            if (!IsConnected)
            {
                return false;
            }

            if (!await WaitForInitializeTask().ConfigureAwait(false))
            {
                return false;
            }

            var success = await ClientManager.Remove(documentId, currentUserId).ConfigureAwait(false);

            if (success)
            {
                // The server deleted the document, so its cached entry and content go too.
                RemoveFromCache(caseIdHospital, documentId.ToString());
            }
            return success;
        }

        /// <summary>
        /// Case ids that are null or empty are never cached, so those documents stay invisible to
        /// GetDocuments without refresh.
        /// </summary>
        private void AddToCache(string caseIdHospital, Document doc)
        {
            if (string.IsNullOrEmpty(caseIdHospital)) { return; }

            if (Documents.TryGetValue(caseIdHospital, out var dic) && dic != null)
            {
                // Replacing an entry also disposes its cached content, so re-adding a document
                // forces a fresh download on the next GetFileContent.
                RemoveFromCache(caseIdHospital, doc.DocumentId);
                dic.TryAdd(doc.DocumentId, doc);
                return;
            }

            // The first document of a case creates its dictionary; this branch leaves Mmfiles
            // untouched.
            var newDic = new ConcurrentDictionary<string, Document>();
            newDic.TryAdd(doc.DocumentId, doc);
            Documents.TryAdd(caseIdHospital, newDic);
        }

        private void RemoveFromCache(string caseIdHospital, string docId)
        {
            if (!Documents.ContainsKey(caseIdHospital))
            {
                return;
            }

            // The comparison is ordinal, so "A1" does not remove an entry stored as "a1"; ToList
            // takes a snapshot before entries are removed.
            foreach (var item in Documents[caseIdHospital].Where(p => p.Key == docId).ToList())
            {
                Documents[caseIdHospital].TryRemove(item.Key, out _);
            }

            // Content is keyed only by document id, so this clears it whichever case the document
            // belongs to.
            if (!Mmfiles.TryGetValue($"Torrador.FileRepository.Content_{docId}", out var stream))
            {
                return;
            }
            stream.Dispose();
            Mmfiles.TryRemove($"Torrador.FileRepository.Content_{docId}", out _);
        }

        /// <summary>
        /// Removes the case's cached documents and its pending deletions; cached file contents in
        /// Mmfiles stay.
        /// </summary>
        public void ClearCacheForComplaint(string caseIdHospital)
        {
            if (string.IsNullOrEmpty(caseIdHospital)) { return; }

            // Clear empties the removed inner dictionary as well, in case some code still holds a
            // reference to it.
            if (Documents.ContainsKey(caseIdHospital) && Documents.TryRemove(caseIdHospital, out var docs))
            {
                docs.Clear();
            }

            if (DocumentsToDelete.ContainsKey(caseIdHospital) && DocumentsToDelete.TryRemove(caseIdHospital, out var docsToDelete))
            {
                docsToDelete.Clear();
            }
        }
    }
}
