/*
 * Named complaint method; tEvraraComplaint.MethodID refers here through its Method navigation.
 */
using System.ComponentModel.DataAnnotations;

namespace Torrador.IXROVO.Database.Tables;

public class tEvraraComplaintMethod
{
    [Key]
    public int MethodID { get; set; }

    public string Name { get; set; }
}
