/*
 * Lookup row keyed by LawsuitEndReasonID; no other column is mapped here.
 */
using System.ComponentModel.DataAnnotations;

namespace Torrador.IXROVO.Database.Tables;

public class tEvraraComplaintLawsuitEndReason
{
    [Key]
    public int LawsuitEndReasonID { get; set; }
}
