/*
 * Extends BaseResponse with a single ProcessId string.
 */
namespace Torrador.FileTransfer.Service.Common.Api.Models.Response;

public class LeRequirementProcessIdResponse: BaseResponse{
    public string ProcessId { get; set; }
}
