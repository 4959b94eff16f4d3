using System;
using Torrador.IXROVO.Database.Repositories;

namespace Torrador.IXROVO.Database.Models
{
    /// <summary>
    /// A KAIN or INKA message of a case: the imported 301 case (<see cref="Case301"/>) with the
    /// message header fields.
    /// </summary>
    public class KAIN_INKA_Message : Case301
    {
        public int NachrNr { get; set; }

        public int FallNr { get; set; }

        public int? Status { get; set; }

        public INKAMsgState? MsgState { get; set; }

        public string? NachrTyp { get; set; }

        public DateTime? ErstellDat { get; set; }

        public string? InternalDepartment { get; set; }

        public int ComplaintID { get; set; }
    }
}
