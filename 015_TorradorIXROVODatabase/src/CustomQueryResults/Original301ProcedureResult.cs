/*
 * Holds one procedure row of a case: SeqNum, Code, Loc, OpDate and IsActive, where only SeqNum is
 * non-nullable.
 */
namespace Torrador.IXROVO.Database.CustomQueryResults;

public class Original301ProcedureResult
{
    public int SeqNum { get; set; }

    public string? Code { get; set; }

    public string? Loc { get; set; }

    public DateTime? OpDate { get; set; }

    public bool? IsActive { get; set; }
}
