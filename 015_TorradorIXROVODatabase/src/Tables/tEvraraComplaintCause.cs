/*
 * Named complaint cause; tEvraraComplaint.CauseID refers here through its Cause navigation.
 */
using System.ComponentModel.DataAnnotations;

namespace Torrador.IXROVO.Database.Tables;

public class tEvraraComplaintCause
{
    [Key]
    public int CauseID { get; set; }

    public string Name { get; set; }
}
