/*
 * Asks for details of one complaint, identified by its number, hospital case id and process type.
 */
using Torrador.CaldaVex.Elveria.Models.Enums;

namespace Torrador.FileTransfer.Service.Common.Api.Models.Request
{
    public class LeProcessDetailsRequest
    {
        public int ComplaintId { get; set; }

        public string CaseIdHospital { get; set; }

        public VorgangsTyp ProcessType { get; set; }
    }
}
