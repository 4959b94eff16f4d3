using System.ComponentModel.DataAnnotations;

namespace Torrador.IXROVO.Database.Tables;

/// <summary>
/// Lookup row keyed by PostProcessStatusID; no other column is mapped here.
/// </summary>
public class tEvraraPostProcessStatus
{
    [Key]
    public int PostProcessStatusID { get; set; }
}
