/*
 * Identifies a process whose state is checked by hospital case id and process type, optionally
 * narrowed by ProcessId or DataGuid.
 */
using Torrador.CaldaVex.Elveria.Models.Enums;

namespace Torrador.FileTransfer.Service.Common.Api.Models.Request
{
    public class CheckProcessStateRequest
    {
        public string CaseIdHospital { get; set; }

        public VorgangsTyp ProcessTyp { get; set; }

        public string? ProcessId { get; set; }

        public string? DataGuid { get; set; }
    }
}
