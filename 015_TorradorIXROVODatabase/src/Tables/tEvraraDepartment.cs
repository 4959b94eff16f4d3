
namespace Torrador.IXROVO.Database.Tables;

/// <summary>
/// Department stay of a case; key (SeqNum, CaseID) is configured in OnModelCreating.
/// </summary>
public class tEvraraDepartment
{
    public int CaseID { get; set; }

    public int SeqNum { get; set; }

    public DateTime? EntryDate { get; set; }

    public DateTime? SepDate { get; set; }

    public string DeptCode { get; set; }

    public string DeptCodeIntern { get; set; }

    public int? LOS { get; set; }

    public int? LeaveDays { get; set; }

    public virtual tEvraraCase Case { get; set; }
}
