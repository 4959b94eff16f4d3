/*
 * Common base for responses: a success flag plus an error message that Json.NET leaves out of the
 * output whenever it is null, whatever the serializer settings.
 */
using Newtonsoft.Json;

namespace Torrador.FileTransfer.Service.Common.Api.Models.Response;

public class BaseResponse
{
    public BaseResponse()
    {
    }
    
    public BaseResponse(bool success, string errorMessage)
    {
        Success = success;
        ErrorMessage = errorMessage;
    }

    public bool Success { get; set; } = default!;
    
    [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
    public string ErrorMessage { get; set; } = default!;
}
