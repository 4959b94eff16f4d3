/*
 * Carries the maximum upload size as a nullable long on top of BaseResponse.
 */
namespace Torrador.FileTransfer.Service.Common.Api.Models.Response;

public class LeMaxUploadSizeResponse: BaseResponse{
    public long? MaxUploadSize { get; set; }
}
