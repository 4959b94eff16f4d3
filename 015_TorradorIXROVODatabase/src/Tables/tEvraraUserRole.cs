/*
 * User role entity holding the integer key UserRoleID and the role's Name.
 */
using System.ComponentModel.DataAnnotations;

namespace Torrador.IXROVO.Database.Tables;

public class tEvraraUserRole
{
    [Key]
    public int UserRoleID { get; set; }

    public string Name { get; set; }
}
