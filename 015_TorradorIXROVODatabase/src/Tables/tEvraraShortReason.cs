/*
 * Entity for a named reason of one complaint, linked through ComplaintID and the Complaint
 * navigation. IsMainReason and LawSuitMode are nullable flags.
 */
using System.ComponentModel.DataAnnotations;

namespace Torrador.IXROVO.Database.Tables;

public class tEvraraShortReason
{
    [Key]
    public int ShortReasonID { get; set; }

    public int ComplaintID { get; set; }

    public string ReasonName { get; set; }

    public bool? IsMainReason { get; set; }

    public bool? LawSuitMode { get; set; }

    public virtual tEvraraComplaint Complaint { get; set; }
}
