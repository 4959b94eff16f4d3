/*
 * Named complaint type; tEvraraComplaint.TypeID holds such ids without a declared relationship.
 */
using System.ComponentModel.DataAnnotations;

namespace Torrador.IXROVO.Database.Tables;

public class tEvraraComplaintType
{
    [Key]
    public int TypeID { get; set; }

    public string Name { get; set; }
}
