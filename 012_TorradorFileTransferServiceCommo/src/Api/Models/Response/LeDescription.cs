/*
 * Holds a free text and a process text for a description.
 */
namespace Torrador.FileTransfer.Service.Common.Api.Models.Response
{
    public class LeDescription : BaseResponse
    {
        public string FreiText { get; set; }
        public string VorgangsText { get; set; }
    }
}
