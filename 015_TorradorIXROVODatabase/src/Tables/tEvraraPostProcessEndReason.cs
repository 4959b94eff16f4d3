using System.ComponentModel.DataAnnotations;

namespace Torrador.IXROVO.Database.Tables;

/// <summary>
/// Lookup row keyed by PostProcessEndReasonID; no other column is mapped here.
/// </summary>
public class tEvraraPostProcessEndReason
{
    [Key]
    public int PostProcessEndReasonID { get; set; }
}
