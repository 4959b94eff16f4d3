/*
 * Named complaint status; tEvraraComplaint.StatusID refers here through its Status navigation.
 */
using System.ComponentModel.DataAnnotations;

namespace Torrador.IXROVO.Database.Tables;

public class tEvraraComplaintStatus
{
    [Key]
    public int StatusID { get; set; }

    public string Name { get; set; }
}
