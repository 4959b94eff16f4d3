/*
 * One reason attached to a complaint, pointing into tEvraraReason; tEvraraComplaint.SideReasons
 * lists these rows. IsMainReason is nullable, so null stays distinct from false.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Torrador.IXROVO.Database.Tables;

public class tEvraraComplaintReason
{
    [Key]
    public int ID { get; set; }

    public int ComplaintID { get; set; }

    [ForeignKey(nameof(ComplaintReason))]
    public int? ReasonID { get; set; }

    public bool? IsMainReason { get; set; }

    public virtual tEvraraComplaint Complaint { get; set; }

    public virtual tEvraraReason ComplaintReason { get; set; }
}
