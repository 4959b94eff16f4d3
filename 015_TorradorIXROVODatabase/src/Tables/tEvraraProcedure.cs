
namespace Torrador.IXROVO.Database.Tables;

/// <summary>
/// Procedure of a case; key (SeqNum, CaseID) is configured in OnModelCreating.
/// </summary>
public class tEvraraProcedure
{
    public int CaseID { get; set; }

    public int SeqNum { get; set; }

    public string Code { get; set; }

    public string Loc { get; set; }

    public DateTime? OpDate { get; set; }

    public bool IsActive { get; set; }

    public virtual tEvraraCase Case { get; set; }
}
