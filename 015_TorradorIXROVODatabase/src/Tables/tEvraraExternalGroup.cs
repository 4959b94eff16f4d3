/*
 * Lookup row keyed by ExternalGroupID; no other column is mapped here.
 */
using System.ComponentModel.DataAnnotations;

namespace Torrador.IXROVO.Database.Tables;

public class tEvraraExternalGroup
{
    [Key]
    public int ExternalGroupID { get; set; }
}
