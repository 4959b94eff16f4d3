/*
 * Holds one invoice of a case as an IOriginalInvoice. SeqNum and PaidFee are value types and
 * default to zero, while the other fields are nullable and stay null when unset.
 */
using Torrador.IXROVO.Database.Interfaces;

namespace Torrador.IXROVO.Database.CustomQueryResults;

public class Original301InvoiceResult : IOriginalInvoice
{
    /// <summary>
    /// Gets or sets SeqNum.
    /// </summary>
    public int SeqNum { get; set; }

    public string? InvoiceIDHospital { get; set; }

    public DateTime? InvoiceDate { get; set; }

    public string? InvoiceType { get; set; }

    public decimal? SumFee { get; set; }

    public DateTime? InvoiceInDateHealthInsurance { get; set; }

    public decimal PaidFee { get; set; }

    public string? DebNr { get; set; }
}
