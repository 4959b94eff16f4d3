/*
 * Carries a nullable commissioning date together with the case and process ids it belongs to.
 */
namespace Torrador.FileTransfer.Service.Common.Api.Models.Response
{
    using System;

    public class LeDateOfCommissioningResponse : BaseResponse
    {
        public DateTime? DateOfCommissioning { get; set; }
        public string CaseId { get; set; }
        public string ProcessId { get; set; }
    }
}
