/*
 * Offers the FileRepository calls on top of the FileClient held by the base manager, mostly
 * passing arguments straight through. ListDocuments packs the folder, the refresh flag and the
 * hospital case id into a DocumentsRequest and streams the returned list. In UpdateMetaData the
 * document comes first here and second in FileClient, so the arguments are swapped on the way
 * through.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Torrador.FileTransfer.Service.Client;
using Torrador.FileTransfer.Service.Client.Common.DTOs;
using Torrador.FileTransfer.Service.Client.File.DTOs;
using Torrador.FileTransfer.Service.Client.LE_Portal;
using Torrador.FileTransfer.Service.Client.LE_Portal.DTOs;

namespace Torrador.FileTransfer.Service.Api
{
    /// <summary>
    /// The calls of FileRepository, each handed to the Worker's file API.
    /// </summary>
    public class FileClientManager : BaseClientManager<FileClientManager, FileClient>
    {
        public FileClientManager(Uri baseUrl)
            : base(baseUrl)
        {
        }

        public Task<UploadFileResponse> Add(Document newDocument, FileParameter file) =>
            Client.AddAsync(newDocument, file);

        public Task<UploadedMailAttachment> AddMailAttachment(int complaintId, MailAttachment mailAttachment, FileParameter file) =>
            Client.AddMailAttachmentAsync(complaintId, mailAttachment, file);

        public Task<UploadedMailAttachment> AddMailAttachmentOfComplaint(MailAttachment mailAttachment) =>
            Client.AddMailAttachmentOfComplaintAsync(mailAttachment);

        /// <summary>
        /// The request goes out only when enumeration begins, and the complete list arrives before
        /// the first document is yielded. refresh is sent as RefreshKAIN.
        /// </summary>
        public async IAsyncEnumerable<Document> ListDocuments(FolderIdTypes folder, bool refresh, string caseIdHospital)
        {
            var documents = await Client.ListAsync(new DocumentsRequest
            {
                CaseIdHospital = caseIdHospital,
                FolderIdTypes = folder,
                RefreshKAIN = refresh
            }).ConfigureAwait(false);

            foreach (var document in documents)
            {
                yield return document;
            }
        }

        public Task<Document> UpdateMetaData(Document document, int changedUserId) =>
            Client.UpdateMetaDataAsync(changedUserId, document);

        public Task<UploadFileResponse> Update(int changedUserId, FileParameter file) =>
            Client.UpdateAsync(changedUserId, file);

        /// <summary>
        /// The caller owns the returned FileResponse and disposes it.
        /// </summary>
        public Task<FileResponse> Content(int documentId) =>
            Client.ContentAsync(documentId);

        public Task<bool> Remove(int documentId, int userId) =>
            Client.RemoveAsync(documentId, userId);

        /// <summary>
        /// The data dictionary is passed unchanged and becomes the Data member of the message body.
        /// </summary>
        public Task<SendMdMessageResponse> SendMDMessage(string messageType, string folder, int userId, Dictionary<string, string> data) =>
            Client.SendMDMessageAsync(messageType, folder, userId, data);
    }
}
