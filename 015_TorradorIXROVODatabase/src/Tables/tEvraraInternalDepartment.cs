/*
 * Maps an external department code to an internal one; complaints reference it by
 * InternalDepartmentID.
 */
using System.ComponentModel.DataAnnotations;

namespace Torrador.IXROVO.Database.Tables;

public class tEvraraInternalDepartment
{
    [Key]
    public int InternalDepartmentID { get; set; }

    public string ExternalDeptCode { get; set; }

    public string InternalDeptCode { get; set; }
}
