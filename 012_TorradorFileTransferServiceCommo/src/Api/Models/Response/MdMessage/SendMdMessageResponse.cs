/*
 * Reports whether sending an MD message succeeded. The single-argument constructor passes an empty
 * string, not null, as the error message.
 */
namespace Torrador.FileTransfer.Service.Common.Api.Models.Response.MdMessage
{
    public class SendMdMessageResponse : BaseResponse
    {
        public SendMdMessageResponse(bool success, string errorMessage)
            : base(success, errorMessage)
        {
        }

        public SendMdMessageResponse(bool success)
            : base(success, string.Empty)
        {
        }
    }
}
