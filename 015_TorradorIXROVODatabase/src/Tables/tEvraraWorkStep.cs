/*
 * Work step of one complaint, optionally tied to an abstract step through AbstractWorkStepID.
 * DeadlineOn and FinishedOn are nullable, so either may be absent, and change-log rows hang off
 * the step.
 */
using System.ComponentModel.DataAnnotations;

namespace Torrador.IXROVO.Database.Tables;

public class tEvraraWorkStep
{
    [Key]
    public int WorkStepID { get; set; }

    public int ComplaintID { get; set; }

    public int? AbstractWorkStepID { get; set; }

    public string Name { get; set; }

    public DateTime? DeadlineOn { get; set; }

    public DateTime? FinishedOn { get; set; }

    public virtual tEvraraComplaint Complaint { get; set; }

    public virtual List<tEvraraComplaintChangeLog> WorkStepChangeLogs { get; set; }
}
