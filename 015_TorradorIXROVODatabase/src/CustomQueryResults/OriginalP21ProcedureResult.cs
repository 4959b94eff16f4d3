/*
 * Settable result row for one procedure, holding its sequence number, code, location and optional
 * operation date.
 */
using System;

namespace Torrador.IXROVO.Database.CustomQueryResults
{
    public class OriginalP21ProcedureResult
    {
        public int? SeqNum { get; set; }

        public string Code { get; set; }

        public string Loc { get; set; }

        public DateTime? OPDate { get; set; }
    }
}
