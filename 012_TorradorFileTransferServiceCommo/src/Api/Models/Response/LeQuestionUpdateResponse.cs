/*
 * Adds no members to BaseResponse and serves only as a distinct response type.
 */
namespace Torrador.FileTransfer.Service.Common.Api.Models.Response;

public class LeQuestionUpdateResponse: BaseResponse{
}
