/*
 * Maps one activity log entry: a row keyed by an int, with optional complaint and case IDs, a
 * required user ID and optional free-text columns of up to 4000 characters.
 */
using System.ComponentModel.DataAnnotations;

namespace Torrador.IXROVO.Database.Tables;

public class tEvraraActivityLog
{
    [Key]
    public int LogEntryID { get; set; }

    [StringLength(4000)]
    public string? ActivityTargetTyp { get; set; }

    public int? ComplaintID { get; set; }

    public int? CaseID { get; set; }

    [StringLength(4000)]
    public string? ActivityWhat { get; set; }

    public int UserID { get; set; }

    [StringLength(4000)]
    public string? UserName { get; set; }

    [StringLength(4000)]
    public string? Description { get; set; }

    /// <summary>
    /// Not nullable, so an entry saved without setting it stores DateTime.MinValue.
    /// </summary>
    public DateTime ActivityDate { get; set; }
}
