/*
 * Holds one fee line of a case as an IOriginalFee: the period it covers, the count and summed
 * amount, and the department, department type and DRG it is booked to. Every field is nullable.
 */
using Torrador.IXROVO.Database.Interfaces;

namespace Torrador.IXROVO.Database.CustomQueryResults;

public class Original301FeeResult : IOriginalFee
{
    /// <summary>
    /// Gets or sets SeqNum.
    /// </summary>
    public int? SeqNum { get; set; }

    public string? InvoiceIDHospital { get; set; }

    public string? EntgeltArt { get; set; }

    public DateTime? DateFrom { get; set; }

    public DateTime? DateTo { get; set; }

    public int? CountFee { get; set; }

    public decimal? SumFee { get; set; }

    public string? DeptCode { get; set; }

    public string? EntgeltTyp { get; set; }

    public string? DeptType { get; set; }

    public string? DRG { get; set; }
}
