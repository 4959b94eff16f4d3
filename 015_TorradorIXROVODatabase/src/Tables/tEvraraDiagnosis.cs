
namespace Torrador.IXROVO.Database.Tables;

/// <summary>
/// Diagnosis of a case; key (SeqNum, CaseID) is configured in OnModelCreating.
/// </summary>
public class tEvraraDiagnosis
{
    public int CaseID { get; set; }

    public int SeqNum { get; set; }

    public string Code { get; set; }

    public string DiagType { get; set; }

    public string Loc { get; set; }

    public string Addition { get; set; }

    public string DeptCode { get; set; }

    public bool IsActive { get; set; }

    public bool IsGrouperRelevant { get; set; }

    public bool IsHD { get; set; }

    public virtual tEvraraCase Case { get; set; }
}
