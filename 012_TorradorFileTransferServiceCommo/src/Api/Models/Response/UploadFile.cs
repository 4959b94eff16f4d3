/*
 * Describes the outcome of a file upload: an overall Success flag plus one UploadedFile per stored
 * document. Each UploadedFile inherits BaseResponse so it can carry its own status, and it keeps
 * its size as text along with any mail attachments.
 */
using System.Collections.Generic;

namespace Torrador.FileTransfer.Service.Common.Api.Models.Response
{
    public class UploadFileResponse
    {
        public bool Success { get; set; }

        public IList<UploadedFile> UpdatedFiles { get; set; } = new List<UploadedFile>();
    }

    public class UploadedFile : BaseResponse
    {
        public string DocumentId { get; set; }

        public string DocumentPath { get; set; }

        public string DocumentDescription { get; set; }

        public string FileLocation { get; set; }

        public string AttachedByUserName { get; set; }

        public string UpdatedByUserName { get; set; }

        public string DataSizeKb { get; set; }

        public ICollection<MailAttachment> MailAttachments { get; set; }
    }
}
