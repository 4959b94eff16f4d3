/*
 * Contract for one fee line of a case: kind and type, an optional date range, count and sum, plus
 * the invoice, department and DRG it belongs to, held as strings.
 */
using System;

namespace Torrador.IXROVO.Database.Interfaces
{
    public interface IOriginalFee
    {
        int? SeqNum { get; set; }

        string InvoiceIDHospital { get; set; }

        string EntgeltArt { get; set; }

        DateTime? DateFrom { get; set; }

        DateTime? DateTo { get; set; }

        int? CountFee { get; set; }

        decimal? SumFee { get; set; }

        string EntgeltTyp { get; set; }

        string DeptCode { get; set; }

        string DeptType { get; set; }

        string DRG { get; set; }
    }
}
