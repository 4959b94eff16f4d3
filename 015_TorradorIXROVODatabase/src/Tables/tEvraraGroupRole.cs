/*
 * Role row keyed by GroupRoleID; tEvraraGroupPermission refers to it by id.
 */
using System.ComponentModel.DataAnnotations;

namespace Torrador.IXROVO.Database.Tables;

public class tEvraraGroupRole
{
    [Key]
    public int GroupRoleID { get; set; }
}
