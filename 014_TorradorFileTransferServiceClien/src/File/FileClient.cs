/*
 * Turns each file call into one request to the Worker through the inherited helpers. SendAsync
 * carries JSON bodies, FileAsync returns downloads as a FileResponse, and PostFormAsync sends form
 * fields that pair a name with a model or a FileParameter. Simple values travel as named
 * parameters given as tuples. SendMDMessage alone is routed to the "MdMessage" controller rather
 * than "File", and no call here passes a cancellation token.
 */
using System.Collections.Generic;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Torrador.FileTransfer.Service.Client;
using Torrador.FileTransfer.Service.Client.Common.DTOs;
using Torrador.FileTransfer.Service.Client.File.DTOs;
using Torrador.FileTransfer.Service.Client.LE_Portal;
using Torrador.FileTransfer.Service.Client.LE_Portal.DTOs;

namespace Torrador.FileTransfer.Service.Api
{
    /// <summary>
    /// Client of the Worker's file API, "api/File/..." (List, Content, UpdateMetaData, Update, Add,
    /// AddMailAttachment, AddMailAttachmentOfComplaint, Remove), and of "api/MdMessage/SendMDMessage".
    /// </summary>
    public class FileClient : WorkerClient
    {
        public FileClient()
            : base("File")
        {
        }

        /// <summary>
        /// A null answer becomes an empty list.
        /// </summary>
        public async Task<ICollection<Document>> ListAsync(DocumentsRequest request) =>
            await SendAsync<List<Document>>(HttpMethod.Post, "List", request, default).ConfigureAwait(false) ?? new List<Document>();

        /// <summary>
        /// The caller owns the returned FileResponse and must dispose it to release the stream and
        /// the HTTP response.
        /// </summary>
        public Task<FileResponse> ContentAsync(int documentId) =>
            FileAsync(HttpMethod.Post, "Content", default, ("documentId", documentId));

        public Task<Document> UpdateMetaDataAsync(int changedUserId, Document document) =>
            SendAsync<Document>(HttpMethod.Post, "UpdateMetaData", document, default, ("changedUserId", changedUserId));

        /// <summary>
        /// The file goes as a form field named "files", the same field name that Add and
        /// AddMailAttachment use.
        /// </summary>
        public Task<UploadFileResponse> UpdateAsync(int changedUserId, FileParameter file) =>
            PostFormAsync<UploadFileResponse>("Update", new (string, object)[] { ("files", file) }, default, ("changedUserId", changedUserId));

        /// <summary>
        /// newDocument travels as a form field beside the file, so metadata and content arrive in
        /// one request.
        /// </summary>
        public Task<UploadFileResponse> AddAsync(Document newDocument, FileParameter file) =>
            PostFormAsync<UploadFileResponse>("Add", new (string, object)[] { ("newDocument", newDocument), ("files", file) }, default);

        public Task<UploadedMailAttachment> AddMailAttachmentAsync(int complaintId, MailAttachment mailAttachment, FileParameter file) =>
            PostFormAsync<UploadedMailAttachment>("AddMailAttachment", new (string, object)[] { ("mailAttachment", mailAttachment), ("files", file) }, default,
                ("complaintId", complaintId));

        public Task<UploadedMailAttachment> AddMailAttachmentOfComplaintAsync(MailAttachment mailAttachment) =>
            PostFormAsync<UploadedMailAttachment>("AddMailAttachmentOfComplaint", new (string, object)[] { ("mailAttachment", mailAttachment) }, default);

        /// <summary>
        /// Uses HTTP DELETE with both ids as named parameters and no body; the bool is the Worker's
        /// answer.
        /// </summary>
        public Task<bool> RemoveAsync(int documentId, int userId) =>
            SendAsync<bool>(HttpMethod.Delete, "Remove", null, default, ("documentId", documentId), ("userId", userId));

        /// <summary>
        /// The anonymous object's member names, including BearbeiterID, become the property names
        /// of the message body. Passing default for the token means the call cannot be cancelled.
        /// </summary>
        public Task<SendMdMessageResponse> SendMDMessageAsync(string messageType, string folder, int userId, Dictionary<string, string> data) =>
            SendToAsync<SendMdMessageResponse>("MdMessage", HttpMethod.Post, "SendMDMessage",
                new { MessageType = messageType, Folder = folder, BearbeiterID = userId, Data = data }, default);
    }
}
