/*
 * Empty check-in response; all of its content comes from BaseResponse.
 */
namespace Torrador.FileTransfer.Service.Common.Api.Models.Response
{
    public class LeCheckInResponse : BaseResponse
    {
    }
}
