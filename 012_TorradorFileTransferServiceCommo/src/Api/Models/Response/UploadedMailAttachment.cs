/*
 * Upload result for one mail attachment, with a nullable attachment id.
 */
namespace Torrador.FileTransfer.Service.Common.Api.Models.Response
{
    public class UploadedMailAttachment : BaseResponse
    {
        public int? AttachmentId { get; set; }
    }
}
