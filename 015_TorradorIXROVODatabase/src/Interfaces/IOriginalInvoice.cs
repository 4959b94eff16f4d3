/*
 * Contract for one invoice of a case. Unlike the fee members, SeqNum and PaidFee are non-nullable,
 * so they always hold a value, 0 when unset, while SumFee and both dates may be missing.
 */
using System;

namespace Torrador.IXROVO.Database.Interfaces
{
    public interface IOriginalInvoice
    {
        int SeqNum { get; set; }

        string InvoiceIDHospital { get; set; }

        DateTime? InvoiceDate { get; set; }

        string InvoiceType { get; set; }

        decimal? SumFee { get; set; }

        DateTime? InvoiceInDateHealthInsurance { get; set; }

        decimal PaidFee { get; set; }

        string DebNr { get; set; }
    }
}
