
namespace Torrador.IXROVO.Database.Tables;

/// <summary>
/// Fee of a case; key (SeqNum, CaseID) and money type are configured in OnModelCreating.
/// </summary>
public class tEvraraFee
{
    public int CaseID { get; set; }

    public int SeqNum { get; set; }

    public string InvoiceIDHospital { get; set; }

    public string EntgeltArt { get; set; }

    public string EntgeltTyp { get; set; }

    public DateTime? DateFrom { get; set; }

    public DateTime? DateTo { get; set; }

    public int? CountFee { get; set; }

    public decimal SumFee { get; set; }

    public string DeptCode { get; set; }

    public string DeptType { get; set; }

    public string DRG { get; set; }

    public virtual tEvraraCase Case { get; set; }
}
