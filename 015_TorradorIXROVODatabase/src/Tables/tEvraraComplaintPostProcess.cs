/*
 * Lookup row keyed by PostProcessID; no other column is mapped here.
 */
using System.ComponentModel.DataAnnotations;

namespace Torrador.IXROVO.Database.Tables;

public class tEvraraComplaintPostProcess
{
    [Key]
    public int PostProcessID { get; set; }
}
