/*
 * Group row keyed by GroupID; tEvraraGroupPermission refers to it by id.
 */
using System.ComponentModel.DataAnnotations;

namespace Torrador.IXROVO.Database.Tables;

public class tEvraraGroup
{
    [Key]
    public int GroupID { get; set; }
}
