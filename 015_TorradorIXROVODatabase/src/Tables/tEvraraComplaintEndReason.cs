/*
 * Named end reason; tEvraraComplaint.EndReasonID refers here through its EndReason navigation.
 */
using System.ComponentModel.DataAnnotations;

namespace Torrador.IXROVO.Database.Tables;

public class tEvraraComplaintEndReason
{
    [Key]
    public int EndReasonID { get; set; }

    public string Name { get; set; }
}
