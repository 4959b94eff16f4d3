/*
 * Settable result row for one fee line that implements IOriginalFee, so it can be placed in an
 * IOriginalCase's Fees list.
 */
using System;

namespace Torrador.IXROVO.Database.CustomQueryResults
{
    public class OriginalP21FeeResult : Interfaces.IOriginalFee
    {
        public int? SeqNum { get; set; }

        public string? InvoiceIDHospital { get; set; }

        public string EntgeltArt { get; set; }

        public DateTime? DateFrom { get; set; }

        public DateTime? DateTo { get; set; }

        public int? CountFee { get; set; }

        public decimal? SumFee { get; set; }

        /// <summary>
        /// Starts as an empty string rather than null, unlike the other string members, so readers
        /// get a non-null value unless one is assigned.
        /// </summary>
        public string EntgeltTyp { get; set; } = string.Empty;

        public string? DeptCode { get; set; }

        public string? DeptType { get; set; }

        public string? DRG { get; set; }
    }
}
