
namespace Torrador.IXROVO.Database.Tables;

/// <summary>
/// Invoice of a case; key (SeqNum, CaseID) and money types are configured in OnModelCreating.
/// </summary>
public class tEvraraInvoice
{
    public int CaseID { get; set; }

    public int SeqNum { get; set; }

    public string InvoiceIDHospital { get; set; }

    public DateTime? InvoiceDate { get; set; }

    public string InvoiceType { get; set; }

    public decimal SumFee { get; set; }

    public DateTime? InvoiceInDateHealthinsurance { get; set; }

    public decimal PaidFee { get; set; }

    public string DebNr { get; set; }

    public virtual tEvraraCase Case { get; set; }
}
