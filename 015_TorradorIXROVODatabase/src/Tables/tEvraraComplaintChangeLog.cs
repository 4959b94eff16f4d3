/*
 * One change-log entry of a complaint, naming the user, an optional work step, a description, a
 * date and an integer entry type; tEvraraComplaint.ChangeLogs lists these rows.
 */
using System.ComponentModel.DataAnnotations;

namespace Torrador.IXROVO.Database.Tables;

public class tEvraraComplaintChangeLog
{
    [Key]
    public int LogEntryID { get; set; }

    public int ComplaintID { get; set; }

    public int UserID { get; set; }

    public int? WorkStepID { get; set; }

    public string Description { get; set; }

    public DateTime LogEntryDate { get; set; }

    public int LogEntryType { get; set; }

    public virtual tEvraraComplaint ChangedComplaint { get; set; }

    public virtual tEvraraWorkStep WorkStep { get; set; }
}
